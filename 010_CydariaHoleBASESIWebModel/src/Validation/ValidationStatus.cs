/*
 * Severity of a validation result: Critical is 0 and Warning is 1.
 */
namespace Cydaria.HoleBASESI.Web.Model.Validation
{
    public enum ValidationStatus
    {
        Critical,

        Warning
    }
}
