namespace Cydaria.HoleBASESI.Web.SDK.Transfer.Documents
{
    using System.Collections.Generic;

    using Cydaria.HoleBASESI.Web.Model.Documents;

    /// <summary>
    /// The DocumentUploadResult class is a wrapper for storing user-related information about the result of an upload operation.
    /// </summary>
    public class DocumentUploadResult
    {
        /// <summary>
        /// Gets or sets the Document Upload Status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public DocumentUploadStatus Status { get; set; }
        
        /// <summary>
        /// Gets or sets the request response.
        /// </summary>
        public DocumentUploadRequestResponse RequestResponse { get; set; }

        /// <summary>
        /// Gets or sets the segments.
        /// </summary>
        public IEnumerable<SegmentUploadResult> Segments { get; set; }

        /// <summary>
        /// Gets or sets the finalisation result.
        /// </summary>
        public DocumentFinalisationResult FinalisationResult { get; set; }
    }
}
