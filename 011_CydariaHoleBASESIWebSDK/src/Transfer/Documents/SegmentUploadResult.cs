namespace Cydaria.HoleBASESI.Web.SDK.Transfer.Documents
{
    using System.Linq;

    /// <summary>
    /// The SegmentUploadResult class is a wrapper for information about a data chunk uploaded in the context of a DocumentUploadResult operation.
    /// The SegmentUploadResult contains information detailing the start, length and checksum of a chunk of a file that will be uploaded in an operation.
    /// </summary>
    public class SegmentUploadResult
    {
        /// <summary>
        /// Gets or sets the start (in bytes) of the segment (chunk) of a document being uploaded.
        /// </summary>
        public long Start { get; set; }

        /// <summary>
        /// Gets or sets the length (in bytes) of the segment (chunk) of a document being uploaded.
        /// </summary>
        public long Length { get; set; }

        /// <summary>
        /// Gets the end (or tail) location (in bytes) of the segment (that is, where does this chunk finish in a continous flow of byte data).
        /// </summary>
        public long End { get { return this.Start + this.Length; } }

        /// <summary>
        /// Gets or sets the expected checksum (normally MD5) for the segment.
        /// </summary>
        public string ExpectedChecksum { get; set; }

        /// <summary>
        /// Gets or sets the server checksum (normally MD5) as returned from the Web API.
        /// </summary>
        public string ServerChecksum { get; set; }

        /// <summary>
        /// Gets or sets the upload success value.
        /// </summary>
        public bool Success { get; set; }
    }
}
