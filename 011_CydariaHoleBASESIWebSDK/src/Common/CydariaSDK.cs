/*
 * Holds process-wide connection settings in static fields: the web API address, the authentication
 * address and the access credentials. Initialise validates its arguments before it stores them.
 * The API client classes read these getters on every request, so Initialise must run first, and a
 * later call changes where later requests go. Until then every getter returns null.
 */
using Cydaria.HoleBASESI.Web.SDK.OAuth;
using System;

namespace Cydaria.HoleBASESI.Web.SDK.Common
{
    public static class CydariaSDK
    {
        private const string URL_PATH_SEPARATOR = "/";

        private static String _webAPIURL;
        public static String WebAPIURL { get { return _webAPIURL; } }

        private static String _authenticationURL;
        public static String AuthenticationURL { get { return _authenticationURL; } }

        private static AccessCredentials _accessCredentials;
        public static AccessCredentials AccessCredentials { get { return _accessCredentials; } }

        /// <summary>
        /// All checks run before any field is written, so a call that throws leaves the earlier
        /// settings in place.
        /// </summary>
        public static void Initialise(String webAPIURL,  String authenticationURL, AccessCredentials accessCredentials )
        {
            IsHostValid(webAPIURL);

            if (String.IsNullOrWhiteSpace(authenticationURL))
            {
                throw new ArgumentNullException("Authentication URL cannot be null or whitespace.");
            }

            if (accessCredentials == null)
            {
                throw new ArgumentNullException("accessToken cannot be null or whitespace.");
            }

            _webAPIURL = webAPIURL;
            _authenticationURL = authenticationURL;
            _accessCredentials = accessCredentials;
        }

        /// <summary>
        /// Uses fixed default addresses for the web API and for authentication. Those addresses
        /// pass the checks, so in practice only the credentials can fail validation.
        /// </summary>
        public static void Initialise(AccessCredentials accessCredentials)
        {
            Initialise("https://api.service.example", "https://auth.service.example", accessCredentials);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a null, empty or whitespace address and
        /// ArgumentException for one ending in "/". Only the web API address goes through this
        /// check; the authentication address is only tested for blank.
        /// </summary>
        private static void IsHostValid(string host)
        {
            if (String.IsNullOrWhiteSpace(host))
            {
                throw new ArgumentOutOfRangeException("host cannot be null or blank");
            }

            if (host.EndsWith(URL_PATH_SEPARATOR))
            {
                throw new ArgumentException("host cannot end with /");
            }
        }
    }
}
