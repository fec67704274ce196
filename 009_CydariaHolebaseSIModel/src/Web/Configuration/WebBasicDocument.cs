using System;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Basic document class
    /// </summary>
    public class WebBasicDocument
    {
        /// <summary>
        /// Document Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Document Name
        /// </summary>
        public string Name { get; set; }
    }
}
