/*
 * Carries the data for one UploadProgressChanged event: the total file length, the result of the
 * chunk just attempted, and an optional message.
 */
using Cydaria.HoleBASESI.Web.SDK.Transfer.Documents;

namespace Cydaria.HoleBASESI.Web.SDK.Document
{
    public class UploadProgressChangedEventArgs
    {
        public UploadProgressChangedEventArgs()
        {
        }

        public UploadProgressChangedEventArgs(long fileLength, ChunkUploadResult result)
        {
            FileLength = fileLength;
            Result = result;
        }

        /// <summary>
        /// Chains to the two-argument constructor, so FileLength and Result are set before Message.
        /// </summary>
        public UploadProgressChangedEventArgs(long fileLength, ChunkUploadResult result, string message)
            : this(fileLength, result)
        {
            Message = message;
        }

        public string Message
        {
            get;
            set;
        }

        public long FileLength
        {
            get;
            set;
        }

        public ChunkUploadResult Result
        {
            get;
            set;
        }
    }
}
