using Cydaria.HoleBASESI.Web.Model.Validation;

namespace Cydaria.HoleBASESI.Web.Model
{
    /// <summary>
    /// Task status that also carries the validation errors the task found.
    /// </summary>
    public class ValidationStatusResponse : StatusResponse
    {
        public ValidationStatusResponse()
        {
            ValidationErrors = new ValidationResponse();
        }

        public ValidationResponse ValidationErrors { get; set; }
    }
}
