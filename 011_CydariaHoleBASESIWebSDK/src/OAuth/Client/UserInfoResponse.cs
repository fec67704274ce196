using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Cydaria.HoleBASESI.Web.SDK.OAuth.Client
{
    /// <summary>
    /// Models the response data of a userinfo endpoint call
    /// </summary>
    internal class UserInfoResponse
    {
        /// <summary>
        /// Parse failures never throw; they set IsError and ErrorMessage, while Raw is always kept
        /// and Claims stays null.
        /// </summary>
        public UserInfoResponse(string raw)
        {
            Raw = raw;

            try
            {
                // A null body, malformed JSON or a top-level JSON array makes this throw, which
                // the catch below records.
                JsonObject = JObject.Parse(raw);

                var claims = new List<Tuple<string, string>>();

                foreach (var pair in JsonObject)
                {
                    // Arrays are flattened into one claim per element under the same key, e.g.
                    // {"role":["a","b"]} yields (role,a) and (role,b).
                    var arrayValues = pair.Value as JArray;
                    if (arrayValues != null)
                    {
                        foreach (var value in arrayValues)
                        {
                            claims.Add(Tuple.Create(pair.Key, value.ToString()));
                        }
                    }
                    else
                    {
                        // Plain string values come out without quotes, while nested objects come
                        // out as their JSON text.
                        claims.Add(Tuple.Create(pair.Key, pair.Value.ToString()));
                    }
                }

                // Claims is assigned only after every pair is read, so a failure part-way never
                // exposes a partial list.
                Claims = claims;
            }
            catch (Exception ex)
            {
                IsError = true;
                ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// On an HTTP error Raw, JsonObject and Claims stay null and IsError stays false.
        /// </summary>
        public UserInfoResponse(HttpStatusCode statusCode, string httpErrorReason)
        {
            IsHttpError = true;
            HttpErrorStatusCode = statusCode;
            HttpErrorReason = httpErrorReason;
        }

        /// <summary>
        /// Raw response
        /// </summary>
        public string Raw { get; private set; }

        /// <summary>
        /// Content as raw JSON object
        /// </summary>
        public JObject JsonObject { get; private set; }

        /// <summary>
        /// Content as name/value based claims
        /// </summary>
        public IEnumerable<Tuple<string, string>> Claims { get; set; }

        /// <summary>
        /// Indicates if there was a transport issue (e.g. the HTTP request didn't succeed)
        /// </summary>
        public bool IsHttpError { get; private set; }
        /// <summary>
        /// The HTTP error status code.
        /// </summary>
        public HttpStatusCode HttpErrorStatusCode { get; private set; }
        /// <summary>
        /// Reason the HTTP request failed.
        /// </summary>
        public string HttpErrorReason { get; private set; }

        /// <summary>
        /// Indicates if the response could not be parsed
        /// </summary>
        public bool IsError { get; private set; }
        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
