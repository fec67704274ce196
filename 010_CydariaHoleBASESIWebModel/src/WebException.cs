/*
 * Exception type carrying a message and an optional underlying cause.
 */
using System;

namespace Cydaria.HoleBASESI.Web.Model
{
    public class WebException : Exception
    {
        /// <summary>
        /// The inner exception defaults to null when no cause is given.
        /// </summary>
        public WebException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
