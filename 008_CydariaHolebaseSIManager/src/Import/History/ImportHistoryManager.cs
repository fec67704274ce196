using System.IO;
using Cydaria.HolebaseSI.Manager;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Import;
using System.Diagnostics.Contracts;
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.Common;
using System.Linq;
using MimeDetective;

namespace Cydaria.HolebaseSI.Manager.Import.History
{
    /// <summary>
    /// Reads import entries for a project and exports their stored documents to a folder or a zip
    /// file.
    /// </summary>
    public class ImportHistoryManager
    {
        /// <summary>
        /// Lists entries not marked as deleted, newest first; with no project given, the current
        /// project is used.
        /// </summary>
        public IList<ImportEntry> GetImportEntries(Guid? user = null, Guid? projectId = null)
        {
            // Generate criteria
            var criteria = GetCommonSQLCriteria("ie", user, projectId);

            // Apply specific filters
            criteria.AddWhere("ie.sysAction is null or ie.sysAction != 'delete'", true);

            // Order
            criteria.AddOrder("ie.[Timestamp] desc");

            // Query data
            return ServiceLocator.DirectSQLManager.List<ImportEntry>(criteria);
        }

        /// <summary>
        /// Counts matching rows instead of loading the entry; true only for exactly one match.
        /// </summary>
        public bool IsImportEntryPresent(Guid id, Guid? user, Guid? projectId = null)
	    {
            var criteria = GetSingleInstanceSQLCriteria("ie", id, user, projectId);

            // Adjust projections to basically do an exists
            criteria.Projections.Clear();
            // The count replaces the entity columns, so Load returns a single integer.
            criteria.Projections.Add(new SQLProjection("cnt", "count(ie.Id)"));

		    return ServiceLocator.DirectSQLManager.Load<int>(criteria) == 1;
	    }

        public ImportEntry GetImportEntry(Guid id, Guid? user, Guid? projectId = null)
        {
            var criteria = GetSingleInstanceSQLCriteria("ie", id, user, projectId);

            // Query data
            return ServiceLocator.DirectSQLManager.Load<ImportEntry>(criteria);
        }

        /// <summary>
        /// Checks whether any files already exists for the specified documents.
        /// </summary>
        /// <param name="path">The folder to check.</param>
        /// <param name="importEntry">The import entry whose documents are checked.</param>
	    public bool DoFilesAlreadyExist(string path, ImportEntry importEntry)
        {
            // Get all docs
            Document[] associatedDocuments = ServiceLocator.Manager.Document.GetDocuments(importEntry, null);

            // Stops at the first file that would be overwritten.
            foreach (Document doc in associatedDocuments)
            {
                // If any of the files already exist
                if (File.Exists(GetDocumentFilePath(path, doc)))
                    return true;
            }

            // None found
		    return false;
	    }

        /// <summary>
        /// Saves the documents of the specified import entry to a folder.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="directory"></param>
        /// <param name="progressCallback"></param>
        public void SaveDocuments(ImportEntry document, string directory, Action<int> progressCallback = null)
        {
            // Get all docs
            Document[] associatedDocuments = ServiceLocator.Manager.Document.GetDocuments(document, null);

            // Does nothing when the target folder does not exist; it is not created here.
            if (Directory.Exists(directory))
            {
                string downloadFilePath = null;

                // One temp path is reused for every document, so each download must be moved or
                // extracted before the next one starts.
                downloadFilePath = Path.Combine(ServiceLocator.UserTempDataDirectory, Guid.NewGuid().ToString());

                for (int i = 0; i < associatedDocuments.Length; i++)
                {
                    var doc = associatedDocuments[i];

                    // Perform the download
                    bool cancelled = false;

                    // Forwards the document manager's progress to the caller for the current
                    // download only.
                    ProcessFeedbackHandler handler = (object obj, PrcoessEventArgs e) =>
                    {
                        if (progressCallback != null)
                            progressCallback(e.PercentComplete);
                    };

                    // Subscribed per document and removed after each one, so handlers never pile
                    // up across iterations.
                    ServiceLocator.Manager.Document.ProgressFeedback += handler;
                    if (ServiceLocator.Manager.Document.DownloadDocumentToDisk(doc, downloadFilePath, ref cancelled))
                    {
                        // extract from the zip file to the temp location if this
                        // is a compressed file (multiple dox in zip) otherwise just move it
                        if (document.Compressed)
                        {
                            // A compressed entry is one zip holding several documents, so it is
                            // extracted into the folder rather than moved.
                            ZipUtil.UnZipFiles(downloadFilePath, directory, null, true);
                        }
                        else
                        {
                            string newfilePath = GetDocumentFilePath(directory, doc);
                            // File.Move throws if the target file already exists;
                            // DoFilesAlreadyExist lets callers check first.
                            File.Move(downloadFilePath, newfilePath);
                        }
                    }

                    // Remove the event handler before the next iteration
                    ServiceLocator.Manager.Document.ProgressFeedback -= handler;
                }

            }
        }

        /// <summary>
        /// Saves the specified document to a compressed file, either by extracting a zip from a system documents, or dealing with normal docs.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="targetFile"></param>
        /// <param name="docType"></param>
        /// <param name="progressCallback"></param>
        public void SaveDocuments(ImportEntry document, FileInfo targetFile, DocumentType? docType, Action<int> progressCallback = null)
        {
            // Throws when nothing matches, so the target file is never created empty.
            var associatedDocuments = GetAssociatedDocumentsForEntry(document, docType);

            if (associatedDocuments == null || associatedDocuments.Length == 0)
                throw new HBPersistanceException("No documents found for ImportEntry");

            // Several documents are bundled into one new zip; a single one is saved as a zip, or
            // zipped first if it is not one already.
            if (associatedDocuments.Length > 1)
                SaveMultipleDocumentsToZip(associatedDocuments, targetFile.FullName, progressCallback);
            else
                SaveSingleDocumentToZip(associatedDocuments.First(), targetFile.FullName, progressCallback);
        }

        public Document[] GetAssociatedDocumentsForEntry(ImportEntry document, DocumentType? docType = null)
        {
            return ServiceLocator.Manager.Document.GetDocuments(document, docType);
        }

        #region Private methods
        /// <summary>
        /// Keeps only the file name part, so a stored name with folders cannot place the file
        /// outside the given folder.
        /// </summary>
        private static string GetDocumentFilePath(string folder, Document doc)
        {
            string fileName = Path.GetFileName(doc.FileName);
            // Empty, "." and ".." would resolve to the folder itself or its parent rather than to
            // a file.
            if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
                throw new HBPersistanceException("Invalid document file name");
            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// Always filters by project. With a user, the entry matches if that user is its User,
        /// UploadUser or ImportUser.
        /// </summary>
        private SQLCriteria GetCommonSQLCriteria(string tableAlias, Guid? userId, Guid? projectId)
        {
            // Generate criteria
            if (projectId == null)
                projectId = ServiceLocator.Manager.Project.CurrentProjectID;

            var criteria = SQLCriteria.For<ImportEntry>(tableAlias);

            // Specific projectId
            criteria.AddWhere("[" + tableAlias + "].[Project]", projectId.Value, true);

            // Current user or uploaduser
            if (userId != null)
            {
                // One parameter is shared by all three user comparisons.
                string userParam = criteria.AddParameter(userId.Value);
                string userpart = "([" + tableAlias + "].[User] = " + userParam +
                                        " or [" + tableAlias + "].[UploadUser] = " + userParam +
                                        " or [" + tableAlias + "].[ImportUser] = " + userParam + ")";

                criteria.AddWhere(userpart, true);
            }
            
            return criteria;
        }

        /// <summary>
        /// Adds an Id filter to the common project and user filters, so an entry from another
        /// project or user is not returned.
        /// </summary>
        private SQLCriteria GetSingleInstanceSQLCriteria(string tableAlias, Guid id, Guid? userId, Guid? projectId)
        {
            var criteria = GetCommonSQLCriteria(tableAlias, userId, projectId);

            // Specific Id
            criteria.AddWhere("[" + tableAlias + "].Id", id, true);

            return criteria;
        }

        private void SaveMultipleDocumentsToZip(Document[] documents, string targetFilePath, Action<int> progressCallback = null)
        {
            // we need to build a zip containing the documents from the system doc that was nominated
            var tempPath = System.IO.Path.Combine(ServiceLocator.UserTempDataDirectory, Path.GetRandomFileName());

            for (int i = 0; i < documents.Length; i++)
            {
                var doc = documents[i];

                // write out the doc to disk in temp location
                var docPath = GetDocumentFilePath(ServiceLocator.UserTempDataDirectory, doc);
                bool cancelled = false;
                // Each document is downloaded next to the others in the temp root under its own
                // name, then added to the zip and deleted.
                var success = ServiceLocator.Manager.Document.DownloadDocumentToDisk(doc, docPath, ref cancelled);
                if (!success)
                {
                    // On failure the partial zip is removed so no incomplete archive is left
                    // behind.
                    if (File.Exists(tempPath))
                        File.Delete(tempPath);
                    throw new HBPersistanceException("Error saving documents");
                }                        
                
                // add to zip
                ZipUtil.AddFileToZip(tempPath, docPath, null);
                File.Delete(docPath);

                // update progress
                if (progressCallback != null)
                    progressCallback((int)(100.0 * i / documents.Length));
            }

            File.Move(tempPath, targetFilePath);
        }

        /// <summary>
        /// Reports progress at 33 after download, 67 once a zip exists and 100 after the move.
        /// </summary>
        private void SaveSingleDocumentToZip(Document document, string targetFilePath, Action<int> progressCallback = null)
        {
            bool cancelled = false;
            var documentpath = GetDocumentFilePath(ServiceLocator.UserTempDataDirectory, document); // path with original file (not yet compressed)
            var success = ServiceLocator.Manager.Document.DownloadDocumentToDisk(document, documentpath, ref cancelled);
            if (!success)
                throw new HBPersistanceException("Error saving document");

            if (progressCallback != null)
                progressCallback(33);

            string zipPath = null;

            // determine whether the file is already a zip
            if (new System.IO.FileInfo(documentpath).GetFileType() == MimeTypes.ZIP)
            {
                zipPath = documentpath;
            }
            else
            {
                // this is not a zip file, so create a zip file for it to bundle up
                var zipDirectory = System.IO.Path.Combine(ServiceLocator.UserTempDataDirectory, Guid.NewGuid().ToString());
                if (!Directory.Exists(zipDirectory))
                    Directory.CreateDirectory(zipDirectory);

                // A fresh folder per call keeps the temporary zip apart from other files in the
                // temp root.
                zipPath = System.IO.Path.Combine(zipDirectory, System.IO.Path.GetRandomFileName());
                var zutil = new Cydaria.HolebaseSI.Manager.Common.ZipUtil();
                zutil.ZipFiles(new[] { documentpath }, zipPath, null);
                File.Delete(documentpath);
            }

            if (progressCallback != null)
                progressCallback(67);

            File.Move(zipPath, targetFilePath);
            File.Delete(zipPath);

            if (progressCallback != null)
                progressCallback(100);
       }

        #endregion
    }
}
