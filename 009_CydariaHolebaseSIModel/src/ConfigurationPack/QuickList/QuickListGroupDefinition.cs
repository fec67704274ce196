using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList
{
    /// <summary>
    /// This class stores each group for QuickList,
    /// </summary>
    public class QuickListGroupDefinition : CPMEntity
    {
        /// <summary>
        /// gets or sets name
        /// </summary>
        public virtual string Name
        { get; set; }

        /// <summary>
        /// Name alone identifies a quick list group.
        /// </summary>
        public override List<string> KeyProperties()
        {
            var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName((QuickListGroupDefinition p) => p.Name));
            return keyProps;
        }

        public QuickListGroupDefinition():base()
        {

            
        }
    }
}
