/*
 * Defines the SDK's HTTP exception types and an event-args type that holds a status code and
 * reason phrase. The public HttpException constructor logs the message and inner exception through
 * the static Log when the exception is built. The generic subclass adds typed content and the
 * licence subclass adds a category, and both pass through that logging constructor. The validation
 * subclass turns base logging off and writes its own entry.
 */
using System;
using System.Net;
using Cydaria.HoleBASESI.Web.Model.Validation;
using Cydaria.HoleBASESI.Web.SDK.Common.Logging;
using Newtonsoft.Json;

namespace Cydaria.HoleBASESI.Web.SDK.Common.Exceptions
{
    public class HttpResponseEventArgs : EventArgs
    {
        public HttpStatusCode StatusCode { get; set; }
        public String ReasonPhrase { get; set; }

        public HttpResponseEventArgs(HttpStatusCode httpStatusCode, String httpReasonPhrase)
        {
            StatusCode = httpStatusCode;
            ReasonPhrase = httpReasonPhrase;
        }
    }

    public class HttpCloudLicenceException : HttpException
    {
        public enum Type
        {
            AccessTokenInvalid,
            LicenceUnavailable,
        }

        public Type ExceptionType { get; private set; }

        public HttpCloudLicenceException(Type exceptionType, string message) : base(message)
        {
            ExceptionType = exceptionType;
        }
    }

    public class HttpException : Exception
    {
        /// <summary>
        /// No constructor here sets this, so it keeps its default value until a caller assigns it.
        /// </summary>
        public HttpStatusCode httpStatusCode { get; set; }

        public HttpException(String message, Exception innerException = null) : base(message, innerException)
        {
            Log.LogError(message, innerException);
        }

        /// <summary>
        /// Lets a subclass skip the automatic log entry so that it can write a more detailed one
        /// itself.
        /// </summary>
        protected HttpException(String message, Boolean doLogging, Exception innerException = null) : base(message, innerException)
        {
            if (doLogging)
            {
                Log.LogError(message, innerException);
            }
        }
    }

    public class HttpException<T> : HttpException
    {
        public T Content { get; set; }

        public HttpException(String message, T content, Exception innerException = null) : base(message, innerException)
        {
            Content = content;
        }
    }

    public class HttpValidationException : HttpException
    {
        public ValidationResponse ValidationResponse { get; private set; }

        public HttpValidationException(String message, ValidationResponse validationResponse, Exception innerException = null) : base(message, false, innerException)
        {
            ValidationResponse = validationResponse;
            // Logging here instead of in the base constructor means one error gives one entry, and
            // that entry includes the serialized validation details.
            Log.LogError(message + ": " + JsonConvert.SerializeObject(validationResponse), innerException);
        }
    }
}
