/*
 * Records an import in the database and stores the files that came with it as project documents.
 * StoreEntry inserts a new entry and UpdateExistingEntry updates an existing one. Both stamp users
 * and times through SetTimeAndUserBasedOnStatus, set the file count and compression flag, and
 * write the entry before handing off to StoreImportEntryDocuments. That method either links
 * caller-supplied documents or packs the files on disk into one ZIP document, saves it and links
 * it. Each call returns the entry together with any documents it newly created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Import;
using System.IO;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using MimeDetective;
using Cydaria.HolebaseSI.Model.ConfigurationPack;

namespace Cydaria.HolebaseSI.Manager.Import
{
    public static class ImportEntryUtilities
    {
        private const string TICK_FILENAME_DELIMITER = "-";

        /// <summary>
        /// 1024 × 1024, used as the chunk size for ReadFile's buffer.
        /// </summary>
        private const int MEGABYTE_AS_BYTES = 1048576;

        //maximum compression for HSI files
        private const byte MAXIMUM_COMPRESSION = 9;

        public static Tuple<ImportEntry, IEnumerable<Document>> StoreEntry(string dataOrigin, string comment, IEnumerable<string> files = null, Guid? user = null, ImportStatus status = ImportStatus.Unspecified, bool storeFiles = true, IEnumerable<Document> documentOverrides = null, bool isSourceCompressed = true)
        {
            var entry = new ImportEntry
                {
                    Origin = dataOrigin,
                    Comment = comment,
                    Project = ServiceLocator.Manager.Project.CurrentProjectID,
                    Status = status,
                };
            SetTimeAndUserBasedOnStatus(entry, user, status);
            // Counts every path passed in, even ones that later turn out not to exist. With three
            // paths and one missing, FileCount is 3 but the ZIP holds only 2 files.
            entry.FileCount = files == null || !storeFiles ? 0 : files.Count();
            entry.Compressed = isSourceCompressed;

            // The entry is inserted before any document is linked to it.
            ServiceLocator.DirectSQLManager.Insert(entry);
            var createdDocuments = new List<Document>();
            StoreImportEntryDocuments(files, storeFiles, documentOverrides, entry, createdDocuments);
            // Linked override documents are not added to this list, so in that case the returned
            // sequence is empty.
            return Tuple.Create(entry, createdDocuments.AsEnumerable());
        }

        public static Tuple<ImportEntry, IEnumerable<Document>> UpdateExistingEntry(ImportEntry importEntry, Guid user, ImportStatus status, IEnumerable<string> files = null, bool storeFiles = true, IEnumerable<Document> documentOverrides = null, bool isSourceCompressed = true)
        {
            importEntry.Status = status;
            SetTimeAndUserBasedOnStatus(importEntry, user, status);
            importEntry.FileCount = files == null || !storeFiles ? 0 : files.Count();
            importEntry.Compressed = isSourceCompressed;
            ServiceLocator.DirectSQLManager.Update(importEntry);
            var createdDocuments = new List<Document>();
            StoreImportEntryDocuments(files, storeFiles, documentOverrides, importEntry, createdDocuments);
            return Tuple.Create(importEntry, createdDocuments.AsEnumerable());
        }

        private static void StoreImportEntryDocuments(IEnumerable<string> files, bool storeFiles, IEnumerable<Document> documentOverrides, ImportEntry importEntry, List<Document> createdDocuments)
        {
            if (storeFiles)
            {
                // The link type is the runtime class name of the entry, so a subclass links under
                // its own name.
                var docType = importEntry.GetType().Name;
                // Any non-null override collection, even an empty one, takes precedence, and the
                // files are then ignored completely.
                if (documentOverrides != null)
                {
                    foreach (var document in documentOverrides)
                    {
                        ServiceLocator.Manager.Document.LinkDocument(importEntry, document, docType);
                    }
                }
                else
                {
                    // The name is the project ID, a dot, then the server time as
                    // yyyy-MM-dd-HH-mm-ss. When no project is open, a random GUID is used instead.
                    var filename = ServiceLocator.Manager.Project.HasCurrentProject
                        ? ServiceLocator.Manager.Project.CurrentProject.Get<string>(Persistance.ModelNames.Project.PROJ_ID) + "." + ServiceLocator.Audit.GetServerTimestamp().ToString("yyyy-MM-dd-HH-mm-ss")
                        : Guid.NewGuid().ToString();
                    filename += ".zip";

                    // Characters that are illegal in file names, for example in the project ID,
                    // become underscores.
                    foreach (var item in Path.GetInvalidFileNameChars())
                    {
                        filename = filename.Replace(item, '_');
                    }

                    var zipFiles = new List<string>();
                    if (files != null)
                    {
                        foreach (var file in files)
                        {
                            // Missing paths are skipped without an error.
                            if (File.Exists(file))
                            {
                                zipFiles.Add(file);
                            }
                        }

                        // If no listed file exists, no temp folder or document is created.
                        if (zipFiles.Count > 0)
                        {
                            // A fresh GUID-named folder keeps concurrent imports from overwriting
                            // each other's archives.
                            var userTempFolder = Path.Combine(ServiceLocator.UserTempDataDirectory, Guid.NewGuid().ToString());
                            Directory.CreateDirectory(userTempFolder);

                            var zipPath = string.Empty;
                            bool isZipFile = false;
                            // Only a single file whose detected type is ZIP is stored as is. Two
                            // ZIP files, or a ZIP file alongside others, are packed into a new
                            // archive.
                            if (zipFiles.Count == 1 && new FileInfo(zipFiles[0]).GetFileType() == MimeTypes.ZIP)
                            {
                                isZipFile = true;
                            }
                            if (isZipFile)
                            {
                                //if the client has sent a ZIP file, we don't need to bother compressing it again
                                filename = Path.GetFileName(zipFiles[0]);
                                // The original upload is saved directly and keeps its own file
                                // name, so the temp folder stays empty.
                                zipPath = zipFiles[0];
                            }
                            else
                            {
                                zipPath = Path.Combine(userTempFolder, filename);

                                var packer = new ZipUtil();
                                // Level 9 gives the smallest archive at the cost of packing time.
                                packer.ZipFiles(zipFiles.ToArray(), zipPath, null, compressionLevel: MAXIMUM_COMPRESSION);
                            }

                            var fileInfo = new FileInfo(zipPath);
                            var doc = new Document
                            {
                                Name = filename,
                                Type = DocumentType.importedFile,
                                uui_Project = ServiceLocator.Manager.Project.CurrentProjectID,
                                FileSize = fileInfo.Length,
                            };
                            var task = ServiceLocator.Manager.Document.SaveDocumentAsync(doc, fileInfo);
                            // Blocks until the save finishes, because the archive in the temp
                            // folder is deleted a few steps later.
                            task.Wait();
                            ServiceLocator.Manager.Document.LinkDocument(importEntry, doc, docType);
                            createdDocuments.Add(doc);
                            // The delete is recursive and removes the generated archive along with
                            // the folder.
                            Directory.Delete(userTempFolder, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Temporary and Uploaded set the upload user and time, Imported sets the import user and
        /// time, and any other status, including Unspecified, sets neither. The general User and
        /// Timestamp are always overwritten. One server timestamp is used for every field, so the
        /// times match exactly.
        /// </summary>
        public static void SetTimeAndUserBasedOnStatus(ImportEntry importEntry, Guid? user, ImportStatus status)
        {
            var timestamp = ServiceLocator.Audit.GetServerTimestamp();
            switch (status)
            {
                case ImportStatus.Temporary:
                case ImportStatus.Uploaded:
                    importEntry.UploadUser = user;
                    importEntry.UploadTime = timestamp;
                    break;
                case ImportStatus.Imported:
                    importEntry.ImportUser = user;
                    importEntry.ImportTime = timestamp;
                    break;
            }
            importEntry.User = user;
            importEntry.Timestamp = timestamp;
        }

        /// <summary>
        /// Reads the whole file into memory in 1 MB chunks. FileShare.ReadWrite lets it open a file
        /// that another process still has open for writing.
        /// </summary>
        private static byte[] ReadFile(string path)
        {
            //this method won't read files larger than 2GB
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var bytesRead = 0;
                var result = new byte[MEGABYTE_AS_BYTES];
                using (var output = new MemoryStream())
                {
                    while ((bytesRead = fs.Read(result, 0, result.Length)) > 0)
                    {
                        output.Write(result, 0, bytesRead);
                    }
                    return output.ToArray();
                }
            }
        }
    }
}
