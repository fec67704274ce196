using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Class representing a picklist group with its values.
    /// </summary>
    public class WebPicklistGroupValues : WebPicklistGroup
    {
        /// <summary>
        /// A list of Picklist Group Values relevant for this group.
        /// </summary>
        public IEnumerable<WebPicklistGroupValue> Values { get; set; }
    }
}
