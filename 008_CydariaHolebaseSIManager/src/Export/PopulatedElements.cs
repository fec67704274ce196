using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.Import.Mapping;

namespace Cydaria.HolebaseSI.Manager.Export
{
    public class PopulatedElements
    {
        /// <summary>
        /// Stores the tables that have/belong to the data being exported
        /// </summary>
        public Dictionary<string, OutputGroup> Tables { get; private set; }

        /// <summary>
        /// Stores the fields that are part of the data being exported
        /// </summary>
        public Dictionary<string, Dictionary<string, List<OutputGroupRowField>>> Fields { get; private set; }

        public PopulatedElements()
        {
            Tables = new Dictionary<string, OutputGroup>();
            Fields = new Dictionary<string, Dictionary<string, List<OutputGroupRowField>>>();
        }
    }
}
