namespace System.Net.Http
{
    using System.Net.Http.Headers;

    using Cydaria.HoleBASESI.Web.SDK.OAuth.Client;

    /// <summary>
    /// Provides a set of extension methods to assist with HttpClient calls.
    /// </summary>
    /// <example>
    /// using (var client = new HttpClient())
    /// {
    ///     client.BaseAddress = new Uri("http://www.example.com/");
    ///         
    ///     // Basic authentication
    ///     client.SetBasicAuthentication("username", "password");
    ///         
    ///     // Bearer Token
    ///     client.SetBearerToken("Your_Token");
    /// 
    ///     var result = await client.GetAsync("api/alert");
    /// }
    /// </example>
    public static class HttpClientExtensions
    {
        /// <summary>
        /// Sets Basic Authorization header to the specified value
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        public static void SetBasicAuthentication(this HttpClient client, string userName, string password)
        {
            // This replaces any Authorization header already set on the client, so it affects
            // every later request sent through this HttpClient instance.
            client.DefaultRequestHeaders.Authorization = new BasicAuthenticationHeaderValue(userName, password);
        }

        /// <summary>
        /// Sets the authorization scheme and token.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="scheme">Name of the authorization scheme.</param>
        /// <param name="token">The token.</param>
        public static void SetToken(this HttpClient client, string scheme, string token)
        {
            // The scheme and token are sent as given, so the header reads "scheme token". Setting
            // it again overwrites the earlier value rather than adding a second header.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(scheme, token);
        }

        /// <summary>
        /// Sets the Bearer token.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="token">The token.</param>
        public static void SetBearerToken(this HttpClient client, string token)
        {
            // The scheme is fixed to "Bearer", so the header becomes "Bearer <token>". The token
            // itself is not checked here.
            SetToken(client, "Bearer", token);
        }
    }
}
