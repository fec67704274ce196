using System;
using System.Linq;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model.Security;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Exceptions;
using Cydaria.HoleBASESI.Web.SDK.OAuth.Client;

namespace Cydaria.HoleBASESI.Web.SDK.Security
{
    /// <summary>
    /// The users of the web service, as seen through the access token that CydariaSDK holds.
    /// </summary>
    public class Users
    {
        private const string USER_INFO_PATH = "/connect/userinfo";

        /// <summary>
        /// Reads the signed-in user from the authorisation server's user info. A refused token
        /// throws an HttpException with the server's status; user info without a user id gives
        /// null.
        /// </summary>
        public async Task<WebUser> CurrentAsync()
        {
            var response = await new UserInfoClient(new Uri(CydariaSDK.AuthenticationURL + USER_INFO_PATH), CydariaSDK.AccessCredentials.AccessToken).GetAsync().ConfigureAwait(false);
            if (response.IsHttpError)
            {
                throw new HttpException(string.Format("GET {0} failed: {1} {2}", USER_INFO_PATH, (int)response.HttpErrorStatusCode, response.HttpErrorReason))
                {
                    httpStatusCode = response.HttpErrorStatusCode
                };
            }

            Guid id;
            var userId = response.IsError ? null : response.Claims.FirstOrDefault(claim => claim.Item1 == Claims.CLAIM_USER_ID);
            return userId != null && Guid.TryParse(userId.Item2, out id) ? new WebUser { Id = id } : null;
        }
    }
}
