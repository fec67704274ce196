using System;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Identifies a transfer mapping and its type for the web client.
    /// </summary>
    public class WebTransferMapping
    {
        /// <summary>
        /// Transfer Mapping Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Transfer Mapping Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Transfer Mapping Type
        /// </summary>
        public XMLMappingType Type { get; set; }
    }
}
