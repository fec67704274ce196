/*
 * Base class that gives each subclass its own copy of the web API address, authentication address
 * and credentials, instead of the shared static CydariaSDK values. The constructor that takes
 * explicit addresses repeats the static Initialise checks. The credentials-only constructor
 * supplies fixed default addresses. The parameterless constructor copies whatever the static
 * settings hold at that moment. Subclasses read the values, and may overwrite them, through
 * protected properties.
 */
using Cydaria.HoleBASESI.Web.SDK.OAuth;
using System;

namespace Cydaria.HoleBASESI.Web.SDK.Common
{
    public abstract class StatelessInstance
    {
        private const string URL_PATH_SEPARATOR = "/";

        private String _webAPIURL;
        /// <summary>
        /// The setter skips the constructor's checks, so a subclass can store a blank address or
        /// one ending in "/".
        /// </summary>
        protected String WebAPIURL {
            get { return _webAPIURL; }
            set { _webAPIURL = value; }
        }

        private String _authenticationURL;
        protected  String AuthenticationURL {
            get { return _authenticationURL; }
            set { _authenticationURL = value; }
        }

        private AccessCredentials _accessCredentials;
        protected  AccessCredentials AccessCredentials
        {
            get { return _accessCredentials; }
            set { _accessCredentials = value; }
        }

        /// <summary>
        /// Every check runs before any field is written, so a constructor that throws leaves no
        /// field partly set.
        /// </summary>
        protected StatelessInstance(String webAPIURL,  String authenticationURL, AccessCredentials accessCredentials )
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
        /// Falls back to the same default addresses as CydariaSDK.Initialise(AccessCredentials).
        /// </summary>
        protected StatelessInstance(AccessCredentials accessCredentials) : this("https://api.service.example", "https://auth.service.example", accessCredentials) { }

        /// <summary>
        /// Copies the static settings at construction time and skips validation; if CydariaSDK is
        /// not yet initialised, every field stays null, and later Initialise calls do not reach
        /// this instance.
        /// </summary>
        protected StatelessInstance()
        {
            _accessCredentials = CydariaSDK.AccessCredentials;
            _authenticationURL = CydariaSDK.AuthenticationURL;
            _webAPIURL = CydariaSDK.WebAPIURL;
        }

        /// <summary>
        /// Repeats CydariaSDK's host check: a null, empty or whitespace host throws
        /// ArgumentOutOfRangeException, and a trailing "/" throws ArgumentException.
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
