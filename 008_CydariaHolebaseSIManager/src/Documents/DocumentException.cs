/*
 * Exception for document errors that records an ErrorType with the message.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Documents
{
    public class DocumentException : HBBaseException
    {
        public ErrorType Error { get; set; }

        public DocumentException(ErrorType error, string message)
            : base(message)
        {
            this.Error = error;
            // Logging happens in the constructor, so the error is logged even if the exception is
            // never thrown.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error + ". " + message, this);
        }

        public DocumentException(ErrorType error, string message, System.Exception ex)
            : base(message, ex)
        {
            this.Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error + ". " + message, this);
        }
        public enum ErrorType
        {
            NullDocument,
            NullData,
            FileDoesNotExist,
            IncorrectStream,
            DuplicateLink,
            AWSError,
            NoAWSUploadId,
            ChecksumMismatch,
            NoETagsAvailable,
            NonMatchingBucketCredentials,
            Other
        }
    }
}
