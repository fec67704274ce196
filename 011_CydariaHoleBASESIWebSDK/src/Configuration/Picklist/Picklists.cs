/*
 * Fetches one picklist group for a project with a single GET, chosen by entity name and property
 * name.
 */
using Cydaria.HoleBASESI.Web.Model.ConfigurationPack.Picklists;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using System;
using System.Threading.Tasks;

namespace Cydaria.HoleBASESI.Web.SDK.Configuration.Picklist
{
    /// <summary>
    /// Reads picklist groups through the shared static CydariaSDK settings rather than
    /// per-instance ones.
    /// </summary>
    public class Picklists
    {
        private const String PICKLIST_GROUP_PATH = "/api/configuration/project/{0}/PicklistGroup/{1}/{2}";
        private const String PICKLIST_IMAGE_PATH = "/api/document/projects/{0}/Image/PicklistGroups/{1}/Picklists/{2}";

        public async Task<PicklistGroup> GetPicklistGroupAsync(Guid projectId, string entityName, string propertyName)
        {
            // Both names go into the path as given. Example: entity "Sample" and property "Type"
            // end the path with "/PicklistGroup/Sample/Type", after the project Guid.
            string path = String.Format(PICKLIST_GROUP_PATH, projectId, entityName, propertyName);
            return await Http.GetDeserializedResponseAsync<PicklistGroup>(CydariaSDK.WebAPIURL, path, HttpVerb.Get, CydariaSDK.AccessCredentials);
        }
    }
}
