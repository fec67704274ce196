using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model.Reporting;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using Cydaria.HoleBASESI.Web.SDK.Common.JSON;

namespace Cydaria.HoleBASESI.Web.SDK.Reporting.QuickLog
{
    /// <summary>
    /// Asks the web service for a Quicklog of one location. The log is made while the request
    /// waits; the response names the document that holds it.
    /// </summary>
    public class QuickLogGenerator
    {
        private const string QUICKLOG_PATH = "/api/reporting/QuickLog";

        public async Task<QuicklogDocumentResponse> GenerateAsync(LogOptions options)
        {
            return await Http.GetDeserializedResponseAsync<QuicklogDocumentResponse>(CydariaSDK.WebAPIURL, QUICKLOG_PATH, HttpVerb.Post,
                CydariaSDK.AccessCredentials, JSONSerialization.SerializeObject(options)).ConfigureAwait(false);
        }
    }
}
