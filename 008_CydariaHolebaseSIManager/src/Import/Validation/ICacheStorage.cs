using System.Data;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
    /// <summary>
    /// Implementations of this interface take validation results and store them
    /// in a cache of some sort. This provides a way for the validation results to be
    /// reused when loading data at a later date. As well as the Validation results, the
    /// data set can also be stored for reuse. This might be useful for instance in local
    /// situations where the inbound files are more complicated - for instance they require
    /// flattening or splitting.
    /// </summary>
    public interface ICacheStorage
    {
        /// <summary>
        /// Determines if there is a cached validation result present.
        /// </summary>
        /// <param name="filename">the name of the original file</param>
        /// <returns>True if a validation result is stored, false otherwise</returns>
        bool IsPresent(string filename);

        /// <summary>
        /// Stores the validation result and the associated data set against the original filename.
        /// </summary>
        /// <param name="result">The cached validation result</param>
        /// <param name="data">The associated dataset - can be null if not relevant</param>
        /// <param name="filename">the name of the original file</param>
        void StoreValidationResult(CachedValidationResult result, DataSet data, string filename);

        /// <summary>
        /// Retrieves a validation result and an optional associated dataset from the cache.
        /// </summary>
        /// <param name="filename">The name of the original file.</param>
        /// <param name="result">Outputs the cached validation result</param>
        /// <param name="data">Outputs the related data set</param>
        void ReadValidationResult(string filename, out CachedValidationResult result, out DataSet data);
    }
}
