using System.Collections.Generic;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.Query;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using Cydaria.HoleBASESI.Web.SDK.Common.JSON;

namespace Cydaria.HoleBASESI.Web.SDK.Query.Handlers
{
    /// <summary>
    /// Runs entity queries on the web service.
    /// </summary>
    public class EntityQueryHandler
    {
        private const string ENTITY_QUERY_PATH = "/api/query/entity";

        /// <summary>
        /// Returns one WebEntity a record, holding the projected properties.
        /// </summary>
        public async Task<List<WebEntity>> EntityQueryAsync(EntityQuery query)
        {
            return await Http.GetDeserializedResponseAsync<List<WebEntity>>(CydariaSDK.WebAPIURL, ENTITY_QUERY_PATH, HttpVerb.Post,
                CydariaSDK.AccessCredentials, JSONSerialization.SerializeObject(query)).ConfigureAwait(false);
        }
    }
}
