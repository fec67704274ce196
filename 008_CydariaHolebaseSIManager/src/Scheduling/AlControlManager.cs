/*
 * Connects to the AlControl/AtMis order web service on behalf of the current user. It checks and
 * stores credentials, lists the clients and projects the user may order under, submits a
 * chain-of-custody export as an AGS order, then fetches that order's status and results.
 * Credentials are kept encrypted on the current user's details: Connect saves them only after a
 * session request returns no errors, and each later call decrypts them again through
 * GetCredentials. SubmitOrder writes the new order id and client id onto the test schedule row,
 * and GetOrderStatus and DownloadResults read them back through GetScheduleDetails. The service
 * Url is assigned only inside Connect(username, password), and that one proxy instance is reused
 * by every other call.
 */
using Cydaria.HolebaseSI.Manager.AtmisOrderService;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.Scheduling.AlControl;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.Scheduling
{
    using Model = Cydaria.HolebaseSI.Model;
    public class AlControlManager
    {
        /// <summary>
        /// Lab identifier passed to each web-service call in this class except GetSessionId.
        /// </summary>
        private const int LAB_ID = 4003;

        private AtmisOrderService.AtmisOrderService _webService = new AtmisOrderService.AtmisOrderService();

        /// <summary>
        /// Attempts to connect to AlControl using the stored username / password
        /// </summary>
        /// <returns></returns>
        public ValidationErrors Connect()
        {
            var validationErrors = new ValidationErrors();

            String username, password;
            // Reads the stored credentials through the AlControl manager registered in the service
            // locator, not through this instance.
            ServiceLocator.Manager.AlControl.GetCredentials(out username, out password);

            // A blank or whitespace-only username or password returns one error without calling
            // the service, so nothing is saved.
            if (String.IsNullOrWhiteSpace(username) || String.IsNullOrWhiteSpace(password))
            {
                validationErrors.Add(new ValidationError("No username/password"));
            }
            else
            {
                validationErrors = Connect(username, password);
            }

            return validationErrors;

        }

        /// <summary>
        /// Tries to connect to AlControl with a username / password then returns True if successfull
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public ValidationErrors Connect(String username, String password)
        {
            var validationErrors = new ValidationErrors();

            // The address is read from configuration on every call, so a changed option takes
            // effect at the next connect.
            var url = ServiceLocator.CPM.Option.GetOption(OptionKey.AtMisWebServiceUrl);

            _webService.Url = url;

            try
            {
                // The session id is used only as a credential check; its value is not kept.
                StringResponse ret = _webService.GetSessionId(username, password);

                // Success means a response whose error list is null or empty; only then are the
                // credentials encrypted and stored on the current user.
                if (ret != null && (ret.Errors == null || ret.Errors.Count() == 0))
                {
                    SaveCredentials(username, password);
				}
				else if(ret != null && ret.Errors != null)
				{
					// Each service message is logged and returned as its own validation error, so
					// two messages give two entries.
					foreach (String error in ret.Errors)
					{
						Log.Error("AlControl error: " + error);
						validationErrors.Add(new ValidationError(error));
					}
				} else {
                    // A null response gives one generic error.
                    validationErrors.Add(new ValidationError("Unknow error connecting to webservice"));
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try, including one from SaveCredentials, is wrapped,
                // and the wrapper logs itself on construction.
                throw new AlControlException(AlControlException.ErrorType.Error, "Error testing AtMis username / password", ex);
            }

            return validationErrors;
        }

        /// <summary>
        /// Returns the list of clients an AtMis user can see
        /// </summary>
        /// <returns></returns>
        public List<AlControlClient> GetClients()
        {
            String username, password;

            // Credentials are decrypted afresh for each request; nothing is cached between calls.
            GetCredentials(out username, out password);

            var clients = new List<AlControlClient>();

            try
            {
                // Each customer becomes an AlControlClient built from its id and name; a null
                // response or Customers list fails inside the try and is wrapped below.
                foreach (var client in _webService.GetCustomersV5AGS(username, password, LAB_ID).Customers)
                {
                    clients.Add(new AlControlClient(client.CustomerID, client.CustomerName));
                }
            }
            catch (Exception ex)
            {
                throw new AlControlException(AlControlException.ErrorType.Error, "Error getting client list", ex);
            }

            return clients;
        }

        /// <summary>
        /// Returns the list of projects which can be order under that client
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        public List<AlControlProject> GetProjects(AlControlClient client)
        {
            String username, password;

            GetCredentials(out username, out password);

            var projects = new List<AlControlProject>();

            try
            {
                // Projects are scoped by the client's id; each entry maps ExternalName and Name
                // into an AlControlProject.
                foreach (var project in _webService.GetProjectsV5AGS(username, password, LAB_ID, client.Id).Projects)
                {
                    projects.Add(new AlControlProject(project.ExternalName, project.Name));
                }
            }
            catch (Exception ex)
            {
                throw new AlControlException(AlControlException.ErrorType.Error, "Error getting project list", ex);
            }

            return projects;
        }

        /// <summary>
        /// Exports the chain of custody to a temporary AGS file and rewrites the project id in its
        /// text. It then reserves an order id, submits the text, and on success records the order
        /// and client ids on the test schedule. orderId stays 0 unless the service returns a
        /// numeric id, and the temporary file is left in the user temp directory.
        /// </summary>
        public ValidationErrors SubmitOrder(AlControlClient client, AlControlProject project, string cocReference, Guid testScheduleId, out int orderId)
        {
            String username, password;

            GetCredentials(out username, out password);

            OrderResponse ret;

            // Set before any work, so the caller sees 0 unless a numeric id is parsed.
            orderId = 0;

            ValidationErrors validationErrors = new ValidationErrors();

            // Loading and exporting run outside the try, so their failures reach the caller
            // unwrapped.
            var coc = ServiceLocator.Manager.ChainOfCustody.Load(cocReference);

            // A new GUID keeps each export name unique, for example <guid>.ags.
            string extension = Guid.NewGuid().ToString() + ".ags";

            var fullAGS4Filename = Path.Combine(ServiceLocator.UserTempDataDirectory, extension);

            var newFile = new FileInfo(fullAGS4Filename);

            ServiceLocator.Manager.ChainOfCustody.Export(newFile, coc);

            // The whole export is read back as text so it can be edited before submission.
            string ags_str = File.ReadAllText(fullAGS4Filename);

            // Each quoted field equal to this id with a comma on both sides, e.g. ,"P1", becomes
            // ,"EXT", where EXT is the chosen project's ExternalName; the id at the start or end
            // of a line is not matched.
            var holebaseProjectId = ServiceLocator.Manager.Project.CurrentProject.Get<string>("ProjectID");

            //replace the project id used
            ags_str = ags_str.Replace(",\"" + holebaseProjectId + "\",", ",\"" + project.ExternalName + "\",");

            try
            {
                // The order id is reserved under the client before anything is submitted.
                ret = _webService.GetNewOrderID(client.Id, LAB_ID, username, password);

                // The id arrives as text; a value like "A12" throws here, and the catch below
                // wraps that exception again, so it is logged twice.
                if (!int.TryParse(ret.OrderID, out orderId))
                {
                    throw new AlControlException(AlControlException.ErrorType.Error, "Order ID : " + ret.OrderID + " cannot be converted into a number");
                }

                // The edited string is sent, not the file on disk.
                OrderStatusResponse orderStatus = _webService.SubmitAGS4Order(ags_str, client.Id, LAB_ID, username, password, orderId);

                // Any non-empty error list skips saving the references.
                if (orderStatus.Errors != null && orderStatus.Errors.Count() > 0)
                {
                    foreach (String error in orderStatus.Errors)
                    {
                        Log.Error("AlControl order error : " + error);
                        validationErrors.Add(new ValidationError(error));
                    }
                }
                else
                {
                    //saved the external ref
                    var dsql = new DirectSQLQuery(@"UPDATE COR_TestingSchedule SET 
                                    ExternalReference = @extRef,
                                    ExternalCustomerReference = @custRef
                                   WHERE Id = @id");

                    dsql.AddParameter("@id", testScheduleId);
                    // ExternalReference takes the numeric order id and ExternalCustomerReference
                    // the client id; GetScheduleDetails reads them back in that pairing.
                    dsql.AddParameter("@extRef", orderId); //use the orderId
                    dsql.AddParameter("@custRef", client.Id);

                    // The update runs inside the try, so a database failure is reported as an
                    // order submission error even after the service accepted the order.
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(dsql);
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure in reserving, submitting or saving, including the
                // AlControlException thrown for a non-numeric id.
                throw new AlControlException(AlControlException.ErrorType.Error, "Error submitting alcontrol order", ex);
            }

            return validationErrors;

        }

        /// <summary>
        /// Gets the external reference from the test schedule ID and returns the status left by AlControl on that id (from their point of view)
        /// </summary>
        /// <param name="testScheduleId"></param>
        /// <returns></returns>
        public String GetOrderStatus(Guid testScheduleId)
        {
            String username, password;

            GetCredentials(out username, out password);

            int orderId = 0; String custId = String.Empty;

            // Throws if the schedule lacks either reference or its order reference is not an
            // integer; service exceptions in this method are not wrapped.
            GetScheduleDetails(testScheduleId, out orderId, out custId);

            // An error list in the response is logged here; without a status entry it goes into
            // the exception thrown below.
            OrderStatusResponse ret = _webService.GetOrderStatus(orderId, custId, LAB_ID, username, password);

            // Errors are only logged here; the method throws only when no status comes back.
            if (ret.Errors != null)
            {
                foreach (String error in ret.Errors)
                {
                    Log.Error("AlControl order status error : " + error);
                }
            }

            if (ret.OrderStatus == null || ret.OrderStatus.Count() == 0)
            {
                // Any service errors are joined with "; ", e.g. "No order status returned for
                // order : 12 bad id; denied".
                throw new AlControlException(AlControlException.ErrorType.Error, "No order status returned for order : " + orderId.ToString() + (ret.Errors != null ? " " + String.Join("; ", ret.Errors) : String.Empty));
            }

            // Only the first status entry is returned.
            return ret.OrderStatus[0].StatusName;
        }

        /// <summary>
        /// Gets the external reference from the test schedule ID and returns the results of that order at AlControl
        /// </summary>
        /// <param name="testScheduleId"></param>
        /// <returns></returns>
        public String DownloadResults(Guid testScheduleId)
        {
            // Set as soon as the response lists any error; one error is enough to skip saving the
            // results.
            bool inError = false;

            String username, password;

            String tempFilename = null;

            GetCredentials(out username, out password);

            int orderId = 0; String custId = String.Empty;

            GetScheduleDetails(testScheduleId, out orderId, out custId);

            // Unlike SubmitOrder, exceptions from this call reach the caller unwrapped.
            OrderResultsResponse ret = _webService.GetAGS4Results(orderId, custId, LAB_ID, username, password);

            if (ret.Errors != null)
            {
                foreach (String error in ret.Errors)
                {
                    Log.Error("AlControl order status error : " + error);
                    inError = true;
                }
            }

            // With errors present the method returns null rather than throwing, so callers must
            // check the returned path.
            if (!inError)
            {
                // Save the results to a file
                string extension = "AtMis_" + Guid.NewGuid() + ".ags";

                // Files are named AtMis_<guid>.ags in the user temp directory.
                tempFilename = Path.Combine(ServiceLocator.UserTempDataDirectory, extension);

                // The response's results string is written out as it arrives.
                File.WriteAllText(tempFilename, ret.OrderResultsListXML);
            }

            return tempFilename;
        }

        /// <summary>
        /// Loads / decrypts the username / password
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public void GetCredentials(out String username, out String password)
        {
            // Both values are decrypted from the current user's stored details on every call.
            username = CryptoManager.Decrypt(ServiceLocator.Manager.Auth.CurrentUser.AtMisUsername);
            password = CryptoManager.Decrypt(ServiceLocator.Manager.Auth.CurrentUser.AtMisPassword);
        }

        public void GetScheduleDetails(Guid testScheduleId, out int orderId, out string custId)
        {
            // The testing schedule is loaded as a dynamic model and read by column name.
            var testSchedule = ServiceLocator.Persistance.Load<Model.Dynamic.DynamicModel>(ModelNames.TestingSchedule.EntityName, testScheduleId);

            orderId = 0; custId = String.Empty;

            // A null in either reference throws; SubmitOrder is what sets both.
            if (testSchedule[ModelNames.TestingSchedule.EXTERNAL_REFERENCE] == null || testSchedule[ModelNames.TestingSchedule.EXTERNAL_CUSTOMER_REFERENCE] == null)
            {
                throw new AlControlException(AlControlException.ErrorType.Error, "External reference or External Customer reference is null for test schedule : " + testScheduleId.ToString());
            }

            // The stored value is turned into text and parsed, so 12 or "12" both give 12, while
            // "A12" throws.
            if (!int.TryParse((testSchedule[ModelNames.TestingSchedule.EXTERNAL_REFERENCE]).ToString(), out orderId))
            {
                throw new AlControlException(AlControlException.ErrorType.Error, "External reference : " + (testSchedule[ModelNames.TestingSchedule.EXTERNAL_REFERENCE]).ToString() + " is not a number for test schedule : " + testScheduleId.ToString());
            }

            // The customer reference is returned as text, whatever type it is stored as.
            custId = (testSchedule[ModelNames.TestingSchedule.EXTERNAL_CUSTOMER_REFERENCE]).ToString();
        }

        /// <summary>
        /// Encrypts the specified username and password and the saves it to the physical file for the current logged in user
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        private void SaveCredentials(String username, String password)
        {
            // Credentials are encrypted before being placed on the current-user object.
            String encryptedUsername = CryptoManager.Encrypt(username);
            String encryptedPassword = CryptoManager.Encrypt(password);

            UserDetails userDetails = ServiceLocator.Manager.Auth.CurrentUser;

            userDetails.AtMisUsername = encryptedUsername;
            userDetails.AtMisPassword = encryptedPassword;

            // Persists the changed user through the auth manager.
            ServiceLocator.Manager.Auth.UpdateCurrentUser();
        }

        // Returns the URL and form data to be posted for an order
        public AlControlWebPostData GetWebPostData(int orderId)
        {
            String username, password;

            GetCredentials(out username, out password);

            // The page address comes from the AtMisUrl option, not the web service URL that
            // Connect uses.
            var url = ServiceLocator.CPM.Option.GetOption(OptionKey.AtMisUrl);

            string language = "en-gb";
            string holebasePage = "terrabase";

            // With a base of "root" this gives
            // root/en-gb/terrabase/uk/OrderEntry.Atmis/TerrabaseEdit, and the next line appends
            // ?orderId=12&hideMenu=True.
            string retVal = BuildUrl(url, language, holebasePage, "TerrabaseEdit", "OrderEntry");
            // The credentials are sent only in the posted form data.
            retVal += string.Format("?orderId={0}&hideMenu=True", orderId.ToString());

            // Create the data to submit via a POST
            string boundary = "---------------------------7d92753932654";

            boundary = "---------------------------7d92753932654";
            StringBuilder sb = new StringBuilder();
            // Field x repeats the order id, and the credentials travel only in this body.
            AddFormField(sb, boundary, "username", username);
            AddFormField(sb, boundary, "password", password);
            AddFormField(sb, boundary, "orderid", orderId.ToString());
            AddFormField(sb, boundary, "x", orderId.ToString());
            // The closing boundary has a trailing -- to end the multipart body.
            sb.AppendLine("--" + boundary + "--");

            // ASCII encoding turns any non-ASCII character in the credentials into '?'.
            Byte[] byteData = Encoding.ASCII.GetBytes(sb.ToString());
            // Content-length is the byte count of the encoded form, so it matches FormData.
            var contentHeader = string.Format("Content-Type: multipart/form-data; boundary={0}\n\rContent-length: {1}\n\r", boundary, byteData.Length);

            return new AlControlWebPostData()
            {
                Url = retVal,
                header = contentHeader,
                FormData = byteData
            };

        }

        /// <summary>
        /// Empty Language or Theme fall back to defaults. The result is
        /// base/Language/Theme/uk/Controller.Atmis/Function, with a slash added after the base only
        /// when it lacks one.
        /// </summary>
        private string BuildUrl(string baseUrl, string Language, string Theme, string Function, string Controller)
        {
            string strUrl = baseUrl;
            if (!strUrl.EndsWith("/"))
                strUrl += "/";

            if (String.IsNullOrEmpty(Language))
                Language = "en-GB";
            if (String.IsNullOrEmpty(Theme))
                Theme = "atmispopup";

            strUrl += Language + "/" + Theme + "/uk/" + Controller + ".Atmis/";
            strUrl += Function;

            return strUrl;
        }

        /// <summary>
        /// Each field is a boundary line, a Content-Disposition line, a blank line, then the value.
        /// </summary>
        private void AddFormField(StringBuilder stringBuilder, string boundary, string fieldName, string fieldValue)
        {
            stringBuilder.AppendLine("--" + boundary);
            stringBuilder.AppendFormat("Content-Disposition: form-data; name=\"{0}\"\r\n", fieldName);
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(fieldValue);
        }
    }
}
