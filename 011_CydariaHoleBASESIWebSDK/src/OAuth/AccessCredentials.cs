using Cydaria.HoleBASESI.Web.SDK.OAuth.Client;

namespace Cydaria.HoleBASESI.Web.SDK.OAuth
{
    /// <summary>
    /// The tokens a sign-in returned. The access token goes with every SDK request as the bearer
    /// token; the refresh token gets a new pair when it is refused.
    /// </summary>
    public class AccessCredentials
    {
        public AccessCredentials()
        {
        }

        public AccessCredentials(TokenResponse tokenResponse)
        {
            AccessToken = tokenResponse.AccessToken;
            RefreshToken = tokenResponse.RefreshToken;
        }

        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }
    }
}
