/*
 * Wraps the token endpoint's reply body, parsing it as JSON once and reading the tokens from the
 * parsed object each time they are asked for. The HTTP-error constructor runs the body constructor
 * first and then marks the HTTP failure, so a failed reply still exposes its parsed error entry.
 */
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cydaria.HoleBASESI.Web.SDK.OAuth.Client
{
    /// <summary>
    /// The token endpoint's answer. IsError is set by a failed status, an "error" entry or a body
    /// that is not JSON.
    /// </summary>
    public class TokenResponse
    {
        public TokenResponse(string raw)
        {
            Raw = raw;

            // If parsing fails, Json stays null, so both token properties return null and the
            // parser's message becomes Error. A JSON body without an "error" key leaves Error
            // null.
            try
            {
                Json = JObject.Parse(raw);
                Error = (string)Json["error"];
            }
            catch (JsonException ex)
            {
                Error = ex.Message;
            }
        }

        public TokenResponse(HttpStatusCode statusCode, string httpErrorReason, string raw)
            : this(raw)
        {
            IsHttpError = true;
            HttpErrorStatusCode = statusCode;
            HttpErrorReason = httpErrorReason;
        }

        public string Raw { get; private set; }

        public JObject Json { get; private set; }

        public string AccessToken { get { return Json == null ? null : (string)Json["access_token"]; } }

        public string RefreshToken { get { return Json == null ? null : (string)Json["refresh_token"]; } }

        public bool IsError { get { return IsHttpError || Error != null; } }

        public string Error { get; private set; }

        public bool IsHttpError { get; private set; }

        public HttpStatusCode HttpErrorStatusCode { get; private set; }

        public string HttpErrorReason { get; private set; }
    }
}
