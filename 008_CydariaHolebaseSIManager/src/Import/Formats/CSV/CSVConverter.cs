/*
 * Reads delimited text files into DataSets through the LumenWorks CachedCsvReader, with one
 * DataTable per file named after the file without its extension. Convert returns a data set
 * registered through SetDataSet when one exists for the first path; otherwise it reads every path
 * from disk. CombineFiles builds a separate converter per file with the same delimiter and quote,
 * then merges tables by name into the first file's data set. GetUsedHeaders lists every column of
 * every table, whether or not any row holds a value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using LumenWorks.Framework.IO.Csv;
using Cydaria.HolebaseSI.Manager.Import.Formats.Common;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HolebaseSI.Manager.Import.Formats.CSV
{
    public class CsvConverter : IFormatConverter
    {
        public const char DEFAULT_DELIMITER = ',';
        public const char DEFAULT_COMMENT_CHARACTER = '#';
        public const char DEFAULT_QUOTE_CHARACTER = '\"';
        public IEnumerable<string> _paths;
        /// <summary>
        /// Maps a path to a data set supplied through SetDataSet. Convert consults only the entry
        /// for the first path.
        /// </summary>
        private Dictionary<string, DataSet> _datasetTable;

        private char _delimiter = DEFAULT_DELIMITER;
        private char _quoteCharacter = DEFAULT_QUOTE_CHARACTER;


        /// <summary>
        /// Initializes a new instance of the CsvConverter class.
        /// </summary>
        public CsvConverter(char delimiter = DEFAULT_DELIMITER, char quoteCharacter = DEFAULT_QUOTE_CHARACTER)
        {
            // Both other constructors chain to this one, so the cache dictionary and the delimiter
            // settings exist for every instance.
            _datasetTable = new Dictionary<string, DataSet>();
            _delimiter = delimiter;
            _quoteCharacter = quoteCharacter;
        }

        /// <summary>
        /// Initializes a new instance of the CsvConverter class.
        /// </summary>
        public CsvConverter(string path, char delimiter = DEFAULT_DELIMITER, char quoteCharacter = DEFAULT_QUOTE_CHARACTER)
            : this(new string[] { path }, delimiter, quoteCharacter)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvConverter" /> class.
        /// </summary>
        /// <param name="paths">The paths.</param>
        /// <exception cref="ImportException">paths</exception>
        public CsvConverter(IEnumerable<string> paths, char delimiter = DEFAULT_DELIMITER, char quoteCharacter = DEFAULT_QUOTE_CHARACTER)
            : this(delimiter, quoteCharacter)
        {

            // The single-path constructor wraps its argument in a one-element array, so a null
            // path passes this check. It fails later, when File.Exists(null) returns false and
            // ReadCsvFile throws InvalidPath.
            if (paths == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "paths");
            }

            _paths = paths;
        }

        /// <summary>
        /// Combines the given files into one data set.
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet CombineFiles(IEnumerable<string> sourceFiles, out ValidationResult result)
        {
            // Stays null until the first file is read, so an empty sourceFiles yields null.
            DataSet destDataSet = null;
            result = new ValidationResult();
            CsvConverter fileConverter = null;

            foreach (string source in sourceFiles)
            {
                // Each per-file converter starts with an empty cache, so Convert always reads that
                // file from disk.
                fileConverter = new CsvConverter(source, _delimiter, _quoteCharacter);

                if (destDataSet == null)
                {
                    // The first file's tables and columns become the base into which later files
                    // are merged.
                    destDataSet = fileConverter.Convert();
                }
                else
                {
                    foreach (DataTable sourceTable in fileConverter.Convert().Tables)
                    {
                        // Looking up a table by a name not in the DataSet returns null rather than
                        // throwing.
                        DataTable destTable = destDataSet.Tables[sourceTable.TableName];

                        // Table doesn't exist in 1st file
                        if (destTable == null)
                        {
                            destTable = destDataSet.Tables.Add(sourceTable.TableName);

                            // A table seen for the first time is copied with only its column names
                            // and types; its rows follow below.
                            destTable.Columns.AddRange(sourceTable.Columns.Cast<DataColumn>().Select(column => new DataColumn(column.ColumnName, column.DataType)).ToArray());
                        }

                        // gather data to combine

                        foreach (DataRow entryToAdd in sourceTable.Rows)
                        {
                            // Values are placed by position, not by column name. If the
                            // destination table has fewer columns than the source row has values,
                            // Rows.Add throws ArgumentException; if it has more, the extra columns
                            // keep their defaults.
                            destTable.Rows.Add(entryToAdd.ItemArray);
                        }

                    }
                }
            }

            return destDataSet;
        }

        /// <summary>
        /// Reads a CSV file.
        /// </summary>
        /// <param name="path">Path to file</param>
        /// <returns>Output DataTable</returns>
        private DataTable ReadCsvFile(string path)
        {
            // A missing file is reported as InvalidPath with the path in the message, before any
            // stream is opened.
            if(!File.Exists(path))
            {
                throw new ImportException(ImportException.Type.InvalidPath, "path: " + path);
            }
            // Example: a path ending in "holes.csv" gives a table named "holes". Two paths with
            // the same file name would clash when the tables are added to one DataSet.
            DataTable table = new DataTable(Path.GetFileNameWithoutExtension(path));

            // Opens the file read-only with FileShare.ReadWrite, so it can be read while another
            // process has it open for writing. The encoding is taken from a byte order mark, and
            // the first line supplies the column names. Using the quote as its own escape means ""
            // inside a quoted field yields one quote character. Lines starting with '#' are
            // comments, and values are not trimmed.
            using (CachedCsvReader reader = new CachedCsvReader(new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), detectEncodingFromByteOrderMarks: true), hasHeaders: true, delimiter: _delimiter, quote : _quoteCharacter, escape : _quoteCharacter, comment: DEFAULT_COMMENT_CHARACTER, trimmingOptions: ValueTrimmingOptions.None))
            {
                // A malformed line is skipped instead of aborting the whole file.
                reader.DefaultParseErrorAction = ParseErrorAction.AdvanceToNextLine;
                table.Load(reader);
            }

            return table;
        }

        /// <summary>
        /// Convert this instance.
        /// </summary>
        public DataSet Convert()
        {
            // Requires at least one path: First() throws on an empty list. A converter built with
            // only the delimiter constructor has no paths, so Convert cannot be used on it.
            if (_datasetTable.ContainsKey(_paths.First()))
            {
                // The cached data set is returned without reading any file, including any paths
                // after the first.
                return _datasetTable[this._paths.First()];
            }
            else
            {
                DataSet dataSet = new DataSet();
                foreach (string path in this._paths)
                {
                    // Adding a table whose name already exists in the DataSet throws
                    // DuplicateNameException, so paths must have distinct file names.
                    dataSet.Tables.Add(ReadCsvFile(path));
                }

                return dataSet;
            }
        }

        /// <summary>
        /// Sets the data set.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="dataset">The dataset.</param>
        public void SetDataSet(string path, DataSet dataset)
        {
            // A null, empty or whitespace path is rejected, so the cache has no blank keys.
            if(string.IsNullOrWhiteSpace(path))
            {
                throw new ImportException(ImportException.Type.InvalidPath, "path = " + path);
            }
            // Registering the same path again replaces the earlier data set.
            _datasetTable[path] = dataset;
        }

        /// <summary>
        /// Gets the used headers.
        /// </summary>
        /// <param name="dataset">The dataset.</param>
        /// <returns></returns>
        public IDictionary<string, IList<string>> GetUsedHeaders(DataSet dataset)
        {
            if (dataset == null)
            {
                throw new ArgumentNullException("dataset");
            }

            // Keyed by table name, with columns listed in their table order. Empty tables still
            // appear, listing all their columns.
            Dictionary<string, IList<string>> headerColumns = new Dictionary<string, IList<string>>();
            foreach (DataTable table in dataset.Tables)
            {
                headerColumns.Add(table.TableName, new List<string>());

                foreach (DataColumn column in table.Columns)
                {
                    headerColumns[table.TableName].Add(column.ColumnName);
                }
            }

            return headerColumns;
        }
    }
}
