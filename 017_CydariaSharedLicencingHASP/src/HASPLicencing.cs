/*
 * Wraps the HASP licensing API for one product and keeps at most one login session in _hasp.
 * GetLicense logs in to the product's feature on the local or a named license manager, then starts
 * a background worker that polls the key and tries to log in again, raising LicenseSessionEnded if
 * the session cannot be restored. GenerateC2V and ImportV2C exchange license request and update
 * data with the keys and write the results to a LicenceFiles subfolder of the given program data
 * folder. Three Config methods send XML settings to the local license manager through the admin
 * API. GetLicense, LogOut and the worker share the _isLicenced flag; clearing it makes the polling
 * loop stop the next time it wakes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Aladdin.HASP;
using Cydaria.Shared.Utilities.Diagnostics.Logging;
using SafeNet.Sentinel;

namespace Cydaria.Shared.Licencing.HASP
{
    public class HASPLicencing : IDisposable
    {
        private const string VENDOR_ID = "YOUR_VENDOR_ID";
        private const string VENDOR_CODE = "YOUR_VENDOR_CODE";
        
        /// <summary>
        /// Scope XML that limits a query to the license manager on this machine; used for key
        /// discovery and for the host fingerprint.
        /// </summary>
        private const string LOCAL_SCOPE =
"<?xml version=\"1.0\" encoding=\"UTF-8\" ?> <haspscope>    <license_manager hostname =\"localhost\" /> </haspscope>";

        /// <summary>
        /// Every login resets IsEvaluationLicense and IsNetworkLicense and sets them again.
        /// </summary>
        public bool IsEvaluationLicense { get; set; }
        public bool IsNetworkLicense { get; set; }
        /// <summary>
        /// Written only when a trial license is detected, so it keeps its previous value after a
        /// perpetual login.
        /// </summary>
        public DateTime EvaluationEndDate { get; set; }
        /// <summary>
        /// Set to true only by GetLicense after a successful login; LogOut sets it back to false.
        /// </summary>
        public bool IsLicenced { get { return _isLicenced; } }

        /// <summary>
        /// Milliseconds between session checks; the worker reads it before each sleep, so a change
        /// applies from the next wait.
        /// </summary>
        public int CheckInterval
        {
            get { return _checkInterval; }
            set { _checkInterval = value; }
        }

        /// <summary>
        /// Milliseconds the worker waits after each login retry, including one that succeeds.
        /// </summary>
        public int RetryWait
        {
            get { return _retryWait; }
            set { _retryWait = value; }
        }

        private string _productName = string.Empty;
        private string _programDataFolder = string.Empty;
        private int _productCode;
        private ICytezaLogger _logger;
        /// <summary>
        /// A single worker serves the object's whole life; GetLicense starts it only when it is not
        /// already running.
        /// </summary>
        private BackgroundWorker _bgr = new BackgroundWorker();
        private bool _isLicenced;
        private int _checkInterval = 900000; //Every 15 minutes
        private int _retryWait = 30000;//30 seconds waiting
        /// <summary>
        /// Current session; each HASPLogin call replaces it with a new Hasp object.
        /// </summary>
        private Hasp _hasp;
	    /// <summary>
	    /// Only stores the values; nothing talks to a license manager until GetLicense or a test
	    /// method is called.
	    /// </summary>
	    public HASPLicencing(string productName, int productCode, ICytezaLogger logger, string programDataFolder)
        {
            _productName = productName;
            _productCode = productCode;
            _logger = logger;
            _programDataFolder = programDataFolder;
        }

        /// <summary>
        /// Generates C2V files for found sentenils on server
        /// </summary>
        public HaspStatus GenerateC2V(ref Hashtable c2vs, bool asAcknoledgement=false)
        {
            // Puts key id to C2V text pairs into c2vs and then writes every entry in the table to
            // a file, including entries the caller put there. Returns the status of the first
            // query that failed, or StatusOk. Because entries are added with Hashtable.Add, a key
            // id already in the caller's table throws ArgumentException.
            List<string> keyIds = GetLicenseKeys();

            HaspStatus returnStatus = HaspStatus.StatusOk;

            // When the local manager reports no keys for this vendor, a host fingerprint is stored
            // under the empty-string key instead, so its file name has no key part.
            if (keyIds.Count == 0)
            {
                var info = string.Empty;
                _logger.LogInfo("No key ids found from license server");
                //No keys on the license server, generate C2V from localhost
                HaspStatus status = Hasp.GetInfo(LOCAL_SCOPE, @"<haspformat format=""host_fingerprint""/>",VENDOR_CODE, ref info);

                if (status != HaspStatus.StatusOk)
                {
                    returnStatus = status;
                    _logger.LogError("Error getting C2V code : " + status.ToString());
                }
                else
                {
                    c2vs.Add(string.Empty, info);
                }
            }
            else
            {
                foreach (var keyId in keyIds)
                {
                    var info = string.Empty;
                    // Scope that targets one key by id; single quotes are turned into double
                    // quotes after formatting so the verbatim string needs no escaping.
                    var scope = string.Format(@"<?xml version='1.0' encoding='UTF-8' ?>
                        <haspscope>
                            <hasp id='{0}' />
                        </haspscope>
                    ".Replace('\'','"'), keyId);


                    // The updateinfo format returns the C2V for that key. The first failure stops
                    // the loop, but the keys already collected stay in the table and are still
                    // written below.
                    HaspStatus status = Hasp.GetInfo(scope, @"<haspformat format=""updateinfo""/>", VENDOR_CODE, ref info);
                    if (status != HaspStatus.StatusOk)
                    {
                        returnStatus = status;
                        _logger.LogError("Error getting C2V code : " + status.ToString());
                        break;
                    }
                    else
                    {
                        c2vs.Add(keyId,info);
                    }
                    
                }
            }

            if (c2vs.Count > 0)
            {
                foreach (DictionaryEntry entry in c2vs)
                {
                    //Output to files
                    string keyId = entry.Key.ToString();
                    string info = entry.Value.ToString();
                    string keyIdValue = string.Empty;
                    if (!string.IsNullOrEmpty(keyId))
                    {
                        // For example, key id 42 gives "_42"; with asAcknoledgement set it becomes
                        // "_acknowledgeC2V_42", followed by "_" and a timestamp to the minute.
                        keyIdValue = "_" + keyId;
                    }

                    var date = DateTime.Now;
                    var humanreadableDate = date.ToString("yyyy_MM_dd_HHmm");
                    if (asAcknoledgement)
                    {
                        keyIdValue = "_acknowledgeC2V" + keyIdValue;
                    }
                    var filename = "HoleBASE_SI" + keyIdValue + "_" + humanreadableDate + ".c2v";


                    //Check programdata directory
                    var programData = _programDataFolder;
                    var licFilesFolder = Path.Combine(programData, "LicenceFiles");
                    // Writing the same key twice in the same minute produces the same path, and
                    // the second write overwrites the first because append is false.
                    var c2vFile = Path.Combine(licFilesFolder, filename);

                    // Failures to create the folder or write the file are only logged; they do not
                    // change the returned status.
                    try
                    {
                        if (!Directory.Exists(licFilesFolder))
                        {
                            Directory.CreateDirectory(licFilesFolder);
                        }
                        using (StreamWriter writer = new StreamWriter(c2vFile, false))
                        {
                            writer.Write(info);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError("Error writing to licence folder in program data : " + c2vFile, ex);
                    }
                }
            }

            return returnStatus;
        }

        public HaspStatus ImportV2C(string v2c, ref string acknowledge)
        {
            // Applies a V2C update through Hasp.Update. On success it returns the acknowledgement
            // through the ref argument and also saves it as a .c2v file named after the product.
            // On failure acknowledge is left unchanged.
            HaspStatus status = HaspStatus.StatusOk;
            try
            {
                string result = null;
                status = Hasp.Update(v2c, ref result);
                if (status == HaspStatus.StatusOk)
                {
                    _logger.LogInfo("Local V2C accepted");
                    acknowledge = result;
                    var humanreadableDate = DateTime.Now.ToString("yyyy_MM_dd_HHmm");
                    var filename = _productName + "_acknowledge_" + humanreadableDate + ".c2v";


                    //Check programdata directory
                    var programData = _programDataFolder;
                    var licFilesFolder = Path.Combine(programData, "LicenceFiles");
                    var c2vFile = Path.Combine(licFilesFolder, filename);

                    try
                    {
                        if (!Directory.Exists(licFilesFolder))
                        {
                            Directory.CreateDirectory(licFilesFolder);
                        }
                        using (StreamWriter writer = new StreamWriter(c2vFile, false))
                        {
                            writer.Write(result);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError("Error writing to licence folder in program data : " + c2vFile, ex);
                    }
                }
                else
                {
                    _logger.LogError("Error loading V2C, status : " + status.ToString());
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("Unkown exception loading V2C file", ex);
            }

            return status;

        }

        /// <summary>
        /// Makes the local manager a network license server: broadcast search off, remote clients
        /// allowed, no access to other servers, server list cleared, and the writeconfig element
        /// included.
        /// </summary>
        public AdminStatus ConfigNetworkedLicenseManager()
        {
            AdminApi adminApi;
            AdminStatus status;
            string xmlConfig =
            @"
                <?xml version='1.0' encoding='UTF-8' ?>
                <config>
                  <broadcastsearch>0</broadcastsearch>
                  <accessfromremote>1</accessfromremote>
                  <accesstoremote>0</accesstoremote>
                  <serveraddrs_clear/>                                    
                  <writeconfig />
                </config>

            ".Replace('\'', '"');
            // Every Config method opens its own admin connection to the manager on this machine
            // and sends one adminSet call.
            adminApi = new AdminApi("localhost");
            adminApi.connect();
            string what = null;
            status = adminApi.adminSet(xmlConfig, ref what);
            if (status == AdminStatus.OK)
            {
                _logger.LogInfo("Local license manager configured to be network license server");
            }
            else
            {
                _logger.LogError("Error updating local license manager to be network license server, status : " + status.ToString());
            }
            return status;
        }

        /// <summary>
        /// Makes the local manager a client of licenseServer only: access from remote is off,
        /// access to remote is on, and the list is cleared before the single server address is
        /// added. Placeholder {0} takes the server and {1} takes the writeconfig element, which is
        /// included only when commitChanges is true.
        /// </summary>
        public AdminStatus ConfigLocalLicenseManagerForNetworkedLicense(string licenseServer, bool commitChanges=true)
        {
            AdminApi adminApi;
            AdminStatus status;
            string xmlConfig =
            @"
                <?xml version='1.0' encoding='UTF-8' ?>
                <config>
                  <broadcastsearch>0</broadcastsearch>
                  <accessfromremote>0</accessfromremote>
                  <accesstoremote>1</accesstoremote>
                  <serveraddrs_clear/>                  
                  <serveraddr>{0}</serveraddr>
                  {1}
                </config>

            ".Replace('\'', '"');
            if (commitChanges)
            {
                xmlConfig = string.Format(xmlConfig,licenseServer,@"<writeconfig />");
            }
            else
            {
                xmlConfig = string.Format(xmlConfig, licenseServer, "");
            }
            adminApi = new AdminApi("localhost");
            adminApi.connect();
            string what = null;
            status = adminApi.adminSet(xmlConfig, ref what);
            if(status == AdminStatus.OK)
            {
                _logger.LogInfo("Local license manager configured for network license");
            }
            else
            {
                _logger.LogError("Error updating local license manager for network license, status : " + status.ToString());
            }
           return status;
        }

        /// <summary>
        /// Turns both remote directions off and clears the server list, so only keys on this
        /// machine are used. The writeconfig element goes into {0} only when commitChanges is true.
        /// </summary>
        public AdminStatus ConfigLocalLicenseManagerForStandalone(bool commitChanges=true)
        {
            AdminApi adminApi;
            AdminStatus status;
            string xmlConfig =
            @"
                <?xml version='1.0' encoding='UTF-8' ?>
                <config>
                  <broadcastsearch>0</broadcastsearch>
                  <accessfromremote>0</accessfromremote>
                  <accesstoremote>0</accesstoremote>
                  <serveraddrs_clear/>                  
                  {0}
                </config>

            ".Replace('\'', '"');
            if (commitChanges)
            {
                xmlConfig = string.Format(xmlConfig, @"<writeconfig />");
            }
            else
            {
                xmlConfig = string.Format(xmlConfig, "");
            }
            adminApi = new AdminApi("localhost");
            adminApi.connect();
            string what = null;
            status = adminApi.adminSet(xmlConfig, ref what);
            if (status == AdminStatus.OK)
            {
                _logger.LogInfo("Local license manager configured for standalone license");
            }
            else
            {
                _logger.LogError("Error updating local license manager for standalone license, status : " + status.ToString());
            }
            return status;
        }


        /// <summary>
        /// Returns StatusOk at once while already licensed, without contacting any manager. A null
        /// server means localhost.
        /// </summary>
        public HaspStatus GetLicense(string licenseServer = null)
        {
            if (_isLicenced)
            {
                return HaspStatus.StatusOk;
            }
            HaspStatus haspLoginStatus = HASPLogin(_productCode, licenseServer);
            if (haspLoginStatus == HaspStatus.StatusOk)
            {
                if (!_bgr.IsBusy)
                {
                    StartLicenseCheck(licenseServer);
                }
                _isLicenced = true;
            }
            return haspLoginStatus;
        }

        /// <summary>
        /// Logs out first, which ends any current session and clears IsLicenced, then logs in with
        /// feature 0 and logs out again. After this call the caller must use GetLicense again to
        /// become licensed.
        /// </summary>
        public HaspStatus TestConnectionDefaultFeature(string serverName)
        {
            //Sign out
            this.LogOut();
            //Send 0 as the product code for this method.
            HaspStatus haspStatus = HASPLogin(0, serverName);
            //Sign out
            this.LogOut();
            return haspStatus;
        }

        /// <summary>
        /// Same sequence as the method above, but with the product's own feature, so it also checks
        /// that the server grants that feature.
        /// </summary>
        public HaspStatus TestConnection(string serverName)
        {
            //Sign out
            this.LogOut();
            HaspStatus haspStatus = HASPLogin(_productCode, serverName);
            //Sign out
            this.LogOut();
            return haspStatus;
        }

        /// <summary>
        /// Logs out only when a session exists and is still logged in, but always clears the flag,
        /// so the worker loop ends after its current sleep.
        /// </summary>
        public void LogOut()
        {
            if (_hasp != null && _hasp.IsLoggedIn())
            {
                _hasp.Logout();
            }
            _isLicenced = false;
        }

        #region private methods

        /// <summary>
        /// Asks the local manager for every visible key with its vendor id and keeps the ids of
        /// keys whose vendor matches VENDOR_ID, without duplicates. On any error it logs and
        /// returns an empty list, which makes GenerateC2V fall back to the fingerprint.
        /// </summary>
        private List<string> GetLicenseKeys()
        {
            List<string> keyIds = new List<string>();
            try
            {
                var scope = @"<?xml version='1.0' encoding='UTF-8' ?>
                    <haspformat root='hasp_info'>
                        <hasp>
                            <attribute name='id' />                            
                            <vendor>
                                <attribute name='id' />
                            </vendor>
                        </hasp>
                    </haspformat>

                    ".Replace('\'', '"');
                string info = null;
                HaspStatus status = Hasp.GetInfo(LOCAL_SCOPE, scope, VENDOR_CODE, ref info);
                if (status == HaspStatus.StatusOk && !string.IsNullOrEmpty(info))
                {
                    var doc = new XmlDocument();
                    // With no resolver set, external entities and DTDs referenced in the returned
                    // XML are not fetched.
                    doc.XmlResolver = null;
                    doc.LoadXml(info);

                    // Selects the vendor elements that match; each one's parent is a hasp element
                    // whose id attribute is the key id.
                    var xpath = string.Format("/hasp_info/hasp/vendor[@id='{0}']", VENDOR_ID);

                    XmlNodeList nodes = doc.SelectNodes(xpath);
                    foreach(XmlNode node in nodes)
                    {
                        var hasp = node.ParentNode;
                        var id = hasp.Attributes["id"].InnerText;
                        if(!keyIds.Contains(id))
                        {
                            keyIds.Add(id);
                        }
                    }                                        
                }
                else {
                    _logger.LogError("Error getting license keys. Status : " + status.ToString());
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("Unknown error getting license keys", ex);
            }

            return keyIds;
        }

        private HaspStatus HASPLogin(int productCode, string licenseServer = null)
        {

            if (licenseServer == null)
            {
                licenseServer = "localhost";
            }

            // Resetting both flags before the attempt means a failed login leaves them false.
            IsNetworkLicense = false;//Explicitly set back to false in case they have just bounced from network to stand alone license changes etc
            IsEvaluationLicense = false;//Explicitly set back to false in case they have just bounced from evaluation to standard
            HaspFeature hFeature;

            //Send the feature code (if provided) to limit number of user who can log in using this license
            hFeature = HaspFeature.FromFeature(productCode);//Set it as the specific feature

            _hasp = new Hasp(hFeature);

            string regex = @"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b";
            var match = System.Text.RegularExpressions.Regex.Match(licenseServer, regex);

            string type = "hostname";
            if (match.Success)
            {
                type = "ip";
            }

            var actualScope = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                      "<haspscope>" +
                                      "<license_manager {1}=\"{0}\" />" +
                                      "</haspscope>",licenseServer,type);
                        
            HaspStatus haspLoginStatus = _hasp.Login(VENDOR_CODE, actualScope);
            if (haspLoginStatus == HaspStatus.StatusOk)
            {
                IsEvaluationLicense = IsEvaluation();                
                if (licenseServer.ToLower() != "localhost")
                {
                    IsNetworkLicense = true;
                }
            }
            return haspLoginStatus;
        }

        /// <summary>
        /// Reads the license type of the logged-in feature. "perpetual" gives false, "trial" gives
        /// true and sets EvaluationEndDate, and any other type gives false. Errors are logged and
        /// the current value is returned, which is already true if parsing of a trial's times
        /// fails.
        /// </summary>
        private bool IsEvaluation()
        {
            var evaluation = false;

            try
            {
                var scope = @"<?xml version='1.0' encoding='UTF-8' ?>
                    <haspformat root='hasp_info'>
                        <feature>
                            <attribute name='id' />
                            <element name='license' />
                            <hasp>
                                <attribute name='id' />
                                <attribute name='type' />
                            </hasp>
                        </feature>
                    </haspformat>

            ".Replace('\'', '"');
                string info = null;
                HaspStatus infoStatus = _hasp.GetSessionInfo(scope, ref info);
                if (infoStatus == HaspStatus.StatusOk && !string.IsNullOrEmpty(info))
                {
                    var doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(info);

                    var xpath = "/hasp_info/feature/license/license_type";
                    XmlNode node = doc.SelectSingleNode(xpath);
                    if (node.InnerText.ToLower() == "perpetual")
                    {
                        evaluation = false;
                    }
                    else if (node.InnerText.ToLower() == "trial")
                    {
                        evaluation = true;
                        xpath = "/hasp_info/feature/license/time_start";
                        var xpath2 = "/hasp_info/feature/license/total_time";
                        XmlNode start = doc.SelectSingleNode(xpath);
                        XmlNode total = doc.SelectSingleNode(xpath2);

                        // Both values are seconds: time_start is counted from the Unix epoch and
                        // total_time is the trial length.
                        var ss = int.Parse(start.InnerText);
                        var st = int.Parse(total.InnerText);

                        DateTime end = new DateTime(1970, 1, 1,0,0,0,0);
                        // The DateTime has Unspecified kind, which ToLocalTime treats as UTC. For
                        // example, time_start 1000 and total_time 86400 give the epoch plus 87400
                        // seconds in UTC, converted to local time.
                        end = end.AddSeconds(ss + st).ToLocalTime();

                        EvaluationEndDate = end;
                    }
                }
                else
                {
                    _logger.LogError("Error checking if evaluation license. Status : " + infoStatus.ToString());
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("Unknown error checking if evaluation license", ex);
            }
            return evaluation;
        }

        /// <summary>
        /// Runs the session check on the worker. It sleeps for CheckInterval, stops if logged out
        /// meanwhile, and reads the key's clock through GetRtc to test the session. On failure it
        /// tries to log in again up to 3 times with RetryWait after each try. With the defaults
        /// that is a check every 15 minutes and at most 90 seconds of retries. The loop ends when
        /// the retries all fail or the flag is cleared, and the last status becomes the worker's
        /// result.
        /// </summary>
        private void StartLicenseCheck(string licenceServer)
        {
            _bgr.DoWork += (worker, args) =>
            {
                Thread.CurrentThread.Name = "Licence Check Thread";

                HaspStatus status = HaspStatus.StatusOk;
                //While still licenced and no error
                while (_isLicenced && status == HaspStatus.StatusOk)
                {
                    //Call method very X number of seconds to check if it returns an error.
                    var count = 0;
                    Thread.Sleep(_checkInterval); //Every 15 minutes
                    if (!_isLicenced)
                    {
                        break;//Make sure we haven't been logged out by another thread
                    }
                    DateTime t = DateTime.MinValue;
                    status = _hasp.GetRtc(ref t);
                    while (count < 3 && status != HaspStatus.StatusOk)
                    {
                        //Try to relogin again, 3 times waiting 30 seconds each time.                        
                        status = HASPLogin(_productCode, licenceServer);
                        count++;
                        Thread.Sleep(_retryWait);//30 Seconds
                    }
                }

                args.Result = status;
            };
            // Raises LicenseSessionEnded only when the final status is a failure and the object is
            // still licensed, so a stop caused by LogOut raises nothing. An exception from the
            // worker is logged and thrown again from this handler.
            _bgr.RunWorkerCompleted += (workder, args) =>
            {
                HaspStatus status = HaspStatus.StatusOk;
                if (args.Error == null)
                {
                    status = (HaspStatus)args.Result;
                    if (status != HaspStatus.StatusOk && _isLicenced)
                    {
                        _logger.LogError("License session check reported : " + status.ToString());
                        if (LicenseSessionEnded != null)
                        {
                            LicenseSessionEnded(this, EventArgs.Empty);
                        }
                    }
                }
                else
                {
                    _logger.LogError("Error testing license session is active", args.Error);
                    throw args.Error;
                }
            };

            _bgr.RunWorkerAsync();
        }
        #endregion

        #region IDisposable
		
		/// <summary>
		/// Raised from RunWorkerCompleted, so which thread it runs on depends on the
		/// synchronization context that was current when RunWorkerAsync was called.
		/// </summary>
		public event EventHandler LicenseSessionEnded;
		
		
        /// <summary>
        /// Ends the session and clears the flag; the worker is not cancelled and exits only after
        /// its current sleep.
        /// </summary>
        public void Dispose()
        {
            LogOut();
        }

        #endregion
    }
}
