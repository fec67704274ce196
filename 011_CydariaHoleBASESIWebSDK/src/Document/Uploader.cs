/*
 * Creates a Document record on the Web API and then sends a file, byte array or stream to it in
 * numbered chunks. UploadAsync persists the record first and passes the options' Id to the path
 * overload. That overload and the byte overload each wrap their data in a stream and hand it to
 * the stream overload. The stream overload calls the init endpoint, writes every chunk, retries
 * those flagged by the server or by a checksum mismatch, and then either finalises or, on any
 * failure, aborts and throws. Each chunk attempt raises UploadProgressChanged with the file length
 * and that chunk's result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model.Documents;
using Cydaria.HoleBASESI.Web.Model.Transfer;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Exceptions;
using Cydaria.HoleBASESI.Web.SDK.Common.Logging;
using Cydaria.HoleBASESI.Web.SDK.Transfer.Documents;
using Cydaria.HoleBASESI.Web.SDK.Common.JSON;
using HttpClient = System.Net.Http.HttpClient;
using MultipartFormDataContent = System.Net.Http.MultipartFormDataContent;

using Cydaria.HoleBASESI.Web.SDK.Common.Communication;

namespace Cydaria.HoleBASESI.Web.SDK.Document
{
    public class Uploader
    {
        #region Constants
        private const string PERSIST_DOC_PATH = "/api/document";
        private const string PERSIST_DOC_EXTENDED_PATH = "/api/document/extended";
        private const string INIT_UPLOAD_PATH = "/api/document/{0}/Upload";
        private const string UPLOAD_PART_PATH = "/api/document/{0}/Upload/{1}/{2}";
        private const string UPLOAD_FINALISE_PATH= "/api/document/{0}/Upload/Finalise";
        private const string UPLOAD_ABORT_PATH = "/api/document/{0}/Upload/Abort";
        private const string TRANSFER_TEMP_PATH = "/api/document/{0}/AttachTemporary/{1}";
        private const string HEADER_ACCEPT = "accept";
        private const string HEAD_ACCEPT_XML = "application/json";
        /// <summary>
        /// One mebibyte (1,048,576 bytes), the default segment size for the WriteChunks overloads
        /// when none is passed.
        /// </summary>
        private const int DEFAULT_SEGMENT_SIZE = 1048576;
        #endregion

        /// <summary>
        /// 5 × 2^20 = 5,242,880 bytes, the chunk size the upload path actually uses; a
        /// 12,582,912-byte file goes up as chunks of 5,242,880, 5,242,880 and 2,097,152 bytes.
        /// </summary>
        private readonly int AWS_CHUNK_SIZE = (5 * (int)Math.Pow(2, 20));

        /// <summary>
        /// Starts with an empty delegate so it can be invoked without a null check when nobody has
        /// subscribed; it fires after every chunk attempt, retries included, so one chunk can be
        /// reported more than once.
        /// </summary>
        public event EventHandler<UploadProgressChangedEventArgs> UploadProgressChanged = delegate { };

        /// <summary>
        /// Upload a file to the Web API.
        /// </summary>
        /// <param name="path">Path of file to upload, upload fails when file is not found.</param>
        /// <param name="options">Options to assign to the uploaded document.</param>
        /// <returns></returns>
        public async Task UploadAsync(string path, DocumentOptions options)
        {
            Log.LogInfo("Creating Document for File: " + path);
            // The Document record must exist before any chunk is sent, because every upload
            // endpoint is keyed by the same Id; the file is then tied to options.Id, not to an Id
            // from the persist response.
            var docPersistResult = await PersistDocumentAsync(options).ConfigureAwait(false);

            if (docPersistResult.Success)
            {
                try
                {
                    // Only HttpException is caught and logged here; a FileNotFoundException for a
                    // missing path passes straight through.
                    await UploadFileAsync(path, options.Id);
                }
                catch (HttpException ex)
                {
                    Log.LogError("Unable to upload file.");
                    throw ex;
                }
            }
            else
            {
                Log.LogError("Unable to persist Document.");
                // A persist response with Success false stops the upload before any file data is
                // read.
                throw new HttpException("Unable to persist Document.", null);
            }
        }

        /// <summary>
        /// Persists the document only.
        /// </summary>
        /// <param name="options">Options to be persisted with the document.</param>
        /// <returns></returns>
        public async Task<DocumentUploadRequestResponse> PersistDocumentAsync(DocumentOptions options)
        {
            // Metadata options go to the extended endpoint and plain options to the basic one;
            // both are POSTed with the options serialized as JSON.
            var url = (options is DocumentMetadataOptions) ?
                string.Format(CydariaSDK.WebAPIURL + PERSIST_DOC_EXTENDED_PATH) :
                string.Format(CydariaSDK.WebAPIURL + PERSIST_DOC_PATH);
            return await InitiateUploadRequest(options, url).ConfigureAwait(false);
        }

        /// <summary>
        /// Upload a file to the Web API.
        /// </summary>
        /// <param name="data">The data to upload.</param>
        /// <param name="docId">Id of the Document to associate the file with.</param>
        /// <returns></returns>
        public async Task UploadFileAsync(byte[] data, Guid docId)
        {
            Log.LogInfo(string.Format("Uploading data of length {0} for Document: {1}", data.Length, docId));
            // An empty array is rejected here rather than reaching the chunk loop, which for a
            // zero-length stream would write no chunks at all.
            if (data.Length == 0)
            {
                Log.LogError("No data to upload.");
                throw new ArgumentException("Invalid data to be uploaded. Data is empty.");
            }

            // The MemoryStream is disposed once the stream overload has finished, whether it
            // succeeds or throws.
            using (var stream = new MemoryStream(data))
            {
                await UploadFileAsync(stream, docId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Upload a file to the Web API.
        /// </summary>
        /// <param name="path">Path of file to upload, upload fails when file is not found.</param>
        /// <param name="docId">Id of the Document to associate the file with.</param>
        /// <returns></returns>
        public async Task UploadFileAsync(string path, Guid docId)
        {
            Log.LogInfo(string.Format("Uploading file from: {0} for Document: {1}", path, docId));
            // Null, blank and missing paths all raise FileNotFoundException before any request is
            // made.
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                Log.LogError("File can't be found.");
                throw new FileNotFoundException("File not found.", path);
            }

            // Opened read-only and closed when the upload finishes or throws.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                await UploadFileAsync(stream, docId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Upload a stream to the Web API.
        /// </summary>
        /// <param name="stream">The stream to upload.</param>
        /// <param name="docId">Id of the Document to associate the file with.</param>
        /// <returns></returns>
        public async Task UploadFileAsync(Stream stream, Guid docId)
        {

            Log.LogInfo(string.Format("Uploading file from stream for Document: {0}", docId));
            // A null stream is rejected; a non-null one must also report Length and allow Seek,
            // because chunks are read by absolute offset and re-read on retry.
            if (stream == null)
            {
                Log.LogError("Stream is null.");
                throw new ArgumentException("Invalid data to be uploaded. Stream is null.");
            }

            string url = string.Format(CydariaSDK.WebAPIURL + INIT_UPLOAD_PATH, docId);
            Log.LogInfo("Initialising upload.");
            var fltResult = new FileTransferResult();
            try
            {
                // Tells the server an upload is starting for this Document; an HttpException here
                // stops the method before any chunk is written and without an abort call.
                await Http.GetDeserializedResponseAsync<FileTransferResult>(CydariaSDK.WebAPIURL, url, HttpVerb.Get, CydariaSDK.AccessCredentials).ConfigureAwait(false);
                Log.LogInfo("Upload initialised successfully.");
            }
            catch (HttpException e)
            {
                Log.LogError("Unable to initialise upload.", e);
                throw e;
            }
            
            // The upload counts as good only when every chunk result, after retries, reports
            // Success; one failed chunk leads to the abort branch below.
            var success = (await WriteChunks(CydariaSDK.WebAPIURL, stream, docId, 2, AWS_CHUNK_SIZE).ConfigureAwait(false)).All(res => res.Success);

            if (success)
            {
                Log.LogInfo("Chunks uploaded successfully.");
                try
                {
                    // Finalisation is only attempted when every chunk succeeded; an HttpException
                    // or a false Status from it is treated like a chunk failure and also leads to
                    // the abort.
                    success = await FinaliseUploadAsync(docId).ConfigureAwait(false);
                }
                catch (HttpException e)
                {
                    Log.LogError("Finalisation of upload failed.", e);
                    success = false;
                }
            }

            // Every failure ends in an exception: after a successful abort a generic HttpException
            // is thrown, and if the abort itself fails, its HttpException is thrown instead.
            if (!success)
            {
                Log.LogInfo("File upload was unsuccessful.");

                try
                {
                    await AbortUploadAsync(docId).ConfigureAwait(false);
                    Log.LogInfo("File upload failed and was successfully aborted.");
                }
                catch (HttpException e)
                {
                    Log.LogError("Unable to abort upload.", e);
                    throw e;
                }
                throw new HttpException("File Upload failed.", null);
            }
        }

        /// <summary>
        /// Transfers temporary Document content to Document record
        /// </summary>
        /// <param name="temporaryDocId">Identifier of Temporary Document</param>
        /// <param name="docId">Identifier of Actual Document</param>
        /// <returns>Whether the operation was successful.</returns>
        public async Task<bool> TransferTemporaryDocument(Guid temporaryDocId, Guid docId)
        {
            // The real Document's Id fills the first slot and the temporary one's Id the second;
            // the boolean returned is the response's Status.
            string url = string.Format(TRANSFER_TEMP_PATH, docId, temporaryDocId);
            var result = await Http.GetDeserializedResponseAsync<FileTransferResult>(CydariaSDK.WebAPIURL, url, HttpVerb.Get, CydariaSDK.AccessCredentials).ConfigureAwait(false);
            return result.Status;
        }

        private async Task<DocumentUploadRequestResponse> InitiateUploadRequest(
            DocumentOptions options,
            string url)
        {
            // POSTs the options, serialized with the SDK's JSONSerialization, and returns the
            // server's response unchanged so the caller can check Success.
            var initResponse = await Http.GetDeserializedResponseAsync<DocumentUploadRequestResponse>(
                CydariaSDK.WebAPIURL,
                url,
                HttpVerb.Post,
                CydariaSDK.AccessCredentials,
                JSONSerialization.SerializeObject(options)
            ).ConfigureAwait(false); // pre-persist Document record

            return initResponse;
        }
        

        #region Chunk Uploading
        /// <summary>
        /// Runs one full pass over the stream, then up to attempts further passes that resend only
        /// the chunks flagged Retry. Each retry updates the same ChunkUploadResult object held in
        /// the list, so the returned list shows the latest attempt for every chunk.
        /// </summary>
        private async Task<List<ChunkUploadResult>> WriteChunks(string host, Stream stream, Guid docId, int attempts = 2, int segmentSize = DEFAULT_SEGMENT_SIZE)
        {
            Log.LogInfo("Beginning to write chunks.");
            // firstly write all chunks without attempting retries
            List<ChunkUploadResult> results = await WriteChunks(CydariaSDK.WebAPIURL, stream, docId, AWS_CHUNK_SIZE);
            bool failed = false;
            // A chunk that failed without asking for a retry makes the whole upload fail, so no
            // retry pass is run.
            if (results.Any(res => !res.Success && !res.Retry))
            {
                failed = true;
            }

            // now retry with the double loop
            int attempt = 0;
            // With the value 2 passed in, a chunk can be sent at most three times: once in the
            // first pass and once in each retry pass.
            while (attempt < attempts && !failed)
            {
                var failedResults = results.Where(res => res.Retry).ToList();
                // Stops early when no chunk is flagged for retry.
                if (!failedResults.Any())
                {
                    break;
                }

                foreach (var failedResult in failedResults)
                {
                    Log.LogInfo("Retrying to upload failed chunk.");
                    await WriteChunk(stream, docId, failedResult);
                    // A retried chunk that now fails with no retry flag ends all retrying; the
                    // chunks not yet resent keep their earlier results.
                    if (!failedResult.Success && !failedResult.Retry)
                    {
                        failed = true;
                        break;
                    }
                }

                // Chunks still flagged for retry after the last pass are returned as they stand
                // for the caller to judge.
                attempt++;
            }
            return results;
        }

        /// <summary>
        /// Splits the stream into consecutive segments from byte 0 and uploads each in order with a
        /// 1-based Position. For a 12,582,912-byte stream and 5,242,880-byte segments the loop runs
        /// three times, starting at 0, 5,242,880 and 10,485,760.
        /// </summary>
        private async Task<List<ChunkUploadResult>> WriteChunks(
            string host,
            Stream stream,
            Guid docId,
            int segmentSize = DEFAULT_SEGMENT_SIZE)
        {
            List<ChunkUploadResult> results = new List<ChunkUploadResult>();

            long fileLength = stream.Length;

            long startByte = 0;
            long targetByte = 0;
            var buffer = new byte[segmentSize];

            int bytesToWrite = 0;

            int currentChunk = 0;
            while (targetByte < fileLength)
            {
                currentChunk++;

                // Clamps the end of the last segment to the stream length, which also makes the
                // loop condition false after that segment.
                targetByte = Math.Min(startByte + segmentSize, fileLength);

                bytesToWrite = (int)(targetByte - startByte);

                // Seeks to the chunk's start every time instead of relying on the stream's current
                // position.
                stream.Seek(startByte, SeekOrigin.Begin);
                stream.Read(buffer, 0, bytesToWrite);
                // Only the final, shorter segment can trigger this resize; it makes the buffer
                // sent exactly the chunk length, which the checksum and the Length in the URL both
                // depend on.
                if (buffer.Length > bytesToWrite)
                {
                    Array.Resize(ref buffer, bytesToWrite);
                }

                var result = new ChunkUploadResult
                {
                    Start = startByte,
                    Length = bytesToWrite,
                    Position = currentChunk
                };
                // Awaited one chunk at a time, so chunks are sent strictly in sequence.
                await WriteChunk(docId, buffer, result);
                UploadProgressChanged(this, new UploadProgressChangedEventArgs(fileLength, result));
                startByte = targetByte;

                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// Re-reads a chunk from the stream using the Start and Length recorded in its earlier
        /// result, resends it and raises progress again, updating and returning that same result
        /// object.
        /// </summary>
        private async Task<ChunkUploadResult> WriteChunk(Stream stream, Guid docId, ChunkUploadResult previousResult)
        {
            long fileLength = stream.Length;

            var buffer = new byte[previousResult.Length];
            stream.Seek(previousResult.Start, SeekOrigin.Begin);
            stream.Read(buffer, 0, Convert.ToInt32(previousResult.Length));

            await WriteChunk(docId, buffer, previousResult);
            UploadProgressChanged(this, new UploadProgressChangedEventArgs(fileLength, previousResult));
            return previousResult;
        }

        private async Task<ChunkUploadResult> WriteChunk(Guid docId, byte[] buffer, ChunkUploadResult result)
        {
            // The URL carries the Document Id, the chunk's 1-based Position and its byte Length;
            // the raw bytes form the request body.
            var url = CydariaSDK.WebAPIURL + string.Format(UPLOAD_PART_PATH, docId, result.Position, result.Length);

            FileTransferResult transferResult = null;
            try
            {
                Log.LogInfo("Uploading chunk to WebAPI.");
                transferResult = await Http.GetDeserializedResponseAsync<FileTransferResult>(CydariaSDK.WebAPIURL, url,
                    HttpVerb.Post, CydariaSDK.AccessCredentials, buffer);
            }
            catch (HttpException<FileTransferResult> ex)
            {
                // The error response still carries a FileTransferResult, which is checked below,
                // so its Retry flag and checksum can override the false values set here.
                Log.LogError("Chunk upload failed. Reading response", ex);
                transferResult = ex.Content;
                result.Success = false;
                result.Retry = false;
            }
            catch (Exception e)
            {
                // Any other exception leaves transferResult null, so the chunk stays marked failed
                // with no retry.
                Log.LogError("Unable to upload chunk.", e);
                result.Success = false;
                result.Retry = false;
            }

            if (transferResult != null)
            {
                // The checksum of the bytes sent is compared with the Checksum the server
                // returned.
                bool isValidChecksum = GetChecksum(buffer, Convert.ToBase64String) == transferResult.Checksum;

                // A retry is requested when the server asks for one or the checksums differ;
                // success needs both a matching checksum and a true Status.
                result.Retry = transferResult.Retry ? transferResult.Retry : !isValidChecksum;
                result.Success = isValidChecksum && transferResult.Status;
            }

            return result;
        }

        private string GetChecksum(byte[] data, Func<byte[], string> checksumFunc)
        {
            // Delegates to Checksum.Compute; the caller supplies Convert.ToBase64String so the
            // result is a string comparable with the server's Checksum.
            return Checksum.Compute(data, checksumFunc);
        }

        #endregion

        /// <summary>
        /// Finalises the upload, attaching the file to the relevant Document object and updating configured fields.
        /// </summary>
        /// <param name="docId">Document Id to finalise upload for.</param>
        private async Task<bool> FinaliseUploadAsync(Guid docId)
        {
            Log.LogInfo("Finalising upload.");
            string url = string.Format(UPLOAD_FINALISE_PATH, docId);
            // Returns the Status from the response; a false value sends the caller into the abort
            // path.
            return (await Http.GetDeserializedResponseAsync<FileTransferResult>(CydariaSDK.WebAPIURL, url, HttpVerb.Get, CydariaSDK.AccessCredentials)).Status;
        }

        /// <summary>
        /// Aborts the upload, removing the chunks uploaded and calling abort on all active file uploads.
        /// </summary>
        /// <param name="docId">Document Id to abort upload for.</param>
        private async Task<bool> AbortUploadAsync(Guid docId)
        {
            Log.LogInfo("Aborting upload.");
            string url = string.Format(UPLOAD_ABORT_PATH, docId);
            // Returns the response's Status, which the caller does not use; only an HttpException
            // from this call changes what the caller throws.
            return (await Http.GetDeserializedResponseAsync<FileTransferResult>(CydariaSDK.WebAPIURL, url, HttpVerb.Get, CydariaSDK.AccessCredentials)).Status;
        }
    }
}
