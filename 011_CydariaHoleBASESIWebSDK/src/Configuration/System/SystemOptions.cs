using Cydaria.HoleBASESI.Web.Model.ConfigurationPack;
using Cydaria.HoleBASESI.Web.Model.Reporting;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Cydaria.HoleBASESI.Web.SDK.Configuration.System {
    /// <summary>
    /// Thin wrapper over the system-level configuration endpoints; every call reads the address and
    /// credentials from CydariaSDK, so Initialise must run first.
    /// </summary>
    public class SystemOptions  {
        public async Task<IEnumerable<WebBasicPaperSize>> GetPaperSizes()
        {
            return await Http.GetDeserializedResponseAsync<IEnumerable<WebBasicPaperSize>>(CydariaSDK.WebAPIURL, "/api/configuration/system/PaperSizes", HttpVerb.Get, CydariaSDK.AccessCredentials);
        }

        /// <summary>
        /// The path has no project or pack segment, so log scales come back the same whatever
        /// project is in use.
        /// </summary>
        public async Task<IEnumerable<LogScale>> GetLogScales()
        {
            return await Http.GetDeserializedResponseAsync<IEnumerable<LogScale>>(CydariaSDK.WebAPIURL, "/api/configuration/system/LogScales", HttpVerb.Get, CydariaSDK.AccessCredentials);
        }
    }
}
