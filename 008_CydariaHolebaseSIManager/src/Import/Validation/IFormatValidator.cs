using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
    /// <summary>
    /// A format validator is used to validate an input dataset and confirm that the files supplied
    /// conform to the expected formats. This interface is intentionally generic to support a
    /// validation process for each incoming data format.
    /// </summary>
    public interface IFormatValidator
    {
        /// <summary>
        /// The path to the file or files to be provided.
        /// </summary>
        string Path { get; }
        /// <summary>
        /// Quickly determines if the data sources are valid or not.
        /// </summary>
        /// <returns>True if valid, false otherwise</returns>
        bool IsValid();
        /// <summary>
        /// Determines if the dataset is valid or not and stores the details inside the
        /// ValidationResult object).
        /// </summary>
        /// <param name="result">A validation object to store the errors/warnings and other information related to the validation.</param>
        /// <returns>True if valid, false otherwise</returns>
        bool IsValid(out ValidationResult result);
    }
}
