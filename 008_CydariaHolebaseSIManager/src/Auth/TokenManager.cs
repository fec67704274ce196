/*
 * Gets OAuth access credentials for the cloud service, keeps them, and passes them to CydariaSDK.
 * Credentials are looked for in three places, in order: the in-memory _tokenCache, then an
 * encrypted file for each user under the user data directory, and only then the authorisation
 * server, using username and password. GetKey builds one string from customer id and username.
 * That string serves as the dictionary key, as the relative file path and as a check line inside
 * the stored file. StoreToken writes to both the file and the cache, and DeleteToken removes from
 * both. A successful login or refresh ends in InitialiseSDK, which points the SDK at the
 * configured API and auth URLs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using Cydaria.HoleBASESI.Web.SDK.Common.Exceptions;
using Cydaria.HoleBASESI.Web.SDK.OAuth;
using Cydaria.HoleBASESI.Web.SDK.OAuth.Client;
using Newtonsoft.Json;

namespace Cydaria.HolebaseSI.Manager.Auth
{
    using Model = Cydaria.HolebaseSI.Model;
    public class TokenManager
    {
        /// <summary>
        /// Cleared at the start of each login and set only after credentials are found or obtained.
        /// After a failed login it stays null, and the parameterless GetToken then throws from
        /// GetKey.
        /// </summary>
        public string CurrentUsername { get; private set; }
        private const string LOGOUT_ENDPOINT = "/api/licence/logout";
        private const string CLIENTID_HBSI = "<HBSI_CLIENT_ID>";
        private const string CLIENTID_CIVIL = "<CIVIL_CLIENT_ID>";
        private const string CLIENTID_EXCEL = "<EXCEL_CLIENT_ID>";
        private const string CLIENTID_STUDIO = "<STUDIO_CLIENT_ID>";

        /// <summary>
        /// Chosen from ServiceLocator.ProductCode on every read. PROFESSIONAL and STANDARD share
        /// one client id. Any other product code throws AuthException, so login and refresh fail
        /// before any request is sent.
        /// </summary>
        public string ClientId
        {
            get
            {
                switch (ServiceLocator.ProductCode)
                {
                    case Model.License.ProductCode.PROFESSIONAL:
                    case Model.License.ProductCode.STANDARD:
                        return CLIENTID_HBSI;
                    case Model.License.ProductCode.EXCEL_EXTENSION:
                        return CLIENTID_EXCEL;
                    case Model.License.ProductCode.STUDIO:
                        return CLIENTID_STUDIO;
                    case Model.License.ProductCode.CIVIL3D_EXTENSION:
                        return CLIENTID_CIVIL;
                    default:
                        throw new AuthException("Unknown product code : " + ServiceLocator.ProductCode);
                }
            }
        }

        /// <summary>
        /// The key container name passed to CryptoManager for both Encrypt and Decrypt of the token
        /// file. Both calls must use the same name to read back what was written.
        /// </summary>
        private const string KEY_CONTAINER_NAME = "HBSI_Token";

        /// <summary>
        /// Keyed by GetKey's customer/user string. Holds credentials read from file or received
        /// from the server for the life of this instance.
        /// </summary>
        private Dictionary<string, AccessCredentials> _tokenCache = new Dictionary<string, AccessCredentials>();

        public async Task<AuthorisationResult> LoginAsync(string username, string password, DatabaseConnectionWeb connection)
        {
            CurrentUsername = null;
            AuthorisationResult authResult = AuthorisationResult.Unknown;
            if (connection == null)
            {
                throw new HBPersistanceException("Database connection must be a web connection to use OAuth authentication");
            }
            // connection.CustomerId forms the first part of the key, so the same username under
            // two customers gets separate tokens.
            string key = GetKey(username, connection.CustomerId);

            AccessCredentials credentials;
            // A cached or stored token is reused without contacting the server. The password is
            // sent only when neither source has a token.
            if (_tokenCache.ContainsKey(key))
            {
                credentials = _tokenCache[key];
            }
            else
            {
                credentials = GetTokenFromStore(key);
            }

            if (credentials == null)
            {
                string authorisationServer = ServiceLocator.GlobalConfiguration
                    .GetConfiguration("CLOUD_AUTH_URL");
                OAuthClient client = new OAuthClient(authorisationServer, ClientId, connection.CustomerId);
                var response = await client
                    .GetTokenAsync(username, password);

                // On failure credentials stay null. The block below is then skipped, and the
                // mapped error result is returned with CurrentUsername still null.
                if (response.IsError)
                {
                    Log.Error($"OAuth token response error :{response.Error}, {response.HttpErrorReason}, {response.HttpErrorStatusCode}");
                    authResult = GetAuthorisationResult(response);
                }
                else
                {
                    credentials = new AccessCredentials(response);
                    StoreToken(response, key);
                    authResult = AuthorisationResult.Successful;
                }
            }

            // Reached alike for cached, stored and freshly fetched credentials. This is the only
            // place CurrentUsername is set.
            if (credentials != null)
            {
                CurrentUsername = username;
                InitialiseSDK(credentials);
                authResult = AuthorisationResult.Successful;
            }

            return authResult;
        }

        public void InitialiseSDK(AccessCredentials credentials)
        {
            string apiUrl = ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_API_URL");
            string authUrl = ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_AUTH_URL");
            CydariaSDK.Initialise(apiUrl, authUrl, credentials);
        }

        /// <summary>
        /// Classifies a failed token response. A JSON body containing invalid_client comes first.
        /// Otherwise the HTTP reason phrase must match one of two exact strings, and anything else
        /// stays Unknown. Example: the reason "Unauthorised. Licence could not be obtained." with
        /// no invalid_client in the body gives LicenceUnavailable.
        /// </summary>
        private static AuthorisationResult GetAuthorisationResult(TokenResponse tokenResponse)
        {
            var authResult = AuthorisationResult.Unknown;
            if (tokenResponse.IsError || tokenResponse.IsHttpError)
            {
                if (tokenResponse.Json != null && tokenResponse.Json.ToString().Contains("invalid_client"))
                {
                    authResult = AuthorisationResult.InvalidClient;
                }
                else
                {
                    switch (tokenResponse.HttpErrorReason)
                    {
                        case "Unauthorised. Credentials were not usable.":
                            authResult = AuthorisationResult.InvalidCredentials;
                            break;

                        case "Unauthorised. Licence could not be obtained.":
                            authResult = AuthorisationResult.LicenceUnavailable;
                            break;
                        default:
                            break;
                    }
                }

                Log.Error("AuthorisationResult {0}", authResult);
            }
            else
            {
                authResult = AuthorisationResult.Successful;
            }

            return authResult;
        }

        public async Task<AuthorisationResult> RefreshTokenAsync(string username, DatabaseConnectionWeb connection)
        {
            if (connection == null)
            {
                throw new HBPersistanceException("Database connection must be a web connection to use OAuth authentication");
            }

            string key = GetKey(username, connection.CustomerId);
            AccessCredentials credentials = null;
            // Refresh reads only the in-memory cache. A token that exists only on disk must first
            // be loaded by LoginAsync or GetToken; otherwise this throws AuthException.
            if (_tokenCache.ContainsKey(key))
            {
                credentials = _tokenCache[key];
            }
            else
            {
                throw new AuthException("Users token isn't in the cache : " + username);
            }

            string authorisationServer = ServiceLocator.GlobalConfiguration
                    .GetConfiguration("CLOUD_AUTH_URL");
            OAuthClient client = new OAuthClient(authorisationServer, ClientId, connection.CustomerId);
            var response = await client
                    .RefreshTokenAsync(credentials.RefreshToken);

            AuthorisationResult authResult = AuthorisationResult.Unknown;
            // A rejected refresh is removed from disk and cache, so the next LoginAsync falls
            // through to a password request.
            if (response.IsError)
            {
                Log.Error("OAuth token response error :" + response.Error);
                authResult = GetAuthorisationResult(response);
                DeleteToken(username, connection);
            }
            else
            {
                // StoreToken replaces the cached entry, so _tokenCache[key] below holds the new
                // credentials, not the ones used for the refresh.
                StoreToken(response, key);
                InitialiseSDK(_tokenCache[key]);
                authResult = AuthorisationResult.Successful;
            }

            return authResult;
        }

        public AccessCredentials GetToken(string username, DatabaseConnectionWeb connection)
        {
            AccessCredentials credentials = null;
            if (connection == null)
            {
                throw new HBPersistanceException("Database connection must be a web connection to use OAuth authentication");
            }

            string key = GetKey(username, connection.CustomerId);
            if (_tokenCache.ContainsKey(key))
            {
                credentials = _tokenCache[key];
            }
            else
            {
                credentials = GetTokenFromStore(key);
            }

            // An empty result is only logged. Callers receive null and must handle it.
            if (credentials == null)
            {
                Log.Error("Users token isn't in the cache : " + username);
            }

            return credentials;
        }

        public AccessCredentials GetToken()
        {
            // Uses the user from the last successful login. The direct cast throws
            // InvalidCastException if the current connection is not a DatabaseConnectionWeb.
            return GetToken(CurrentUsername, (DatabaseConnectionWeb)ServiceLocator.DatabaseConnection);
        }

        public async Task LogoutAsync()
        {
            AccessCredentials credentials = null;
            // Logs out each cached credential in turn, awaiting each one. The results are ignored,
            // and the entries remain in the cache and on disk.
            foreach (string key in _tokenCache.Keys)
            {
                credentials = _tokenCache[key];
                Log.Information($"Logging out {key}");
                await LogoutAsync(credentials);
            }
        }

        public async Task<bool> LogoutAsync(AccessCredentials accessCredentials)
        {
            bool loggedOut = false;

            if (accessCredentials == null)
            {
                Log.Error("accessCredentials is null");
                return loggedOut;
            }

            string authorisationServer = ServiceLocator.GlobalConfiguration
                    .GetConfiguration("CLOUD_AUTH_URL");
            try
            {
                // POSTs the credentials to the logout endpoint. Only an empty or whitespace body
                // counts as success; any other body is logged and gives false.
                string response = await Http.GetStringResponseAsync(authorisationServer, LOGOUT_ENDPOINT, HttpVerb.POST, accessCredentials);
                if (string.IsNullOrWhiteSpace(response))
                {
                    loggedOut = true;
                }
                else
                {
                    Log.Error("Logout response unexpected: {0}", response);
                }
            }
            catch (HttpException e)
            {
                Log.Error("HttpException during cloud token logout", e);
            }

            return loggedOut;
        }

        /// <summary>
        /// Removes the token file and the cache entry where they exist; a missing file or entry is
        /// not an error. GetTokenFilePath creates the profile folder even here.
        /// </summary>
        public void DeleteToken(string username, DatabaseConnectionWeb connection)
        {
            string key = GetKey(username, connection.CustomerId);
            string file = GetTokenFilePath(key);
            if (File.Exists(file))
            {
                File.Delete(file);
            }

            if (_tokenCache.ContainsKey(key))
            {
                _tokenCache.Remove(key);
            }
        }

        private string GetKey(string username, string connectionName)
        {
            if (username == null)
            {
                throw new AuthException("Username is null while trying to get a token");
            }
            return Path.Combine(connectionName, username);
        }

        private string GetTokenFilePath(string key)
        {
            // Creates the folder when missing, so reads and deletes can create folders too. The
            // token itself always lives in a file named data.
            string userDataDir = Path.Combine(ServiceLocator.UserDataDirectory, "Profile", key);
            if (!Directory.Exists(userDataDir))
            {
                Directory.CreateDirectory(userDataDir);
            }

            return Path.Combine(userDataDir, "data");
        }

        private AccessCredentials GetTokenFromStore(string key)
        {
            string file = GetTokenFilePath(key);
            AccessCredentials credentials = null;
            if (File.Exists(file))
            {
                try
                {
                    // Splits the decrypted text on any line ending. StoreToken writes a key line,
                    // a JSON line and a trailing newline, so a valid file splits into key, JSON
                    // and an empty last element. Joining every element from index 1 without
                    // separators rebuilds the JSON.
                    var combinedDataSplit = System.Text.RegularExpressions.Regex.Split(CryptoManager.Decrypt(File.ReadAllText(file), KEY_CONTAINER_NAME), "\r\n|\r|\n");
                    if (combinedDataSplit.Length >= 2)
                    {
                        // The comparison ignores case. A file whose first line does not match this
                        // key is deleted rather than used.
                        if (combinedDataSplit[0].Equals(key, StringComparison.OrdinalIgnoreCase))
                        {
                            string credentialsString = string.Empty;

                            for (int i = 1; i < combinedDataSplit.Length; i++)
                            {
                                credentialsString += combinedDataSplit[i];
                            }

                            credentials = JsonConvert.DeserializeObject<AccessCredentials>(credentialsString);
                            AddToCache(credentials, key);
                        }
                        else
                        {
                            File.Delete(file);
                        }
                    }
                    else
                    {
                        File.Delete(file);
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Error reading token file", e);
                    File.Delete(file);
                }
            }

            return credentials;
        }

        private void StoreToken(TokenResponse token, string key)
        {
            var credentials = new AccessCredentials(token);
            string file = GetTokenFilePath(key);
            StringBuilder combinedData = new StringBuilder();
            combinedData.AppendLine(key);

            string jsonCredentials = JsonConvert.SerializeObject(credentials);
            combinedData.AppendLine(jsonCredentials);
            string encryptedCombinedData = CryptoManager.Encrypt(combinedData.ToString(), KEY_CONTAINER_NAME);

            // The encrypted text is written as a single line; GetTokenFromStore decrypts the whole
            // file contents.
            File.WriteAllLines(file, new string[1] { encryptedCombinedData });
            AddToCache(credentials, key);
        }

        /// <summary>
        /// Removes before adding because Dictionary.Add throws ArgumentException on an existing
        /// key. The newest credentials always replace the old ones.
        /// </summary>
        private void AddToCache(AccessCredentials token, string key)
        {
            if (_tokenCache.ContainsKey(key))
            {
                _tokenCache.Remove(key);
            }

            _tokenCache.Add(key, token);
        }

        /// <summary>
        /// Returned by LoginAsync and RefreshTokenAsync. Unknown covers errors that
        /// GetAuthorisationResult cannot classify.
        /// </summary>
        public enum AuthorisationResult
        {
            Unknown,
            InvalidCredentials,
            LicenceUnavailable,
            Successful,
            InvalidClient
        }
    }
}
