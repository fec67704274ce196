/*
 * Serializable record of an error message and a value for a group given by name and id.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Import.Validation
{
    [Serializable]
    public class ModelValidationError
    {
        public ModelValidationError()
        {
        }

        public string Group { get; set; }

        public Guid GroupId { get; set; }

        public string Error { get; set; }

        public string Value { get; set; }
    }
}
