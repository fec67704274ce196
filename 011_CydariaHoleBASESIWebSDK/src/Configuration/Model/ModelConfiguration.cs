/*
 * Reads entity and property definitions for a project or for a configuration pack. The methods
 * come in pairs that differ only in the path prefix, projects or packs. Each one builds its path
 * with String.Format and sends a GET with the static CydariaSDK address and credentials. Property
 * lookups also need the entity id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model.ConfigurationPack;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;

namespace Cydaria.HoleBASESI.Web.SDK.Configuration.Model
{
    public class ModelConfiguration
    {
        private const String ENTITIES_PATH = "/api/configuration/projects/{0}/Model/Entities";
        private const String CONFIGURATION_ENTITIES_PATH = "/api/configuration/packs/{0}/Model/Entities";
        private const String PROPERTIES_PATH = "/api/configuration/projects/{0}/Model/Entities/{1}/Properties";
        private const String CONFIGURATION_PROPERTIES_PATH = "/api/configuration/packs/{0}/Model/Entities/{1}/Properties";

        public async Task<IEnumerable<EntityDefinition>> GetEntitiesAsync(Guid projectId)
        {
            String path = String.Format(ENTITIES_PATH, projectId);
            // Deserializes into a List and returns it as IEnumerable, so callers get a
            // materialised collection they can enumerate more than once.
            return await Http.GetDeserializedResponseAsync<List<EntityDefinition>>(CydariaSDK.WebAPIURL, path, HttpVerb.Get, CydariaSDK.AccessCredentials);
        }

        public async Task<IEnumerable<EntityDefinition>> GetEntitiesForConfigurationPackAsync(Guid configurationPackId)
        {
            String path = String.Format(CONFIGURATION_ENTITIES_PATH, configurationPackId);
            return await Http.GetDeserializedResponseAsync<List<EntityDefinition>>(CydariaSDK.WebAPIURL, path, HttpVerb.Get, CydariaSDK.AccessCredentials);
        }

        public async Task<IEnumerable<PropertyDefinition>> GetPropertiesAsync(Guid projectId, Guid entityId)
        {
            // Example: project p and entity e give
            // "/api/configuration/projects/p/Model/Entities/e/Properties". The argument order
            // matters because both ids are Guids, so the compiler cannot catch a swap.
            String path = String.Format(PROPERTIES_PATH, projectId, entityId);
            return await Http.GetDeserializedResponseAsync<List<PropertyDefinition>>(CydariaSDK.WebAPIURL, path, HttpVerb.Get, CydariaSDK.AccessCredentials);
        }

        public async Task<IEnumerable<PropertyDefinition>> GetPropertiesForConfigurationPackAsync(Guid configurationPackId,Guid entityId)
        {
            String path = String.Format(CONFIGURATION_PROPERTIES_PATH, configurationPackId,entityId);
            return await Http.GetDeserializedResponseAsync<List<PropertyDefinition>>(CydariaSDK.WebAPIURL, path, HttpVerb.Get, CydariaSDK.AccessCredentials);
        }
    }
}
