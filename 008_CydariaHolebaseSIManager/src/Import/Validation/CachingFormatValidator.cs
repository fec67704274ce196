using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
    /// <summary>
    /// Implementation of <see cref="IFormatValidator"/> that caches validation results.
    /// </summary>
    public class CachingFormatValidator : IFormatValidator
    {
        /// <summary>
        /// Source path, if available.
        /// </summary>
        public string Path
        {
            get
            {
                return Validator.Path;
            }
        }

        /// <summary>
        /// Get the source filename.
        /// </summary>
        public string Filename
        {
            get
            {
                if (Path != null)
                {
                    return System.IO.Path.GetFileName(Path);
                }
                return null;
            }
        }

        /// <summary>
        /// Underlying validator.
        /// </summary>
        public IFormatValidator Validator { get; private set; }

        /// <summary>
        /// Underlying cache.
        /// </summary>
        private ICacheStorage Cache { get; set; }

        /// <summary>
        /// Create a new instance of <see cref="CachingFormatValidator"/>.
        /// </summary>
        /// <param name="validator">Validator to use.</param>
        /// <param name="cacheStorage">Cache to use.</param>
        public CachingFormatValidator(IFormatValidator validator, ICacheStorage cacheStorage)
        {
            Validator = validator ?? throw new TaskException(TaskException.ExceptionType.ArgumentNull, "validator");
            Cache = cacheStorage ?? throw new TaskException(TaskException.ExceptionType.ArgumentNull, "cacheStorage");
        }

        /// <summary>
        /// Validate entry.
        /// </summary>
        /// <returns>True is valid.</returns>
        public bool IsValid()
        {
            // Pass this on to the other overload.
            ValidationResult result = null;
            // The result is discarded; only the validity flag is returned.
            return IsValid(out result);
        }

        /// <summary>
        /// Validate entry.
        /// </summary>
        /// <param name="result">Validation result to outputs.</param>
        /// <returns>True is valid.</returns>
        public bool IsValid(out ValidationResult result)
        {
            Stopwatch sw = Stopwatch.StartNew();

            bool isValid = false;

            // The full source path is the cache key; a null Path is passed straight to the cache.
            if (Cache.IsPresent(Path))
            {
                Console.WriteLine("{0} Cached", Filename);
                // Get the validation from here.
                CachedValidationResult cachedResult;
                System.Data.DataSet dataset;

                Cache.ReadValidationResult(Path, out cachedResult, out dataset);
      
                // Rebuilds a ValidationResult from the cached parts. Name is not copied back, so
                // cached results come back without it.
                ValidationResult wrapper = new ValidationResult()
                {
                    MissingColumns = cachedResult.MissingColumns,
                    Data = dataset
                };

                // Entries are copied one by one because the result exposes its own collection
                // rather than a settable list.
                foreach (ValidationResultEntry entry in cachedResult.Entries)
                {
                    wrapper.Entries.Add(entry);
                }

                result = wrapper;
                isValid = cachedResult.Result;
            }
            else
            {
                Console.WriteLine("{0} Not cached", Filename);
                // Perform the validation and cache the results
                bool valid = Validator.IsValid(out result);
                CachedValidationResult cachedValidationResult = new CachedValidationResult();
                cachedValidationResult.Name = result.Name;
                cachedValidationResult.Result = valid;
                cachedValidationResult.Entries = result.Entries;
                cachedValidationResult.MissingColumns = result.MissingColumns;

                // The cached Result is the validator's return value, not something derived from
                // the entries, so a cache hit reproduces the original verdict.
                Cache.StoreValidationResult(cachedValidationResult, result.Data, Path);

                isValid = valid;
            }

            Console.WriteLine("IsValid took {0}ms", sw.ElapsedMilliseconds);
            return isValid;
        }
    }
}
