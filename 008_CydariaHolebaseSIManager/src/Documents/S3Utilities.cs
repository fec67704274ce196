/*
 * Moves document and software files between local streams or disk and Amazon S3, picking the
 * bucket, object key, credentials and region from a BucketType. Object keys are built from the
 * database connection name plus a Guid, so a caller can work by Guid or pass its own key and
 * bucket to the lower overloads. Large uploads go through a multipart sequence whose upload id and
 * per-part ETags are kept in the SYS_DocumentS3Upload and SYS_DocumentS3UploadPart tables between
 * calls. That sequence needs InitiateMultipartUpload first, then UploadChunkToS3Async for each
 * part, then FinaliseMultipartUploadAsync or AbortMultipartUploadAsync. Every S3 operation builds
 * and disposes its own client, and single-request uploads report progress through the static
 * ProgressFeedback event.
 */
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.IO;
using Amazon.S3.Model;
using Amazon.S3.Transfer;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Checksum = Cydaria.HoleBASESI.Web.SDK.Transfer.Documents.Checksum;

namespace Cydaria.HolebaseSI.Manager.Documents
{
    public class S3Utilities
    {
        /// <summary>
        /// Selects which configured bucket and credential set an operation uses; Document and
        /// TemporaryDocument share credentials, while Software reads its own access key and secret.
        /// </summary>
        public enum BucketType
        {
            Document,
            Software,
            TemporaryDocument,
        }
        /// <summary>
        /// Static, so every subscriber receives progress from every upload made through the private
        /// TransferUtility path, whichever caller started it; the sender is always null.
        /// </summary>
        public static event ProcessFeedbackHandler ProgressFeedback;
        /// <summary>
        /// Resolves the key and bucket from the Guid and bucket type, then uploads the stream in
        /// one TransferUtility request.
        /// </summary>
        public static async Task UploadToS3Async(Guid id, System.IO.Stream stream, BucketType bucketDataType)
        {
            string key = GetKey(id, bucketDataType);
            string bucket = GetBucket(bucketDataType);
            await UploadToS3Async(stream, key, bucket, bucketDataType).ConfigureAwait(false);
        }
        /// <summary>
        /// AutoCloseStream lets the SDK close the caller's stream once the upload ends, so the
        /// stream must not be reused afterwards.
        /// </summary>
        public static async Task UploadToS3Async(System.IO.Stream stream, string key, string bucket, BucketType bucketDataType)
        {
            await UploadToS3Async(new TransferUtilityUploadRequest
            {
                BucketName = bucket,
                Key = key,
                AutoCloseStream = true,
                InputStream = stream
            }, bucketDataType).ConfigureAwait(false);
        }
        /// <summary>
        /// Same as the stream overload but reads the file from a local path.
        /// </summary>
        public static async Task UploadToS3Async(Guid id, string filePath, BucketType bucketDataType)
        {
            string key = GetKey(id, bucketDataType);
            string bucket = GetBucket(bucketDataType);
            await UploadToS3Async(key, bucket, filePath, bucketDataType).ConfigureAwait(false);
        }
        /// <summary>
        /// Takes key before bucket, unlike DownloadToDiskAsync and GetS3FileSize, which take bucket
        /// first; argument order matters when calling the overloads directly.
        /// </summary>
        public static async Task UploadToS3Async(string key, string bucket, string filePath, BucketType bucketDataType)
        {
            await UploadToS3Async(new TransferUtilityUploadRequest
            {
                BucketName = bucket,
                Key = key,
                FilePath = filePath,
                AutoCloseStream = true
            }, bucketDataType).ConfigureAwait(false);
        }

        /// <summary>
        /// First step of a multipart upload: asks S3 for an upload id for the document's key and
        /// records it in the database so later chunk, finalise and abort calls can find it by
        /// document id alone.
        /// </summary>
        public static async Task<string> InitiateMultipartUpload(Guid documentId, BucketType bucketDataType)
        {
            string bucket = GetBucket(bucketDataType);
            string key = GetKey(documentId, bucketDataType);

            InitiateMultipartUploadRequest request = new InitiateMultipartUploadRequest
            {
                BucketName = bucket,
                Key = key
            };

            try
            {
                ServiceLocator.GlobalLogger.LogInfo($"Initiating multi-part upload to Amazon S3 for Object: {documentId}");

                using (var s3Client = GetS3Client(bucketDataType))
                {
                    var response = await s3Client.InitiateMultipartUploadAsync(request);
                    // Persisting before returning means a chunk upload can run in a separate call
                    // or request; storing also clears any earlier upload id and parts recorded for
                    // this document.
                    SetS3MultipartUploadId(documentId, response.UploadId);
                    return response.UploadId;
                }
            }
            catch (AmazonS3Exception ex)
            {
                // Only AmazonS3Exception is wrapped as a DocumentException; failures from the
                // database write or other exceptions propagate unchanged.
                string ErrorMessage = $"Unable to initiate multipart upload to AWS bucket {bucket} for object with Key: {key}." + 
                    $" AWS Status Code: {ex.StatusCode}. Error Code: {ex.ErrorCode}; Message: {ex.Message}.";
                throw new DocumentException(DocumentException.ErrorType.AWSError, ErrorMessage, ex);
            }
        }

        /// <summary>
        /// Uploads one part of a multipart upload and records its ETag under the document and part
        /// number; position becomes the S3 part number, which S3 accepts from 1 to 10000. Returns
        /// the checksum string sent with the part.
        /// </summary>
        public static async Task<string> UploadChunkToS3Async(Guid docId, int position, long segmentSize, System.IO.Stream stream, BucketType bucketDataType)
        {
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Information($"Uploading chunk to AWS S3 for Object: {docId}. MultiUpload position: {position}");

            // An empty result means InitiateMultipartUpload was never called for this document or
            // its rows were removed by an abort.
            string uploadId = GetS3MultipartUploadId(docId);

            if (string.IsNullOrEmpty(uploadId))
            {
                string ErrorMessage = $"Unable to perform upload. No Upload Id available for Document: {docId}";
                throw new DocumentException(DocumentException.ErrorType.NoAWSUploadId, ErrorMessage);
            }

            // Computing the checksum reads the stream, so the position must be reset before the
            // same stream is handed to S3 as the part body.
            var md5Digest = Checksum.Compute(stream, Convert.ToBase64String);
            stream.Position = 0; //go back to the start of the stream to continue to be able to read the data

            string bucket = GetBucket(bucketDataType);
            string key = GetKey(docId, bucketDataType);

            UploadPartRequest uploadRequest = new UploadPartRequest
            {
                BucketName = bucket,
                Key = key,
                UploadId = uploadId,
                PartNumber = position,
                PartSize = segmentSize,
                MD5Digest = md5Digest,
                InputStream = stream
            };

            try
            {
                using (var s3Client = GetS3Client(bucketDataType))
                {
                    var response = await s3Client.UploadPartAsync(uploadRequest);
                    // The ETag is only recorded after S3 accepts the part; re-uploading the same
                    // position replaces the stored ETag for that part number.
                    SetS3UploadPart(docId, position, response.ETag);
                }
            }
            catch (AmazonS3Exception ex)
            {
                // S3 reports BadDigest when the body it received does not match the supplied
                // digest, which is surfaced separately so callers can tell a corrupted chunk from
                // other AWS failures.
                var errorType = ex.ErrorCode == "BadDigest" ? DocumentException.ErrorType.ChecksumMismatch : DocumentException.ErrorType.AWSError;

                string ErrorMessage = $"Unable to write chunk to AWS bucket {bucket} for object with Key: {key} for Document Id: {docId.ToString()} with UploadId: {uploadId}," +
                    $"  part number: {position} and checksum: {md5Digest} AWS Status Code: {ex.StatusCode}; Error Code: {ex.ErrorCode}; Message: {ex.Message}.";
                throw new DocumentException(errorType, ErrorMessage, ex);
            }
            return md5Digest;
        }

        /// <summary>
        /// Completes the multipart upload using the stored upload id and every ETag recorded for
        /// the document; both must exist or a DocumentException is thrown before S3 is contacted.
        /// </summary>
        public static async Task FinaliseMultipartUploadAsync(Guid docId, BucketType bucketDataType)
        {
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Information($"Attempting to finalise multipart upload for: {docId}.");

            string bucket = GetBucket(bucketDataType);
            string key = GetKey(docId, bucketDataType);

            string uploadId = GetS3MultipartUploadId(docId);

            if (string.IsNullOrEmpty(uploadId))
            {
                string ErrorMessage = $"Unable to finalise multi-part upload. No Upload Id available for: {docId}.";
                throw new DocumentException(DocumentException.ErrorType.NoAWSUploadId, ErrorMessage);
            }

            // The list comes back in whatever order the database returns rows; each entry carries
            // its own part number.
            var eTags = GetETags(docId);

            if (eTags.Count == 0)
            {
                string ErrorMessage = $"Unable to finalise multi-part upload. No ETags available for UploadId: {uploadId}.";
                throw new DocumentException(DocumentException.ErrorType.NoETagsAvailable, ErrorMessage);
            }

            // Database rows are not removed after completion; they remain until a new initiation
            // or an abort deletes them.
            await FinaliseMultipartUploadAsync(key, bucket, uploadId, eTags, bucketDataType);
        }
        /// <summary>
        /// Cancels an in-progress multipart upload in S3, then removes the tracking rows and
        /// deletes the document record.
        /// </summary>
        public static async Task AbortMultipartUploadAsync(Guid docId, BucketType bucketDataType)
        {
            string errorMessage = string.Empty;

            string uploadId = GetS3MultipartUploadId(docId);

            if (string.IsNullOrEmpty(uploadId))
            {
                errorMessage = $"Unable to abort multi-part upload. No Upload Id available for Document: {docId.ToString()}";
                throw new DocumentException(DocumentException.ErrorType.NoAWSUploadId, errorMessage);
            }

            string bucket = GetBucket(bucketDataType);
            string key = GetKey(docId, bucketDataType);

            try
            {
                using (var s3Client = GetS3Client(bucketDataType))
                {
                    AbortMultipartUploadRequest request = new AbortMultipartUploadRequest
                    {
                        BucketName = bucket,
                        Key = key,
                        UploadId = uploadId
                    };

                    // The database cleanup and document deletion run only after S3 accepts the
                    // abort; if the abort throws, the rows and document stay in place.
                    await s3Client.AbortMultipartUploadAsync(request);

                    // Both tables are cleared in one statement batch, keyed by document, so no
                    // orphaned part rows remain after the upload row goes.
                    DirectSQLQuery deleteQuery = new DirectSQLQuery(
                        @"DELETE FROM SYS_DocumentS3Upload WHERE Document = @DocumentId;

                                             DELETE FROM SYS_DocumentS3UploadPart WHERE Document = @DocumentId;");

                    deleteQuery.Parameters.Add("@DocumentId", docId);
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(deleteQuery);

                    // Any exception from the SQL call or the document manager is not an
                    // AmazonS3Exception and so propagates without being wrapped.
                    ServiceLocator.Manager.Document.DeleteDocument(docId);
                }
            }
            catch (AmazonS3Exception ex)
            {
                errorMessage = $"Unable to abort multi-part upload to AWS bucket {bucket} for object with Key: {key} for Document Id: {docId.ToString()} with UploadId: {uploadId}." +
                    $" AWS Status Code: {ex.StatusCode}; Error Code: {ex.ErrorCode}; Message: {ex.Message}.";
                throw new DocumentException(DocumentException.ErrorType.AWSError, errorMessage, ex);
            }
        }

        /// <summary>
        /// Opens a readable stream over the object identified by Guid and bucket type.
        /// </summary>
        public static async Task<System.IO.Stream> GetObjectStreamAsync(Guid id, BucketType bucketDataType)
        {
            Log.Information($"Attempting to get Stream for Object: {id} in S3 Bucket Type: {bucketDataType}");

            string key = GetKey(id, bucketDataType);
            string bucket = GetBucket(bucketDataType);

            return await GetObjectStreamAsync(key, bucket, bucketDataType);
        }

        /// <summary>
        /// Returns null instead of throwing when S3 reports an error; the error is logged and the
        /// caller must check for null.
        /// </summary>
        public static async Task<System.IO.Stream> GetObjectStreamAsync(string key, string bucket, BucketType bucketDataType)
        {
            Log.Information($"Attempting to get Stream for Object: {key} in S3 Bucket: {bucket}");

            System.IO.Stream retVal = null;
            TransferUtilityOpenStreamRequest request = new TransferUtilityOpenStreamRequest
            {
                BucketName = bucket,
                Key = key
            };

            using (var s3Client = GetS3Client(bucketDataType))
            {
                // TransferUtility wraps the per-call client; OpenStreamAsync returns the response
                // stream without downloading the whole object first.
                TransferUtility fileTransferUtility = new TransferUtility(s3Client);
                try
                {
                    retVal = await fileTransferUtility.OpenStreamAsync(request).ConfigureAwait(false);
                    if (retVal == null)
                    {
                        Log.Information($"There is no data for the specified S3 Object.");
                    }
                }
                catch (AmazonS3Exception ex)
                {
                    ServiceLocator.GlobalLogger.LogError($"Unable to get S3 object stream for object: {key} from bucket: {bucket}.", ex);
                }
            }


            return retVal;
        }

        /// <summary>
        /// Resolves bucket and key from the Guid, then writes the object to filePath.
        /// </summary>
        public static async Task DownloadToDiskAsync(Guid id, string filePath, BucketType bucketDataType)
        {
            string bucket = GetBucket(bucketDataType);
            string key = GetKey(id, bucketDataType);

            await DownloadToDiskAsync(bucket, key, filePath, bucketDataType).ConfigureAwait(false);
        }

        /// <summary>
        /// No exception handling here: an S3 error or a file write failure propagates to the
        /// caller.
        /// </summary>
        public static async Task DownloadToDiskAsync(string bucket, string key, string filePath, BucketType bucketDataType)
        {
            GetObjectRequest request = new GetObjectRequest
            {
                BucketName = bucket,
                Key = key
            };

            using (var s3Client = GetS3Client(bucketDataType))
            {
                // The request is started before the log line and awaited after it, so the log
                // entry does not delay the request.
                var downloadTask = s3Client.GetObjectAsync(request);

                ServiceLocator.GlobalLogger.LogInfo($"Downloading file with key: {key} from bucket: {bucket}.");

                var result = await downloadTask.ConfigureAwait(false);
                // Writes the whole response body to the given path through the SDK helper.
                result.WriteResponseStreamToFile(filePath);
            }
        }

        /// <summary>
        /// Copies an object server-side from one bucket type to another, using a single client
        /// built from the source type's credentials.
        /// </summary>
        public static async Task TransferAsync(Guid source, BucketType sourceBucketDataType, Guid destination, BucketType destinationBucketDataType)
        {
            string sourceKey = GetKey(source, sourceBucketDataType);
            string sourceBucket = GetBucket(sourceBucketDataType);

            string destinationKey = GetKey(destination, destinationBucketDataType);
            string destinationBucket = GetBucket(destinationBucketDataType);

            // One client must reach both buckets, so the copy is allowed only when access key,
            // secret and region all match; for example Document to TemporaryDocument reads the
            // same credential settings and always passes, while Document to Software passes only
            // if both configured key pairs are equal.
            if (BucketsHaveSameCredentials(sourceBucketDataType, destinationBucketDataType))
            {
                using (var s3Client = GetS3Client(sourceBucketDataType))
                {
                    CopyObjectRequest request = new CopyObjectRequest
                    {
                        SourceBucket = sourceBucket,
                        SourceKey = sourceKey,
                        DestinationBucket = destinationBucket,
                        DestinationKey = destinationKey
                    };

                    // The source object is left in place; this is a copy, not a move.
                    await s3Client.CopyObjectAsync(request);
                }
            }
            else
            {
                Log.Error("Cannot Transfer data between two AWS S3 buckets that do not have the same credentials.");
                throw new DocumentException(DocumentException.ErrorType.NonMatchingBucketCredentials, $"Cannot transfer between bucket: {sourceBucketDataType} and bucket: {destinationBucketDataType} as credentials are different.");
            }
        }

        /// <summary>
        /// Resolves key and bucket from the Guid and deletes the object.
        /// </summary>
        public static async Task<bool> DeleteS3ObjectAsync(Guid id, BucketType bucketDataType)
        {
            Log.Information($"Deleting object {id} from bucket type: {bucketDataType}");

            string key = GetKey(id, bucketDataType);
            string bucket = GetBucket(bucketDataType);

            return await DeleteS3ObjectAsync(key, bucket, bucketDataType);
        }
        /// <summary>
        /// Reports failure through the return value rather than an exception: true only when S3
        /// answers with HTTP 200, false for any other status or an AmazonS3Exception.
        /// </summary>
        public static async Task<bool> DeleteS3ObjectAsync(string key, string bucket, BucketType bucketDataType)
        {
            Log.Information($"Deleting object {key} from bucket: {bucket}");

            bool success = true;
            DeleteObjectRequest request = new DeleteObjectRequest
            {
                BucketName = bucket,
                Key = key
            };

            try
            {
                using (var s3Client = GetS3Client(bucketDataType))
                {
                    var result = await s3Client.DeleteObjectAsync(request);
                    if (result.HttpStatusCode == HttpStatusCode.OK)
                    {
                        Log.Information($"S3 Object deletion request successful.");
                    }
                    else
                    {
                        // Non-200 responses are logged with the response metadata so the request
                        // can be traced.
                        Log.Error($"S3 Object deletion unsuccessful", result.ResponseMetadata);
                        success = false;
                    }
                }
            }
            catch (AmazonS3Exception ex)
            {
                Log.Error("S3 Object deletion un-successful", ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Resolves bucket and key from the Guid and returns the object's length in bytes.
        /// </summary>
        public static long GetS3FileSize(Guid id, BucketType bucketDataType)
        {
            string bucket = GetBucket(bucketDataType);
            string key = GetKey(id, bucketDataType);

            return GetS3FileSize(bucket, key, bucketDataType);
        }

        /// <summary>
        /// Returns -1 when S3 reports an error, so callers must treat a negative size as object not
        /// readable rather than empty.
        /// </summary>
        public static long GetS3FileSize(string bucket, string key, BucketType bucketDataType)
        {
            Log.Information($"Getting size of object with key {key} in bucket: {bucket}.");

            long fileSize = -1;
            using (var s3Client = GetS3Client(bucketDataType))
            {
                try
                {
                    // S3FileInfo queries the object's metadata from S3 rather than downloading it,
                    // and Length gives its size in bytes.
                    S3FileInfo file = new S3FileInfo(s3Client, bucket, key);
                    fileSize = file.Length;
                }
                catch (AmazonS3Exception ex)
                {
                    ServiceLocator.GlobalLogger.LogError($"Unable to get file size for S3 for object: {key} from bucket: {bucket}.", ex);
                }
            }
            return fileSize;
        }

        //private methods

        private static async Task UploadToS3Async(TransferUtilityUploadRequest request, BucketType bucketDataType)
        {
            // Shared by all four single-request upload overloads, which differ only in whether the
            // request carries a stream or a file path.
            using (var s3Client = GetS3Client(bucketDataType))
            {
                TransferUtility fileTransferUtility = new TransferUtility(s3Client);
                // The static handler is attached per request and detached in finally, so completed
                // or failed requests do not keep raising progress.
                request.UploadProgressEvent += UploadProgressEvent;
                try
                {
                    await fileTransferUtility.UploadAsync(request).ConfigureAwait(false);
                }
                catch (AmazonS3Exception ex)
                {
                    // The request object itself is formatted into the message; the original
                    // AmazonS3Exception is kept as the inner exception for details.
                    string ErrorMessage = $"Unable to transfer file to AWS S3.Request: {request} ";
                    throw new DocumentException(DocumentException.ErrorType.AWSError, ErrorMessage, ex);
                }
                finally
                {
                    request.UploadProgressEvent -= UploadProgressEvent;
                }
            }
        }
        /// <summary>
        /// Sends the stored part numbers and ETags to S3 to assemble the final object from the
        /// uploaded parts.
        /// </summary>
        private static async Task FinaliseMultipartUploadAsync(string key, string bucket, string uploadId, List<PartETag> eTags, BucketType bucketDataType)
        {
            CompleteMultipartUploadRequest request = new CompleteMultipartUploadRequest
            {
                BucketName = bucket,
                Key = key,
                UploadId = uploadId,
                PartETags = eTags
            };

            try
            {
                using (var s3Client = GetS3Client(bucketDataType))
                {
                    await s3Client.CompleteMultipartUploadAsync(request);
                }
            }
            catch (AmazonS3Exception ex)
            {
                string ErrorMessage = $"Unable to finalise multi-part upload to AWS bucket {bucket} for object with Key: {key} with UploadId: {uploadId}." +
                    $" AWS Status Code: {ex.StatusCode}; Error Code: {ex.ErrorCode}; Message: {ex.Message}.";
                throw new DocumentException(DocumentException.ErrorType.AWSError, ErrorMessage, ex);
            }
        }

        /// <summary>
        /// All bucket types share one configured region; an unrecognised type throws instead of
        /// falling back to a default.
        /// </summary>
        private static Amazon.RegionEndpoint GetAwsRegion(BucketType bucketDataType)
        {
            string region = string.Empty;

            switch (bucketDataType)
            {
                case BucketType.Document:
                case BucketType.Software:
                case BucketType.TemporaryDocument:
                    region = ServiceLocator.GlobalConfiguration.GetConfiguration("AWS_REGION");
                    break;
                default:
                    throw new System.ArgumentException($"Unknown bucket data type: {bucketDataType}");
            }
            // GetBySystemName maps the configured system name to an SDK region endpoint.
            return Amazon.RegionEndpoint.GetBySystemName(region);
        }

        /// <summary>
        /// Unlike GetAwsRegion, an unrecognised bucket type returns an empty string here instead of
        /// throwing.
        /// </summary>
        private static string GetAwsAccessKeyId(BucketType bucketDataType)
        {
            string keyId = string.Empty;

            switch (bucketDataType)
            {
                case BucketType.Document:
                case BucketType.TemporaryDocument:
                    keyId = ServiceLocator.GlobalConfiguration.GetConfiguration("AWS_DOCUMENT_ACCESS_KEY_ID");
                    break;
                case BucketType.Software:
                    keyId = ServiceLocator.GlobalConfiguration.GetConfiguration("AWS_SOFTWARE_ACCESS_KEY_ID");
                    break;
            }

            return keyId;
        }

        /// <summary>
        /// Mirrors GetAwsAccessKeyId: Document and TemporaryDocument share a secret, Software has
        /// its own, and any other value yields an empty string.
        /// </summary>
        private static string GetAwsSecretAccessKey(BucketType bucketDataType)
        {
            string secretKey = string.Empty;
            switch (bucketDataType)
            {
                case BucketType.Document:
                case BucketType.TemporaryDocument:
                    secretKey = ServiceLocator.GlobalConfiguration.GetConfiguration("AWS_DOCUMENT_SECRET_ACCESS_KEY");
                    break;
                case BucketType.Software:
                    secretKey = ServiceLocator.GlobalConfiguration.GetConfiguration("AWS_SOFTWARE_SECRET_ACCESS_KEY");
                    break;
            }

            return secretKey;
        }

        /// <summary>
        /// Every bucket type builds the same key shape, connection name then Guid, for example
        /// "Main/&lt;guid&gt;" for connection "Main"; the bucket alone separates document, software
        /// and temporary objects, and the prefix keeps objects from different databases apart
        /// within one bucket.
        /// </summary>
        public static string GetKey(Guid id, BucketType bucketType)
        {
            string key = string.Empty;
            switch (bucketType)
            {
                case BucketType.Document:
                case BucketType.Software:
                case BucketType.TemporaryDocument:
                    key = $"{ServiceLocator.DatabaseConnectionName}/{id.ToString()}";
                    break;
                default:
                    throw new System.ArgumentException($"Unknown BucketType: {bucketType}");
            }

            return key;
        }

        /// <summary>
        /// An unrecognised bucket type falls through and returns an empty bucket name rather than
        /// throwing.
        /// </summary>
        public static string GetBucket(BucketType bucketDataType)
        {
            string bucketName = string.Empty;

            switch (bucketDataType)
            {
                case BucketType.Document:
                    bucketName = ServiceLocator.GlobalConfiguration.GetConfiguration("AWS_DOCUMENT_BUCKET");
                    break;
                case BucketType.Software:
                    bucketName = ServiceLocator.GlobalConfiguration.GetConfiguration("AWS_SOFTWARE_BUCKET");
                    break;
                case BucketType.TemporaryDocument:
                    bucketName = ServiceLocator.GlobalConfiguration.GetConfiguration("AWS_TEMPORARY_DOCUMENT_BUCKET");
                    break;
            }
            return bucketName;
        }

        /// <summary>
        /// A fresh client is built on every call and each caller disposes it with a using block, so
        /// credentials and region are re-read from configuration for each operation.
        /// </summary>
        private static AmazonS3Client GetS3Client(BucketType bucketDataType)
        {
            Log.Information("Acquiring AWS S3 Client.");

            return new AmazonS3Client(GetAwsAccessKeyId(bucketDataType), GetAwsSecretAccessKey(bucketDataType), GetAwsRegion(bucketDataType));
        }

        /// <summary>
        /// PercentDone is the SDK's whole-number progress for the current upload, forwarded with a
        /// fixed resource message.
        /// </summary>
        private static void UploadProgressEvent(object sender, UploadProgressArgs e)
        {
            SendProgress(DocumentResources.UploadingDocumentCloud, e.PercentDone);
        }

        /// <summary>
        /// The null check skips raising when there are no subscribers.
        /// </summary>
        private static void SendProgress(string message, int percent)
        {
            if (ProgressFeedback != null)
            {
                ProgressFeedback(null, new PrcoessEventArgs(message, percent));
            }
        }

        // Database calls
        private static void SetS3MultipartUploadId(Guid objectId, string uploadId)
        {
            // A new row id is created for each initiation, since the previous row for the document
            // is deleted first.
            Guid id = Guid.NewGuid();

            // Clearing both tables before inserting keeps at most one upload id per document and
            // stops part ETags from an earlier attempt being included when this upload is
            // finalised.
            DirectSQLQuery query = new DirectSQLQuery(
                @"
                DELETE FROM SYS_DocumentS3Upload WHERE Document = @DocumentId;

                DELETE FROM SYS_DocumentS3UploadPart WHERE Document = @DocumentId;

                INSERT INTO SYS_DocumentS3Upload (Id, Document, UploadId) VALUES (@Id, @DocumentId, @UploadId);");

            query.Parameters.Add("@Id", id);
            query.Parameters.Add("@DocumentId", objectId);
            query.Parameters.Add("@UploadId", uploadId);
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Returns an empty string, never null, when no upload row exists, which is why callers
        /// test with IsNullOrEmpty.
        /// </summary>
        private static string GetS3MultipartUploadId(Guid docId)
        {
            Log.Information($"Attemptiong to acquire AWS S3 Multipart Upload Id for: {docId}");

            string uploadId = string.Empty;

            SQLCriteria criteria = SQLCriteria.For<DocumentS3Upload>();
            criteria.AddWhere(ModelNames.GetPropertyName<DocumentS3Upload>(x => x.Document), docId, true);
            DocumentS3Upload result = ServiceLocator.DirectSQLManager.Load<DocumentS3Upload>(criteria);

            if (result == null)
            {
                ServiceLocator.GlobalLogger.LogInfo($"No Upload Id available for document id: {docId}");
            }
            else
            {
                uploadId = result.UploadId;
            }

            return uploadId;
        }

        /// <summary>
        /// Builds the part record from the document id, part number and ETag returned by S3.
        /// </summary>
        private static void SetS3UploadPart(Guid docId, int position, string eTag)
        {
            SetS3UploadPart(new DocumentS3UploadPart()
            {
                Document = docId,
                PartNumber = position,
                ETag = eTag
            });
        }
        private static void SetS3UploadPart(DocumentS3UploadPart part)
        {
            Log.Information("Persisting DocumentS3UploadPart.");
            // S3 returns ETags wrapped in double quotes; they are stored without them and passed
            // back that way when finalising.
            part.ETag = part.ETag.Replace("\"", "");

            // Delete-then-insert on document and part number makes a retried chunk overwrite its
            // earlier ETag instead of adding a duplicate part row.
            DirectSQLQuery query = new DirectSQLQuery(
                @"
                DELETE FROM SYS_DocumentS3UploadPart WHERE Document = @DocumentId AND PartNumber = @PartNumber;

                INSERT INTO SYS_DocumentS3UploadPart (Id, Document, ETag, PartNumber) VALUES (@Id, @DocumentId, @ETag, @PartNumber);");

            query.Parameters.Add("@Id", part.Id);
            query.Parameters.Add("@DocumentId", part.Document);
            query.Parameters.Add("@ETag", part.ETag);
            query.Parameters.Add("@PartNumber", part.PartNumber);
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);

        }

        /// <summary>
        /// May return an empty list; the lack of rows is only logged here and left for the caller
        /// to act on.
        /// </summary>
        private static IList<DocumentS3UploadPart> GetDocumentS3UploadParts(Guid docId)
        {
            Log.Information($"Getting DocumentS3UploadPart for {docId}");

            var criteria = SQLCriteria.For<DocumentS3UploadPart>();
            criteria.AddWhere(ModelNames.GetPropertyName<DocumentS3UploadPart>(x => x.Document), docId, true);

            var results = ServiceLocator.DirectSQLManager.List<DocumentS3UploadPart>(criteria);

            if (results.Count == 0)
            {
                ServiceLocator.GlobalLogger.LogInfo($"No DocumentS3UploadParts available for document id: {docId}");
            }

            return results;
        }

        /// <summary>
        /// Converts stored part rows into the SDK's PartETag pairs; an empty list leads
        /// FinaliseMultipartUploadAsync to throw NoETagsAvailable.
        /// </summary>
        private static List<PartETag> GetETags(Guid docId)
        {
            Log.Information($"Acquiring ETags for Document: {docId}");

            List<PartETag> eTags = new List<PartETag>();

            var docParts = GetDocumentS3UploadParts(docId);
            if (docParts.Count > 0)
            {
                eTags = docParts.Select(part => new PartETag() { ETag = part.ETag, PartNumber = part.PartNumber }).ToList();
            }
            else
            {
                Log.Information("No ETags could be found in the database.");
            }

            return eTags;
        }

        /// <summary>
        /// All three settings must match because a single client, built from the source type's
        /// settings, performs the copy; region endpoints are compared as the SDK's endpoint
        /// objects.
        /// </summary>
        private static bool BucketsHaveSameCredentials(BucketType sourceBucketDataType, BucketType destinationBucketDataType)
        {
            return GetAwsAccessKeyId(sourceBucketDataType) == GetAwsAccessKeyId(destinationBucketDataType) &&
                GetAwsSecretAccessKey(sourceBucketDataType) == GetAwsSecretAccessKey(destinationBucketDataType) &&
                GetAwsRegion(sourceBucketDataType) == GetAwsRegion(destinationBucketDataType);
        }
    }
}
