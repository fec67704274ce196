using System.Collections.Generic;

namespace Cydaria.HoleBASESI.Web.Model.Validation
{
    /// <summary>
    /// The validation messages returned for a request. No entries means the request was valid.
    /// </summary>
    public class ValidationResponse
    {
        public ValidationResponse()
        {
            Errors = new List<ValidationResponseEntry>();
        }

        public List<ValidationResponseEntry> Errors { get; set; }
    }

    public class ValidationResponseEntry
    {
        public string Property { get; set; }

        public string Message { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// The name of a <see cref="ValidationStatus"/> member.
        /// </summary>
        public string Status { get; set; }
    }
}
