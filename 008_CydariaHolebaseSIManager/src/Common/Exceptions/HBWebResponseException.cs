/*
 * Signals an HTTP failure by carrying the response status code with the message, optionally
 * wrapping the exception that caused it.
 */
using System;
using System.Net;
using System.Net.Http;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Common.Exceptions
{
    public class HBWebResponseException : HBBaseException
    {
        public HttpStatusCode HttpResponseCode { get; private set; }

        public HBWebResponseException(HttpStatusCode httpResponseCode, string message)
            : base(message)
        {
            HttpResponseCode = httpResponseCode;

            // The error is logged in the constructor, so each instance is logged once when it is
            // created, whether or not it is ever thrown.
            Log.Error("HTTP Responce Code : " + httpResponseCode.ToString() +" - " + message );
        }

        public HBWebResponseException(HttpStatusCode httpResponseCode, string message, Exception innerException)
            : base(message, innerException)
        {
            HttpResponseCode = httpResponseCode;

            Log.Error("HTTP Responce Code : " + httpResponseCode.ToString() + " - " + message, innerException);
        }
    }
}
