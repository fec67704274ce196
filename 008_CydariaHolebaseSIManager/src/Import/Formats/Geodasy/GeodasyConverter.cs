using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Formats.Common;
using Cydaria.HolebaseSI.Manager.Import.Formats.gINT;
using Cydaria.HolebaseSI.Manager.Import.Locations.Access;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HolebaseSI.Manager.Import.Formats.Geodasy
{
    /// <summary>
    /// Geodasy sources use the gINT conversion unchanged.
    /// </summary>
    public class GeodasyConverter : GintConverter
    {
        /// <summary>
        /// Initializes a new instance of the GeodasyConverter class.
        /// </summary>
        /// <param name="path">The path.</param>
        public GeodasyConverter(string path)
            : base(path)
        {}
       
    }
}
