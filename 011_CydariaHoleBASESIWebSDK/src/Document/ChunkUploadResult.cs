namespace Cydaria.HoleBASESI.Web.SDK.Document
{
    /// <summary>
    /// Represents the outcome of an attempt to write a file chunk with the server
    /// </summary>
    public class ChunkUploadResult
    {
        /// <summary>
        /// The start position of the chunk
        /// </summary>
        public long Start { get; set; }
        /// <summary>
        /// The length of the chunk
        /// </summary>
        public long Length { get; set; }
        /// <summary>
        /// The current writing position of the server
        /// </summary>
        public int Position { get; set; }
        /// <summary>
        /// True if the upload should be retried immediately - normally indicates a sequencing error
        /// </summary>
        public bool Retry { get; set; }
        /// <summary>
        /// True if the chunk was successfully recorded.
        /// </summary>
        public bool Success { get; set; }
    }
}
