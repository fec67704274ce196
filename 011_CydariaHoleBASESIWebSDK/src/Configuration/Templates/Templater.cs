using System;
using System.Collections.Generic;


using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using Cydaria.HoleBASESI.Web.Model.ConfigurationPack;
using System.Threading.Tasks;
using System.Linq;

namespace Cydaria.HoleBASESI.Web.SDK.Configuration.Templates
{
    /// <summary>
    /// Lists templates held in a config pack or a project. The kind of template is chosen only by
    /// the last path segment: BoreholeLogs, SitePlans or Sections.
    /// </summary>
    public class Templater
    {
        #region ConfigPack Paths
        private const string CONFIG_PACK_TEMPLATES_PATH_FORMAT_STRING = "/api/configuration/packs/{0}/Templates/{1}";
        private const string PROJECT_TEMPLATES_PATH_FORMAT_STRING = "/api/configuration/projects/{0}/Templates/{1}";
        private const string BOREHOLE_LOGS = "BoreholeLogs";
        private const string SITE_PLANS = "SitePlans";
        private const string SECTIONS = "Sections";
        #endregion

        private const string LOG_REPORT_PROFILES = "/api/configuration/projects/{0}/LogReports/Profiles";


        /// <summary>
        /// Gets the borehole log templates in config pack.
        /// </summary>
        public async Task<IEnumerable<WebBasicDocument>> GetConfigPackBoreholeLogTemplatesAsync(Guid configPackId)
        {
            string path = String.Format(CONFIG_PACK_TEMPLATES_PATH_FORMAT_STRING, configPackId.ToString(), BOREHOLE_LOGS);
            return await GetDocuments<WebBasicDocument>(path);
        }

        /// <summary>
        /// Gets the site plan templates in config pack.
        /// </summary>
        public async Task<IEnumerable<WebBasicDocument>> GetConfigPackSitePlanTemplatesAsync(Guid configPackId)
        {
            string path = String.Format(CONFIG_PACK_TEMPLATES_PATH_FORMAT_STRING, configPackId.ToString(), SITE_PLANS);
            return await GetDocuments<WebBasicDocument>(path);
        }

        /// <summary>
        /// Gets the section log templates in config pack.
        /// </summary>
        public async Task<IEnumerable<WebBasicDocument>> GetConfigPackSectionTemplatesAsync(Guid configPackId)
        {
            string path = String.Format(CONFIG_PACK_TEMPLATES_PATH_FORMAT_STRING, configPackId.ToString(), SECTIONS);
            return await GetDocuments<WebBasicDocument>(path);
        }

        /// <summary>
        /// Gets the borehole log templates in project.
        /// </summary>
        public async Task<IEnumerable<WebBasicDocument>> GetProjectBoreholeLogTemplatesAsync(Guid projectId)
        {
            string path = String.Format(PROJECT_TEMPLATES_PATH_FORMAT_STRING, projectId.ToString(), BOREHOLE_LOGS);
            return await GetDocuments<WebBasicDocument>(path);
        }

        /// <summary>
        /// Gets the site plan templates in project.
        /// </summary>
        public async Task<IEnumerable<WebBasicDocument>> GetProjectSitePlanTemplatesAsync(Guid projectId)
        {
            string path = String.Format(PROJECT_TEMPLATES_PATH_FORMAT_STRING, projectId.ToString(), SITE_PLANS);
            return await GetDocuments<WebBasicDocument>(path);
        }

        /// <summary>
        /// Gets the section log templates in project.
        /// </summary>
        public async Task<IEnumerable<WebBasicDocument>> GetProjectSectionTemplatesAsync(Guid projectId)
        {
            string path = String.Format(PROJECT_TEMPLATES_PATH_FORMAT_STRING, projectId.ToString(), SECTIONS);
            return await GetDocuments<WebBasicDocument>(path);
        }

        /// <summary>
        /// Gets the log report profiles in project.
        /// </summary>
        public async Task<IEnumerable<WebLogReportProfile>> GetProjectLogReportProfilesAsync(Guid projectId)
        {
            // The resulting path is projects/{projectId}/LogReports/Profiles.
            string path = String.Format(LOG_REPORT_PROFILES, projectId.ToString(), LOG_REPORT_PROFILES);
            return await GetDocuments<WebLogReportProfile>(path);
        }

        /// <summary>
        /// Requests the resource at the given path and returns the deserialized collection from the response.
        /// </summary>
        /// <typeparam name="T">The type of which the response will be an array of.</typeparam>
        /// <param name="path">The path of the resource which it's data will be retrieved.</param>
        private async Task<IEnumerable<T>> GetDocuments<T>(string path)
        {
            // The response is expected to be a JSON array and is deserialised as a sequence of T.
            return await Http.GetDeserializedResponseAsync<IEnumerable<T>>(CydariaSDK.WebAPIURL, path, HttpVerb.Get, CydariaSDK.AccessCredentials);
        }
    }
}
