/*
 * Asks the statistics endpoint how many records of one entity a project holds, and deserializes
 * the response body as an int. Both overloads call the same path; the unfiltered one sends a GET,
 * and the filtered one POSTs a search definition as JSON.
 */
namespace Cydaria.HoleBASESI.Web.SDK.Statistics
{
    using System;
    using System.Threading.Tasks;

    using Cydaria.HoleBASESI.Web.Model.Query.Searching;
    using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
    using Cydaria.HoleBASESI.Web.SDK.Common.JSON;
    using Cydaria.HoleBASESI.Web.SDK.OAuth;


    /// <summary>
    /// This type uses the host and credentials given to its constructor rather than the CydariaSDK
    /// statics that the other clients use.
    /// </summary>
    public class Count
    {
        private string _host;
        private AccessCredentials _accessCredentials;
       
        /// <summary>
        /// Nothing is checked here; the values are stored as given and first used when a request is
        /// sent.
        /// </summary>
        public Count(string host, AccessCredentials accessCredentials)
        {
            this._host = host;
            this._accessCredentials = accessCredentials;
        }

        public async Task<int> GetForEntity(Guid projectId, string entityName)
        {
            // For entity "Borehole" the path becomes
            // "/api/statistics/count/projects/{projectId}/Borehole", with the name inserted as
            // given.
            return await Http.GetDeserializedResponseAsync<int>(this._host, string.Format("/api/statistics/count/projects/{0}/{1}", projectId.ToString(), entityName), HttpVerb.Get, this._accessCredentials, string.Empty);
        }

        public async Task<int> GetForEntity(Guid projectId, string entityName, SearchDefinition searchDefinition)
        {
            string jsonSearchDefinition = JSONSerialization.SerializeObject(searchDefinition);

            // Same path as the unfiltered overload; POST carries the filter in the body.
            return await Http.GetDeserializedResponseAsync<int>(this._host, string.Format("/api/statistics/count/projects/{0}/{1}", projectId.ToString(), entityName), HttpVerb.Post, this._accessCredentials, jsonSearchDefinition);
        }
    }
}
