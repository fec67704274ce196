using System;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Models a <see cref="Cydaria.HolebaseSI.Model.ConfigurationPack.ConfigurationPackRoot">Configuration Pack</see>
    /// </summary>
    public class WebBasicConfigurationPack
    {
        /// <summary>
        /// A unique <see cref="Cydaria.HolebaseSI.Model.ConfigurationPack.ConfigurationPackRoot">Configuration Pack</see> identifier
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// The name of this configuration pack.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Whether this configuration pack is active, and should be displayed through the client.
        /// </summary>
        public bool? Active { get; set; }
    }
}
