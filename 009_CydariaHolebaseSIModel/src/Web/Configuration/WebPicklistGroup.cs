using System;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Basic picklist group model to represent the information required for the web client.
    /// </summary>
    public class WebPicklistGroup
    {
        /// <summary>
        /// Unique identifier for the picklist group.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Name used in the web client.
        /// </summary>
        public string Name { get; set; }
    }
}
