using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using Cydaria.HoleBASESI.Web.Model.ConfigurationPack;

namespace Cydaria.HoleBASESI.Web.SDK.Configuration.Templates
{
    /// <summary>
    /// Reads the export transfer mappings configured for a project.
    /// </summary>
    public class TransferMapper
    {
        private const string MAPPING_EXPORT_PATH = "/api/configuration/projects/{0}/TransferMappings/Export";

        /// <summary>
        /// Gets all of the export transfer mappings for a project
        /// </summary>
        /// <param name="projectId">Id of project</param>
        /// <returns>The list of export transfer mappings</returns>
        public async Task<IEnumerable<WebTransferMapping>> GetExportTransferMappingAsync(Guid projectId)
        {
            // A single GET request; the JSON array in the response is deserialised as the mapping
            // list.
            return await Http.GetDeserializedResponseAsync<IEnumerable<WebTransferMapping>>(CydariaSDK.WebAPIURL,
                 string.Format(MAPPING_EXPORT_PATH, projectId),
                 HttpVerb.Get,
                 CydariaSDK.AccessCredentials);
        }
    }
}
