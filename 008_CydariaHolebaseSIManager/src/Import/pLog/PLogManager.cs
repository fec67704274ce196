/*
 * Talks to a remote pLog web service over HTTP and turns what it returns into local files for
 * import. GetProjects and GetHBSIDataMaps fetch XML through GetXML and parse it into model
 * objects. DownloadData builds a CSV download URL, saves the zip reply to the user temp folder and
 * unzips it. DownloadPLogAttachedFiles and ParseAndBuildCSV then read AssociatedFiles.csv from
 * that folder, check it against the config pack, download each listed document and write one
 * documents CSV per destination entity. Shared state is the service base URL read once in the
 * static constructor, plus the encrypted credentials and the current project held by
 * ServiceLocator; Connect stores credentials that every later call without explicit credentials
 * falls back on.
 */
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Import.Validation.CSV;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Import.pLog;
using Cydaria.HolebaseSI.Model.Import.Validation;
using MimeDetective;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Cydaria.HolebaseSI.Manager.Common.CSV;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using static Cydaria.HolebaseSI.Manager.IOC.ServiceLocator;
using CoreResources = Cydaria.HoleBASESI.CoreResources;
using Directory = System.IO.Directory;

namespace Cydaria.HolebaseSI.Manager.Import.pLog
{
    /// <summary>
    /// Static helper class, so all of its state lives in static fields set once by the static
    /// constructor and shared by every caller.
    /// </summary>
    public static class PLogManager
    {
        /// <summary>
        /// Column header names used both to read AssociatedFiles.csv in ParseDocumentsCSV and to
        /// write the generated documents CSVs in GetCSVHeaders, so changing one changes both sides.
        /// </summary>
        public const string COLUMN_PROJECT_ID = "Project ID";
        public const string COLUMN_LOCATION_ID = "Location ID";
        public const string COLUMN_DATE_TIME_START = "Date Time Start";
        public const string COLUMN_DEPTH = "Depth";
        public const string COLUMN_TOP_DEPTH = "Depth Top";
        public const string COLUMN_BASE_DEPTH = "Depth Base";
        public const string COLUMN_SAMPLE_ID = "Sample ID";
        public const string COLUMN_SAMPLE_TYPE = "Sample Type";
        public const string COLUMN_SAMPLE_REFERENCE = "Sample Reference";
        public const string COLUMN_SOURCE = "Source";
        public const string COLUMN_TEST_NUMBER = "Test Number";
        public const string COLUMN_FILE_TYPE = "File Type";
        public const string COLUMN_FILE_NAME = "File Name";
        public const string COLUMN_DESCRIPTIVE_NAME = "Descriptive Name";
        public const string COLUMN_HBSI_DESTINATION = "HBSI Destination";
        public const string COLUMN_NAME = "Name";
        public const string COLUMN_CATEGORY = "Category";
        public const string COLUMN_STATUS = "Status";
        public const string COLUMN_PATH = "Path";
        public const string COLUMN_PLOG_DESCRIPTION = "Description";
        /// <summary>
        /// CreateCSVFile drops any key property whose EntityName equals this value when it builds
        /// its property list.
        /// </summary>
        public const string CONFIG_PACK_ENTITY = "ConfigPack";

        private const string OBJECT_ID_STORED = "OBJECT_ID_STORED";
        /// <summary>
        /// Joins the selected location GUIDs into the comma-separated value of the includepoints
        /// URL parameter.
        /// </summary>
        private const string KEY_FIELD_DELIMITER = ",";
        /// <summary>
        /// Attached documents are downloaded into this subfolder of the Documents folder inside the
        /// unzipped download.
        /// </summary>
        private const string FILE_SUBDIRECTORY = "FILE";
        private const int BYTES_PER_MEGABYTE = 1048576;
        private const string EXTENSION_SPLITTER = ".";

        /// <summary>
        /// Read once from global configuration; CreateCSVFile excludes properties whose names start
        /// with this prefix.
        /// </summary>
        public static readonly string REFERENCE_PREFIX;

        /// <summary>
        /// Base address for every request this class makes; it is private and is only assigned in
        /// the static constructor, so it is fixed for the life of the process.
        /// </summary>
        private static string PLOG_URL;

        /// <summary>
        /// These defaults are written by GetCSVRow when a document has no category, status or
        /// description, which happens when the source CSV cell was empty or absent.
        /// </summary>
        private const string DEFAULT_CATEGORY = "Drawings";
        private const string DEFAULT_STATUS = "Draft";
        private const string DEFAULT_DESCRIPTION = "pLog Document";

        /// <summary>
        /// Runs once before the first use of the class, so a later change to the service URL option
        /// or the reference prefix setting is not seen until the process restarts.
        /// </summary>
        static PLogManager()
        {
            REFERENCE_PREFIX =
                ServiceLocator.GlobalConfiguration.GetConfiguration("REFERENCE_COL_PREFIX");
            PLOG_URL = string.Empty;
            PLOG_URL = CPM.Option.GetOption(OptionKey.pLogServiceUrl, false);
        }

        /// <summary>
        /// Fetches the field data summary and builds one PLogProject per Project element, each with
        /// its Borehole children as locations. The first malformed edit date, project GUID,
        /// location GUID or Deleted flag throws a PLogException of type InvalidXML, so one bad node
        /// fails the whole call instead of being skipped. If a required child element is absent,
        /// the element indexer returns null and reading InnerText throws.
        /// </summary>
        public static List<PLogProject> GetProjects(NetworkCredential credentials = null)
        {
            var projects = new List<PLogProject>();

            // When credentials is null, GetXML falls back to the credentials stored for the
            // current user.
            var projectsXML = GetXML("/fielddata/summary", credentials);

            // parse the document
            var xpath = "/FieldData/Project";
            foreach (XmlNode node in projectsXML.SelectNodes(xpath))
            {
                var id = node["ProjectGUID"].InnerText;
                var name = node["ProjectName"].InnerText;
                var number = node["ProjectNumber"].InnerText;
                var lastUpdatedDate = node["EditDate"].InnerText;
                var locationNodes = node.SelectNodes("Borehole");

                DateTime lastUpdated;
                // DateTime.TryParse uses the current culture, so the accepted EditDate formats
                // follow the machine's regional settings.
                if (!DateTime.TryParse(lastUpdatedDate, out lastUpdated))
                    throw new PLogException(PLogException.ErrorType.InvalidXML,
                        $"Project Edit Date : {lastUpdatedDate}, is not in a valid DateTime format");

                // The date is checked before the GUID, so a node with both values bad reports the
                // date error.
                var idGuid = Guid.Empty;
                if (!Guid.TryParse(id, out idGuid))
                    throw new PLogException(PLogException.ErrorType.InvalidXML,
                        $"Project GUID : {id}, is not a valid GUID");

                var locations = new List<PLogLocation>();
                foreach (XmlNode locationNode in locationNodes)
                {
                    var locationId = locationNode["BoreholeGUID"].InnerText;
                    var locationNumber = locationNode["BoreholeNumber"].InnerText;
                    var isDeletedText = locationNode["Deleted"].InnerText;
                    var locationIdGuid = Guid.Empty;
                    if (!Guid.TryParse(locationId, out locationIdGuid))
                        throw new PLogException(PLogException.ErrorType.InvalidXML,
                            $"Location GUID : {locationId}in Project: {name}, is not a valid GUID");

                    var deleted = false;
                    // bool.TryParse accepts only "true" or "false" in any letter case, with
                    // surrounding white space allowed; a value such as "1" or "yes" makes the
                    // whole call throw.
                    if (!bool.TryParse(isDeletedText, out deleted))
                        throw new PLogException(PLogException.ErrorType.InvalidXML,
                            $"Location : {locationNumber}in Project: {name}, has invalid Deleted flag");

                    locations.Add(
                        new PLogLocation() {Id = locationIdGuid, LocationId = locationNumber, Deleted = deleted});
                }

                var project = new PLogProject()
                {
                    Id = idGuid,
                    Name = name,
                    Number = number,
                    EditDate = lastUpdated,
                    Locations = locations
                };
                projects.Add(project);
            }

            return projects;
        }

        /// <summary>
        /// Fetches the list of data maps using the stored credentials and returns only those whose
        /// TargetApp attribute is csv. Maps for any other target are skipped before their GUID is
        /// checked, so a bad GUID there does not throw.
        /// </summary>
        public static List<DataMap> GetHBSIDataMaps()
        {
            var dataMaps = new List<DataMap>();

            var dataMapXML = GetXML("/datamaps");

            // parse the document
            var xpath = $"/datamaps/datamap";
            foreach (XmlNode node in dataMapXML.SelectNodes(xpath))
            {
                var id = node.Attributes["GUID"].InnerText;
                var name = node.Attributes["name"].InnerText;
                // The comparison is case-insensitive: a TargetApp of "CSV" or "Csv" is kept, while
                // "Excel" is skipped.
                if (node.Attributes["TargetApp"].InnerText.ToLower().Equals("csv"))
                {
                    var guid = Guid.Empty;
                    if (!Guid.TryParse(id, out guid))
                        throw new PLogException(PLogException.ErrorType.InvalidXML,
                            $"DataMap GUID : {id}, is not a valid GUID");

                    var dataMap = new DataMap()
                    {
                        Id = guid,
                        Name = name,
                    };

                    dataMaps.Add(dataMap);
                }
            }

            return dataMaps;
        }

        /// <summary>
        /// Returns true and stores the credentials when the data map request succeeds, returns
        /// false only when GetXML reports Unauthorized, and lets every other PLogException
        /// propagate to the caller.
        /// </summary>
        public static bool Connect(string username, string password)
        {
            var success = false;
            var credentials = new NetworkCredential(username, password);
            // Because this method is use to verify whether the username and password are correct
            // Anything other than an Unauthorized error indicates a successful connection
            try
            {
                var dataMapXML = GetXML("/datamaps", credentials);
                success = true;

                // Credentials are saved only after a successful request, so a rejected login
                // leaves any previously stored credentials in place.
                SaveCredentials(username, password);
            }
            catch (PLogException ex)
            {
                if (ex.Error != PLogException.ErrorType.Unauthorized)
                {
                    throw ex;
                }
            }

            return success;
        }

        /// <summary>
        /// Decrypts the stored username and password from the current user; it needs a signed-in
        /// user, because it reads ServiceLocator.Manager.Auth.CurrentUser directly.
        /// </summary>
        public static void GetCredentials(out string username, out string password)
        {
            username = CryptoManager.Decrypt(ServiceLocator.Manager.Auth.CurrentUser.PLogUsername);
            password = CryptoManager.Decrypt(ServiceLocator.Manager.Auth.CurrentUser.PLogPassword);
        }

        /// <summary>
        /// Downloads the CSV export for one project and data map and returns the folder it was
        /// unzipped into. That folder always exists on return, but it is empty when the service
        /// sent a zero-byte zip.
        /// </summary>
        public static string DownloadData(
            Guid dataMapId, 
            Guid plogProjectId, 
            bool downloadUpdatesOnly, 
            IEnumerable<Guid> locations,
            NetworkCredential credentials = null)
        {
            var responseStream = GetPLogDataStream(dataMapId, plogProjectId, downloadUpdatesOnly, locations, credentials);
            var unzipDirectory = UnzipPLogStreamDataToDisk(responseStream);
            return unzipDirectory;
        }

        /// <summary>
        /// Returns the raw HTTP response stream without reading it; the caller owns the stream and
        /// must close it, as UnzipPLogStreamDataToDisk does.
        /// </summary>
        public static Stream GetPLogDataStream(Guid dataMapId,
            Guid plogProjectId,
            bool downloadUpdatesOnly,
            IEnumerable<Guid> locations,
            NetworkCredential credentials = null)
        {
            var url = GeneratePLogDownloadUrl(dataMapId, plogProjectId, downloadUpdatesOnly, locations);
            var responseStream = GetPLogDataStream(url, credentials);
            return responseStream;
        }
        /// <summary>
        /// Builds the CSV export URL for a project. With locations A and B it yields
        /// base/fielddata/csv/{project}?datamap={map}&amp;includepoints=A,B, where each GUID is
        /// written in its default hyphenated form, and a modified filter may be appended after
        /// that.
        /// </summary>
        private static string GeneratePLogDownloadUrl(Guid dataMapId,
            Guid plogProjectId,
            bool downloadUpdatesOnly,
            IEnumerable<Guid> locations
            )
        {
            var locationIds = string.Empty;
            var urlLocations = string.Empty;
            // A null or empty location list adds no includepoints parameter, so the request is not
            // limited to particular locations.
            if (locations != null && locations.Any())
            {
                locationIds = string.Join(KEY_FIELD_DELIMITER, locations);
                urlLocations = $"&includepoints={locationIds}";
            }

            var urlParamDataMap = $"?datamap={dataMapId.ToString()}";
            var url = $"{PLOG_URL}/fielddata/csv/{plogProjectId.ToString()}{urlParamDataMap}{urlLocations}";

            // Add filter on Project Date/Time Modified
            var currentProject = ServiceLocator.Manager.Project.CurrentProject;
            Guid externalId;
            // The modified filter is added only when updates-only is requested and the open
            // project has both an ExternalId and a PLogLastUpdated value and that ExternalId
            // parses to the same GUID as the project being downloaded. In every other case the
            // full data set is requested, so one project's timestamp is never applied to another
            // project.
            if (downloadUpdatesOnly &&
                 currentProject["ExternalId"] != null &&
                 currentProject["PLogLastUpdated"] != null &&
                 Guid.TryParse((currentProject["ExternalId"]).ToString(), out externalId)
                 && externalId == plogProjectId
                 )
            {
                var lastUpdated = currentProject.Get<DateTime>("PLogLastUpdated");
                // The timestamp is sent with a literal T, seconds precision and no time zone
                // offset.
                var urlParamModified = lastUpdated.ToString("yyyy-MM-ddTHH:mm:ss");
                url = url + $"&modified={urlParamModified}";
            }

            return url;
        }

        /// <summary>
        /// Sends a GET with a timeout of 900000 milliseconds, which is 15 minutes. It uses the
        /// given credentials, or the stored ones when none are given. On success the response
        /// stream is returned and the response itself is left open for the caller to close.
        /// </summary>
        private static Stream GetPLogDataStream(string url, NetworkCredential credentials = null)
        {
            var request = (HttpWebRequest) WebRequest.Create(url);
            request.Timeout = 900000;
            request.Method = "GET";
            request.Credentials = credentials ?? GetNetworkCredentials();
            HttpWebResponse response = null;

            try
            {
                Log.Information($"Making Web Request to {url}");
                response = (HttpWebResponse) request.GetResponse();
            }
            catch (WebException ex)
            {
                // A timeout is reported separately, because in that case there is no response to
                // read.
                if (ex.Status == WebExceptionStatus.Timeout)
                    throw new PLogException(PLogException.ErrorType.BadResponse,
                        $"Error retrieving data URL : {url}. The request timed out", ex);

                // WebException.Response is null when no HTTP reply arrived, for example on a
                // connection failure, so there is no body to include in the message.
                response = (HttpWebResponse) ex.Response;
                if (response == null)
                    throw new PLogException(PLogException.ErrorType.BadResponse,
                        $"Error retrieving data URL : {url}", ex);

                response = (HttpWebResponse) ex.Response;
                // For an HTTP error status, the body the server sent is read and placed in the
                // exception message, and the response is closed before throwing.
                var responseString = GetResponseString(response.GetResponseStream());
                response.Close();
                throw new PLogException(PLogException.ErrorType.BadResponse,
                    $"Error retrieving data URL : {url} + : {responseString}");
            }

            var responseStream = response.GetResponseStream();
            return responseStream;

        }

        /// <summary>
        /// Uses one new GUID to name both the zip file and the unzip folder, so repeated downloads
        /// never collide and FileMode.CreateNew does not fail on an existing file. The folder is
        /// created before anything is written, so the returned path exists even when nothing is
        /// unzipped. The downloaded zip file is left in the temp folder.
        /// </summary>
        private static string UnzipPLogStreamDataToDisk(Stream responseStream)
        {
            var file = Guid.NewGuid();
            var destinationFile = "pLog_" + file.ToString() + ".zip";
            var zipFilePath = Path.Combine(ServiceLocator.UserTempDataDirectory, destinationFile);
            var tempUnzipPath =
                Path.Combine(ServiceLocator.UserTempDataDirectory, "pLog_" + file.ToString());
            Directory.CreateDirectory(tempUnzipPath);
            MemoryStream destinationStream = new MemoryStream();
            // The whole response is buffered in memory before anything is written to disk.
            responseStream.CopyTo(destinationStream);

            FileStream fileStream = new FileStream(zipFilePath, FileMode.CreateNew);
            // GetBuffer can return an array longer than the data, so the write is bounded by
            // Length; Convert.ToInt32 throws OverflowException for anything longer than
            // int.MaxValue bytes.
            fileStream.Write(destinationStream.GetBuffer(),0,Convert.ToInt32(destinationStream.Length));
            fileStream.Close();
            responseStream.Close();
            var zipFileInfo = new FileInfo(zipFilePath);
            // A zero-length download is only logged and the unzip folder stays empty, so callers
            // then find no AssociatedFiles.csv and no data CSVs in it.
            if (zipFileInfo.Length == 0)
            {
                Log.Information("pLog downloaded zero byte zip file.");
            }
            else
            {
                ZipUtil.UnZipFiles(zipFilePath, tempUnzipPath, null, true);
            }

            return tempUnzipPath;
        }

        /// <summary>
        /// Convenience overload that passes null credentials, so the credentials stored for the
        /// current user are used.
        /// </summary>
        public static string DownloadData(DataMap dataMap, PLogProject project, bool downloadUpdatesOnly,
            List<Guid> locations)
        {
            return DownloadData(dataMap.Id, project.Id, downloadUpdatesOnly, locations, null);
        }

        /// <summary>
        /// Produces one zip path from a list of files. With recursiveZip set, every path is packed
        /// as given, so a zip input ends up nested inside the new archive. Otherwise a single input
        /// that is already a zip is returned as it is, without copying. With several inputs, each
        /// zip is extracted to a temp folder and its files are added loose beside the other files:
        /// for a.zip holding x and y plus b.csv, the result holds x, y and b.csv.
        /// </summary>
        public static string ZipFiles(List<string> filePaths, bool recursiveZip, string createdZipFileName = "OriginalData")
        {
            var returnFilePath = string.Empty;
            if (recursiveZip)
            {
                returnFilePath = ZipFiles(filePaths, createdZipFileName);
            }
            else
            {
                // An empty list also reaches the else branch below, which then has nothing to add
                // to the new archive.
                if (filePaths.Count == 1)
                {
                    returnFilePath = IsZip(filePaths.First()) ? filePaths.First() : ZipFiles(filePaths, createdZipFileName);
                }
                else
                {
                    returnFilePath = CreateEmptyZipFile(createdZipFileName);
                    var zipUtil = new ZipUtil();
                    var filesToZip = new List<string>();
                    foreach (var filePath in filePaths)
                    {
                        if (IsZip(filePath))
                        {
                            // Only files directly inside the extraction folder are collected,
                            // because Directory.EnumerateFiles searches the top directory only by
                            // default.
                            var unzippedFilePaths = UnZipFile(filePath);
                            filesToZip.AddRange(unzippedFilePaths);
                        }
                        else
                        {
                            filesToZip.Add(filePath);
                        }
                    }
                    zipUtil.ZipFiles(filesToZip.ToArray(), returnFilePath, null, 9);
                }
            }

            return returnFilePath;
        }

        /// <summary>
        /// Extracts into a fresh temp folder through UnZipFiles and lists the files directly inside
        /// it.
        /// </summary>
        private static List<string> UnZipFile(string file)
        {
            return Directory.EnumerateFiles(UnZipFiles(file)).ToList();
        }

        /// <summary>
        /// Creates only a uniquely named GUID folder and returns the path of a zip inside it; the
        /// zip file itself is written later by ZipUtil. Because each call gets its own folder, the
        /// same createdZipFileName can be used again without a clash.
        /// </summary>
        private static string CreateEmptyZipFile(string createdZipFileName)
        {
            var emptyFolder = Path.Combine(ServiceLocator.UserTempDataDirectory, Guid.NewGuid().ToString());
            if (!Directory.Exists(emptyFolder))
                Directory.CreateDirectory(emptyFolder);
            return Path.Combine(emptyFolder, createdZipFileName + ".zip");
        }

        /// <summary>
        /// Detects a zip by the file's content signature through MimeDetective, not by its
        /// extension, so a renamed zip is still treated as a zip.
        /// </summary>
        private static bool IsZip(string filePath)
        {
            return new FileInfo(filePath).GetFileType() == MimeTypes.ZIP;
        }
        /// <summary>
        /// Always writes a new archive holding the given paths, even when the only input is already
        /// a zip.
        /// </summary>
        public static string ZipFiles(List<string> filePaths, string createdZipFileName = "OriginalData")
        {
            var returnFilePath = CreateEmptyZipFile(createdZipFileName);
            var zipUtil = new ZipUtil();
            zipUtil.ZipFiles(filePaths.ToArray(), returnFilePath, null, 9);
            return returnFilePath;
        }

        /// <summary>
        /// Extracts into a new GUID-named folder under the user temp directory and returns that
        /// folder's path; the path is built with a backslash separator.
        /// </summary>
        public static string UnZipFiles(string zipFilePath)
        {
            var unzipPath = $"{ServiceLocator.UserTempDataDirectory}\\{Guid.NewGuid()}";
            ZipUtil.UnZipFiles(zipFilePath, unzipPath, null, false);
            return unzipPath;
        }

        /// <summary>
        /// Uploads one CPT file with an HTTP PUT to the service named by the CPT service option and
        /// saves the zip reply to a GUID-named file in the user temp folder, returning that file's
        /// path. Progress is reported as stage 1 just before the upload and stage 2 after a
        /// successful reply. A failure status becomes a PLogException whose type follows the status
        /// code; a missing file, a timeout and a transport failure are each wrapped in a
        /// PLogException of their own type.
        /// </summary>
        public static async Task<string> RapidCPTAsync(
            string filePath,
            string exportFormat,
            double movingAverage,
            double coneNetAreaRatio,
            string stressUnit,
            string densityUnit,
            string porePressureUnit,
            bool applyRodBreakFilter,
            Action<bool, int> progressUpdateFunc = null)
        {
            Log.Information($"Attempting to upload CPT files to pLog Enterprise.");
            var returnFilePath = String.Empty;
            var timeOutSeconds = 120;
            // Unlike the base URL held in PLOG_URL, this option is read again on every call.
            var rapidCptApiOption = CPM.Option.GetOption(OptionKey.CPTServiceUrl, true);
            // Text parameters are escaped and numbers are formatted with the invariant culture, so
            // a moving average of 2.5 is sent as 2.5 and never as 2,5; the boolean is sent as True
            // or False.
            var rapidCptApiMethodUrl =
                $"{rapidCptApiOption}/cptdata?exportformat={Uri.EscapeDataString(exportFormat ?? string.Empty)}&movingaverage={movingAverage.ToString(CultureInfo.InvariantCulture)}&conenetarearatio={coneNetAreaRatio.ToString(CultureInfo.InvariantCulture)}&outputstressunits={Uri.EscapeDataString(stressUnit ?? string.Empty)}&outputdensityunits={Uri.EscapeDataString(densityUnit ?? string.Empty)}&sourcefolder={returnFilePath}&porepressurestressunits={Uri.EscapeDataString(porePressureUnit ?? string.Empty)}&applyfilter={applyRodBreakFilter}";
            try
            {
                // FileMode.Open throws FileNotFoundException when the file does not exist, which
                // the first catch below turns into a PLogException of type FileNotFound.
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
                {
                    using (var clientHandler = new HttpClientHandler() { Credentials = GetNetworkCredentials() })
                    {
                        using (var httpClient = new HttpClient(clientHandler))
                        {
                            // If the upload and reply together take longer than 120 seconds,
                            // HttpClient cancels the request and a TaskCanceledException is
                            // raised, which is caught below as TimedOut.
                            httpClient.Timeout = new TimeSpan(0, 0, timeOutSeconds);

                            StreamContent content = new StreamContent(fileStream);

                            if(progressUpdateFunc != null)
                            {
                                progressUpdateFunc(true, 1); //Start next stage
                            }
                            
                            // The open file stream is the request body, so the file stays locked
                            // until the using block ends.
                            var response = await httpClient.PutAsync(rapidCptApiMethodUrl, content);
                            if (response.IsSuccessStatusCode)
                            {
                                Log.Information($"Call to pLog web service successful: {response.StatusCode}.");

                                if (progressUpdateFunc != null)
                                {
                                    progressUpdateFunc(true, 2); //Start next stage
                                }

                                var fileStreamFromPLog = await response.Content.ReadAsStreamAsync();
                                returnFilePath = Path.Combine(ServiceLocator.UserTempDataDirectory,
                                    Guid.NewGuid() + ".zip");

                                Log.Information($"Writing response stream to file.");

                                using (FileStream downloadedFileStream = File.Create(returnFilePath))
                                {
                                    // Rewinds the content stream to its start so that the whole
                                    // reply is copied into the new zip file.
                                    fileStreamFromPLog.Seek(0, SeekOrigin.Begin);
                                    fileStreamFromPLog.CopyTo(downloadedFileStream);
                                }
                            }
                            else
                            {
                                Log.Information($"Call to pLog web service unsuccessful: {response.StatusCode}.");

                                // Bad request, unauthorized and server error statuses each map to
                                // their own error type, and any other failure status maps to
                                // BadResponse.
                                switch (response.StatusCode)
                                {
                                    case HttpStatusCode.BadRequest:
                                    {
                                        throw new PLogException(PLogException.ErrorType.BadRequest,
                                            $"Status code: {response.StatusCode}");
                                    }
                                    case HttpStatusCode.Unauthorized:
                                    {
                                        throw new PLogException(PLogException.ErrorType.Unauthorized,
                                            $"Status code: {response.StatusCode}");
                                    }
                                    case HttpStatusCode.InternalServerError:
                                    {
                                        throw new PLogException(PLogException.ErrorType.ServerError,
                                            $"Status code: {response.StatusCode}");
                                    }
                                    default:
                                    {
                                        throw new PLogException(PLogException.ErrorType.BadResponse,
                                            $"Status code: {response.StatusCode}");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                    throw new PLogException(PLogException.ErrorType.FileNotFound,
                        $"Unable to find file: {filePath}", ex);
            }
            catch (TaskCanceledException ex)
            {
                throw new PLogException(PLogException.ErrorType.TimedOut,
                    $"The pLog Enterprise RAPID CPT Web Service call timed out after {timeOutSeconds} seconds.", ex);
            }
            catch (HttpRequestException ex)
            {
                throw new PLogException(PLogException.ErrorType.Other,
                    $"Unable to access pLog Enterprise RAPID CPT Web Service.", ex);
            }
            return returnFilePath;
        }

        /// <summary>
        /// Builds credentials from the stored encrypted values on each call, so credentials saved
        /// by Connect are picked up by the next request without a restart.
        /// </summary>
        private static NetworkCredential GetNetworkCredentials()
        {
            string userName = null;
            string password = null;
            GetCredentials(out userName, out password);
            var credentials =
                new NetworkCredential(userName, password);
            return credentials;
        }

        /// <summary>
        /// Reads the stream as UTF-8 in chunks of 256 characters until Read returns zero, and
        /// closing the reader also closes the stream it wraps.
        /// </summary>
        private static string GetResponseString(Stream responseStream)
        {
            var result = new StringBuilder();
            var encode = Encoding.GetEncoding("utf-8");
            var readStream = new StreamReader(responseStream, encode);
            Char[] read = new Char[256];
            int count = readStream.Read(read, 0, 256);
            while (count > 0)
            {
                var chunk = new String(read, 0, count);
                result.Append(chunk);
                count = readStream.Read(read, 0, 256);
            }

            // Release the resources of stream object.
            readStream.Close();

            return result.ToString();
        }
        
        /// <summary>
        /// Sends a GET to the base URL followed by the given path and loads the reply as XML. A 401
        /// reply becomes an Unauthorized PLogException. Any other failure becomes ServerError,
        /// carrying the server's message when its body can be read. XML that does not parse makes
        /// LoadXml throw XmlException, which is not wrapped.
        /// </summary>
        private static XmlDocument GetXML(string url, NetworkCredential credentials = null)
        {
            if (credentials == null)
            {
                credentials = GetNetworkCredentials();
            }

            string responseString = null;
            var request = (HttpWebRequest) WebRequest.Create(PLOG_URL + url);
            request.Method = "GET";
            request.Credentials = credentials;

            try
            {
                var response = (HttpWebResponse) request.GetResponse();
                responseString = GetResponseString(response.GetResponseStream());
                response.Close();
            }
            catch (WebException ex)
            {
                // The null-conditional check covers failures with no response, which then fall
                // through to the ServerError path below.
                if ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
                    throw new PLogException(PLogException.ErrorType.Unauthorized, "Invalid username / password");
                else
                {
                    var exceptionMessage = string.Empty;
                    try
                    {
                        // When ex.Response is null this throws, and the catch below reports an
                        // unknown error with the original exception attached.
                        exceptionMessage = GetResponseString(ex.Response.GetResponseStream());
                    }
                    catch (Exception)
                    {
                        throw new PLogException(PLogException.ErrorType.ServerError, "Unknown error connecting to pLog", ex);
                    }
                    throw new PLogException(PLogException.ErrorType.ServerError,
                        "Error connecting to pLog : " + exceptionMessage);
                }
            }

            var doc = new XmlDocument();
            doc.LoadXml(responseString);
            return doc;
        }
        /// <summary>
        /// Encrypts both values, stores them on the current user and persists them with
        /// UpdateCurrentUser, so they are available to GetCredentials later.
        /// </summary>
        private static void SaveCredentials(string username, string password)
        {
            var encryptedUser = CryptoManager.Encrypt(username);
            var encryptedPassword = CryptoManager.Encrypt(password);

            var userDetail = ServiceLocator.Manager.Auth.CurrentUser;
            userDetail.PLogUsername = encryptedUser;
            userDetail.PLogPassword = encryptedPassword;

            ServiceLocator.Manager.Auth.UpdateCurrentUser();
        }

        /// <summary>
        /// Downloads one associated file, named by its GUID plus fileType, into downloadPath.
        /// Errors are returned as Warning validation errors and logged, not thrown, so a caller can
        /// go on to the next file. A file that already exists is not downloaded again and gives no
        /// error.
        /// </summary>
        public static ValidationErrors DownloadFile(Guid fileID,string downloadPath, string fileType, string descriptiveName)
        {
            var errors = new ValidationErrors();
            var fileName = $"{fileID.ToString()}{fileType}";
            // The name is checked before any request is made. For example, a fileType of .pdf
            // gives a usable name, while a fileType containing a slash is rejected with a warning.
            if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                errors.Add(new ValidationError(string.Format(CoreResources.ValidationMessages.Import.PLogResources.ErrorDownloadingFromPLogCloud, descriptiveName, fileType), ValidationStatus.Warning));
                Log.Error("Invalid file type for associated file : " + fileID + " : " + fileType,
                    PLogException.ErrorType.BadResponse);
                return errors;
            }
            var filePath = Path.Combine(downloadPath, fileName);

            // Existing files are kept as they are, so running the download again for the same
            // folder fetches only the files that are still missing.
            if (!File.Exists(filePath))
            {
                var downloadURL = $"{PLOG_URL}/fielddata/associatedfile/{fileID}";
                var request = (HttpWebRequest) WebRequest.Create(downloadURL);
                request.Method = "GET";
                request.Credentials = GetNetworkCredentials();
                HttpWebResponse response = null;
                try
                {
                    response = (HttpWebResponse) request.GetResponse();
                }
                catch (WebException ex)
                {
                    // When ex.Response is null, as on DNS failure or timeout, the exception
                    // message is logged in place of the response body.
                    response = (HttpWebResponse) ex.Response;
                    var responseString = response != null ? GetResponseString(response.GetResponseStream()) : ex.Message;
                    response?.Close();
                    errors.Add(new ValidationError(string.Format(CoreResources.ValidationMessages.Import.PLogResources.ErrorDownloadingFromPLogCloud, descriptiveName, fileType), ValidationStatus.Warning));

                    Log.Error("Error retrieving data URL : " + downloadURL + " + : " + responseString,
                        PLogException.ErrorType.BadResponse);
                }

                // errors starts empty and only the catch above adds to it, so a zero count here
                // means the request succeeded and response is set.
                if (errors.Count == 0)
                {
                    // The body is buffered in memory and then written with FileMode.CreateNew; the
                    // using block closes the file even if the write throws.
                    var responseStream = response.GetResponseStream();
                    MemoryStream destinationStream = new MemoryStream();
                    responseStream.CopyTo(destinationStream);

                    using (FileStream fileStream = new FileStream(filePath, FileMode.CreateNew))
                    {
                        fileStream.Write(destinationStream.GetBuffer(), 0, Convert.ToInt32(destinationStream.Length));
                        fileStream.Close();
                    }

                    responseStream.Close();
                }

            }

            return errors;
        }
        /// <summary>
        /// For the given location IDs, reads AssociatedFiles.csv from filesPath and downloads every
        /// listed document into Documents/FILE. Nothing happens when locations is null or empty or
        /// when the CSV is absent. Parsing errors, destinations unknown to the config pack, or a
        /// missing data CSV for a destination are returned as errors and stop every download.
        /// </summary>
        public static ValidationErrors DownloadPLogAttachedFiles(IEnumerable<string> locations, string filesPath)
        {
            ValidationErrors errors = new ValidationErrors();
            if (locations != null && locations.Count() > 0)
            {
                List<PLogDocument> pLogDocuments = new List<PLogDocument>();
                var associatedFilesCSV = Path.Combine(filesPath, "AssociatedFiles.csv");
                if (File.Exists(associatedFilesCSV))
                {
                    // The out parameter replaces the errors instance created above, so parse
                    // errors become this method's result.
                    pLogDocuments = ParseDocumentsCSV(associatedFilesCSV, out errors, locations);
                }
                if (pLogDocuments.Count > 0)
                {
                    if (errors == null || errors.Count == 0)
                    {
                        var documentsFolder = Path.Combine(filesPath, "Documents");
                        // Downloads go into the FILE subfolder of Documents, which
                        // ParseAndBuildCSV deletes and recreates together with the rest of
                        // Documents, so that method must run before this one when both are used on
                        // the same folder.
                        var documentFilesFolder = Path.Combine(documentsFolder, FILE_SUBDIRECTORY);
                        var downloadErrors = new ValidationErrors();
                        if (!Directory.Exists(documentFilesFolder))
                        {
                            Directory.CreateDirectory(documentFilesFolder);
                        }

                        // Every distinct destination entity must resolve through
                        // CPM.Model.GetEntity. An empty or unknown destination adds an error.
                        var allKnownDestinationFiles = pLogDocuments.Select(f => f.HBSIDestination).Distinct().ToList();

                        //Get Entity Titles so we can check the file to see if they exist
                        Dictionary<string, string> entityTitles = new Dictionary<string, string>();
                        foreach (var knownDestination in allKnownDestinationFiles)
                        {
                            var entityDefinition = knownDestination == null ? null : CPM.Model.GetEntity(knownDestination);
                            if (entityDefinition == null)
                            {
                                errors.Add(new ValidationError($"Import Error: Selected pLog Mapping not compatible with Database Config Pack"));
                                Log.Error($"PLog Error - Entity Definition not found for {knownDestination}. Potential config pack/pLog mapping conflict.");
                                continue;
                            }
                            // The keys are distinct because the list was made with Distinct, and a
                            // null destination never reaches Add because it fails the lookup
                            // above, so Add cannot throw here.
                            entityTitles.Add(knownDestination, entityDefinition.Title);
                        }

                        //Filter down to files that actually exist in the zip
                        var dataFiles = Directory.EnumerateFiles(filesPath, "*.csv", SearchOption.TopDirectoryOnly);
                        var dataFileNames = new List<string>();
                        foreach (var dataFile in dataFiles)
                        {
                            var fileName = Path.GetFileNameWithoutExtension(dataFile);
                            dataFileNames.Add(fileName);
                        }
                        foreach (var entityTitle in entityTitles)
                        {
                            if (!dataFileNames.Contains(entityTitle.Value))
                            {
                                // A missing data CSV drops the destination from the list and adds
                                // an error, and any error stops all downloads below.
                                allKnownDestinationFiles.Remove(entityTitle.Key);
                                errors.Add(new ValidationError(
                                    $@"An Associated File is linked to the '{entityTitle.Key}' Entity, but the Data CSV file '{entityTitle.Value}.csv' is missing"));
                                Log.Error($@"The Data CSV {entityTitle.Value} for Entity: {entityTitle.Key} is missing");

                            }
                        }

                        // Any single destination or data CSV problem cancels every download, not
                        // only those for the affected entity.
                        if (errors.Count == 0)
                        {
                            int count = 0;
                            foreach (var pLogDocument in pLogDocuments)
                            {
                                if (allKnownDestinationFiles.Contains(pLogDocument.HBSIDestination))
                                {
                                    count += 1;
                                    // ProgressParameter reads, for example, "File: Log sheet - 3
                                    // of 10", where the total is the number of parsed documents.
                                    var progressArgs =
                                        new ImportProgressChangeEventArgs(ImportManager.INITIAL_IMPORT_STEP_MAPPING, 6,
                                            count, pLogDocuments.Count)
                                        {
                                            ProgressParameter =
                                                $"File: {pLogDocument.DescriptiveName} - {count} of {pLogDocuments.Count}"
                                        };
                                    ServiceLocator.Manager.Import.InvokeImportProgressChanged(
                                        typeof(PLogManager).Name, progressArgs);

                                    // A failed file adds its warning to downloadErrors and the
                                    // loop goes on with the next document; those warnings are
                                    // merged into the result once the loop ends.
                                    var downloadFileErrors = DownloadFile(pLogDocument.FileName, documentFilesFolder,
                                        pLogDocument.FileType, pLogDocument.DescriptiveName);
                                    if (downloadFileErrors.Count > 0)
                                    {
                                        downloadErrors.AddRange(downloadFileErrors);
                                    }
                                }
                            }
                        }

                        if (downloadErrors.Count > 0)
                        {
                            errors.AddRange(downloadErrors);
                        }
                    }
                }
            }

            return errors;

        }

        /// <summary>
        /// Validates the CSV, takes its first table and turns each row into a PLogDocument, keeping
        /// only rows whose Location ID is in locationsToKeep when that list is given. Rows are read
        /// only while a project is open; without one the result is an empty list with no errors.
        /// Picklist errors are added to validationErrors, but the rows that caused them are still
        /// returned, so callers must check the errors as well as the list.
        /// </summary>
        public static List<PLogDocument> ParseDocumentsCSV(string documentsCSV, out ValidationErrors validationErrors,
            IEnumerable<string> locationsToKeep = null, bool validateFileOptions = true)
        {
            var documents = new List<PLogDocument>();
            var documentsCSVValidator = new CsvValidator(documentsCSV, ',', '"');
            validationErrors = new ValidationErrors();
            ValidationResult validationResult = null;
            // A file that fails CSV validation gives one error and an empty list, and its
            // validation result is not used.
            if (!documentsCSVValidator.IsValid(out validationResult))
            {
                validationErrors.Add(new ValidationError(CoreResources.ValidationMessages.Import.PLogResources.NotAValidCSV));
            }
            DataSet ds = null;
            if (validationErrors.Count == 0)
            {
                ds = validationResult.Data;
            }
            else
            {
                return documents;
            }

            // A CSV that produced no tables is reported as containing no data.
            if (ds.Tables.Count == 0)
            {
                validationErrors.Add(new ValidationError(CoreResources.ValidationMessages.Import.PLogResources.CSVFileContainsNoData));
                return documents;
            }
            var dt = ds.Tables[0];

            // Description, Category and Status are not required; GetRowValue returns null for them
            // when the columns are absent.
            var requiredColumns = new List<string>();
            requiredColumns.Add(COLUMN_PROJECT_ID);
            requiredColumns.Add(COLUMN_LOCATION_ID);
            requiredColumns.Add(COLUMN_TOP_DEPTH);
            requiredColumns.Add(COLUMN_SAMPLE_REFERENCE);
            requiredColumns.Add(COLUMN_SAMPLE_TYPE);
            requiredColumns.Add(COLUMN_SOURCE);
            requiredColumns.Add(COLUMN_FILE_TYPE);
            requiredColumns.Add(COLUMN_FILE_NAME);
            requiredColumns.Add(COLUMN_DESCRIPTIVE_NAME);
            requiredColumns.Add(COLUMN_HBSI_DESTINATION);
            requiredColumns.Add(COLUMN_DATE_TIME_START);
            requiredColumns.Add(COLUMN_BASE_DEPTH);

            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                foreach (var column in requiredColumns)
                {
                    // Each missing column adds one error naming that column.
                    if (!dt.Columns.Contains(column))
                    {
                        validationErrors.Add(new ValidationError(string.Format(CoreResources.ValidationMessages.Import.PLogResources.ColumnMissing, column)));
                    }
                }

                // If any required column is missing, no rows are read, so the caller gets one
                // error per missing column and an empty list.
                if (validationErrors.Count == 0)
                {
                    HashSet<string> knownCategories = GetKnownPicklistGroupValues("Document Category");
                    HashSet<string> knownStatuses = GetKnownPicklistGroupValues("Document Status");
                    string overridingStatus = null;

                    int i = 0;
                    foreach (DataRow row in dt.Rows.Cast<DataRow>())
                    {
                        string locationID = GetRowValue(row, COLUMN_LOCATION_ID);
                        bool addRow = true;
                        i += 1;
                        //For pLog Specifics - we just need to filter down to the list of surveys we want to keep downloading from
                        if (locationsToKeep != null && !locationsToKeep.Contains(locationID))
                        {
                            addRow = false;
                        }
                        if (addRow)
                        {
                            var document = new PLogDocument();
                            document.ProjectID = GetRowValue(row, COLUMN_PROJECT_ID);
                            document.LocationID = GetRowValue(row, COLUMN_LOCATION_ID);
                            document.TopDepth = GetRowValue(row, COLUMN_TOP_DEPTH);
                            document.BaseDepth = GetRowValue(row, COLUMN_BASE_DEPTH);
                            document.SampleReference = GetRowValue(row, COLUMN_SAMPLE_REFERENCE);
                            document.SampleType = GetRowValue(row, COLUMN_SAMPLE_TYPE);
                            document.DateTimeStart = GetRowValue(row, COLUMN_DATE_TIME_START);
                            document.Source = GetRowValue(row, COLUMN_SOURCE);
                            document.FileType = GetRowValue(row, COLUMN_FILE_TYPE);
                            document.Description = GetRowValue(row, COLUMN_PLOG_DESCRIPTION);

                            // A File Name that does not parse as a GUID leaves FileName at its
                            // default value, and no error is added.
                            Guid fileName = new Guid();
                            if (Guid.TryParse(GetRowValue(row, COLUMN_FILE_NAME), out fileName))
                            {
                                document.FileName = fileName;
                            }
                            document.DescriptiveName = GetRowValue(row, COLUMN_DESCRIPTIVE_NAME);
                            document.HBSIDestination = GetRowValue(row, COLUMN_HBSI_DESTINATION);

                            // When validation is on, an absent category or status is accepted and
                            // stays null, which GetCSVRow later writes as Drawings or Draft. A
                            // value outside the picklist adds an error and leaves the property
                            // null, but the document is still added.
                            if (validateFileOptions)
                            {
                 
                                CheckPicklistValue(knownCategories, GetRowValue(row, COLUMN_CATEGORY),
                                    CoreResources.ValidationMessages.Import.PLogResources.InvalidCategory, document.DescriptiveName,
                                    document.HBSIDestination, validationErrors, delegate(string validCategory)
                                    {
                                        document.Category = validCategory;
                                    });

                                CheckPicklistValue(knownStatuses,
                                    GetRowValue(row, COLUMN_STATUS),
                                    CoreResources.ValidationMessages.Import.PLogResources.InvalidStatus, document.DescriptiveName,
                                    document.HBSIDestination, validationErrors, delegate(string validStatus)
                                    {
                                        document.Status = validStatus;
                                    });

                            }
                            else
                            {
                                // When validation is off, the raw values are copied unchecked, so
                                // any text, including values outside the picklist, reaches the
                                // generated CSV.
                                document.Category = GetRowValue(row, COLUMN_CATEGORY);
                                document.Status = GetRowValue(row, COLUMN_STATUS);
                            }
                            if (knownStatuses.Contains(overridingStatus))
                            {
                                document.Status = overridingStatus;
                            }

                            // PLogDocument is a struct, so the list holds a copy; the picklist
                            // callbacks above have already written to the local document, which is
                            // why Add must stay after them.
                            documents.Add(document);
                        }
                    }


                }
            }

            return documents;
        }
        /// <summary>
        /// Calls validAssignment and returns true when the value is in knownValues, or when it is
        /// null and isNullValue is true. Otherwise it adds an error built from errorMessageFormat
        /// with descriptiveName, entity and value as arguments 0 to 2, and returns false. An empty
        /// string is not null, so it must appear in the picklist to pass.
        /// </summary>
        private static bool CheckPicklistValue(HashSet<string> knownValues, string value, string errorMessageFormat, string descriptiveName, string entity,
            ValidationErrors validationErrors, Action<string> validAssignment, bool isNullValue = true)
        {
            if ((isNullValue && value == null) || (value != null && knownValues.Contains(value)))
            {
                validAssignment(value);
                return true;
            }

            validationErrors.Add(
                    new ValidationError(string.Format(errorMessageFormat, 
                        descriptiveName,
                        entity,
                        value)));

            return false;
        }

        /// <summary>
        /// Returns the Value strings of every picklist in the named group; HashSet&lt;string&gt;
        /// with no comparer checks membership by exact, case-sensitive match.
        /// </summary>
        private static HashSet<string> GetKnownPicklistGroupValues(string category)
        {
            PickListGroupDefinition pickListGroupDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(category);
            return new HashSet<string>(ServiceLocator.CPM.PickList.GetPickListsForGroup(pickListGroupDefinition, false).Select(picklist => picklist.Value));
        }

        /// <summary>
        /// Groups documents by HBSIDestination, keeping input order within each group; a document
        /// with no destination is logged and left out of the result.
        /// </summary>
        public static Dictionary<string, List<PLogDocument>> GetDocumentsForEntity(
            List<PLogDocument> pLogDocuments,
            string documentsFolder)
        {
            var documentsForEntity = new Dictionary<string, List<PLogDocument>>();
            foreach (PLogDocument pLogDoc in pLogDocuments)
            {
                List<PLogDocument> currentList = null;
                if (pLogDoc.HBSIDestination == null)
                {
                    Log.Error($"HBSI Destination not set in AssociatedFiles.csv");
                    continue;
                }
                if (documentsForEntity.TryGetValue(pLogDoc.HBSIDestination, out currentList))
                {
                    currentList.Add(pLogDoc);
                }
                else
                {
                    currentList = new List<PLogDocument>();
                    currentList.Add(pLogDoc);
                    documentsForEntity.Add(pLogDoc.HBSIDestination, currentList);
                }
            }
            return documentsForEntity;
        }

        /// <summary>
        /// Writes entityName.csv into documentsFolder, replacing any existing file. The header
        /// comes from GetCSVHeaders and each row from GetCSVRow, both joined by the CSV manager's
        /// Delimit. The entity must resolve through CPM.Model.GetEntity, because GetCSVHeaders
        /// reads its EntityName; ParseAndBuildCSV checks this before calling.
        /// </summary>
        public static bool CreateCSVFile(string documentsFolder,
            string entityName,
            List<PLogDocument> documents
            )
        {
            var returnVal = true;
            
            var fileName = entityName + ".csv";
            var filePath = Path.Combine(documentsFolder, fileName);
            var entityDefinition = CPM.Model.GetEntity(entityName);
            var properties =
                CPM.Model.GetKeyPropertiesForTree(entityDefinition, true, true)
                    .Where(property => !property.IsSystemProperty &&
                                       !property.PropertyName.StartsWith(REFERENCE_PREFIX) &&
                                       (!property.EntityName.Equals(CONFIG_PACK_ENTITY)))
                    .Select(property => property.DisplayNameShort ?? property.PropertyName)
                    .ToList();

            properties = properties.Where(property => !string.Equals(property, COLUMN_PROJECT_ID)).ToList();

            var fileInfo = new FileInfo(filePath);
            // FileShare.None keeps other readers and writers out while the file is written, and
            // StreamWriter with Encoding.UTF8 writes a byte order mark at the start of the file.
            using (var stream = fileInfo.Open(FileMode.Create, FileAccess.Write, FileShare.None))
            using (StreamWriter file = new StreamWriter(stream, Encoding.UTF8))
            {
                var headers = GetCSVHeaders(entityDefinition);
                file.WriteLine(ServiceLocator.Manager.CSV.Delimit(headers.ToArray()));
                foreach (var document in documents)
                {
                    var rowData = GetCSVRow(document);
                    file.WriteLine(ServiceLocator.Manager.CSV.Delimit(rowData.ToArray()));
                }

                file.Flush();
            }

            return returnVal;
        }

        /// <summary>
        /// Parses every row of AssociatedFiles.csv without a location filter, then rebuilds the
        /// Documents folder and writes one CSV for each destination entity whose title is in
        /// entityNames. Destinations unknown to the config pack add an error, while known ones not
        /// in entityNames are only logged. Nothing is written when parsing reports any error or
        /// finds no documents.
        /// </summary>
        public static ValidationErrors ParseAndBuildCSV(string downloadPath, List<string> entityNames, bool validateFileOptions = true)
        {
            ValidationErrors errors = new ValidationErrors();
            var associatedFilesCSV = Path.Combine(downloadPath, "AssociatedFiles.csv");
            if (File.Exists(associatedFilesCSV))
            {
                var pLogDocuments = ParseDocumentsCSV(associatedFilesCSV, out errors, null, validateFileOptions);
                if (pLogDocuments.Count > 0 && errors.Count == 0)
                {
                    //attempt to create documents folder
                    var documentsFolder = Path.Combine(downloadPath, "Documents");
                    // The folder is deleted with all its contents, including any files already
                    // downloaded into Documents/FILE, so that every CSV is built from scratch.
                    if (Directory.Exists(documentsFolder))
                    {
                        Directory.Delete(documentsFolder, true);
                    }
                    Directory.CreateDirectory(documentsFolder);

                    var folderErrors = new ValidationErrors();
                    var documentsForEntity = GetDocumentsForEntity(pLogDocuments, documentsFolder);

                    foreach (KeyValuePair<string, List<PLogDocument>> entry in documentsForEntity)
                    {
                        var entityDefinition = CPM.Model.GetEntity(entry.Key);
                        if (entityDefinition != null)
                        {
                            // entityNames is compared with the entity title, not its name, so
                            // callers must pass titles.
                            if (entityNames.Contains(entityDefinition.Title))
                            {
                                if (!CreateCSVFile(documentsFolder, entry.Key, entry.Value))
                                {
                                    folderErrors.Add(new ValidationError($"Error creating Documents CSV file for {entry.Key}"));
                                }
                            }
                            else
                            {
                                Log.Error("PLog Download - File for {0} does not exist", entityDefinition.Title);
                            }
                        }
                        else
                        {
                            folderErrors.Add(new ValidationError($"Import Error: Selected pLog Mapping not compatible with Database Config Pack"));
                            Log.Error($"PLog Error - Entity Definition not found for {entry.Key}. Potential config pack/pLog mapping conflict.");
                        }
                    }

                    if (folderErrors.Count > 0)
                    {
                        errors.AddRange(folderErrors);
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Builds one data row whose columns must line up one for one with GetCSVHeaders for the
        /// same entity. For SampleInformation the row is Location ID, top depth, sample reference,
        /// an empty sample ID and sample type, followed by name, category, status, path and
        /// description.
        /// </summary>
        private static List<string> GetCSVRow(PLogDocument document)
        {
            var row = new List<string>();
            // The Project ID column is written only when no project is open, matching the same
            // test in GetCSVHeaders.
            if (!ServiceLocator.Manager.Project.HasCurrentProject)
                row.Add(document.ProjectID);

            if (document.HBSIDestination == ModelNames.TimeRelatedRemarksProject.EntityName)
            {
                row.Add(document.DateTimeStart.ToString());
            }
            else
            {
                row.Add(document.LocationID);
                // A destination not listed here gets no key columns after Location ID, and
                // GetCSVHeaders adds none for it either.
                switch (document.HBSIDestination)
                {
                    case "SPT":
                        row.Add(document.TopDepth.ToString());
                        break;
                    case "SampleInformation":
                        row.Add(document.TopDepth.ToString());
                        row.Add(document.SampleReference);
                        row.Add(""); //leave sampleID column blank
                        row.Add(document.SampleType);
                        break;
                    case "Coring":
                        row.Add(document.TopDepth.ToString());
                        row.Add(document.BaseDepth.ToString());
                        break;
                    case "OnSitePID":
                        // OnSitePID rows take the top depth value, which sits under the Depth
                        // header written by GetCSVHeaders.
                        row.Add(document.TopDepth.ToString());
                        row.Add(document.TestNumber);
                        break;
                    case "EnvironmentalData":
                        row.Add(document.TopDepth.ToString());
                        break;
                    case "TimeRelatedRemarksLocation":
                        row.Add(document.DateTimeStart.ToString());
                        break;
                }
            }

            row.Add(document.DescriptiveName);
            row.Add(document.Category ?? DEFAULT_CATEGORY);
            row.Add(document.Status ?? DEFAULT_STATUS);
            // The path cell is the file GUID followed by the file type, such as {guid}.pdf, which
            // is the same name DownloadFile saves the file under.
            row.Add(string.Format("{0}{1}", document.FileName, document.FileType));
            row.Add(document.Description ?? DEFAULT_DESCRIPTION);
            return row;
        }

        /// <summary>
        /// Builds the header row in the same order in which GetCSVRow fills each row; when a column
        /// is added or moved in one method, the other must change to match.
        /// </summary>
        private static List<string> GetCSVHeaders(EntityDefinition entityDefinition)
        {
            var headers = new List<string>();
            if (!ServiceLocator.Manager.Project.HasCurrentProject)
                headers.Add(COLUMN_PROJECT_ID);

            if (entityDefinition.EntityName == ModelNames.TimeRelatedRemarksProject.EntityName)
            {
                headers.Add(COLUMN_DATE_TIME_START);
            }
            else
            {
                headers.Add(COLUMN_LOCATION_ID);
                switch (entityDefinition.EntityName)
                {
                    case "SPT":
                        headers.Add(COLUMN_TOP_DEPTH);
                        break;
                    case "SampleInformation":
                        headers.Add(COLUMN_TOP_DEPTH);
                        headers.Add(COLUMN_SAMPLE_REFERENCE);
                        headers.Add(COLUMN_SAMPLE_ID);
                        headers.Add(COLUMN_SAMPLE_TYPE);
                        break;
                    case "Coring":
                        headers.Add(COLUMN_TOP_DEPTH);
                        headers.Add(COLUMN_BASE_DEPTH);
                        break;
                    case "OnSitePID":
                        headers.Add(COLUMN_DEPTH);
                        headers.Add(COLUMN_TEST_NUMBER);
                        break;
                    case "EnvironmentalData":
                        headers.Add(COLUMN_DEPTH);
                        break;
                    case "TimeRelatedRemarksLocation":
                        headers.Add(COLUMN_DATE_TIME_START);
                        break;
                }
            }

            headers.Add(COLUMN_NAME);
            headers.Add(COLUMN_CATEGORY);
            headers.Add(COLUMN_STATUS);
            headers.Add(COLUMN_PATH);
            headers.Add(COLUMN_PLOG_DESCRIPTION);
            return headers;
        }

        /// <summary>
        /// Returns null when the row or column name is null, when the column does not exist, or
        /// when the cell is not a string, such as a DBNull for an empty cell.
        /// </summary>
        private static string GetRowValue(DataRow row, string column)
        {
            string value = null;
            if (row != null && column != null && row.Table.Columns.Contains(column))
            {
                value = row[column] as string;
            }
            return value;
        }

        /// <summary>
        /// Holds one row of AssociatedFiles.csv with every value kept as text except the file GUID.
        /// Because it is a value type, each assignment or list insertion copies it.
        /// </summary>
        public struct PLogDocument
        {
            public string ProjectID { get; set; }
            public string LocationID { get; set; }
            public string Depth { get; set; }
            public string TopDepth { get; set; }
            public string BaseDepth { get; set; }
            public string DateTimeStart { get; set; }
            public string SampleReference { get; set; }
            public string SampleType { get; set; }
            public string TestNumber { get; set; }
            public string Source { get; set; }
            public string FileType { get; set; }
            /// <summary>
            /// The GUID names the file on the server in the associated file URL and, with FileType
            /// appended, the local file name.
            /// </summary>
            public Guid FileName { get; set; }
            public string DescriptiveName { get; set; }
            public string HBSIDestination { get; set; }
            public string Category { get; set; }
            public string Status { get; set; }
            public string Description { get; set; }
        }
    }
}
