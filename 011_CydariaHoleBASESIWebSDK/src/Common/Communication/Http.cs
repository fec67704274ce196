/*
 * Sends the SDK's HTTP requests and reads their answers. The public methods build a body (JSON
 * text, raw bytes or none) and hand it to SendAsync, which makes a new client carrying the bearer
 * token, resolves the URI and returns the response text; the typed overloads then deserialise that
 * text. A failed status becomes an exception chosen by GetException from the response body: a
 * validation report first, then T, then a bare exception with only the status line. Downloads skip
 * SendAsync and copy the body into a stream block by block, with optional progress events.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model.Validation;
using Cydaria.HoleBASESI.Web.SDK.Common.Exceptions;
using Cydaria.HoleBASESI.Web.SDK.Common.JSON;
using Cydaria.HoleBASESI.Web.SDK.OAuth;
using Newtonsoft.Json;

namespace Cydaria.HoleBASESI.Web.SDK.Common.Communication
{
    /// <summary>
    /// GET and POST are aliases holding the same values as Get and Post, so either spelling
    /// compares equal.
    /// </summary>
    public enum HttpVerb
    {
        Get,
        Post,
        Put,
        GET = Get,
        POST = Post
    }

    /// <summary>
    /// Sends the SDK's requests: joins host and path, sends the access token of the credentials as
    /// the bearer token, and turns a failed status into an HttpException carrying that status.
    /// </summary>
    public static class Http
    {
        private const string URL_PATH_SEPARATOR = "/";
        private const string JSON_MEDIA_TYPE = "application/json";
        /// <summary>
        /// Size of each block a download reads; the progress handler is raised once per block.
        /// </summary>
        private const int READ_BUFFER_SIZE = 81920;

        /// <summary>
        /// Sends the content, if any, as JSON and deserialises the JSON response as T.
        /// </summary>
        public static async Task<T> GetDeserializedResponseAsync<T>(string host, string path, HttpVerb verb, AccessCredentials accessCredentials, string content = null)
        {
            // A null content sends no body at all, while an empty string still becomes a JSON body
            // that SendAsync then drops for a GET.
            var body = content == null ? null : new StringContent(content, Encoding.UTF8, JSON_MEDIA_TYPE);
            return JSONSerialization.DeserializeObject<T>(await SendAsync<T>(host, path, verb, accessCredentials, body).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the bytes as the request body and deserialises the JSON response as T.
        /// </summary>
        public static async Task<T> GetDeserializedResponseAsync<T>(string host, string path, HttpVerb verb, AccessCredentials accessCredentials, byte[] content)
        {
            return JSONSerialization.DeserializeObject<T>(await SendAsync<T>(host, path, verb, accessCredentials, new ByteArrayContent(content)).ConfigureAwait(false));
        }

        public static async Task<string> GetStringResponseAsync(string host, string path, HttpVerb verb, AccessCredentials accessCredentials, string content = null)
        {
            var body = content == null ? null : new StringContent(content, Encoding.UTF8, JSON_MEDIA_TYPE);
            // T is object here, so a failed call whose body is any JSON value is thrown as
            // HttpException<object>.
            return await SendAsync<object>(host, path, verb, accessCredentials, body).ConfigureAwait(false);
        }

        public static Task ReadResponseIntoStreamAsync(string host, string path, Stream destinationStream, AccessCredentials accessCredentials)
        {
            return ReadResponseIntoStreamWithProgressAsync(host, path, destinationStream, accessCredentials, null);
        }

        /// <summary>
        /// Copies the response body into the stream, raising the handler after each block read.
        /// </summary>
        public static async Task ReadResponseIntoStreamWithProgressAsync(string host, string path, Stream destinationStream, AccessCredentials accessCredentials, EventHandler<DownloadProgressEventArgs> progressChanged)
        {
            var uri = GetUri(host, path);
            // The response is taken once its headers arrive, so the body is streamed rather than
            // held in memory whole.
            using (var client = CreateClient(accessCredentials))
            using (var response = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw GetException<object>(HttpMethod.Get, uri, response, await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }

                // Without a Content-Length header the size is 0, and every progress event then
                // reports bytes read against a size of zero.
                long fileSize = response.Content.Headers.ContentLength ?? 0;
                long totalRead = 0;
                var buffer = new byte[READ_BUFFER_SIZE];
                using (var source = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                {
                    int read;
                    // ReadAsync returns 0 only at the end of the body, which ends the loop.
                    while ((read = await source.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false)) > 0)
                    {
                        await destinationStream.WriteAsync(buffer, 0, read).ConfigureAwait(false);
                        totalRead += read;
                        // The count is cumulative: after two full blocks it is 163840. The sender
                        // passed is null.
                        progressChanged?.Invoke(null, new DownloadProgressEventArgs(totalRead, fileSize));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the response body; on a failed status, throws with the body read as T if it is one.
        /// </summary>
        private static async Task<string> SendAsync<T>(string host, string path, HttpVerb verb, AccessCredentials accessCredentials, HttpContent content)
        {
            // Only Get and Put are tested, so every other value, Post or its alias, is sent as
            // POST.
            var method = verb == HttpVerb.Get ? HttpMethod.Get : verb == HttpVerb.Put ? HttpMethod.Put : HttpMethod.Post;
            var uri = GetUri(host, path);
            using (var client = CreateClient(accessCredentials))
            // A GET carries no body, so an empty one given for it is not sent.
            using (var request = new HttpRequestMessage(method, uri) { Content = method == HttpMethod.Get ? null : content })
            using (var response = await client.SendAsync(request).ConfigureAwait(false))
            {
                // The body is read before the status check so that a failure can carry it into the
                // exception.
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    throw GetException<T>(method, uri, response, body);
                }

                return body;
            }
        }

        private static HttpClient CreateClient(AccessCredentials accessCredentials)
        {
            // A new client is made for each call and is disposed by the caller's using block.
            var client = new HttpClient();
            client.DefaultRequestHeaders.Accept.ParseAdd(JSON_MEDIA_TYPE);
            // With no credentials or no token, the request is sent without an Authorization
            // header.
            if (accessCredentials != null && accessCredentials.AccessToken != null)
            {
                client.SetBearerToken(accessCredentials.AccessToken);
            }

            return client;
        }

        /// <summary>
        /// A path that is already a full URL is used as it is; any other is put after the host.
        /// </summary>
        private static Uri GetUri(string host, string path)
        {
            path = path.Trim();
            // A path holding a scheme ignores the host; otherwise host "H" with path " /a/b" gives
            // "H/a/b".
            if (path.Contains("://"))
            {
                return new Uri(path);
            }

            // The host is used as given; only the path's leading slashes are removed before one
            // separator joins them.
            return new Uri(host + URL_PATH_SEPARATOR + path.TrimStart('/'));
        }

        private static HttpException GetException<T>(HttpMethod method, Uri uri, HttpResponseMessage response, string body)
        {
            // For example "GET <uri> failed: 404 Not Found".
            string message = string.Format("{0} {1} failed: {2} {3}", method, uri, (int)response.StatusCode, response.ReasonPhrase);
            HttpException exception;
            ValidationResponse validationResponse;
            T content;
            // A 400 counts as a validation failure only when its report holds at least one error;
            // otherwise the body is tried as T.
            if (response.StatusCode == HttpStatusCode.BadRequest && TryDeserialize(body, out validationResponse) && validationResponse.Errors.Count > 0)
            {
                exception = new HttpValidationException(message, validationResponse);
            }
            else if (TryDeserialize(body, out content))
            {
                exception = new HttpException<T>(message, content);
            }
            else
            {
                exception = new HttpException(message);
            }

            // The status is set on whichever of the three exceptions was built.
            exception.httpStatusCode = response.StatusCode;
            return exception;
        }

        private static bool TryDeserialize<T>(string body, out T value)
        {
            // Set first so the out value is assigned on every return path.
            value = default(T);
            if (string.IsNullOrWhiteSpace(body))
            {
                // An empty or blank body is not parsed and counts as no value.
                return false;
            }

            try
            {
                value = JSONSerialization.DeserializeObject<T>(body);
            }
            catch (JsonException)
            {
                // Only JSON errors are caught; any other exception from deserialising propagates
                // to the caller.
                return false;
            }

            // A body that deserialises to null, such as the JSON literal null, also counts as
            // failure.
            return value != null;
        }
    }
}
