/*
 * Starts configuration pack creation jobs and reads their status, using the shared static
 * CydariaSDK address and credentials. The three create methods POST their options object as a JSON
 * body. They differ only in the path: clone a pack, clone a project, or import. Each returns a
 * QueuedTaskResponse rather than the pack itself. GetStatusAsync sends a GET for a task Guid and
 * returns a ValidationStatusResponse.
 */
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.CPM;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Cydaria.HoleBASESI.Web.SDK.Configuration.ConfigurationPack
{
    public class ConfigurationPackCreator
    {
        private const String IMPORT_PATH = "api/configuration/import";
        /// <summary>
        /// Example: pack id 3f2504e0-4f89-11d3-9a0c-0305e82c3301 gives
        /// "api/configuration/packs/3f2504e0-4f89-11d3-9a0c-0305e82c3301/clone", because a Guid
        /// formats with hyphens and no braces.
        /// </summary>
        private const String CREATE_FROM_CONFIG_PACK_PATH = "api/configuration/packs/{0}/clone";
        private const String CREATE_FROM_PROJECT_PATH = "api/configuration/projects/{0}/clone";
        private const String CREATE_STATUS_PATH = "api/configuration/packs/create/{0}";

        public async Task<QueuedTaskResponse> CreateFromConfigPackAsync(ConfigurationPackCreateFromConfigPackOptions options)
        {
            // A null options argument throws NullReferenceException here, before any request is
            // sent.
            return await Http.GetDeserializedResponseAsync<QueuedTaskResponse>(CydariaSDK.WebAPIURL, String.Format(CREATE_FROM_CONFIG_PACK_PATH, options.ConfigurationPackId),
                HttpVerb.Post, CydariaSDK.AccessCredentials, JsonConvert.SerializeObject(options));
        }

        public async Task<QueuedTaskResponse> CreateFromProjectAsync(ConfigurationPackCreateFromProjectOptions options)
        {
            return await Http.GetDeserializedResponseAsync<QueuedTaskResponse>(CydariaSDK.WebAPIURL, String.Format(CREATE_FROM_PROJECT_PATH, options.ProjectId),
                HttpVerb.Post, CydariaSDK.AccessCredentials, JsonConvert.SerializeObject(options));
        }

        public async Task<QueuedTaskResponse> CreateFromHBPAsync(ConfigurationPackCreateFromHBPOptions options)
        {
            // IMPORT_PATH has no placeholders, so this Format call returns it unchanged.
            return await Http.GetDeserializedResponseAsync<QueuedTaskResponse>(CydariaSDK.WebAPIURL, String.Format(IMPORT_PATH),
                HttpVerb.Post, CydariaSDK.AccessCredentials, JsonConvert.SerializeObject(options));
        }

        public async Task<ValidationStatusResponse> GetStatusAsync(Guid taskId)
        {
            return await Http.GetDeserializedResponseAsync<ValidationStatusResponse>(
                    CydariaSDK.WebAPIURL, String.Format(CREATE_STATUS_PATH, taskId), HttpVerb.Get, CydariaSDK.AccessCredentials);
        }
    }
}
