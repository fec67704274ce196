/*
 * Wraps the web SDK calls for sending an import to the web service: zipping a directory, uploading
 * a file as a document, submitting import options or a prevalidated import, reading import status
 * and starting an import. TryZipDirectory and UploadDocument run synchronously. The other methods
 * are async, and each creates a new ProjectImporter per call, so the class holds no state between
 * calls.
 */
using System;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Security;
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.Import;
using Cydaria.HoleBASESI.Web.SDK.OAuth;
using Cydaria.HoleBASESI.Web.SDK.Transfer.Documents;
using Cydaria.HoleBASESI.Web.SDK.Transfer.Projects;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using ImportEntry = Cydaria.HolebaseSI.Model.Import.ImportEntry;
using ImportOptions = Cydaria.HoleBASESI.Web.Model.Import.ImportOptions;

namespace Cydaria.HolebaseSI.Manager.Import.Web
{
    public class WebImportManager
    {
        /// <summary>
        /// Passed to ZipUtil when the caller gives no level.
        /// </summary>
        private const byte DEFAULT_COMPRESSION_LEVEL = 9;

        public WebImportManager()
        { 
        }

        /// <summary>
        /// Creates the output directory if it is missing. Returns false only for an
        /// ApplicationException; other exception types reach the caller.
        /// </summary>
        public bool TryZipDirectory(string directory, string outputZip, byte compressionLevel = DEFAULT_COMPRESSION_LEVEL)
        {
            Log.Debug("TryZipDirectory {0} {1} {2}", directory, outputZip, compressionLevel);
            try
            {
                string outputDir = System.IO.Path.GetDirectoryName(outputZip);
                if (!System.IO.Directory.Exists(outputDir))
                {
                    System.IO.Directory.CreateDirectory(outputDir);
                }

                ZipUtil zipUtil = new ZipUtil();
                zipUtil.ZipDirectory(new System.IO.DirectoryInfo(directory), outputZip, null, compressionLevel);
                Log.Debug("TryZipDirectory True");
                return true;
            }
            catch (ApplicationException ae)
            {
                Log.Error("Cannot create zip file: {0} to {1}", ae, directory, outputZip);
                return false;
            }
        }

        /// <summary>
        /// The caller's handler is wrapped in an EventHandler and kept in a variable, so that
        /// exactly the same delegate can be detached once the upload finishes.
        /// </summary>
        public DocumentUploadResult UploadDocument(string zipPath, string name, Action<object, DocumentUploadProgressChangedEventArgs> progressChangedHandler = null)
        {
            DocumentUploader uploader = new DocumentUploader();
            EventHandler<DocumentUploadProgressChangedEventArgs> wrapper = null;
            if (progressChangedHandler != null)
            {
                wrapper = (object sender, DocumentUploadProgressChangedEventArgs e) =>
                {
                    progressChangedHandler(sender, e);
                };
                uploader.UploadProgressChanged += wrapper;
            }


            // Block thread until complete
            DocumentUploadResult result = uploader.UploadFileAsync(zipPath, name).Result;

            if (wrapper != null)
            {
                uploader.UploadProgressChanged -= wrapper;
            }

            return result;
        }

        public async Task<QueuedTaskResponse> SubmitProjectImportOptionsAsync(Guid projectId, Guid documentId, Cydaria.HolebaseSI.Model.Import.SourceFormat format, Guid mapping, bool includeDocuments = true, bool importProjectData = false, ImportEntry importEntry = null, string origin = "HBSI Desktop", string externalProjectId = null)
        {
            QueuedTaskResponse response = null;
            ProjectImporter importer = new ProjectImporter();
            // With an import entry, only its Id and the project are sent, and every other option
            // is ignored.
            if (importEntry != null)
            {
                response = await importer.PrevalidatedImportAsync(projectId, importEntry.Id);
            }
            else
            {

                // Maps by enum name, so the desktop format's name must also exist in the web
                // FileFormat; otherwise Enum.Parse throws ArgumentException.
                var webImportFormat = (ImportOptions.FileFormat)Enum.Parse(typeof(ImportOptions.FileFormat), format.ToString());
                ImportOptions options = new ImportOptions()
                {
                    Document = documentId,
                    Mapping = mapping,
                    Format = webImportFormat,
                    Origin = origin,
                    ImportDocuments = includeDocuments ,
                    ImportProjectData = importProjectData,
                    ExternalProjectId = externalProjectId
                };
                response = await importer.ImportAsync(projectId, options);

            }



            return response;
        }

        /// <summary>
        /// Each call makes a single status request for one queued task of the project and does not
        /// poll.
        /// </summary>
        public async Task<ImportStatusResponse> GetProjectImportStatusAsync(Guid projectId, Guid taskId)
        {
            ProjectImporter importer = new ProjectImporter();
            ImportStatusResponse importStatusResponse = await importer.GetStatusAsync(
                projectId,
                taskId);

            return importStatusResponse;
        }

        public async Task<QueuedTaskResponse> StartImport(Guid project, Guid importId, ImportStartOptions options)
        {
            return await new ProjectImporter().StartImportAsync(project, importId, options);
        }

        private AccessCredentials GetAccessToken()
        {
            return ServiceLocator.Manager.Token.GetToken();
        }
    }
}
