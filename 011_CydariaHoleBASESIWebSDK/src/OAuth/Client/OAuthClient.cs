/*
 * Builds OAuth token requests and posts them to the authorisation server's token path.
 * GetTokenAsync and RefreshTokenAsync each start a new dictionary with their grant's fields.
 * RequestTokenAsync adds the client and customer ids that every request shares, posts the fields
 * form-encoded, and wraps the reply body in a TokenResponse. Only a 200 reply yields a
 * TokenResponse built from the body alone. Any other status also records the status code and
 * reason phrase.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Cydaria.HoleBASESI.Web.SDK.OAuth.Client
{
    /// <summary>
    /// Signs a user of a customer in at the authorisation server (OAuth 2.0 password grant), and
    /// exchanges a refresh token for new tokens.
    /// </summary>
    public class OAuthClient
    {
        /// <summary>
        /// Joined to the authority by plain string concatenation, with no separator added.
        /// </summary>
        private const string TOKEN_PATH = "/connect/token";

        /// <summary>
        /// Set once by the constructor and added to every token request.
        /// </summary>
        private readonly string _authority;
        private readonly string _clientId;
        private readonly string _customerId;

        public OAuthClient(string authority, string clientId, string customerId)
        {
            _authority = authority;
            _clientId = clientId;
            _customerId = customerId;
        }

        public Task<TokenResponse> GetTokenAsync(string userName, string password)
        {
            return RequestTokenAsync(new Dictionary<string, string>
            {
                { "grant_type", "password" },
                { "username", userName },
                { "password", password }
            });
        }

        public Task<TokenResponse> RefreshTokenAsync(string refreshToken)
        {
            return RequestTokenAsync(new Dictionary<string, string>
            {
                { "grant_type", "refresh_token" },
                { "refresh_token", refreshToken }
            });
        }

        /// <summary>
        /// Adds client_id and customer_id to the caller's dictionary, so each call needs a fresh
        /// one; a dictionary that already holds either key makes Add throw ArgumentException.
        /// </summary>
        private async Task<TokenResponse> RequestTokenAsync(Dictionary<string, string> fields)
        {
            fields.Add("client_id", _clientId);
            fields.Add("customer_id", _customerId);

            using (var client = new HttpClient())
            using (var response = await client.PostAsync(_authority + TOKEN_PATH, new FormUrlEncodedContent(fields)).ConfigureAwait(false))
            {
                // The body is read before the status is checked, so a failed reply still keeps its
                // raw text and any JSON error entry.
                string raw = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Only exactly 200 counts as success: for example a 400 whose body is
                // {"error":"invalid_grant"} gives IsHttpError true and Error "invalid_grant".
                return response.StatusCode == HttpStatusCode.OK
                    ? new TokenResponse(raw)
                    : new TokenResponse(response.StatusCode, response.ReasonPhrase, raw);
            }
        }
    }
}
