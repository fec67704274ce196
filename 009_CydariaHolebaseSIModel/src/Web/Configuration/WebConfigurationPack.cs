using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// A full configuration pack class for use within the web client.
    /// </summary>
    public class WebConfigurationPack
    {
        /// <summary>
        /// Configuration Pack Id
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// Configuration Pack Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Configuration Pack Creation Date
        /// </summary>
        public DateTime? Creation { get; set; }

        /// <summary>
        /// Configuration Pack Creator
        /// </summary>
        public Guid? Creator { get; set; }

        /// <summary>
        /// If this configuration was taken from an existing configuration pack store the source pack.
        /// </summary>
        public Guid? SourceConfigurationPack { get; set; }

        /// <summary>
        /// Configuration Pack Author
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// Configuration Pack Region
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// Configuration Pack HBSI Version
        /// </summary>
        public string HBSIVersion { get; set; }

        /// <summary>
        /// Configuration Pack Active
        /// </summary>
        public bool? Active { get; set; }

        /// <summary>
        /// Collection of components within this configuration pack, i.e. "Grid", "Picklist" etc.
        /// </summary>
        public IEnumerable<string> Components { get; set; }

        /// <summary>
        /// Creates a new <see cref="WebConfigurationPack"/>.
        /// </summary>
        public WebConfigurationPack()
        {
            // Components starts out empty rather than null, so callers can enumerate it without a
            // null check. A setter can still assign null.
            Components = Enumerable.Empty<string>();
        }
    }
}
