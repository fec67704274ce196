using System.Linq;
using System.Collections.Generic;
using System.Data;

namespace Cydaria.HolebaseSI.Model.Import.Validation
{
    /// <summary>
    /// Encapsulates the single result of a validation operation.
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Null is stored as given, but the getter turns it into an empty sequence.
        /// </summary>
        private IEnumerable<MissingColumn> _missingColumns;
        /// <summary>
        /// Gets or sets the missing columns from the dataset.
        /// </summary>
        public IEnumerable<MissingColumn> MissingColumns
        {
            // Callers can enumerate without a null check, even after null has been assigned.
            get
            {
                return _missingColumns ?? Enumerable.Empty<MissingColumn>();
            }
            set
            {
                _missingColumns = value;
            }
        }

        /// <summary>
        /// Gets the collection of validation entries.
        /// </summary>
        public ISet<ValidationResultEntry> Entries { get; private set; }

        /// <summary>
        /// Get or set the DataSet externally associated with this validation result.
        /// </summary>
        /// <remarks>
        /// This should be used only sparingly as it enables association of validation
        /// run data with the data which is targetted for the validation.
        /// </remarks>
        public DataSet Data { get; set; }

        /// <summary>
        /// Gets or sets the name of the validation which produced
        /// this validation result.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Create a new instance of <see cref="ValidationResult"/>.
        /// </summary>
        public ValidationResult()
        {
            // Entries is a set, so adding an entry equal in type, code, message, position and line
            // adds nothing.
            Entries = new HashSet<ValidationResultEntry>();
        }
    }
}
