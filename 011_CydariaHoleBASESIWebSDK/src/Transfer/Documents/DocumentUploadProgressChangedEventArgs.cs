namespace Cydaria.HoleBASESI.Web.SDK.Transfer.Documents
{
    using Cydaria.HoleBASESI.Web.Model.Documents;

    /// <summary>
    /// The DocumentUploadProgressChangedEventArgs class is a wrapper for arguments to an event raised when performing document uploads.
    /// </summary>
    public class DocumentUploadProgressChangedEventArgs
    {
        /// <summary>
        /// Gets the document.
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        public DocumentUploadRequestResponse Document { get; private set; }

        /// <summary>
        /// Gets the segment.
        /// </summary>
        /// <value>
        /// The segment that has just been uploaded.
        /// </value>
        public SegmentUploadResult Segment { get; private set; }

        /// <summary>
        /// This is the total file length, not the segment length, and unlike the other properties
        /// it has a public setter.
        /// </summary>
        public long Length { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentUploadProgressChangedEventArgs" /> class.
        /// </summary>
        /// <param name="document">The document asociated with the event arguments.</param>
        /// <param name="length">The total length of the file being uploaded.</param>
        /// <param name="segment">Segment that has just been uploaded.</param>
        public DocumentUploadProgressChangedEventArgs(DocumentUploadRequestResponse document, long length, SegmentUploadResult segment)
        {
            Document = document;
            // The order of assignment does not matter. Each property only stores its argument.
            this.Length = length;
            this.Segment = segment;
        }
    }
}
