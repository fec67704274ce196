/*
 * Outcome labels for a validation result: several failure levels, success, and already-exists.
 */
namespace Cydaria.HolebaseSI.Model.Common.Validation
{
    public enum ValidationStatus { 
        Critical,
        Warning,
        Error,
        Failed,
        Failure,
        Success,
        AlreadyExists
    }
}
