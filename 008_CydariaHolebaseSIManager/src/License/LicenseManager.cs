/*
 * Wraps a HASP licensing client to acquire, test and release a product licence, and to configure
 * where the local licence manager looks for it. The client is created, and its session-ended event
 * relayed, only when ServiceLocator.IsSteamPowered is set. The licence server name is kept in the
 * global configuration under LICENSE_SERVER. SetLicenseServer writes it, and GetLicense reads it
 * when no server is passed. Installing a licence through GenerateC2V or ImportV2C first logs out
 * of the current session. A successful import then switches the manager to standalone localhost
 * mode.
 */
namespace Cydaria.HolebaseSI.Manager.License
{
    using Aladdin.HASP;
    using Common.Logging;
    using IOC;
    using Cydaria.HolebaseSI.Model.License;
    using Cydaria.Shared.Licencing.HASP;
    using Persistance;
    using SafeNet.Sentinel;
    using System;

    public class LicenseManager : IDisposable
    {
        /// <summary>
        /// Raised with this manager as sender whenever the underlying licensing client reports that
        /// its session ended.
        /// </summary>
        public event EventHandler LicenseSessionEnded;
        
        private const string LOCAL_SCOPE = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?> <haspscope>    <license_manager hostname =\"localhost\" /> </haspscope>";

        /// <summary>
        /// Created only in Initalise and only when IsSteamPowered is set; Dispose checks it for
        /// null, and IsEvaluationLicense reaches it only after checking that flag.
        /// </summary>
        private HASPLicencing _licencing;

        public bool IsEvaluationLicense
        {
            get
            {
                // The && short-circuits, so when IsSteamPowered is false this returns false
                // without touching the licensing client.
                return ServiceLocator.IsSteamPowered && _licencing.IsEvaluationLicense;
            }
        }

        public bool IsNetworkLicense
        {
            get
            {
                return _licencing.IsNetworkLicense;
            }
        }

        public DateTime EvaluationEndDate
        {
            get
            {
                return _licencing.EvaluationEndDate;
            }
        }

        private int _featureId = 120;

        /// <summary>
        /// Uses the given feature id in place of the product code.
        /// </summary>
        public LicenseManager(int featureId)
        {
            Initalise(featureId);
        }

        public LicenseManager()
        {
            // The product code from the service locator is parsed as the feature id;
            // Convert.ToInt32 throws FormatException on a non-numeric code.
            Initalise(Convert.ToInt32(ServiceLocator.ProductCode));      
        }

        private void Initalise(int featureId)
        {
            if (ServiceLocator.IsSteamPowered)
            {
                // _featureId keeps its field default when the flag is false, since only this
                // branch assigns it.
                this._featureId = featureId;
                _licencing = new HASPLicencing("HoleBASE_SI", _featureId, ServiceLocator.GlobalLogger, ServiceLocator.ProgramDataDirectory);
                // Subscribed here and detached in Dispose, so the relay stops once the manager is
                // disposed.
                _licencing.LicenseSessionEnded += _licencing_LicenseSessionEnded;

                //Try and get the license...
                String licenseServer = null;
                if (ServiceLocator.IsSteamPowered)
                {
                    licenseServer = ServiceLocator.GlobalConfiguration.GetConfiguration("LICENSE_SERVER");
                }

                if (string.IsNullOrEmpty(licenseServer))
                {
                    licenseServer = "localhost";
                }
            }
        } 

        /// <summary>
        /// Returns OK at once if a licence is already held; otherwise asks the given server, or the
        /// configured one when the argument is null. An empty string is passed through as is, since
        /// only null triggers the lookup.
        /// </summary>
        public LicenseStatus GetLicense(string licenseServer = null)
        {
            // A licence already held short-circuits before any server lookup.
            if (_licencing.IsLicenced)
            {
                return LicenseStatus.OK;
            }
            else
            {
                {
                    if (licenseServer == null)
                    {
                        licenseServer = GetLicenceServerFromConfig();
                        
                    }

                    // Any non-OK status is logged and translated by HaspStatusToLicenseStatus,
                    // e.g. LicenseInUse becomes AllLicensesInUse.
                    HaspStatus status = _licencing.GetLicense(licenseServer);

                    if (status == HaspStatus.StatusOk)
                    {
                        Log.Information("Successfully got license");
                        
                        return LicenseStatus.OK;
                    }

                    Log.Information("Failed to get license : status : " + status.ToString());   

                    return HaspStatusToLicenseStatus(status);
                }
            }
        }

        /// <summary>
        /// Queries the named server without changing configuration; failures are logged and success
        /// is not, and the status is mapped the same way as in GetLicense.
        /// </summary>
        public LicenseStatus TestConnection(string serverName)
        {
            HaspStatus status = _licencing.TestConnection(serverName);

            if (status != HaspStatus.StatusOk)
                Log.Information("Failed to get license : status : " + status.ToString());
            
            return HaspStatusToLicenseStatus(status);
        }

        public LicenseStatus SetLicenseServer()
        {
            return SetLicenseServer("localhost");
        }

        /// <summary>
        /// Configures the local licence manager for standalone mode when the name is localhost in
        /// any letter case, otherwise for a network licence on that server. The name is saved to
        /// LICENSE_SERVER even when configuration fails, and the returned status reflects only the
        /// configuration call.
        /// </summary>
        public LicenseStatus SetLicenseServer(String serverName)
        {
            AdminStatus status = ConfigureLocalLicenceServer(serverName);

            LicenseStatus returnStatus = HaspAdminStatusToLicenseStatus(status);

            Log.Information("Setting licence server to : " + serverName);

            ServiceLocator.GlobalConfiguration.SetConfiguration("LICENSE_SERVER", serverName, false);

            return returnStatus;
        }
        
        /// <summary>
        /// Returns an empty string when LICENSE_SERVER is unset, unlike GetLicenceServerFromConfig,
        /// which falls back to localhost.
        /// </summary>
        public string GetLicenseServer()
        {
            if (ServiceLocator.GlobalConfiguration.ContainsKey("LICENSE_SERVER"))
            {
                return ServiceLocator.GlobalConfiguration.GetConfiguration("LICENSE_SERVER");
            }

            return string.Empty;
        }
        
        /// <summary>
        /// Generates a C2V file containing information on the current session and available protections.
        /// </summary>
        /// <param name="c2vs">Hashtable containing .c2v file information</param>
        /// <param name="asAcknoledgement">Sets C2V file as V2C acknoledgment file</param>
        /// <returns>LicenseStatus</returns>
        public LicenseStatus GenerateC2V(ref System.Collections.Hashtable c2vs, bool asAcknoledgement = false)
        {
            // Must log out of current session before installing a new licence
            // Once V2C file is being installed we step outside of the existing session
            // Upon completition a new session is initiated
            this.LogOut();

            // c2vs is passed by ref so the licensing client can fill or replace the table for the
            // caller.
            HaspStatus status = _licencing.GenerateC2V(ref c2vs, asAcknoledgement);

            return HaspStatusToLicenseStatus(status);
        }

        public void LogOut()
        {
            _licencing.LogOut();
        }

        /// <summary>
        /// Import a V2C file.
        /// </summary>
        /// <param name="v2c">V2C file being imported</param>
        /// <param name="acknowledge">Name of acknoledgment file to generate, if any.</param>
        public LicenseStatus ImportV2C(String v2c, ref string acknowledge)
        {
            // Must log out of current session before installing a new licence
            // Once V2C file is being installed we step outside of the existing session
            // Upon completition a new session is initiated
            this.LogOut();

            LicenseStatus licenseStatus = LicenseStatus.UnknownError;

            Aladdin.HASP.HaspStatus hsStatus = _licencing.ImportV2C(v2c, ref acknowledge);

            // A failed import returns its mapped status; on success that result is replaced by the
            // one from reconfiguring for localhost, so a successful import can still report a
            // configuration error.
            licenseStatus = HaspStatusToLicenseStatus(hsStatus);

            if (hsStatus == HaspStatus.StatusOk)
            {
                licenseStatus = SetLicenseServer("localhost");
            }

            return licenseStatus;
        }
        
        /// <summary>
        /// The only caller here uses the default commitChanges of true, which is handed straight to
        /// the licensing client.
        /// </summary>
        private AdminStatus ConfigureLocalLicenceServer(String serverName, bool commitChanges = true)
        {
            AdminStatus returnStatus = AdminStatus.CallFailed;

            if (serverName.ToLower() == "localhost")
            {
                returnStatus = this._licencing.ConfigLocalLicenseManagerForStandalone(commitChanges);
            }
            else
            {
                returnStatus = this._licencing.ConfigLocalLicenseManagerForNetworkedLicense(serverName, commitChanges);
            }

            return returnStatus;
        }
        
        /// <summary>
        /// Maps a runtime status to the caller-facing enum; InsufficientMemory, and any status not
        /// listed, yields UnknownError.
        /// </summary>
        private LicenseStatus HaspStatusToLicenseStatus(HaspStatus status)
        {
            LicenseStatus returnStatus = LicenseStatus.UnknownError;

            switch (status)
            {
                case HaspStatus.LocalCommunicationError:
                    returnStatus = LicenseStatus.LocalServerNotFound;
                    break;
                case HaspStatus.LicenseInvalid:
                    returnStatus = LicenseStatus.ProductNotFound;
                    break;
                case HaspStatus.InvalidVendorCode:
                    returnStatus = LicenseStatus.NoKeyIds;
                    break;
                case HaspStatus.InsufficientMemory:
                    returnStatus = LicenseStatus.UnknownError;
                    break;
                case HaspStatus.StatusOk:
                    returnStatus = LicenseStatus.OK;
                    break;
                // Three distinct user and session limits collapse into the one AllLicensesInUse
                // result.
                case HaspStatus.NoUsersAvailable:
                case HaspStatus.TooManySessions:
                case HaspStatus.LicenseInUse:
                    returnStatus = LicenseStatus.AllLicensesInUse;
                    break;
                case HaspStatus.LicenseExpired:
                    returnStatus = LicenseStatus.Expired;
                    break;
                default:
                    break;
            }

            return returnStatus;
        }

        /// <summary>
        /// Only OK and NoRecordFound have their own results; every other admin status, including
        /// CallFailed, yields UnknownError.
        /// </summary>
        private LicenseStatus HaspAdminStatusToLicenseStatus(AdminStatus status)
        {
            LicenseStatus returnStatus = LicenseStatus.UnknownError;

            switch (status)
            {

                case AdminStatus.OK:
                    returnStatus = LicenseStatus.OK;
                    break;
                case AdminStatus.NoRecordFound:
                    returnStatus = LicenseStatus.ProductNotFound;
                    break;
            }

            return returnStatus;
        }

        /// <summary>
        /// Re-raises the client's event with this manager as sender and empty arguments; the
        /// null-conditional call does nothing when nobody has subscribed.
        /// </summary>
        void _licencing_LicenseSessionEnded(object sender, EventArgs e)
        {
            LicenseSessionEnded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Falls back to localhost only when LICENSE_SERVER is missing; a stored empty value is
        /// returned as is.
        /// </summary>
        private string GetLicenceServerFromConfig()
        {
            String licenseServer = "localhost"; //default

            //Try and get the license...
            if (ServiceLocator.GlobalConfiguration.ContainsKey("LICENSE_SERVER"))
            {
                licenseServer = ServiceLocator.GlobalConfiguration.GetConfiguration("LICENSE_SERVER");
            }
            return licenseServer;
        }
        
        #region IDisposable Members   
        /// <summary>
        /// Does nothing when the licensing client was never created; otherwise it detaches the
        /// event relay and ends the session.
        /// </summary>
        public void Dispose()
        {
            if (_licencing != null)
            {
                _licencing.LicenseSessionEnded -= _licencing_LicenseSessionEnded;
                LogOut();
            }
        }
        #endregion
    }
}
