/*
 * Builds a map URL from a configured option plus the current project's bounds or centroid. It also
 * fetches a list of projects, bundles and layers by posting the caller's credentials as a form to
 * a configured capabilities URL and parsing the JSON array that comes back. Only after a fetch
 * returns OK are those credentials stored, encrypted, on the current user through SetCredentials.
 * GetCredentials decrypts the same two fields, GetBGSLayersAsync runs the blocking fetch on a
 * task, and GetResponseString turns a response stream into text for both parsing and error
 * logging.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Map.Wms.Providers;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using System.Data.SqlTypes;
using System.Net.Http;
using System.Web.Configuration;
using Microsoft.SqlServer.Types;

namespace Cydaria.HolebaseSI.Manager.Map.WMS.Providers
{
    public static class WMSProviderManager
    {

        public static string GetBGSProviderURL()
        {
            string BGSProviderMapURL = ServiceLocator.CPM.Option.GetOption(OptionKey.WMSProviderBGSServiceURL, true); 


            // Without a current project the configured URL is returned unchanged, with no query
            // string.
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                SqlGeometry sqlGeometry = ServiceLocator.Manager.Project.GetProjectBounds(ServiceLocator.Manager.Project.CurrentProjectID.Value);
                // Only when the bounds geometry exists and has points is the extent form used;
                // otherwise the code falls back to the centroid.
                if ((sqlGeometry != null) && (sqlGeometry.STNumPoints() > 0))
                {
                    List<string> Coordinates = new List<string>();
                    // STPointN is 1-based, so the loop runs from 1 to STNumPoints inclusive. A
                    // closed square ring of five points gives five "x,y" pairs joined by %20, e.g.
                    // "?type=wms&extent=0,0%2010,0%2010,10%200,10%200,0".
                    for (int i = 1; i <= sqlGeometry.STNumPoints(); i++)
                        Coordinates.Add(sqlGeometry.STPointN(i).STX.ToString() + "," + sqlGeometry.STPointN(i).STY.ToString());
                    BGSProviderMapURL += "?type=wms&extent=" + string.Join("%20", Coordinates);

                }
                else
                {
                    SqlGeometry centroidGeom = ServiceLocator.Manager.Project.GetProjectCentroid(ServiceLocator.Manager.Project.CurrentProjectID.Value);

                    // If neither bounds nor centroid is available, the URL again goes out with no
                    // query string.
                    if (centroidGeom != null)
                    {
                        BGSProviderMapURL += string.Format("?location={0},{1}", centroidGeom.STX, centroidGeom.STY);
                    }
                }

            }

            return BGSProviderMapURL;

        }

        public static IEnumerable<WmsProviderBGSProject> GetBGSLayers(string username, string password)
        {

            var returnObject = new List<WmsProviderBGSProject>();

            try
            {

                var BGSProviderServiceURL = ServiceLocator.CPM.Option.GetOption(OptionKey.WMSProviderBGSCapabilitiesURL, true);

                HttpWebRequest HttpReq = (HttpWebRequest)WebRequest.Create(BGSProviderServiceURL);
                HttpReq.Method = "POST";

                //Create a key/value pair of API credentials
                string content = String.Format("{0}={1}&{2}={3}",
                    HttpUtility.UrlEncode("bgsid"),
                    HttpUtility.UrlEncode(username),
                    HttpUtility.UrlEncode("password"),
                    HttpUtility.UrlEncode(password));

                HttpReq.ContentType = "application/x-www-form-urlencoded";
                // Turning off Expect100Continue sends the form body at once instead of waiting for
                // an interim 100 Continue reply.
                HttpReq.ServicePoint.Expect100Continue = false;

                //Write credentials to request stream
                StreamWriter stOut = new StreamWriter(HttpReq.GetRequestStream());
                stOut.Write(content);
                // Closing the writer flushes and closes the request stream, which has to happen
                // before GetResponse is called.
                stOut.Close();

                HttpWebResponse httpResponse = null;
                try
                {
                    // GetResponse throws a WebException for error status codes, so both the
                    // no-connection case and the error-status case arrive in the catch below.
                    httpResponse = (HttpWebResponse)HttpReq.GetResponse();
                }
                catch (WebException exc)
                {
                    // If exception returned from GetResponse, deal with it here and rethrow it after logging

                    if (exc.Response == null) // We might not have received a response, we may not even have a webconnection
                    {
                        Log.Error("Error getting BGS account info, username : " + username, exc);
                        throw;
                    }
                    else
                    {
                        // An error status still carries a response body, which is read here only
                        // so it can be written to the log before the exception is rethrown.
                        httpResponse = (HttpWebResponse)exc.Response;

                        string responseText = GetResponseString(httpResponse.GetResponseStream());

                        httpResponse.Close();

                        Log.Error(httpResponse.StatusCode + " : Error retrieving data URL : " + BGSProviderServiceURL
                                  + " + : "
                                  + responseText
                            , exc
                            );

                        // The rethrow is also caught by the outer handler, so this failure is
                        // logged a second time there.
                        throw;
                    }


                }

                // This catches non-OK statuses that GetResponse did not treat as errors, such as
                // other 2xx codes.
                if (httpResponse.StatusCode != HttpStatusCode.OK)
                {
                    throw new HBWebResponseException(httpResponse.StatusCode, "Unexpected response code from BGS web service : " + httpResponse.StatusCode);
                }

                // Saving happens only after an OK response, so credentials that were rejected
                // never overwrite the stored ones.
                SetCredentials(username, password);

                // The two keys that contain spaces are renamed in the raw text so they can be read
                // as dynamic members (bundle.ConterraUser) further down. The response must be a
                // JSON array; anything else makes JArray.Parse throw into the outer catch.
                dynamic jsonResponse =
                    JArray.Parse(GetResponseString(httpResponse.GetResponseStream()).Replace("Conterra user", "ConterraUser").Replace("Conterra password", "ConterraPassword"));

                foreach (dynamic element in jsonResponse)
                {
                    var proj = new WmsProviderBGSProject
                    {
                        CompanyReference = element.companyreference,
                        Description = element.projectdescription,
                        ProjectId = element.projectid
                    };

                    // Each project is expected to have a projbundle array and each bundle a
                    // bundlelayer array; if a member is absent or of the wrong shape, the dynamic
                    // access fails and the whole call ends through the outer catch.
                    foreach (var bundle in element.projbundle)
                    {
                        var projbundle = new WmsProviderBGSBundle
                        {
                            BundleCode = bundle.bundlecode,
                            BundleDescription = bundle.bundledescription,
                            Status = bundle.status,
                            URL = bundle.url,
                            Username = bundle.ConterraUser,
                            Password = bundle.ConterraPassword

                        };

                        DateTime startDate;
                        // Dates are optional: a missing or unparseable fromdate or todate leaves
                        // StartDate or EndDate at whatever value the model starts with.
                        if (DateTime.TryParse((string)bundle.fromdate, out startDate))
                            projbundle.StartDate = startDate;

                        DateTime endDate;
                        if (DateTime.TryParse((string)bundle.todate, out endDate))
                            projbundle.EndDate = endDate;



                        foreach (var layer in bundle.bundlelayer)
                        {
                            var bundlelayer = new WmsProviderBGSLayer
                            {
                                LayerCode = layer.layercode,
                                LayerDescription = layer.layerdescription
                            };
                            projbundle.Layers.Add(bundlelayer);
                        }
                        proj.Bundles.Add(projbundle);

                    }
                    returnObject.Add(proj);
                }
            }
            catch (Exception exc)
            {
                // Every failure in the request, parse or mapping is logged with the username and
                // then rethrown, so callers never receive a partial list.
                Log.Error("Error getting BGS Provider account info, Username : " + username, exc);
                throw;
            }

            return returnObject;

        }

        public static Task<IEnumerable<WmsProviderBGSProject>> GetBGSLayersAsync(string username, string password)
        {

            // The work runs on a thread-pool task; exceptions from GetBGSLayers surface when the
            // task is awaited or its Result is read.
            return Task.Factory.StartNew<IEnumerable<WmsProviderBGSProject>>(() =>
            {
                return GetBGSLayers(username, password);
            });

        }

        public static void GetCredentials(out string username, out string password)
        {
            username = CryptoManager.Decrypt(ServiceLocator.Manager.Auth.CurrentUser.WMSProviderUsername);
            password = CryptoManager.Decrypt(ServiceLocator.Manager.Auth.CurrentUser.WMSProviderPassword);
        }

        static void SetCredentials(string username, string password)
        {
            var currentUserName = CryptoManager.Decrypt(ServiceLocator.Manager.Auth.CurrentUser.WMSProviderUsername);
            var currentPassword = CryptoManager.Decrypt(ServiceLocator.Manager.Auth.CurrentUser.WMSProviderPassword);

            // Writing back only when either value differs avoids an UpdateCurrentUser call on
            // every successful fetch with the already-stored credentials.
            if (currentUserName != username || currentPassword != password)
            {
                // Update the db
                ServiceLocator.Manager.Auth.CurrentUser.WMSProviderUsername = CryptoManager.Encrypt(username);
                ServiceLocator.Manager.Auth.CurrentUser.WMSProviderPassword = CryptoManager.Encrypt(password);
                // The new encrypted values are set on CurrentUser before UpdateCurrentUser is
                // called, so that call has them to persist.
                ServiceLocator.Manager.Auth.UpdateCurrentUser();
            }
        }

        /// <summary>
        /// Reads the stream as UTF-8 in chunks of 256 characters until Read returns 0; readBytes
        /// counts characters, not bytes. Closing the reader also closes the underlying response
        /// stream.
        /// </summary>
        static string GetResponseString(Stream responseStream)
        {
            var output = new StringBuilder();

            var encoding = Encoding.GetEncoding("utf-8");

            var reader = new StreamReader(responseStream, encoding);
            char[] buffer = new char[256];

            int readBytes = reader.Read(buffer, 0, 256);
            while (readBytes > 0)
            {
                var chunk = new String(buffer, 0, readBytes);
                output.Append(chunk);
                readBytes = reader.Read(buffer, 0, 256);
            }
            
            reader.Close();

            return output.ToString();
        }
    }
}
