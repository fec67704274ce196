/*
 * Reads the geotechnical hatches of a configuration pack with GET requests, using the static
 * CydariaSDK address and credentials. It can fetch the pack's whole collection or a single hatch
 * chosen by name.
 */
using Cydaria.HoleBASESI.Web.Model.ConfigurationPack.GeotechnicalStyles;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Cydaria.HoleBASESI.Web.SDK.Configuration.GeotechnicalStyle
{
    public class GeotechnicalStyles
    {
        private const String CONFIG_PACK_GEOTECHNICAL_HATCHES_PATH_FORMAT_STRING = "/api/configuration/packs/{0}/GeotechnicalHatches";
        private const String CONFIG_PACK_GEOTECHNICAL_HATCH_PATH_FORMAT_STRING = "/api/configuration/packs/{0}/GeotechnicalHatches/{1}";

        public async Task<IEnumerable<GeotechnicalHatch>> GetAllGeotechnicalHatchesAsync(Guid configurationPackId)
        {
            String path = String.Format(CONFIG_PACK_GEOTECHNICAL_HATCHES_PATH_FORMAT_STRING, configurationPackId);
            return await Http.GetDeserializedResponseAsync<IEnumerable<GeotechnicalHatch>>(CydariaSDK.WebAPIURL, path, HttpVerb.Get, CydariaSDK.AccessCredentials);
        }

        public async Task<GeotechnicalHatch> GetGeotechnicalHatchAsync(Guid configurationPackId, string hatchName)
        {
            // The name goes into the path exactly as given. Example: pack id g and name "Clay"
            // give "/api/configuration/packs/g/GeotechnicalHatches/Clay".
            String path = String.Format(CONFIG_PACK_GEOTECHNICAL_HATCH_PATH_FORMAT_STRING, configurationPackId, hatchName);
            return await Http.GetDeserializedResponseAsync<GeotechnicalHatch>(CydariaSDK.WebAPIURL, path, HttpVerb.Get, CydariaSDK.AccessCredentials);
        }
    }
}
