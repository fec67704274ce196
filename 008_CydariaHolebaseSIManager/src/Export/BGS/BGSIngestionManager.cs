using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.Export.BGS.Form;
using Cydaria.HolebaseSI.Model.Export.BGS.Form.Input;
using Cydaria.HolebaseSI.Model.Persistance;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BGSExportResources = Cydaria.HoleBASESI.CoreResources.UI.BGSIngestion.BGSExportResources;
using BGSValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages.BGSExportResources;

namespace Cydaria.HolebaseSI.Manager.Export.BGS
{
    public class BGSIngestionManager
    {
        #region Constants

        public const int UPLOAD_STAGE_INITIALISING = 0;
        public const int UPLOAD_STAGE_METADATA = 1;
        public const int UPLOAD_STAGE_URL_RETRIEVAL = 2;
        public const int UPLOAD_STAGE_FILE_UPLOAD = 3;
        public const int UPLOAD_STAGE_FINISHED = 4;
        #endregion Constants

        #region Events

        public event EventHandler<BGSUploadProgressEventArgs> UploadProgressChanged;
        #endregion Events

        #region Fields

        //JSON converter which handles bool fields as a special case
        private class JsonBooleanConverter : JsonConverter
        {
            /// <summary>
            /// This converter is read-only, so serialisation of booleans falls back to the default
            /// writer. WriteJson is never called while CanWrite is false.
            /// </summary>
            public override bool CanWrite
            {
                get { return false; }
            }

            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(Boolean);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // Compares the raw token text rather than relying on its JSON type. This means
                // "true", "True" and " TRUE " all read as true, and anything else, including "1",
                // reads as false. A null token value would throw here.
                return reader.Value.ToString().ToLower().Trim() == "true";
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }

        #endregion Fields

        #region Constructors

        public BGSIngestionManager()
        {
            //noop so VS quiet
            this.UploadProgressChanged += (sender, bgsUploadProgressEventArgs) => { };
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Async method to retrieve and parse form JSON from BGS.
        /// </summary>
        /// <returns>The <see cref="BGSIngestionForm"/> that was parsed from the JSON.</returns>
        /// <exception cref="BGSIngestionException">Thrown if something goes wrong while performing the task.</exception>
        public async Task<BGSIngestionForm> GetForm()
        {
            string jsonString = await GET(ServiceLocator.CPM.Option.GetOption(OptionKey.BGSIngestionFormMetadataUrl, false));
            try
            {
                BGSIngestionForm form = JsonConvert.DeserializeObject<BGSIngestionForm>(jsonString, new JsonBooleanConverter());
                // Inputs must be created before AdjustFormFieldSets runs, because that method
                // walks the same FieldSetInputs to hide the generated ones. Each input with a
                // dictionary URL adds its own GET, made one after another.
                await CreateAndUpdateFieldSetInputs(form);
                AdjustFormFieldSets(form);
                return form;
            }
            catch (JsonException e)
            {
                // The raw response text is kept in the message to help with diagnosis.
                throw new BGSIngestionException(BGSIngestionException.ErrorType.JsonParsingError, "Unable to parse JSON: " + jsonString, e);
            }
            catch (ArgumentException e)
            {
                // An ArgumentException from creating or initialising the inputs is reported as an
                // unknown field set type.
                throw new BGSIngestionException(BGSIngestionException.ErrorType.FieldSetType, "Unknown FieldSet Datatype", e);
            }
        }

        /// <summary>
        /// Async method to POST a user-completed form upload. The form is submitted to BGS along with information about 
        /// the AGS data file to be uploaded. A URL is returned by BGS, to which the AGS file is then POSTed.
        /// </summary>
        /// <param name="filePath">The path to the AGS file to be POSTed to BGS.</param>
        /// <param name="form">The user-completed <see cref="BGSIngestionForm"/> to POST up to BGS.</param>
        /// <returns>The response string from BGS.</returns>
        /// <exception cref="BGSIngestionException">Thrown if something goes wrong while performing the task.</exception>
        public async Task<string> PostForm(string filePath, BGSIngestionForm form)
        {
            // Notify event listener to update with metadata upload start
            UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_METADATA, BGSExportResources.MetadataUploadMessage, 0, 3));   // 3 stages: upload, retrieve url, upload file

            // POST the form
            string response = await POST(form);

            // Notify event listener to update with metadata upload end / URL retrieval start
            UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_METADATA, BGSExportResources.MetadataUploadMessage, 3, 3));
            // Progress is reported per stage as current/total. Metadata runs 0 to 3, URL retrieval
            // 0 to 1, and file upload 0 to 4. The final report uses the FINISHED stage at 4 of 4.
            UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_URL_RETRIEVAL, BGSExportResources.UrlRetrievalMessage, 0, 1)); // 1 stage:  retrieve url

            // Parse the returned JSON, retrieve the file upload URL and append the user access token
            string url = MetaUploadResponseStringParse(response);
            // The upload URL comes from the metadata response and gets its own access token query
            // string appended. This assumes the returned URL has no query string of its own.
            string modifiedUrl = AddUserAccessTokenToUrl(url);

            // Notify event listener to update with URL retrieval end / file upload start
            UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_URL_RETRIEVAL, BGSExportResources.UrlRetrievalMessage, 1, 1));
            UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_FILE_UPLOAD, BGSExportResources.FileUploadMessage, 0, 4));   // 4 stages: open, upload, get response, close

            // POST the file to the URL
            string uploadResponse = await POST(modifiedUrl, filePath, form);

            // Notify event listener to update with upload complete
            UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_FINISHED, BGSExportResources.UploadCompleteMessage, 4, 4));

            return uploadResponse;
        }

        /// <summary>
        /// Validates the input of a particular <see cref="FieldSetInput"/> based on its <see cref="DynamicFormInput"/>.
        /// </summary>
        /// <param name="fieldSetInput">The <see cref="FieldSetInput"/> that is to be validated.</param>
        /// <returns>An empty list if valid, a list of <see cref="ValidationError"/>s if invalid.</returns>
        public IEnumerable<ValidationError> ValidateFieldSetInput(BGSIngestionForm form, FieldSetInput fieldSetInput)
        {
            List<ValidationError> validationErrors = new List<ValidationError>();

            // Optional inputs are never checked at all, even when a value is present. For required
            // inputs, the errors list starts out as whatever InputData.Validate returns.
            if (fieldSetInput.IsInputOptional == false)
            {
                // Required input is not present
                if (form.Values.ContainsKey(fieldSetInput.InputName) == false)
                {
                    validationErrors.Add(new ValidationError(BGSValidationMessages.RequiredField, ValidationStatus.Failure, ValidationSource.BGS));
                }
                else
                {
                    string input = form.Values[fieldSetInput.InputName];

                    // Perform BGS-specified validation
                    validationErrors = fieldSetInput.InputData.Validate(input).ToList();

                    // The byte limits are measured in the form's declared character set, not in
                    // characters. For example, "é" is 2 bytes in UTF-8 but 1 byte in a single-byte
                    // code page. Byte checks are skipped entirely when no character set is
                    // declared.
                    if (form.FormCharacterSet != null)
                    {
                        // Convert string to bytes so we can do byte length checks - length checks only.
                        Encoding fieldSetEncoding;

                        try
                        {
                            fieldSetEncoding = Encoding.GetEncoding(form.FormCharacterSet);
                        }
                        catch (ArgumentException e)
                        {
                            // An unknown character set name does not fail validation. The check
                            // continues using UTF-8 byte counts.
                            ServiceLocator.GlobalLogger.LogError("Could not determine required character set encoding from: " + form.FormCharacterSet + ". Using default of UTF8", e, this);
                            fieldSetEncoding = Encoding.UTF8;
                        }

                        var inputBytes = fieldSetEncoding.GetBytes(input);
                        // Minimum
                        if (fieldSetInput.InputByteLimitMinimum != null)
                        {
                            if (inputBytes.Length < fieldSetInput.InputByteLimitMinimum.Value)
                            {
                                validationErrors.Add(new ValidationError(string.Format(BGSValidationMessages.InputTooSmall, fieldSetInput.InputByteLimitMinimum.Value), ValidationStatus.Failure, ValidationSource.BGS));
                            }
                        }

                        // Maximum
                        if (fieldSetInput.InputByteLimitMaximum != null)
                        {
                            if (inputBytes.Length > fieldSetInput.InputByteLimitMaximum.Value)
                            {
                                validationErrors.Add(new ValidationError(string.Format(BGSValidationMessages.InputTooLarge, fieldSetInput.InputByteLimitMaximum.Value), ValidationStatus.Failure, ValidationSource.BGS));
                            }
                        }
                    }

                    // Date max/min validation
                    if (fieldSetInput.InputData as DynamicFormInputDate != null)
                    {
                        // Get input date
                        DateTime inputDate;
                        // DateTime.TryParse uses the current culture. When the input cannot be
                        // parsed, the min/max checks are skipped and only an info message is
                        // logged, so no error is reported to the user.
                        if (DateTime.TryParse(input, out inputDate))
                        {
                            // InputDateMinimum
                            if (fieldSetInput.InputDateMinimum != null)
                            {
                                // The bound is first converted through the input's own date format
                                // before being parsed. A bound that does not parse skips that one
                                // check.
                                string convertedInputMin = (fieldSetInput.InputData as DynamicFormInputDate).Convert(fieldSetInput.InputDateMinimum);
                                DateTime dateTimeMin;
                                if (DateTime.TryParse(convertedInputMin, out dateTimeMin))
                                {
                                    if (inputDate < dateTimeMin)
                                    {
                                        validationErrors.Add(new ValidationError(string.Format(BGSValidationMessages.DateFieldLessThan, convertedInputMin), ValidationStatus.Failure, ValidationSource.BGS));
                                    }
                                }
                                else
                                {
                                    ServiceLocator.GlobalLogger.LogInfo("Couldn't convert date string to date. Date string: " + fieldSetInput.InputDateMinimum);
                                }
                            }

                            // InputDateMaximum
                            if (fieldSetInput.InputDateMaximum != null)
                            {
                                string convertedInputMax = (fieldSetInput.InputData as DynamicFormInputDate).Convert(fieldSetInput.InputDateMaximum);
                                DateTime dateTimeMax;
                                if (DateTime.TryParse(convertedInputMax, out dateTimeMax))
                                {
                                    if (inputDate > dateTimeMax)
                                    {
                                        validationErrors.Add(new ValidationError(string.Format(BGSValidationMessages.DateFieldGreaterThan, convertedInputMax), ValidationStatus.Failure, ValidationSource.BGS));
                                    }
                                }
                                else
                                {
                                    ServiceLocator.GlobalLogger.LogInfo("Couldn't convert date string to date. Date string: " + convertedInputMax);
                                }
                            }
                        }
                        else
                        {
                            ServiceLocator.GlobalLogger.LogInfo("Couldn't convert date string to date. Date string: " + input);
                        }
                    }
                }
            }

            return validationErrors;
        }

        public bool ProjectIsValid()
        {
            // Both conditions are required: the project must have a long/lat bounding box and at
            // least one location with coordinates. CurrentProjectID.Value throws if no project is
            // open.
            return ServiceLocator.Manager.Project.GetProjectLongLatBounds(ServiceLocator.Manager.Project.CurrentProjectID.Value) != null && GetValidLocationsCount() > 0; // Must have BBox & locations
        }
        #endregion Methods

        #region Private Methods

        /// <summary>
        /// Async method to GET from a given URL.
        /// </summary>
        /// <param name="url">The URL from which to retrieve information.</param>
        /// <returns>The response string from the URL.</returns>
        /// <exception cref="BGSIngestionException">Thrown if something goes wrong while performing the task.</exception>
        private async Task<string> GET(string url)
        {
            using (HttpClient client = new HttpClient())
            {
                //If InvalidOperation (IO) or HttpRequest (RQ) exceptions are caught the connection was unable to be established
                try
                {
                    HttpResponseMessage response = await client.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        string responseString = await response.Content.ReadAsStringAsync();
                        return responseString;
                    }
                    else
                    {
                        // Non-success responses are thrown inside the try block but are not caught
                        // below, because BGSIngestionException is neither of the two caught types.
                        throw new BGSIngestionException(BGSIngestionException.ErrorType.UnsuccessfulStatusCode, "Unsuccessful Http status code from URL: " + url + ". Http status code: " + response.StatusCode);
                    }
                }
                catch (HttpRequestException e)
                {
                    throw new BGSIngestionException(BGSIngestionException.ErrorType.HttpRequestFailure, "Unable to GET from URL: " + url, e);
                }
                catch (InvalidOperationException e)
                {
                    // HttpClient throws InvalidOperationException for a malformed or relative URL,
                    // which is reported the same way as a connection failure.
                    throw new BGSIngestionException(BGSIngestionException.ErrorType.HttpRequestFailure, "Unable to GET from URL: " + url, e);
                }
            }
        }

        /// <summary>
        /// Async method to initialise all the <see cref="FieldSetInput"/> of a given <see cref="BGSIngestionForm"/> based on their
        /// <see cref="DynamicFormInput"/> type.
        /// </summary>
        /// <param name="form">The <see cref="BGSIngestionForm"/> whose <see cref="FieldSetInput"/>s should be initialised.</param>
        /// <returns></returns>
        private async Task CreateAndUpdateFieldSetInputs(BGSIngestionForm form)
        {
            foreach (FormSection section in form.FormSections)
            {
                foreach (FieldSet fieldSet in section.SectionFieldSets)
                {
                    foreach (FieldSetInput fieldSetInput in fieldSet.FieldSetInputs)
                    {
                        // Retrieves the right type of DynamicFormInput corresponding to the FieldSetInput type from string
                        fieldSetInput.InputData = DynamicFormInputFactory.Create(fieldSetInput.InputType);

                        // If specified, GET request, parsing data into inputValues
                        if (fieldSetInput.InputDictionaryUrl != null)
                        {
                            // Only inputs whose type produces a DynamicFormInputOptional should
                            // carry a dictionary URL. For any other type the cast yields null, and
                            // the assignment throws.
                            string jsonString = await GET(fieldSetInput.InputDictionaryUrl);
                            (fieldSetInput.InputData as DynamicFormInputOptional).Values = ParseInputDictionary(jsonString);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses a String representation of an InputDictionary JSON into an <see cref="ObservableCollection<DynamicFormInputListItem>"/>.
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns>An <see cref="ObservableCollection<DynamicFormInputListItem>"/> parsed from the JSON.</returns>
        private ObservableCollection<DynamicFormInputListItem> ParseInputDictionary(string jsonString)
        {
            dynamic json = JObject.Parse(jsonString);
            // The dictionary JSON must have a dictionaryEntries array whose items each carry code
            // and description. If a member is missing, a runtime binder exception is thrown, which
            // GetForm does not translate.
            dynamic entries = json.dictionaryEntries.ToObject<List<JToken>>();

            ObservableCollection<DynamicFormInputListItem> updatedValues = new ObservableCollection<DynamicFormInputListItem>();
            foreach (var entry in entries)
            {
                // Converting the input dictionary to the new required format, {"Code": ..., "Description": ...}
                updatedValues.Add(new DynamicFormInputListItem()
                {
                    Code = entry.code.Value,
                    Description = entry.description.Value
                });
            }

            return updatedValues;
        }

        /// <summary>
        /// Async method to POST a <see cref="BGSIngestionForm"/> to a BGS web service.
        /// </summary>
        /// <param name="form">The user-completed <see cref="BGSIngestionForm"/> that is to be POSTed.</param>
        /// <returns>The response string from the POST.</returns>
        /// <exception cref="BGSIngestionException">Thrown if something goes wrong while performing the task.</exception>
        private async Task<string> POST(BGSIngestionForm form)
        {
            using (HttpClient client = new HttpClient())
            {
                // Every entry in form.Values is sent, including the generated ones. The access
                // token goes in the query string, not in the body.
                FormUrlEncodedContent postData = new FormUrlEncodedContent(form.Values);
                string formUri = AddUserAccessTokenToUrl(form.FormAction);

                UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_METADATA, BGSExportResources.MetadataUploadMessage, 1, 3));   // 3 stages: upload, retrieve url, upload file

                HttpResponseMessage response = await client.PostAsync(formUri, postData);
                // The body is read before the status is checked, so error responses can include
                // the server's message.
                string responseString = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_METADATA, BGSExportResources.MetadataUploadMessage, 2, 3));        // 3 stages: upload, retrieve url, upload file
                   return responseString;
                }
                else
                {
                    // 422 is the only status whose body is read as a structured error list of
                    // userMessage and errors. The BGSIngestionException thrown inside this try is
                    // not a JsonException or RuntimeBinderException, so it passes straight out of
                    // these catch blocks.
                    if (response.StatusCode == ((HttpStatusCode)422))
                    {
                        try
                        {
                            dynamic json = JObject.Parse(responseString);
                            string errorMessage = json.userMessage.Value;
                            List<BGSIngestionError> errors = json.errors.ToObject<List<BGSIngestionError>>();

                            throw new BGSIngestionException(BGSIngestionException.ErrorType.UnsuccessfulStatusCode, "Unsuccessful Http status code from URL: " + formUri + ". Http status code: " + response.StatusCode + ". Message: " + responseString, errors);
                        }
                        catch (JsonException e)
                        {
                            throw new BGSIngestionException(BGSIngestionException.ErrorType.JsonParsingError, "Unable to parse JSON: " + responseString, e);
                        }
                        catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException e)
                        {
                            throw new BGSIngestionException(BGSIngestionException.ErrorType.UnexpectedJson, "JSON valid but not as expected: " + responseString, e);
                        }
                    }

                    throw new BGSIngestionException(BGSIngestionException.ErrorType.UnsuccessfulStatusCode, "Unsuccessful Http status code from URL: " + formUri + ". Http status code: " + response.StatusCode + ". Message: " + responseString);
                }
            }
        }

        /// <summary>
        /// Async method to POST a given file to a given URI.
        /// </summary>
        /// <param name="uri">The URI to which the file should be POSTed.</param>
        /// <param name="fileLoc">The location of the file to be POSTed.</param>
        /// <param name="form">The user-completed <see cref="BGSIngestionForm"/> used to retrieve information about the file.</param>
        /// <returns>The response string from the POST.</returns>
        /// <exception cref="BGSIngestionException">Thrown if something goes wrong while performing the task.</exception>
        private async Task<string> POST(string uri, string fileLoc, BGSIngestionForm form)
        {
            try
            {
                // The file is opened fresh for every call, so a repeated upload sends the whole
                // file again from the start. A missing or unreadable file surfaces as
                // FileNotFoundException or UnauthorizedAccessException, which are caught at the
                // bottom of this method.
                using (FileStream fs = File.OpenRead(fileLoc)) // Newly opened, will send file again if exists for pre-commit form checking
                using (HttpClient client = new HttpClient())
                using (MultipartFormDataContent content = new MultipartFormDataContent("Upload----" + DateTime.Now.ToString()))
                {
                    UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_FILE_UPLOAD, BGSExportResources.FileUploadMessage, 1, 4));   // 4 stages: open, upload, get response, close

                    // The multipart part name is the dataTitle value, and the filename is that
                    // value plus ".ags". If dataTitle is not in form.Values, this indexer throws
                    // KeyNotFoundException, which none of the catches here handle.
                    content.Add(new StreamContent(fs), form.Values["dataTitle"], form.Values["dataTitle"] + ".ags"); // Filename needed as seperately defined in HEAD of content, dataTitle guaranteed to exist since set at top level field set

                    try
                    {
                        UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_FILE_UPLOAD, BGSExportResources.FileUploadMessage, 2, 4));      // 4 stages: open, upload, get response, close

                        HttpResponseMessage response = await client.PostAsync(uri, content);
                        string responseString = await response.Content.ReadAsStringAsync();

                        if (response.IsSuccessStatusCode)
                        {
                            UploadProgressChanged(this, new BGSUploadProgressEventArgs(UPLOAD_STAGE_FILE_UPLOAD, BGSExportResources.FileUploadMessage, 3, 4));   // 4 stages: open, upload, get response, close
                           return responseString;
                        }
                        else
                        {
                            throw new BGSIngestionException(BGSIngestionException.ErrorType.UnsuccessfulStatusCode, "Unsuccessful Http status code from URL: " + uri + ". Http status code: " + response.StatusCode + ". Message: " + responseString);
                        }
                    }
                    catch (HttpRequestException e)
                    {
                        throw new BGSIngestionException(BGSIngestionException.ErrorType.HttpRequestFailure, "Unable to POST to URL: " + uri, e);
                    }                    
                }
            }
            catch (FileNotFoundException e)
            {
                throw new BGSIngestionException(BGSIngestionException.ErrorType.FileNotFound, "File not found: " + fileLoc, e);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new BGSIngestionException(BGSIngestionException.ErrorType.UnauthorisedAccess, "Unauthorised access to file: " + fileLoc, e);
            }
        }

        /// <summary>
        /// Parses a given metadata upload response string to extract the URL towards which the AGS file should be uploaded.
        /// </summary>
        /// <param name="responseString">The response string from the metadata upload.</param>
        /// <returns>The URL towards which the AGS file should be uploaded.</returns>
        /// <exception cref="BGSIngestionException">Thrown if something goes wrong while performing the task.</exception>
        private string MetaUploadResponseStringParse(string responseString)
        {
            try
            {
                dynamic json = JObject.Parse(responseString);
                // The response must contain a fileUploadUri member. If it is absent, a runtime
                // binder exception is thrown and reported as UnexpectedJson.
                string url = json.fileUploadUri.Value;
                return url;
            }
            catch (JsonException e)
            {
                throw new BGSIngestionException(BGSIngestionException.ErrorType.JsonParsingError, "Unable to parse JSON: " + responseString, e);
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException e)
            {
                throw new BGSIngestionException(BGSIngestionException.ErrorType.UnexpectedJson, "JSON valid but not as expected: " + responseString, e);
            }
        }

        /// <summary>
        /// Initialise the <see cref="BGSIngestionForm">'s FormFieldSets based on populating hidden/generated values.
        /// N.B. This has to be done in code rather than on the Form.JSON as the Form.JSON can only provide basic values,
        /// QueryStrings etc., not process response data such as BBoxes.
        /// </summary>
        /// <param name="form">The <see cref="BGSIngestionForm"/> to be adjusted.</param>
        private void AdjustFormFieldSets(BGSIngestionForm form)
        {
            string dataCreationDate = "dataCreationDate";
            string dataFormatVersion = "dataFormatVersion";
            string dataBoundingBoxReferenceSystem = "dataBoundingBoxReferenceSystem";
            string dataGeographicExtent = "dataGeographicExtent";
            string dataBoundingBoxNorth = "dataBoundingBoxNorth";
            string dataBoundingBoxEast = "dataBoundingBoxEast";
            string dataBoundingBoxSouth = "dataBoundingBoxSouth";
            string dataBoundingBoxWest = "dataBoundingBoxWest";
            string metadataReferenceSystem = "metadataReferenceSystem";

            // Always overwrites whatever the downloaded form supplied, using today's date in
            // dd/MM/yyyy form. For example, 3 March 2024 becomes "03/03/2024".
            form.Values[dataCreationDate] = DateTime.Today.ToString("dd/MM/yyyy");  // Set data creation date to now. No longer editable, but sends data to BGS and we want the AGS to carry real date.
            form.Values[dataFormatVersion] = "4";                                   // Always use AGS 4 in export

            Guid coordinateSystemID = ServiceLocator.Manager.Project.GetProjectCoordinateSystem(ServiceLocator.Manager.Project.CurrentProjectID.Value);
            MapCoordinateSystem coordinateSystem;
            ServiceLocator.CPM.Map.LoadMapCoordinateSystem(coordinateSystemID, out coordinateSystem);
            // Only when the project uses the British National Grid is metadataReferenceSystem
            // filled in here. For any other coordinate system the key is left absent, so that
            // input stays visible for the user to complete.
            if (coordinateSystem.Crs.Equals(ServiceLocator.Manager.Map.BritishNationalGridCRS)) // Only built in coordinate system with an EPSG code that's always convertible. Field is required but no compulsion to use EPSG code in response.     
            {
                form.Values[metadataReferenceSystem] = "27700";
            }
            // "4326" is fixed whatever the project's own coordinate system is, because the
            // bounding box values are always long/lat.
            form.Values[dataBoundingBoxReferenceSystem] = "4326";                   // Reference system of bounding box values is hardcoded as WGS84, which is what we send in AGS
            form.Values[dataGeographicExtent] = "Not applicable.";                  // Do not support custom regions and custom regions are not what this field is fo

            // The array is ordered MinX, MinY, MaxX, MaxY, with X being longitude and Y being
            // latitude. The values use ToString with the current culture, so the decimal separator
            // follows the machine's locale.
            double[] boundingBox = ServiceLocator.Manager.Project.GetProjectLongLatBoundingBox(ServiceLocator.Manager.Project.CurrentProjectID.Value); // MinX, MinY, MaxX, MaxY. Long/Lat = X/Y
            form.Values[dataBoundingBoxNorth] = boundingBox[3].ToString();          // MaxY
            form.Values[dataBoundingBoxEast] = boundingBox[1].ToString();           // MinY
            form.Values[dataBoundingBoxSouth] = boundingBox[2].ToString();          // MaxX
            form.Values[dataBoundingBoxWest] = boundingBox[0].ToString();           // MinX

            foreach (FormSection section in form.FormSections)
            {
                foreach (FieldSet fieldSet in section.SectionFieldSets)
                {
                    foreach (FieldSetInput fieldSetInput in fieldSet.FieldSetInputs)
                    {
                        if (fieldSetInput.InputName == dataCreationDate
                            || fieldSetInput.InputName == dataFormatVersion
                            || fieldSetInput.InputName == dataBoundingBoxReferenceSystem
                            || fieldSetInput.InputName == dataGeographicExtent
                            || fieldSetInput.InputName == dataBoundingBoxNorth
                            || fieldSetInput.InputName == dataBoundingBoxEast
                            || fieldSetInput.InputName == dataBoundingBoxSouth
                            || fieldSetInput.InputName == dataBoundingBoxWest
                            || fieldSetInput.InputName == metadataReferenceSystem) // Generated fields
                        {
                            // An input is hidden only if a value was generated for it above. A
                            // generated field whose key is missing stays visible, so the user can
                            // still enter it. Anything that later sets IsVisible must run after
                            // this method, or it will be overwritten here.
                            if (form.Values.ContainsKey(fieldSetInput.InputName)) // Mark as invisible so barred from later page, WARNING: Can be set to visible if dependent on a checkbox or upstream BGS change. Ensure updated AFTER this code.
                            {
                                fieldSetInput.IsVisible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the user acccess token to a given URL.
        /// </summary>
        /// <param name="url">The URL to which the user access token should be added.</param>
        /// <returns>The given URL appended with the user access token.</returns>
        private string AddUserAccessTokenToUrl(string url)
        {
            string userToken = CryptoManager.Decrypt(ServiceLocator.CPM.Option.GetOption(OptionKey.BGSIngestionUserAccessToken, false));
            // Always appends with "?", so a URL that already has a query string would end up with
            // two. The token is not URL-encoded.
            url = url + "?userAccessToken=" + userToken;
            return url;
        }

        /// <summary>
        /// Gets the number of Locations with valid eastings/northings.
        /// </summary>
        /// <returns>The count of Locations in the Project with valid eastings/northings.</returns>
        private int GetValidLocationsCount()
        {
            SQLCriteria query = Persistance.SQLCriteria.ForEntity(ModelNames.Location.EntityName, "l");
            query.AddWhere(ModelNames.Location.EASTING + " IS NOT NULL", true);
            query.AddWhere(ModelNames.Location.NORTHING + " IS NOT NULL", true);
            query.AddWhere("Project", ServiceLocator.Manager.Project.CurrentProjectID, true);
            // Rows marked for deletion are excluded, and rows with a NULL sysAction still count.
            query.AddWhere("sysAction != 'delete' OR sysAction IS NULL", true);
            query.Projections.Add(new SQLProjection("count", "COUNT(*)"));

            return ServiceLocator.DirectSQLManager.Load<int>(query);
        }
        #endregion Private Methods
    }
}
