using System;

namespace Cydaria.HoleBASESI.Web.Model.Documents
{
    /// <summary>
    /// Asks the server for a new document to upload a file of the given length into.
    /// </summary>
    public class DocumentUploadOptions
    {
        public string Name { get; set; }

        public long Length { get; set; }
    }

    /// <summary>
    /// The server's answer to an upload request or a Document persist: whether it was accepted,
    /// and the id of the document to send the file to.
    /// </summary>
    public class DocumentUploadRequestResponse
    {
        public bool Success { get; set; }

        public Guid? DocumentId { get; set; }
    }

    /// <summary>
    /// Stored is true once the server has joined the uploaded parts into the document's file.
    /// </summary>
    public class DocumentFinalisationResult
    {
        public bool Stored { get; set; }
    }

    public enum DocumentUploadStatus
    {
        Success,
        SourceFileMissing,
        UploadRequestFailed,
        InitiateMultipartUploadFailed,
        SegmentMismatch,
        FinalisationError
    }
}
