/*
 * Exception for web borehole log failures that writes its message and inner exception to the error
 * log as soon as it is constructed, even if it is never thrown.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.Web
{
    public class WebBoreholeLogException : HBBaseException
    {
        public WebBoreholeLogException(string message, Exception innerException = null) : base(message, innerException)
        {
            Log.Error(message, innerException);
        }
    }
}
