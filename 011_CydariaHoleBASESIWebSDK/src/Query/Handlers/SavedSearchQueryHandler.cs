/*
 * Reads a project's saved search definitions with GET calls authenticated by the SDK's current
 * access credentials. Each method fills a path template with its ids and deserializes the reply.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model.Query.Searching;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;

namespace Cydaria.HoleBASESI.Web.SDK.Query.Handlers
{
    /// <summary>
    /// Reads the saved searches of a project.
    /// </summary>
    public class SavedSearchQueryHandler
    {
        private const string SAVED_SEARCHES_PATH = "/api/query/projects/{0}/SavedSearches";
        private const string SAVED_SEARCH_PATH = "/api/query/projects/{0}/SavedSearches/{1}";

        /// <summary>
        /// The reply is deserialized into a List and handed back as an IEnumerable.
        /// </summary>
        public async Task<IEnumerable<SearchDefinition>> GetSavedSearchesAsync(Guid projectId)
        {
            return await Http.GetDeserializedResponseAsync<List<SearchDefinition>>(CydariaSDK.WebAPIURL, string.Format(SAVED_SEARCHES_PATH, projectId),
                HttpVerb.Get, CydariaSDK.AccessCredentials).ConfigureAwait(false);
        }

        /// <summary>
        /// The project id goes in {0} and the search id in {1}; both are formatted as hyphenated
        /// hex Guids.
        /// </summary>
        public async Task<SearchDefinition> GetSavedSearchAsync(Guid projectId, Guid savedSearchId)
        {
            return await Http.GetDeserializedResponseAsync<SearchDefinition>(CydariaSDK.WebAPIURL, string.Format(SAVED_SEARCH_PATH, projectId, savedSearchId),
                HttpVerb.Get, CydariaSDK.AccessCredentials).ConfigureAwait(false);
        }
    }
}
