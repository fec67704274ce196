using System;
using System.Net.Http.Headers;
using System.Text;

namespace Cydaria.HoleBASESI.Web.SDK.OAuth.Client
{
    /// <summary>
    /// The Basic scheme: "user:password" in UTF-8, base64 encoded.
    /// </summary>
    public class BasicAuthenticationHeaderValue : AuthenticationHeaderValue
    {
        public BasicAuthenticationHeaderValue(string userName, string password)
            : base("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password)))
        {
        }
    }
}
