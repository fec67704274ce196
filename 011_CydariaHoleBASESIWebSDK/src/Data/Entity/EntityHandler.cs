using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using Cydaria.HoleBASESI.Web.SDK.Common.JSON;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model;
using Newtonsoft.Json;

namespace Cydaria.HoleBASESI.Web.SDK.Data.Entity
{
    /// <summary>
    /// The same create, update and delete calls exist twice: system-level routes, and project-level
    /// routes that embed the project id.
    /// </summary>
    public class EntityHandler
    {
        private const string ENTITY_DELETE_PATH_SYSTEM = "api/data/entity/{0}/Delete";
        private const string ENTITY_CREATE_PATH_SYSTEM = "api/data/entity";
        private const string ENTITY_UPDATE_PATH_SYSTEM = "api/data/entity/{0}";

        private const string ENTITY_DELETE_PATH_PROJECT = "api/data/projects/{0}/entity/{1}/Delete";
        private const string ENTITY_CREATE_PATH_PROJECT = "api/data/projects/{0}/entity";
        private const string ENTITY_UPDATE_PATH_PROJECT = "api/data/projects/{0}/entity/{1}";

        /// <summary>
        /// Deletes a collection of entity instances (system lookup or valuelist items).
        /// </summary>
        /// <param name="entityType">e.g Borehole</param>
        /// <param name="instanceIds">Collection of ids to delete</param>
        /// <returns></returns>
        public async Task DeleteSystemLevelEntityAsync(string entityType, IEnumerable<Guid> instanceIds)
        {
            // The ids are sent as a JSON array in a PUT body to a Delete route, not as an HTTP
            // DELETE. Any response text is discarded.
            await Http.GetStringResponseAsync(CydariaSDK.WebAPIURL,
                string.Format(ENTITY_DELETE_PATH_SYSTEM, entityType),
                HttpVerb.Put,
                CydariaSDK.AccessCredentials,
                JsonConvert.SerializeObject(instanceIds));
        }

        /// <summary>
        /// Creates a lookup value (system lookup or valuelist item)
        /// </summary>
        /// <param name="entity">The lookup value object</param>
        /// <returns></returns>
        public async Task<Guid> CreateSystemLevelEntityAsync(WebEntity entity)
        {
            // The response body is deserialised as the Guid of the new instance.
            return await Http.GetDeserializedResponseAsync<Guid>(CydariaSDK.WebAPIURL, ENTITY_CREATE_PATH_SYSTEM,
                    HttpVerb.Post, CydariaSDK.AccessCredentials, JsonConvert.SerializeObject(entity));
        }

        /// <summary>
        /// Sends the whole serialised entity with PUT to the instance route; any response text is
        /// discarded.
        /// </summary>
        public async Task UpdateSystemLevelEntityAsync(Guid instanceId, WebEntity entity)
        {
            await Http.GetStringResponseAsync(CydariaSDK.WebAPIURL,
                string.Format(ENTITY_UPDATE_PATH_SYSTEM, instanceId),
                HttpVerb.Put,
                CydariaSDK.AccessCredentials,
                JsonConvert.SerializeObject(entity));
        }

        /// <summary>
        /// Deletes a collection of entity instances (project lookup or valuelist item).
        /// </summary>
        /// <param name="projectId">Project that the lookup values are within</param>
        /// <param name="instanceIds">Collection of ids to delete</param>
        /// <param name="entityType">e.g Borehole</param>
        /// <returns></returns>
        public async Task DeleteProjectLevelEntityAsync(Guid projectId, IEnumerable<Guid> instanceIds, string entityType)
        {
            // The path takes projectId first and entityType second, which differs from the
            // parameter order.
            await Http.GetStringResponseAsync(CydariaSDK.WebAPIURL,
                string.Format(ENTITY_DELETE_PATH_PROJECT, projectId, entityType),
                HttpVerb.Put,
                CydariaSDK.AccessCredentials,
                JsonConvert.SerializeObject(instanceIds));
        }

        /// <summary>
        /// Creates a lookup value (project lookup or valuelist item)
        /// </summary>
        /// <param name="projectId">Project that the lookup values are within</param>
        /// <param name="entity">The lookup value object</param>
        /// <returns></returns>
        public async Task<Guid> CreateProjectLevelEntityAsync(Guid projectId, WebEntity entity)
        {
            // Returns the Guid of the new instance, as in the system-level create.
            return await Http.GetDeserializedResponseAsync<Guid>(CydariaSDK.WebAPIURL,
                string.Format(ENTITY_CREATE_PATH_PROJECT, projectId),
                    HttpVerb.Post, CydariaSDK.AccessCredentials, JsonConvert.SerializeObject(entity));
        }

        public async Task UpdateProjectLevelEntityAsync(Guid projectId, Guid instanceId, WebEntity entity)
        {
            await Http.GetStringResponseAsync(CydariaSDK.WebAPIURL,
                string.Format(ENTITY_UPDATE_PATH_PROJECT, projectId, instanceId),
                HttpVerb.Put,
                CydariaSDK.AccessCredentials,
                JsonConvert.SerializeObject(entity));
        }
    }
}
