/*
 * Converts trigger level definitions to and from CSV files for one trigger set. Each instance
 * builds a TriggerLevelCsvContext from the trigger set and a name-keyed dictionary of column
 * handlers: one per enabled filter plus lower bound, upper bound and theme columns. Reading and
 * writing both route every cell through those handlers' Set and Get. FromCsv checks the file's
 * headers first and parses rows only when no validation errors were found. ToCsv writes a header
 * row followed by one quoted, comma-separated row per definition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using LumenWorks.Framework.IO.Csv;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    /// <summary>
    /// A class to provide reading and writing to a TriggerLevelDefinitions to a Csv file.
    /// </summary>
    public sealed class TriggerLevelsCsv
    {
        #region Public constants

        /// <summary>
        /// The default encoding when writing or reading. UTF-8.
        /// </summary>
        public static readonly Encoding DEFAULT_ENCODING = Encoding.UTF8;

        #endregion Public constants

        #region Public static methods

        /// <summary>
        /// Read the csv and turn it into a collection of <see cref="TriggerLevelDefinition"/>.
        /// </summary>
        /// <param name="triggerLevelsFromCsvParameter">The <see cref="TriggerLevelsFromCsvParameter"/> that contains all the necessary information.</param>
        /// <returns>A <see cref="TriggerLevelsFromCsvResult"/> which contains the <see cref="TriggerLevelDefinition"/> that were read from the csv file and the <see cref="ValidationErrors"/> encountered.</returns>
        public static TriggerLevelsFromCsvResult FromCsv(TriggerLevelsFromCsvParameter triggerLevelsFromCsvParameter)
        {
            // An invalid parameter is a caller error and throws, whereas problems with the file
            // itself come back as validation errors.
            if (!triggerLevelsFromCsvParameter.IsValid())
            {
                throw new ArgumentException(nameof(triggerLevelsFromCsvParameter));
            }

            var triggerLevelsCsv = new TriggerLevelsCsv(triggerLevelsFromCsvParameter.TriggerSetDefinition);

            // Validation opens and closes the file on its own, so a valid file is opened a second
            // time below for parsing.
            var validationErrors = triggerLevelsCsv.ValidateForRead(triggerLevelsFromCsvParameter);
            ICollection<TriggerLevelDefinition> triggerLevelDefinitions = new LinkedList<TriggerLevelDefinition>();

            // When validation fails no rows are read, and the result carries an empty definition
            // list together with the errors.
            if (validationErrors.IsValid)
            {
                using (var csvFileReader =
                    new CsvFileReader(triggerLevelsFromCsvParameter.FileInfo, triggerLevelsFromCsvParameter.Encoding))
                {
                    var headers = csvFileReader.GetHeaders();

                    // Header validation has already ensured every header in the file has a
                    // handler, which the dictionary lookup in GetTriggerLevelDefinition depends
                    // on.
                    foreach (var lines in csvFileReader.GetLines())
                    {
                        var triggerLevelDefinition = triggerLevelsCsv.GetTriggerLevelDefinition(headers, lines);
                        triggerLevelDefinitions.Add(triggerLevelDefinition);
                    }
                }
            }

            // Theme definitions come from the shared context as it stands after parsing, and are
            // returned even when no rows were read.
            return new TriggerLevelsFromCsvResult(
                triggerLevelDefinitions,
                triggerLevelsCsv._triggerLevelCsvContext.TriggerThemeDefinitions,
                validationErrors);
        }

        /// <summary>
        /// Take a collection of <see cref="TriggerLevelDefinition"/>s and write it to a csv file.
        /// </summary>
        /// <param name="triggerLevelsToCsvParameter">A <see cref="TriggerLevelsToCsvParameter"/> that contains all the necessary information.</param>
        public static void ToCsv(TriggerLevelsToCsvParameter triggerLevelsToCsvParameter)
        {
            if (!triggerLevelsToCsvParameter.IsValid())
            {
                throw new ArgumentException(nameof(triggerLevelsToCsvParameter));
            }

            var triggerLevelsCsv = new TriggerLevelsCsv(triggerLevelsToCsvParameter.TriggerSetDefinition);

            // FileInfo.Create replaces any existing file, so previous content is lost.
            using (var stream = triggerLevelsToCsvParameter.FileInfo.Create())
            using (var streamWriter = new StreamWriter(stream, triggerLevelsToCsvParameter.Encoding))
            {
                // The first yielded row holds the header names; each row is written out before the
                // next is requested, which GetLines needs because it reuses one list.
                var lines = triggerLevelsCsv.GetLines(triggerLevelsToCsvParameter.TriggerLevelDefinitions);

                foreach (var values in lines)
                {
                    var escapedValues = GetEscapedValues(values);
                    var line = string.Join(",", escapedValues);
                    streamWriter.WriteLine(line);
                }
            }
        }

        #endregion Public static methods

        #region Private static methods

        /// <summary>
        /// Every value is wrapped in double quotes, and embedded quotes are doubled, so a value
        /// containing '"' reads back as written.
        /// </summary>
        private static IEnumerable<string> GetEscapedValues(IEnumerable<string> values)
        {
            foreach (string value in values)
            {
                // A null value concatenates as nothing, so it is written as an empty quoted field
                // "".
                yield return '"' + value?.Replace("\"", "\"\"") + '"';
            }
        }

        /// <summary>
        /// Filter columns appear only when the context reports that filter enabled; the lower
        /// bound, upper bound and theme columns are always present. A file column for a disabled
        /// filter therefore has no handler and fails validation.
        /// </summary>
        private static IEnumerable<ITriggerLevelCsvHeader> GetTriggerLevelCsvHeaders(TriggerLevelCsvContext triggerLevelCsvContext)
        {
            if (triggerLevelCsvContext.IsPrimaryFilterEnabled)
                yield return new PrimaryFilterTriggerLevelCsvHeader(triggerLevelCsvContext);
            if (triggerLevelCsvContext.IsSecondaryFilterEnabled)
                yield return new SecondaryFilterTriggerLevelCsvHeader(triggerLevelCsvContext);
            if (triggerLevelCsvContext.IsTertiaryFilterEnabled)
                yield return new TertiaryFilterTriggerLevelCsvHeader(triggerLevelCsvContext);
            if (triggerLevelCsvContext.IsUnitFilterEnabled)
                yield return new UnitFilterTriggerLevelCsvHeader(triggerLevelCsvContext);
            yield return new LowerBoundTriggerLevelCsvHeader(triggerLevelCsvContext);
            yield return new UpperBoundTriggerLevelCsvHeader(triggerLevelCsvContext);
            yield return new ThemeTriggerLevelCsvHeader(triggerLevelCsvContext);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two handlers share a Name. Lookups use the
        /// default comparer, so a file header must match a handler name exactly, including case.
        /// </summary>
        private static Dictionary<string, ITriggerLevelCsvHeader> GetTriggerLevelCsvHeadersDictionary(IEnumerable<ITriggerLevelCsvHeader> triggerLevelCsvHeaders)
        {
            var triggerLevelCsvHeadersDictionary = new Dictionary<string, ITriggerLevelCsvHeader>();

            foreach (var triggerLevelCsvHeader in triggerLevelCsvHeaders)
            {
                triggerLevelCsvHeadersDictionary.Add(triggerLevelCsvHeader.Name, triggerLevelCsvHeader);
            }

            return triggerLevelCsvHeadersDictionary;
        }
        #endregion Private static methods

        /// <summary>
        /// Both fields are set once here and shared by reading, writing and validation; the
        /// handlers are given the same context instance.
        /// </summary>
        private TriggerLevelsCsv(TriggerSetDefinition triggerSetDefinition)
        {
            _triggerLevelCsvContext = new TriggerLevelCsvContext(triggerSetDefinition);

            var triggerLevelCsvHeaders = GetTriggerLevelCsvHeaders(_triggerLevelCsvContext);
            _triggerLevelCsvHeaders = GetTriggerLevelCsvHeadersDictionary(triggerLevelCsvHeaders);
        }

        /// <summary>
        /// Owns the file stream, stream reader and cached CSV reader for one open file, treating
        /// the first record as headers. Dispose is implemented explicitly, so it is reached through
        /// a using block or an IDisposable reference.
        /// </summary>
        private sealed class CsvFileReader : IDisposable
        {
            public CsvFileReader(FileInfo fileInfo, Encoding encoding)
            {
                _filestream = fileInfo.OpenRead();
                // Passing true lets a byte order mark in the file override the requested encoding.
                _streamReader = new StreamReader(_filestream, encoding, true);
                _cachedCsvReader = new CachedCsvReader(_streamReader, true);
            }

            void IDisposable.Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            public bool IsDisposed
            {
                get
                {
                    return _isDisposed;
                }
            }

            public IEnumerable<string[]> GetLines()
            {
                CheckDisposed();
                // Rewinding to the cached start lets the rows be enumerated more than once; since
                // this is an iterator, the disposed check runs when enumeration begins, not when
                // GetLines is called.
                _cachedCsvReader.MoveToStart();

                while (_cachedCsvReader.ReadNextRecord())
                {
                    // A new array per record keeps each yielded row intact after the reader
                    // advances.
                    var values = new string[_cachedCsvReader.FieldCount];
                    _cachedCsvReader.CopyCurrentRecordTo(values);
                    yield return values;
                }
            }

            public string[] GetHeaders()
            {
                CheckDisposed();
                return _cachedCsvReader.GetFieldHeaders();
            }

            private void CheckDisposed()
            {
                if (_isDisposed)
                {
                    throw new ObjectDisposedException("this");
                }
            }

            private void Dispose(bool disposing)
            {
                if (!_isDisposed)
                {
                    // Readers are released before the stream they wrap, and the flag makes a
                    // second Dispose do nothing.
                    if (disposing)
                    {
                        Disposable.Dispose(ref _cachedCsvReader);
                        Disposable.Dispose(ref _streamReader);
                        Disposable.Dispose(ref _filestream);
                    }
                    _isDisposed = true;
                }
            }

            private CachedCsvReader _cachedCsvReader;
            private FileStream _filestream;
            private StreamReader _streamReader;
            private bool _isDisposed;
        }

        /// <summary>
        /// Starts from the context's new definition and applies each cell through the handler named
        /// by its column; properties whose column is absent from the file keep the value the
        /// context gave them.
        /// </summary>
        private Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet.TriggerLevelDefinition GetTriggerLevelDefinition(string[] headers, string[] line)
        {
            var triggerLevelDefinition = _triggerLevelCsvContext.GetTriggerLevelDefinition();

            for (int i = 0; i < headers.Length; i++)
            {
                var header = headers[i];
                var value = line[i];

                // An unknown header would throw KeyNotFoundException here, which ValidateForRead
                // rules out before any row is read.
                _triggerLevelCsvHeaders[header].Set(triggerLevelDefinition, value);
            }

            return triggerLevelDefinition;
        }

        private readonly TriggerLevelCsvContext _triggerLevelCsvContext;

        private readonly Dictionary<string, ITriggerLevelCsvHeader> _triggerLevelCsvHeaders;

        /// <summary>
        /// Header and data rows walk the same unchanged dictionary's Values, so every value lands
        /// under its own column name. One list is yielded and then cleared, so a row is only valid
        /// until the caller asks for the next.
        /// </summary>
        private IEnumerable<IEnumerable<string>> GetLines(IEnumerable<TriggerLevelDefinition> triggerLevelDefinitions)
        {
            var values = new List<string>(_triggerLevelCsvHeaders.Count);

            foreach (var triggerLevelCsvHeader in _triggerLevelCsvHeaders.Values)
            {
                values.Add(triggerLevelCsvHeader.Name);
            }

            yield return values;
            values.Clear();

            foreach (var triggerLevelDefinition in triggerLevelDefinitions)
            {
                foreach (var triggerLevelCsvHeader in _triggerLevelCsvHeaders.Values)
                {
                    string value = triggerLevelCsvHeader.Get(triggerLevelDefinition);
                    values.Add(value);
                }

                yield return values;
                values.Clear();
            }
        }

        private ValidationErrors ValidateForRead(TriggerLevelsFromCsvParameter triggerLevelsFromCsvParameter)
        {
            var validationErrors = new ValidationErrors();

            // Refresh discards cached file information so Exists reflects the disk now rather than
            // when the FileInfo was created.
            triggerLevelsFromCsvParameter.FileInfo.Refresh();
            if (triggerLevelsFromCsvParameter.FileInfo.Exists)
            {
                using (var csvFileReader =
                    new CsvFileReader(triggerLevelsFromCsvParameter.FileInfo, triggerLevelsFromCsvParameter.Encoding))
                {
                    var headers = csvFileReader.GetHeaders();

                    // Only compulsory columns must be present; a missing optional column is
                    // accepted.
                    foreach (var triggerLevelCsvHeader in _triggerLevelCsvHeaders.Values)
                    {
                        var hasHeader = headers.Contains(triggerLevelCsvHeader.Name);
                        if (!hasHeader && triggerLevelCsvHeader.IsCompulsory)
                        {
                            var validationError = new ValidationError(
                                $"Required Header '{triggerLevelCsvHeader.Name}' is missing from '{triggerLevelsFromCsvParameter.FileInfo.Name}'",
                                ValidationStatus.Error,
                                ValidationSource.TriggerSet);
                            validationErrors.Add(validationError);
                        }
                    }

                    // Any header without a handler is an error, so a file passes only if its
                    // headers are a subset of the enabled columns that includes every compulsory
                    // one; e.g. a column for a disabled filter yields one error.
                    foreach (var header in headers)
                    {
                        if (!_triggerLevelCsvHeaders.ContainsKey(header))
                        {
                            var validationError = new ValidationError(
                                $"Header '{header}' was found in '{triggerLevelsFromCsvParameter.FileInfo.Name}' but is not required",
                                ValidationStatus.Error,
                                ValidationSource.TriggerSet);
                            validationErrors.Add(validationError);
                        }
                    }
                }
            }
            else
            {
                // A missing file gives exactly one error and is never opened.
                var validationError = new ValidationError(
                    $"File '{triggerLevelsFromCsvParameter.FileInfo.Name}' cannot be found",
                    ValidationStatus.Error,
                    ValidationSource.TriggerSet);
                validationErrors.Add(validationError);
            }

            return validationErrors;
        }
    }
}
