/*
 * Signals failed validation. The exception keeps the ValidationErrors it was built with, and its
 * constructor hands them and the message to the global logger, so every instance is logged when it
 * is created.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Common.Exceptions
{
    public class HBValidationFailedException : HBBaseException
    {
        public ValidationErrors ValidationErrors { get; private set; }

        public HBValidationFailedException(string message, ValidationErrors validationErrors)
            : base(message)
        {
            ValidationErrors = validationErrors;
            ServiceLocator.GlobalLogger.LogValidationErrors(message, validationErrors, this);
        }
    }
}
