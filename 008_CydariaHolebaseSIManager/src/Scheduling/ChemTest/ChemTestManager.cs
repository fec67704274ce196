using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Extensions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ChainOfCustody;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Scheduling.ChemTest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Cydaria.HolebaseSI.Manager.Scheduling.ChemTest
{
    public class ChemTestManager
    {
        #region Constants

        private const string REQUEST_RESPONSE_TYPE = "application/json";
        private const string AUTHENTICATE_URL = "api/ChemtestApi/Authentication";
        private const string CREATE_SCHEDULE_URL = "api/ChemtestApi/CreateSchedule";
        private const string UPLOAD_COC_URL = "api/ChemtestApi/UploadCOC";
        private const string STATUS_URL = "api/ChemtestApi/CheckScheduleStatus";
        private const string RETRIEVE_RESULTS_URL = "api/ChemtestApi/RetrieveTestResults";
        #endregion

        /// <summary>
        /// Base Url for Chemtest Api.
        /// </summary>
        private string _chemTestBaseUrl;

        public ChemTestManager()
        {
            // The option lookup falls back to the public service address when it returns null; a
            // relative path such as "api/ChemtestApi/Authentication" resolves against this base
            // and needs its trailing slash.
            _chemTestBaseUrl = ServiceLocator.CPM.Option.GetOption(OptionKey.ChemTestAPI_URL, false) ?? "https://api.chemtest.com/";
        }

        /// <summary>
        /// Gets a token from Chemtest and if successful, will persist the username and password.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="persist"></param>
        /// <returns></returns>
        public async Task<ChemTestAuthenticateResponse> AuthenticateAsync(string username, string password, bool persist = true)
        {
            var guid = Guid.NewGuid().ToString();

            dynamic postData = new JObject();
            postData.UserEmail = username;
            postData.UserPass = password;
            // A fresh key is sent on every sign-in, so no two authentication requests share one.
            postData.Key = guid;

            var response = await PostAsync<ChemTestAuthenticateResponse>(AUTHENTICATE_URL, postData);

            if (response.IsSuccess)
            {
                // Saving credentials is best effort: a failure is logged and a successful sign-in
                // is still returned.
                if (persist)
                {
                    try
                    {
                        await SaveCredentialsAsync(username, password);
                    }
                    catch (Exception ex)
                    {
                        Log.Information("Unable to persist Chemtest credentials.", ex);
                    }
                }
            }
            else
            {
                Log.Information("Authentication on Chemtest WebAPI was unsuccessful.");
            }

            return response;
        }

        /// <summary>
        /// Authenticates without pesisting the username and password.
        /// </summary>
        /// <returns></returns>
        public async Task<ChemTestAuthenticateResponse> AuthenticateAsync()
        {
            // This goes through the service locator rather than this instance.
            var credentials = await ServiceLocator.Manager.ChemTest.GetCredentialsAsync();

            if (credentials == null)
            {
                // Callers can catch NoCredentials and ask the user to sign in.
                throw new ChemTestException(ChemTestException.ErrorType.NoCredentials, "No username and/or password persisted. Username and password required.");
            }

            // Passing false avoids re-saving the credentials that were just read from storage.
            return await AuthenticateAsync(credentials.Username, credentials.Password, false);
        }

        /// <summary>
        /// Create a new test schedule on Chemtest WebAPI and retrieve the Chemtest Schedule Id.
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<ChemTestCreateScheduleResponse> CreateScheduleAsync(string token)
        {
            var request = new ChemTestRequest(token);
            var response = await PostAsync<ChemTestCreateScheduleResponse>(CREATE_SCHEDULE_URL, request);
            return response;
        }

        /// <summary>
        /// Upload a COC Model to Chemtest WebAPI. The model is stored to the local temp folder and converted
        /// to a stream and then an ags file.
        /// </summary>
        /// <param name="token"></param>
        /// <param name="scheduleId"></param>
        /// <param name="cocReference"></param>
        /// <returns></returns>
        public async Task<ChemTestUploadFileResponse> UploadAsync(string token, string scheduleId, string cocReference)
        {
            var chainOfCustody = ServiceLocator.Manager.ChainOfCustody.Load(cocReference);

            if (chainOfCustody != null)
            {
                var filename = $"{Guid.NewGuid()}.ags";
                var tempFilePath = Path.Combine(ServiceLocator.UserTempDataDirectory, filename);
                var file = new FileInfo(tempFilePath);
                // The chain of custody is written to a uniquely named temp file, because the
                // upload needs a stream of the exported file.
                ServiceLocator.Manager.ChainOfCustody.Export(file, chainOfCustody);

                ChemTestUploadFileResponse response = null;

                using (var fs = File.Open(tempFilePath, FileMode.Open))
                {
                    // The stream is disposed before the file is deleted, since an open handle
                    // would block the delete.
                    response = await UploadAsync(token, scheduleId, fs);
                }

                // If the upload throws, this line is skipped and the temp file is left behind.
                Delete(tempFilePath);

                return response;
            }

            // A reference that loads nothing is reported before any request is made.
            throw new ChemTestException(ChemTestException.ErrorType.InvalidCocReference, $"The COC Reference {cocReference} is invalid");
        }

        /// <summary>
        /// Upload an COC file stream to Chemtest WebAPI and retrieve the response.
        /// </summary>
        /// <param name="token"></param>
        /// <param name="scheduleId"></param>
        /// <param name="coc"></param>
        /// <returns></returns>
        public async Task<ChemTestUploadFileResponse> UploadAsync(string token, string scheduleId, Stream coc)
        {
            string fileBase64 = await ConvertStreamToBase64StringAsync(coc);
            var request = new ChemTestRequest(token, scheduleId, fileBase64);

            var response = await PostAsync<ChemTestUploadFileResponse>(UPLOAD_COC_URL, request);
            return response;
        }

        /// <summary>
        /// Retrieve the current status ofthe test schedule from Chemtest WebAPI.
        /// </summary>
        /// <param name="token"></param>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public async Task<ChemTestStatusResponse> GetStatusAsync(string token, string scheduleId)
        {
            var request = new ChemTestRequest(token, scheduleId);

            var response = await PostAsync<ChemTestStatusResponse>(STATUS_URL, request);
            return response;
        }

        /// <summary>
        /// Stores the results of the test schedule from Chemtest to the local temp folder.
        /// </summary> 
        /// <param name="token"></param>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public async Task<string> StoreResultAsync(string token, string scheduleId)
        {
            var filename = $"Chemtest_{Guid.NewGuid().ToString()}.ags";
            var filePath = Path.Combine(ServiceLocator.UserTempDataDirectory, filename);
            var data = await GetResultDataAsync(token, scheduleId);
            // A null results payload makes FromBase64String throw ArgumentNullException, and a
            // malformed one throws FormatException; neither of these is wrapped in
            // ChemTestException.
            File.WriteAllBytes(filePath, data);
            return filePath;
        }

        /// <summary>
        /// Updates the external reference and customer reference on the Testing Schedule.
        /// </summary>
        /// <param name="testScheduleId"></param>
        /// <param name="chemTestScheduleId"></param>
        public void UpdateExternalReference(Guid testScheduleId, string chemTestScheduleId)
        {
            DirectSQLQuery sql = new DirectSQLQuery($"UPDATE COR_TestingSchedule SET " +
                $"{ModelNames.TestingSchedule.EXTERNAL_REFERENCE} = @extRef, " +
                $"{ModelNames.TestingSchedule.EXTERNAL_CUSTOMER_REFERENCE} = @extCustRef " +
                $"WHERE Id = @id"
            );

            sql.AddParameter("@id", testScheduleId);
            sql.AddParameter("@extRef", chemTestScheduleId);
            // The customer reference is always set to the same value, marking the schedule as
            // belonging to this lab.
            sql.AddParameter("@extCustRef", SchedulingManager.CHEMTEST_VALUE);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(sql);
        }

        #region Private

        /// <summary>
        /// Gets the username and password stored in the current user document.
        /// </summary>
        /// <returns></returns>
        public async Task<ChemTestCredentials> GetCredentialsAsync()
        {
            ChemTestCredentials credentials = null;

            // Only the first credentials document linked to the current user is used;
            // CurrentUserId.Value throws if nobody is signed in.
            var docs = ServiceLocator.Manager.Document.GetDocuments("AuthUser", ServiceLocator.Manager.Auth.CurrentUserId.Value, DocumentType.usernamePassword);

            if (docs.Length > 0)
            {
                try
                {
                    using (var ms = await ServiceLocator.Manager.Document.GetFileDataStreamAsync(docs[0].Id))
                    {
                        var storedCredentials = ms.Deserialize<ChemTestCredentials>();

                        if (storedCredentials != null)
                        {
                            // Stored values are encrypted, so they are decrypted here before being
                            // handed back.
                            credentials = new ChemTestCredentials { Username = CryptoManager.Decrypt(storedCredentials.Username), Password = CryptoManager.Decrypt(storedCredentials.Password) };
                        }
                        else
                        {
                            // An empty document and a document that could not be parsed get
                            // different messages.
                            Log.Error($"{(ms.Length == 0 ? "No" : "Unexpected")} data for Document: {docs[0]}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Read or decrypt failures are logged and give null, which is the same result
                    // as having no stored credentials.
                    Log.Error($"Unable to acquire Chemtest username/password from Document {docs[0]}.", ex);
                }
            }

            return credentials;
        }

        /// <summary>
        /// Retrieve the results from Chemtest WebAPI. Schedule status must be complete
        /// otherwise the request will return a Bad Response (400).
        /// </summary>
        /// <param name="token"></param>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        private async Task<ChemTestResultResponse> GetResultAsync(string token, string scheduleId)
        {
            var request = new ChemTestRequest(token, scheduleId);

            var response = await PostAsync<ChemTestResultResponse>(RETRIEVE_RESULTS_URL, request);
            return response;
        }

        /// <summary>
        /// Gets result data from Chemtest Api. Test Schedule must be complete otherwise
        /// it will throw an exception.
        /// </summary>
        /// <param name="token"></param>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        private async Task<byte[]> GetResultDataAsync(string token, string scheduleId)
        {
            var response = await GetResultAsync(token, scheduleId);

            if (response.IsSuccess)
            {
                return Convert.FromBase64String(response.AgsFileBase64);
            }

            // The service's own error text becomes the message, so callers see why the results
            // were refused.
            throw new ChemTestException(ChemTestException.ErrorType.ResultNotReady, response.Error);
        }

        /// <summary>
        /// Persists the username and password.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private async Task SaveCredentialsAsync(string username, string password)
        {
            var encryptedUsername = CryptoManager.Encrypt(username);
            var encryptedPassword = CryptoManager.Encrypt(password);

            var credentials = new ChemTestCredentials { Username = encryptedUsername, Password = encryptedPassword };

            var docs = ServiceLocator.Manager.Document.GetDocuments("AuthUser", ServiceLocator.Manager.Auth.CurrentUserId.Value, DocumentType.usernamePassword);
            // A user who already has a credentials document has it overwritten; otherwise a new
            // one is named after the user id.
            Document credentialsDocument = docs.Length > 0 ? docs[0] : new Document() { Type = DocumentType.usernamePassword, Name = $"Chemtest_credentials_{ServiceLocator.Manager.Auth.CurrentUserId.Value}" };

            await ServiceLocator.Manager.Document.SaveDocumentAsync(credentialsDocument, JsonConvert.SerializeObject(credentials));

            // Only a newly created document is linked, so an update never adds a second link.
            if (docs.Length == 0)
            {
                ServiceLocator.Manager.Document.LinkDocument(ServiceLocator.Manager.Auth.CurrentUserId.Value, "AuthUser", credentialsDocument);
            }
        }

        /// <summary>
        /// Converts a stream to base64string.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private async Task<string> ConvertStreamToBase64StringAsync(Stream stream)
        {
            Stream ms = new MemoryStream();

            // A MemoryStream is read from its whole buffer by ToArray, whatever its position; any
            // other stream is copied from its current position onward.
            if (stream is MemoryStream)
            {
                ms = stream as MemoryStream;
            }
            else
            {
                await stream.CopyToAsync(ms);
            }

            // For example, three bytes encode to four Base64 characters, so the request carries
            // about a third more data than the file.
            return Convert.ToBase64String((ms as MemoryStream).ToArray());
        }

        /// <summary>
        /// Serialises the request data object and sends via post to url and returns a
        /// deserialized result.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="requestData"></param>
        /// <returns></returns>
        private async Task<T> PostAsync<T>(string url, object requestData)
        {
            var post = JsonConvert.SerializeObject(requestData);

            return await PostAsync<T>(url, post);
        }

        /// <summary>
        /// Sends a request via post.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="post"></param>
        /// <returns></returns>
        private async Task<T> PostAsync<T>(string url, string post)
        {
            try
            {
                // A new client is created and disposed for each request, so no headers or state
                // carry over between calls.
                using (HttpClient http = GetHttpClient(_chemTestBaseUrl, REQUEST_RESPONSE_TYPE))
                {
                    HttpResponseMessage response = await http.PostAsync(url, new StringContent(post, Encoding.UTF8, REQUEST_RESPONSE_TYPE));

                    if (response.IsSuccessStatusCode)
                    {
                        var responseText = await response.Content.ReadAsStringAsync();
                        // A 2xx status does not mean the operation worked; callers must still
                        // check IsSuccess on the returned object.
                        T responseObj = JsonConvert.DeserializeObject<T>(responseText);
                        return responseObj;
                    }
                    else
                    {
                        throw new ChemTestException(ChemTestException.ErrorType.BadResponse, $"Request to {url} unsuccessful. Status Code: {response.StatusCode}. Reason Phrase: {response.ReasonPhrase}");
                    }
                }
            }
            catch (ChemTestException ex)
            {
                // Rethrowing here keeps BadResponse from being rewrapped as Unknown by the general
                // catch below, though "throw ex" resets the stack trace to this line.
                throw ex;
            }
            catch (Exception ex)
            {
                // Every other failure (network, timeout, bad JSON) leaves as a ChemTestException
                // of type Unknown, so callers only need to catch one exception type.
                throw new ChemTestException(ChemTestException.ErrorType.Unknown, ("Unknown error during request to: " + url), ex);
            }
        }

        /// <summary>
        /// Deletes the file from the file system if it exists.
        /// </summary>
        /// <param name="filePath"></param>
        private void Delete(string filePath)
        {
            try
            {
                // Failures here are only logged, so a leftover temp file never hides an upload
                // result.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to delete file: " + filePath, ex);
            }
        }

        /// <summary>
        /// Initialises the httpclient.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="responseType"></param>
        /// <returns></returns>
        private HttpClient GetHttpClient(string url, string responseType = "application/json")
        {
            HttpClient http = new HttpClient { BaseAddress = new Uri(url) };
            http.DefaultRequestHeaders.Accept.Clear();
            http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(responseType));
            return http;
        }

        #endregion Private
    }
}
