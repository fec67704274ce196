/*
 * Turns AGS source files into a DataSet using the AGS library's AGSAnalyser. Each read creates a
 * submission, loads the files into it, stores them and reads the submission's dataset back.
 * Convert works on the single Path and first checks a per-path cache that SetDataSet fills. It
 * then strips every table whose name is longer than four characters, except the units store.
 * CombineFiles loads several files into one submission and returns its dataset unfiltered,
 * reporting the library's errors as warnings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cydaria.AGS;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Import.Formats.Common;
using Cydaria.HolebaseSI.Manager.Import.Validation.AGS;

namespace Cydaria.HolebaseSI.Manager.Import.Formats.AGS
{
    public class AgsConverter : IFormatConverter
    {
        /// <summary>
        /// Every read uses a fresh analyser, so the same submission name is reused each time
        /// without clashing.
        /// </summary>
        private const string DEFAULT_SUBMISSION_NAME = "submission";
        /// <summary>
        /// Convert removes tables whose names are longer than this. A four-character name such as
        /// LOCA is kept, and any name of five or more characters is dropped.
        /// </summary>
        private const short DATA_AGS_TABLE_NAME_LENGTH_UPPER_BOUND = 4;
        /// <summary>
        /// The one long-named table that Convert keeps.
        /// </summary>
        private const string UNITS_STORE = "UNITS_STORE";

        /// <summary>
        /// Datasets supplied through SetDataSet, keyed by path. Convert uses these instead of
        /// reading the file.
        /// </summary>
        private Dictionary<string, DataSet> _datasetTable;

        public string Path
        {
            get { return _paths[0]; }
            set 
            {
                // This check also rejects whitespace-only paths. The constructor only checks for
                // null or empty before assigning, so a path of spaces fails here.
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ImportException(ImportException.Type.ArgumentNull, "Path");
                }

                // Path is held as a one-element array, and the getter returns its first item.
                _paths = new [] {value};
            }
        }

        public AgsConverter()
        {
            _datasetTable = new Dictionary<string, DataSet>();
        }

        public AgsConverter(string path):this()
        {
            Log.Debug("Constructing AgsConverter");
            if (string.IsNullOrEmpty(path))
            {
                Log.Fatal("Could not create an AgsConverter. 'path' is null.");
                throw new ImportException(ImportException.Type.ArgumentNull, "path");
            }

            Log.Debug("Path {0}", path);
            Path = path;
        }

        private string[] _paths;
        public DataSet Convert()
        {
            DataSet dataset = null;

            // If data has already been read previously, use it...
            if(_datasetTable.ContainsKey(Path) && (_datasetTable[Path] != null))
            {
                Log.Debug("Using pre-read data..."); 
                dataset = _datasetTable[Path];
            }
            else
            {
                // Reached on a cache miss or when the cached entry is null. The file must exist
                // before the analyser is used.
                if (!System.IO.File.Exists(Path))
                {
                    Log.Error("Could not locate " + Path);
                    throw new ImportException(ImportException.Type.SourceFileNotFound, Path);
                }

                Log.Debug("'{0}' exists", Path);

                // Use the AGS library to read and validate the source data...
                var ags4Analyser = new AGSAnalyser();
                var submissionName = DEFAULT_SUBMISSION_NAME;

                // Order matters: the submission must exist before files are loaded into it, and
                // the files are stored before its dataset is requested.
                ags4Analyser.CreateSubmission(submissionName, true);
                ags4Analyser.LoadFiles(new [] { Path }, submissionName);
                ags4Analyser.StoreFiles(submissionName);

                Log.Debug("Obtaining data...");
                dataset = ags4Analyser.GetSubmissionDataset(submissionName);
            }
            //Remove system tables, keeping the units store
            var tablesToRemove = new List<DataTable>();
            string tableName = null;
            // Tables are collected first and removed afterwards, because removing inside this loop
            // would change the collection being enumerated. For example, LOCA stays, UNITS_STORE
            // stays, and a seven-character name goes.
            foreach (DataTable dataTable in dataset.Tables)
            {
                tableName = dataTable.TableName;
                if (tableName.Length > DATA_AGS_TABLE_NAME_LENGTH_UPPER_BOUND && !tableName.Equals(UNITS_STORE))
                {
                    tablesToRemove.Add(dataTable);
                }
            }

            foreach (var table in tablesToRemove)
            {
                Log.Debug("Removing {0}", table.TableName);
                try
                {
                    // A cached dataset is the same object held in _datasetTable, so this removal
                    // also changes the cached instance.
                    dataset.Tables.Remove(table);
                }
                catch (Exception ex)
                {
                    Log.Error("Error removing table : " + table.TableName, ex);
                    // The failure is logged and rethrown, so the partly filtered dataset is not
                    // returned.
                    throw;
                }
            }

            Log.Debug("Returning...");

            return dataset;
        }

        public void SetDataSet(string path, DataSet dataset)
        {
            // A null path is ignored without error. A null dataset may be stored, and Convert then
            // reads the file instead.
            if (path != null)
            {
                _datasetTable[path] = dataset;
            }
        }

        public DataSet CombineFiles(System.Collections.Generic.IEnumerable<string> sourceFiles, out ValidationResult result)
        {
            if (sourceFiles == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "sourceFiles");
            }

            // Every path is checked before anything is loaded, so one missing file stops the whole
            // combine with InvalidPath.
            foreach (var file in sourceFiles)
            {
                if (!System.IO.File.Exists(file))
                    throw new ImportException(ImportException.Type.InvalidPath, file);
            }

            // Use the AGS library to read and validate the source data...
            var ags4Analyser = new AGSAnalyser();
            var submissionName = DEFAULT_SUBMISSION_NAME;

            ags4Analyser.CreateSubmission(submissionName, true);
            // All files go into one submission, so their data comes back as a single dataset.
            ags4Analyser.LoadFiles(sourceFiles.ToArray(), submissionName);
            ags4Analyser.StoreFiles(submissionName);

            result = new ValidationResult();

            // Problems reported by the analyser are added to result as warnings, and the dataset
            // is still returned.
            AgsValidator.StoreInformationEntries(result.Entries, ags4Analyser.ReturnErrors(submissionName), 
                ValidationResultEntry.EntryType.Warning);

            // Unlike Convert, this method removes no long-named tables and neither reads nor fills
            // the cache.
            return ags4Analyser.GetSubmissionDataset(submissionName);
        }

        public IDictionary<string, IList<string>> GetUsedHeaders(DataSet dataset)
        {
            return DataSetUtilities.GetUsedHeaders(dataset);
        }
    }
}
