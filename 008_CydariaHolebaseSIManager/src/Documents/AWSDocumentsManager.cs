/*
 * Routes document storage to Amazon S3 when IsOnS3 reports that a document lives there, and
 * otherwise falls back to the DocumentsManager base implementation. Each override makes that check
 * first, then either calls S3Utilities against the Document bucket or delegates to base. Chunked
 * uploads run as InitiateWriteChunksAsync, then WriteChunksAsync for each part, then
 * FinaliseWriteChunksAsync or AbortWriteChunksAsync. During S3 uploads, UploadProgressEvent is
 * attached to the shared S3Utilities.ProgressFeedback event, so percentages are relayed through
 * SendProgress.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Documents.Temporary;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using CoreValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Document = Cydaria.HolebaseSI.Model.Documents.Document;

namespace Cydaria.HolebaseSI.Manager.Documents
{
    public class AWSDocumentsManager : DocumentsManager
    {       
        /// <summary>
        /// 5 * 2^20 = 5,242,880 bytes (5 MiB). Math.Pow returns a double, so it is cast to int
        /// before the multiplication.
        /// </summary>
        private readonly int AWS_CHUNK_SIZE = 5 * (int) Math.Pow(2, 20);
        /// <summary>
        /// 1,048,576 bytes is 2^20, which is 1 MiB.
        /// </summary>
        private const int DEFAULT_SEGMENT_SIZE = 1048576;
        public const int STREAM_BUFFER_SIZE = 10485760; // 10 MB

        /// <summary>
        /// On S3, the byte array is wrapped in a MemoryStream and handed to
        /// SaveDocumentStreamAsync, which checks IsOnS3 again. The stream is disposed only after
        /// the awaited upload completes.
        /// </summary>
        public override async Task SaveDocumentFileAsync(Guid docId, byte[] data)
        {
            if (IsOnS3(docId))
            {
                using (Stream stream = new MemoryStream(data))
                {
                    await SaveDocumentStreamAsync(docId, stream);
                }
            }
            else
            {
                await base.SaveDocumentFileAsync(docId, data);
            }
        }

        public override async Task SaveDocumentStreamAsync(Guid docId, Stream stream)
        {
            if (IsOnS3(docId))
            {
                try
                {
                    // The handler is attached just before the upload, so that its progress
                    // callbacks reach SendProgress.
                    S3Utilities.ProgressFeedback += UploadProgressEvent;
                    await S3Utilities.UploadToS3Async(docId, stream, S3Utilities.BucketType.Document);
                }
                finally
                {
                    // Detaching in finally runs on success and on failure alike. Without it, the
                    // handler would stay attached and fire again during later uploads.
                    S3Utilities.ProgressFeedback -= UploadProgressEvent;
                }
            }
            else
            {
                // go back to thread pool for continuation
                await base.SaveDocumentStreamAsync(docId, stream).ConfigureAwait(false);
            }
        }

        protected override async Task PersistDocumentFileAsync(Document doc, FileInfo file)
        {
            if (IsOnS3(doc))
            {
                try
                {
                    S3Utilities.ProgressFeedback += UploadProgressEvent;
                    // This overload uploads from the file's full path rather than from an open
                    // stream.
                    await S3Utilities.UploadToS3Async(doc.Id, file.FullName, S3Utilities.BucketType.Document);
                }
                catch (Exception e)
                {
                    // The failure is logged with both the document id and the file before the
                    // exception propagates. The finally block still detaches the handler
                    // afterwards.
                    ServiceLocator.GlobalLogger.LogError($"Upload to S3 failed for Document with Id: {doc.Id} for file: {file}");
                    throw e;
                }
                finally
                {
                    S3Utilities.ProgressFeedback -= UploadProgressEvent;
                }
                
            }
            else
            {
                // go back to thread pool for continuation
                await base.PersistDocumentFileAsync(doc, file).ConfigureAwait(false);
            }
        }
                
            
        public override async Task InitiateWriteChunksAsync(Guid docId)
        {
            if (IsOnS3(docId))
            {
                await S3Utilities.InitiateMultipartUpload(docId, S3Utilities.BucketType.Document);
            }
            else
            {
                await base.InitiateWriteChunksAsync(docId);
            }
        }
        /// <summary>
        /// The string produced by S3Utilities or by base is returned to the caller unchanged.
        /// </summary>
        public override async Task<string> WriteChunksAsync(Guid docId, int position, long size, Stream stream)
        {
            string output;
            if (IsOnS3(docId))
            {
                output  = await S3Utilities.UploadChunkToS3Async(docId, position, size, stream, S3Utilities.BucketType.Document);
            }
            else
            {
                output = await base.WriteChunksAsync(docId, position, size, stream);
            }

            return output;
        }

        public override async Task AbortWriteChunksAsync(Guid docId)
        {
            if (IsOnS3(docId))
            {
                await S3Utilities.AbortMultipartUploadAsync(docId, S3Utilities.BucketType.Document);
            }
            else
            {
                // For non-S3 documents, abort only logs and does not call base. Finalise below
                // does the same.
                ServiceLocator.GlobalLogger.LogInfo($"Attempt to abort upload for Document that is not on S3. Document Id: {docId}");
            }
        }

        public override async Task FinaliseWriteChunksAsync(Guid docId)
        {
            if (IsOnS3(docId))
            {
                await S3Utilities.FinaliseMultipartUploadAsync(docId, S3Utilities.BucketType.Document);
            }
            else
            {
                ServiceLocator.GlobalLogger.LogInfo($"Attempt to finalise upload for Document that is not on S3. Document Id: {docId}");
            }
        }

        public override async Task<Stream> GetFileDataStreamAsync(Document doc)
        {
            ServiceLocator.GlobalLogger.LogInfo($"Getting File stream for Document: {doc.Id}");
            
            //Get and wrap the object in a stream
            Stream s3ObjectStream;
            if (IsOnS3(doc))
            {
                // Despite its name, this variable also holds the stream returned by base when the
                // document is not on S3.
                s3ObjectStream = await S3Utilities.GetObjectStreamAsync(doc.Id, S3Utilities.BucketType.Document);
            }
            else
            {
                s3ObjectStream = await base.GetFileDataStreamAsync(doc);
            }

            return s3ObjectStream;
        }

        public override bool DownloadDocumentToDisk(Document doc, string fileName, ref bool cancel, Guid? docId = null)
        {
            var haveFile = false;
            
            if (IsOnS3(doc))
            {
                // The optional docId overrides doc.Id as the S3 object to fetch.
                var documentId = docId ?? doc.Id;
                if (doc != null)
                {
                    // Blocks the calling thread until the asynchronous download finishes.
                    S3Utilities.DownloadToDiskAsync(documentId, fileName, S3Utilities.BucketType.Document).Wait();
                    if (File.Exists(fileName))
                    {
                        // The size reported through the document manager is compared with the
                        // bytes on disk. For example, a reported 2,000 bytes against a 1,500-byte
                        // file means the file is deleted and false is returned.
                        var s3HeadSize = ServiceLocator.Manager.Document.GetFileSize(documentId);
                        var fileInfo = new FileInfo(fileName);
                        // cancel is read only here, after the download has finished. Setting it
                        // therefore discards a completed file rather than stopping the transfer
                        // midway.
                        if ((fileInfo.Length != s3HeadSize) || cancel)
                        {
                            File.Delete(fileName);
                            haveFile = false;
                        }
                        else
                        {
                            haveFile = true;
                        }
                    }
                }
            }
            else
            {
                haveFile = base.DownloadDocumentToDisk(doc, fileName, ref cancel, docId);
            }

            return haveFile;
        }

        /// <summary>
        /// Both records must exist, otherwise a NullDocument DocumentException is thrown. Document
        /// metadata is taken from the temporary document and saved before the file data is moved.
        /// </summary>
        public override async Task TransferTemporaryDocumentAsync(Guid temporaryDocumentId, Guid documentId)
        {
            Document doc = ServiceLocator.Manager.Document.GetDocument(documentId);

            if (doc == null)
            {
                throw new DocumentException(DocumentException.ErrorType.NullDocument, string.Format("No document can be found with id: {0}.", documentId));
            }

            TemporaryDocument tempDoc = ServiceLocator.Manager.TemporaryDocument.GetDocument(temporaryDocumentId);

            if (tempDoc == null)
            {
                throw new DocumentException(DocumentException.ErrorType.NullDocument, string.Format("No document can be found with id: {0}.", temporaryDocumentId));
            }

            long length;

            // If the length can't be determined, doc.FileSize keeps its previous value.
            if (ServiceLocator.Manager.TemporaryDocument.TryGetDocumentDataLength(tempDoc, out length))
            {
                doc.FileSize = length;
            }

            // Trim strips leading and trailing dots. For example, "report.pdf" yields ".pdf",
            // which becomes "pdf".
            doc.Extension = Path.GetExtension(tempDoc.Name).Trim(new[] {'.'});
            doc.FileName = tempDoc.Name;

            // Set before SaveDocumentAsync so that the save sees the flag.
            doc.DisableConfigPackIdReset = true;

            // The metadata is saved before the data transfer. If the transfer then fails, the
            // updated metadata remains saved.
            await SaveDocumentAsync(doc);

            if (IsOnS3(documentId))
            {
                // S3Utilities copies the data from the TemporaryDocument bucket to the Document
                // bucket, keyed by the two ids.
                await S3Utilities.TransferAsync(temporaryDocumentId,
                    S3Utilities.BucketType.TemporaryDocument, documentId, S3Utilities.BucketType.Document);
            }
            else
            {
                using (Stream temporaryDocStream =
                    await ServiceLocator.Manager.TemporaryDocument.GetDocumentStreamAsync(temporaryDocumentId))
                {
                    if (temporaryDocStream != null)
                    {
                        // SaveDocumentStreamAsync checks IsOnS3 again, so this call reaches the
                        // base stream save.
                        await SaveDocumentStreamAsync(doc.Id, temporaryDocStream);
                    }
                    else
                    {
                        ServiceLocator.GlobalLogger.LogInfo($"Cannot transfer document as data stream is null.");
                        throw new DocumentException(DocumentException.ErrorType.NullData,
                            $"There is no data available for document: {temporaryDocumentId}");
                    }
                }
            }
        }

        public override long GetFileSize(Guid docId)
        {
            ServiceLocator.GlobalLogger.LogInfo($"Requesting size of file for Document: {docId}");
            // Both branches overwrite this initial 0.
            long fileSize = 0;
            
            if (IsOnS3(docId))
            {
                // The bucket and key are both derived from the Document bucket type, and the key
                // also depends on the document id.
                string bucketName = S3Utilities.GetBucket(S3Utilities.BucketType.Document);
                string key = S3Utilities.GetKey(docId, S3Utilities.BucketType.Document);
                fileSize = S3Utilities.GetS3FileSize(bucketName, key, S3Utilities.BucketType.Document);
            }
            else
            {
                fileSize = base.GetFileSize(docId);
            }
            
            return fileSize;
        }

        public override void ConnectToDatabase(string initScript = null)
        {
            DatabaseConnection dbContents =
                ServiceLocator.GlobalConfiguration.GetConnection(null);

            // The previous SQL manager is disposed before it is replaced, so repeated calls do not
            // keep the old one alive.
            if (_sqlManager != null)
            {
                _sqlManager.Dispose();
            }

            _sqlManager = DirectSQLManagerBase.GetSQLManager(dbContents);

            _sqlManager.ConnectToDatabase();
            // A supplied init script runs in place of CreateTable, not in addition to it.
            if (initScript != null)
            {
                _sqlManager.ExecuteScript(initScript, null);
            }
            else
            {
                CreateTable();
            }

            // The cache is reset after reconnecting, so entries loaded through the previous
            // connection are not reused.
            ResetCache();
        }

        #region Logging

        /// <summary>
        /// Forwards each percentage reported by S3Utilities to SendProgress, paired with the
        /// cloud-upload resource message.
        /// </summary>
        private void UploadProgressEvent(object sender, PrcoessEventArgs e)
        {
            SendProgress(CoreValidationMessages.DocumentResources.UploadingDocumentCloud, e.PercentComplete);
        }

        #endregion
    }
}
