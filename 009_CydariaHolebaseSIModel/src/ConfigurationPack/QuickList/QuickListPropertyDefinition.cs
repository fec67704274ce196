using System;
using System.Collections.Generic;

using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList
{
    /// <summary>
    /// EntityName and QuickListDefinition both hold Guids here, not names or objects.
    /// </summary>
    public class QuickListPropertyDefinition : CPMEntity
    {
        /// <summary>
        /// gets or sets entityname
        /// </summary>
        public virtual Guid EntityName
        { get; set; }

        /// <summary>
        /// gets or sets property name
        /// </summary>
        public virtual string PropertyName
        { get; set; }

        /// <summary>
        /// gets or sets quicklist def
        /// </summary>
        public virtual Guid QuickListDefinition
        { get; set; }

        public override List<string> KeyProperties()
        {
            // Returns null, not an empty list, so callers must handle null.
            return null;
        }

        public QuickListPropertyDefinition()
            : base()
        { }
    }
}
