namespace Cydaria.HoleBASESI.Web.SDK.Transfer.Documents
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;

    using Cydaria.HoleBASESI.Web.Model.Documents;
    using Cydaria.HoleBASESI.Web.Model.Transfer;
    using Cydaria.HoleBASESI.Web.SDK;
    using Cydaria.HoleBASESI.Web.SDK.Common;
    using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
    using Cydaria.HoleBASESI.Web.SDK.Common.Logging;
    using Cydaria.HoleBASESI.Web.SDK.OAuth;

    using Newtonsoft.Json;

    /// <summary>
    /// The DocumentUploader class provides a method to transfer files to the Web API. 
    /// Files should typically be Project Document Files which will subsequently undergo import for 
    /// documents into Projects. The DocumentUploader class also provides event notification to allow the user to 
    /// monitor the progress of an upload as chunks are sent to the server.
    /// </summary>
    /// <example>
    /// <para>This is an example of how to upload documents and monitor the progress of their upload.</para>
    /// <code source="Examples\ExampleDocumentUpload.cs"/>
    /// </example>
    public class DocumentUploader
    {
        /// <summary>
        /// The request for document upload.
        /// </summary>
        private const string UPLOAD_REQUEST_PATH = "/api/transfer/documents/upload";

        /// <summary>
        /// The document segment URL.
        /// </summary>
        private const string UPLOAD_SEGMENT_URL = "/api/transfer/documents/{0}/Upload/{1}/{2}/{3}";
        
        /// <summary>
        /// The finalise path has a leading slash, but the initialise path below does not.
        /// </summary>
        private const string PATH_IMPORT_FINALISE = "/api/transfer/documents/{0}/Upload/Finalise";

        private const string PATH_IMPORT_INITIALISE = "api/transfer/documents/{0}/Upload/Initialise";

        /// <summary>
        /// The content-type for the web service responses (when Accept: header).
        /// </summary>
        private const string HEADER_ACCEPT = "accept";

        /// <summary>
        /// The JSON response content type.
        /// </summary>
        private const string HEAD_ACCEPT_XML = "application/json";
        
        /// <summary>
        /// The maximum size of a data segment.
        /// </summary>
        private const int DEFAULT_SEGMENT_SIZE = 1024 * 1024;

        /// <summary>
        /// The default chunk size is 5MB.
        /// </summary>
        private readonly int AWS_CHUNK_SIZE = 5 * (int)Math.Pow(2.0, 20.0);

        /// <summary>
        /// Gets or sets the progress changed callback.
        /// </summary>
        /// <value>
        /// The progress changed callback.
        /// </value>
        public event EventHandler<DocumentUploadProgressChangedEventArgs> UploadProgressChanged = (s, arg) => { };
        
        /// <summary>
        /// Uploads a file to the server given a local file path and name to use for the uploaded file.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="name">The name to save the file.</param>
        /// <returns>
        ///   An instance of a DocumentUploadResult containing information relating to the document upload.
        /// </returns>
        /// <example>
        /// <code source="Examples\ExampleDocumentUpload.cs"/>
        /// </example>
        public async Task<DocumentUploadResult> UploadFileAsync(string path, string name)
        {
            // Request validation throws on a missing file or a blank name before any upload
            // starts. Later failures are reported through the Status of the result instead.
            DocumentUploadRequestResponse requestResponse = await RequestUploadAsync(path, name);
            return await UploadFileAsync(requestResponse, path);
        }
        
        /// <summary>
        /// Requests the upload.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="name">The name.</param>
        /// <returns>
        /// An instance of a <see cref="DocumentUploadRequestResponse"/> containing the results of a document upload request.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">name</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">name</exception>
        private async Task<DocumentUploadRequestResponse> RequestUploadAsync(string path, string name)
        {
            // The file is checked before the name, so a missing file reports FileNotFoundException
            // even when the name is also null.
            ThrowIfFileMissing(path);

            // A null name and a whitespace name are kept as separate checks so that callers get
            // different exception types.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentOutOfRangeException("name");
            }

            // The body carries the name and the current file length. The upload later sends the
            // length measured again, so a file that changes in between can disagree with the
            // request.
            return await Http.GetDeserializedResponseAsync<DocumentUploadRequestResponse>(
                CydariaSDK.WebAPIURL,
                UPLOAD_REQUEST_PATH,
                HttpVerb.Post,
                CydariaSDK.AccessCredentials,
                GetUploadRequest(path, name)
                );
        }

        /// <summary>
        /// Uploads the file given a request for document upload and a file path (local) to find the data to upload.
        /// </summary>
        /// <param name="requestResponse">The request response (providing an instance of a document upload request response).</param>
        /// <param name="path">The path.</param>
        /// <returns>
        ///   An instance of a DocumentUploadResult containing information relating to the document upload.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// requestResponse
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// requestResponse - The Request Response either does not contain a value indicating a successful request, OR there is no Document ID.
        /// </exception>
        private async Task<DocumentUploadResult> UploadFileAsync(DocumentUploadRequestResponse requestResponse, string path)
        {
            // This throws on an unsuccessful response or a missing DocumentId. The later Success
            // and HasValue branches therefore only set statuses when this check has passed.
            ThrowIfRequestResponseInvalid(requestResponse);
            
            var uploadResult = new DocumentUploadResult();
            // The file can vanish after RequestUploadAsync checked it, so its absence is reported
            // as SourceFileMissing instead of throwing.
            if (File.Exists(path))
            {
                uploadResult.RequestResponse = requestResponse;
                if (uploadResult.RequestResponse.Success)
                {
                    var initialiseUploadSuccess = uploadResult.RequestResponse.DocumentId.HasValue;
                    if (initialiseUploadSuccess)
                    {
                        // Initialise failures are logged and turned into false, which maps to
                        // InitiateMultipartUploadFailed.
                        initialiseUploadSuccess = await InitialiseUploadAsync(uploadResult.RequestResponse.DocumentId.Value);
                    }

                    if (initialiseUploadSuccess)
                    {
                        // AWS_CHUNK_SIZE, 5 × 2^20 = 5,242,880 bytes, overrides the 1 MiB default
                        // segment size.
                        uploadResult.Segments = await UploadFileAsync(
                            CydariaSDK.WebAPIURL,
                            path,
                            requestResponse, AWS_CHUNK_SIZE
                        );

                        // Check that all segments were uploaded successfully
                        if (uploadResult.Segments.All(segment => segment.Success))
                        {
                            // segments were successfully uploaded
                            uploadResult.FinalisationResult = await FinaliseUploadAsync(requestResponse.DocumentId.Value);

                            // A null finalisation response is treated the same as Stored being
                            // false.
                            if (uploadResult.FinalisationResult != null && uploadResult.FinalisationResult.Stored)
                            {
                                uploadResult.Status = DocumentUploadStatus.Success;
                            }
                            else
                            {
                                uploadResult.Status = DocumentUploadStatus.FinalisationError;
                            }
                        }
                        else
                        {
                            // Finalise is skipped when any segment checksum differs, including
                            // segments where sending failed and the server checksum is null.
                            uploadResult.Status = DocumentUploadStatus.SegmentMismatch;
                        }
                    }
                    else
                    {
                        uploadResult.Status = DocumentUploadStatus.InitiateMultipartUploadFailed;
                    }
                }
                else
                {
                    uploadResult.Status = DocumentUploadStatus.UploadRequestFailed;
                }
            }
            else
            {
                uploadResult.Status = DocumentUploadStatus.SourceFileMissing;
            }

            return uploadResult;
        }

        /// <summary>
        /// Performs initialisation of a document for upload with the given document ID.
        /// </summary>
        /// <param name="docId">The document ID.</param>
        /// <returns>
        ///   <c>true</c> if the initialisation function validates the provided document and signals that the upload process can begin; otherwise, <c>false</c>.
        /// </returns>
        private async Task<bool> InitialiseUploadAsync(Guid docId)
        {
            // Any exception, including HTTP errors, is caught here and turned into false rather
            // than propagated.
            bool success = true;
            try
            {
                string path = string.Format(PATH_IMPORT_INITIALISE, docId);

                await Http.GetStringResponseAsync(
                    CydariaSDK.WebAPIURL,
                    path,
                    HttpVerb.Post,
                    CydariaSDK.AccessCredentials
                ).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Log.LogError(string.Format("Unable to initialise upload for Id {0}", docId), e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Finalises the upload process by asking the Web API to perform cleanup and finalisation operations.
        /// </summary>
        /// <param name="documentId">The document identifier.</param>
        /// <returns>A <see cref="DocumentFinalisationResult" /> indicating the results of the operation.</returns>
        private async Task<DocumentFinalisationResult> FinaliseUploadAsync(Guid documentId)
        {
            var path = string.Format(PATH_IMPORT_FINALISE, documentId);

            return await Http.GetDeserializedResponseAsync<DocumentFinalisationResult>(
                CydariaSDK.WebAPIURL,
                path,
                HttpVerb.Post,
                CydariaSDK.AccessCredentials
                );
        }

        /// <summary>
        /// Uploads the target file to the specified URL (hosting a web service instance).
        /// The provided document contains URL parameters to inform the web service instance about the 
        /// upload progress, and parameters can rely on the processing requirements of the Web Service.
        /// </summary>
        /// <param name="host">The server address.</param>
        /// <param name="path">The path to the local file.</param>
        /// <param name="document">The document.</param>
        /// <param name="segmentSize">Size of the segment.</param>
        /// <returns>
        ///   The results of each uploaded segment.
        /// </returns>
        private async Task<IEnumerable<SegmentUploadResult>> UploadFileAsync(
          string host,
          string path,
          DocumentUploadRequestResponse document,
          int segmentSize = DEFAULT_SEGMENT_SIZE)
        {
            // The length is read once at the start, so it is the total sent in every segment URL.
            var fileInfo = new FileInfo(path);
            var fileLength = fileInfo.Length;
            var segments = new List<SegmentUploadResult>();

            SegmentUploadResult segment = null;
            long startByte = 0, targetByte = 0;
            var segmentUrl = default(string);
            // The buffer is sized to a full segment. For a file smaller than one segment, it is
            // shrunk on the first pass.
            var buffer = new byte[segmentSize];
            // Part numbers start at 1 and go up by one per segment.
            int awsS3PartPosition = 1;

            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                int currentSegmentLength = 0;
                // An empty file runs no iterations, so the segment list is empty and All() reports
                // success.
                while (targetByte < fileLength)
                {
                    // Example with a 12 MiB file and 5 MiB segments: parts of 5, 5 and 2 MiB,
                    // ending at byte offsets 5,242,880, 10,485,760 and 12,582,912.
                    targetByte = Math.Min(startByte + segmentSize, fileLength);
                    currentSegmentLength = (int)(targetByte - startByte);

                    stream.Seek(startByte, SeekOrigin.Begin);
                    // The return value of Read is not checked. The code assumes a FileStream fills
                    // the requested count.
                    stream.Read(buffer, 0, currentSegmentLength);

                    // The URL holds the document id, the total file length, the part number and
                    // this segment's length. The full URL, including the host, is then passed to
                    // Http together with WebAPIURL.
                    segmentUrl = host + string.Format(UPLOAD_SEGMENT_URL, new object[] { document.DocumentId.Value, fileLength, awsS3PartPosition, currentSegmentLength });

                    // more efficient to just reset the buffer size after the last byte is read
                    if (buffer.Length > currentSegmentLength) Array.Resize(ref buffer, currentSegmentLength);

                    // The hash covers the whole buffer, which matches the segment only because the
                    // buffer was resized for a short final part.
                    string expectedChecksum = GetChecksum(buffer);

                    bool checksumsMatch = false;

                    string returnedChecksum;

                    returnedChecksum = await SendDataAsync(segmentUrl, buffer);
                    // The comparison is ordinal and case-sensitive against the uppercase hex form,
                    // and a null server checksum gives false.
                    checksumsMatch = expectedChecksum.Equals(returnedChecksum);

                    segment = new SegmentUploadResult()
                    {
                        Start = startByte,
                        Length = currentSegmentLength,
                        ExpectedChecksum = expectedChecksum,
                        ServerChecksum = returnedChecksum,
                        Success = checksumsMatch
                    };

                    segments.Add(segment);

                    // This is raised once per segment, after the segment is recorded, whether or
                    // not the segment succeeded.
                    UploadProgressChanged(this, new DocumentUploadProgressChangedEventArgs(document, fileLength, segment));

                    startByte = targetByte;
                    awsS3PartPosition++;
                }
            }

            return segments;
        }

        /// <summary>
        ///   Throws if file missing.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <exception cref="System.IO.FileNotFoundException">File not found.</exception>
        private static void ThrowIfFileMissing(string path)
        {
            // A null or whitespace path is reported as FileNotFoundException, not as an argument
            // exception.
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                throw new FileNotFoundException("File not found.", path);
            }
        }

        /// <summary>
        /// Gets the upload request.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="name">The name.</param>
        /// <returns>
        ///   A string containing the document upload request.
        /// </returns>
        private static string GetUploadRequest(string path, string name)
        {
            return JsonConvert.SerializeObject(
                new DocumentUploadOptions()
                {
                    Name = name,
                    Length = new FileInfo(path).Length,
                });
        }

        /// <summary>
        ///   Tries the get checksum.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="checksum">The checksum.</param>
        /// <returns>
        ///   <c>true</c> if a cheksum can be computed, else <c>false</c>.
        /// </returns>
        private static bool TryGetChecksum(string path, out string checksum)
        {
            // Only IOException is caught, so other exceptions still propagate from here.
            checksum = null;
            if (File.Exists(path))
            {
                try
                {
                    using (var fs = File.OpenRead(path))
                    {
                        // The delegate returns the open stream, and disposal is left to the using
                        // block.
                        checksum = Checksum.Compute(() => fs);
                    }
                }
                catch (IOException)
                {
                    return false;
                }
            }

            return checksum != null;
        }

        /// <summary>
        ///   Throws if request response invalid.
        /// </summary>
        /// <param name="requestResponse">The request response.</param>
        /// <exception cref="System.ArgumentException">
        ///   requestResponse instance does not indicate a successful request status
        /// </exception>
        private static void ThrowIfRequestResponseInvalid(DocumentUploadRequestResponse requestResponse)
        {
            if (requestResponse == null)
            {
                throw new ArgumentNullException("requestResponse");
            }

            if (!requestResponse.Success)
            {
                throw new ArgumentException("requestResponse instance does not indicate a successful request status");
            }

            if (!requestResponse.DocumentId.HasValue)
            {
                throw new ArgumentException("requestResponse instance does not have a document identifier.");
            }
        }

        /// <summary>
        /// Gets the checksum value for a given document.
        /// </summary>
        /// <param name="data">A byte set of data.</param>
        /// <returns>
        ///   A checksum.
        /// </returns>
        private static string GetChecksum(byte[] data)
        {
            return Checksum.Compute(data);
        }

        private static string GetReturnedChecksum(byte[] response)
        {
            // This decodes with the system ANSI code page rather than explicitly as UTF-8.
            var streamResponse = Encoding.Default.GetString(response);
            var data = JsonConvert.DeserializeObject<FileTransferResult>(streamResponse);

            return data.Checksum;
        }

        /// <summary>
        /// Sends the document transfer data.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="data">The data.</param>
        /// <returns>
        /// Checksum value (if any) or <c>null</c>.
        /// </returns>
        private async Task<string> SendDataAsync(string url, byte[] data)
        {
            string checksum = null;

            try
            {
                var result = await Http.GetDeserializedResponseAsync<FileTransferResult>(
                   CydariaSDK.WebAPIURL,
                   url,
                   HttpVerb.Post,
                   CydariaSDK.AccessCredentials,
                   data
                   );

                // A null result here would raise NullReferenceException, which the catch below
                // logs, leaving the checksum null.
                checksum = result.Checksum;
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed. The caller sees a null checksum, which marks
                // the segment as failed.
                Log.LogError(string.Format("Error sending Temporary Document data to: {0}", url),  e);
            }

            return checksum;
        }
    }
}
