using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Cydaria.HoleBASESI.Web.SDK.OAuth.Client
{
    /// <summary>
    /// Provides access to the UserInfo endpoint for a given token
    /// </summary>
    internal class UserInfoClient
    {
        private readonly HttpClient _client;

        /// <summary>
        /// Constructs a new UserInfoClient wrapping the supplied endpoint and token.
        /// </summary>
        /// <param name="endpoint">UserInfo endpoint</param>
        /// <param name="token">Bearer token</param>
        public UserInfoClient(Uri endpoint, string token)
            : this(endpoint, token, new HttpClientHandler())
        {
        }

        /// <summary>
        /// Constructs a new UserInfoClient wrapping the supplied endpoint and token, and with the given inner HttpClientHandler.
        /// </summary>
        /// <param name="endpoint">UserInfo endpoint</param>
        /// <param name="token">Bearer token</param>
        /// <param name="innerHttpClientHandler"></param>
        public UserInfoClient(Uri endpoint, string token, HttpClientHandler innerHttpClientHandler)
        {
            if (endpoint == null)
            {
                throw new ArgumentNullException("endpoint");
            }

            // A null or empty token is rejected with the same ArgumentNullException.
            if (string.IsNullOrEmpty(token))
            {
                throw new ArgumentNullException("token");
            }

            if (innerHttpClientHandler == null)
            {
                throw new ArgumentNullException("innerHttpClientHandler");
            }

            // The endpoint is the base address, so GetAsync("") below requests exactly that URI.
            _client = new HttpClient(innerHttpClientHandler) { BaseAddress = endpoint };

            _client.SetBearerToken(token);
        }

        /// <summary>
        /// Sets the timeout.
        /// </summary>
        public TimeSpan Timeout
        {
            // HttpClient refuses changes to Timeout once it has sent its first request, so set
            // this before calling GetAsync.
            set { _client.Timeout = value; }
        }

        public async Task<UserInfoResponse> GetAsync()
        {
            var response = await _client.GetAsync("");

            // Only 200 counts as success; any other status, including other 2xx codes, returns an
            // HTTP error response and the body is not read.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return new UserInfoResponse(response.StatusCode, response.ReasonPhrase);
            }

            return new UserInfoResponse(await response.Content.ReadAsStringAsync());
        }
    }
}
