using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Cydaria.HolebaseSI.Manager.Import.Formats.Common;
using Cydaria.HolebaseSI.Manager.Import.Locations.Access;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HolebaseSI.Manager.Import.Formats.gINT
{
    /// <summary>
    /// Reads Access-based gINT projects, returning a data set supplied through SetDataSet in
    /// preference to reading the file.
    /// </summary>
    public class GintConverter : IFormatConverter
    {
        /// <summary>
        /// The _dataset.
        /// </summary>
        private Dictionary<string, DataSet> _datasetTable;

        public string Path { get; private set; }

        /// <summary>
        /// Initializes a new instance of the GintConverter class.
        /// </summary>
        /// <param name="path">The path.</param>
        public GintConverter(string path)
        {
            Path = path;
            _datasetTable = new Dictionary<string, DataSet>();
        }

        /// <summary>
        /// Convert this instance.
        /// </summary>
        public System.Data.DataSet Convert()
        {
            // A data set registered for this path replaces reading the file from disk.
            if (_datasetTable.ContainsKey(Path))
            {
                return _datasetTable[this.Path];
            }
            else
            {
                System.Data.DataSet dataSet = new System.Data.DataSet();
                // A project that TryRead cannot read is reported as an exception.
                if (!AccessDatabaseReader.TryRead(this.Path, out dataSet))
                {
                    throw new ImportException(ImportException.Type.InvalidPath, "Unable to read gINT project: " + this.Path);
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
            _datasetTable[path] = dataset;
        }

        /// <summary>
        /// Combines the given files into one data set.
        /// </summary>
        /// <param name="sourceFiles">The source files.</param>
        /// <param name="errors">The validation result.</param>
        /// <returns>DataSet</returns>
        public DataSet CombineFiles(IEnumerable<string> sourceFiles, out ValidationResult errors)
        {
            // Stays null when sourceFiles is empty, so callers receive null rather than an empty
            // data set.
            DataSet destDataSet = null;
            errors = new ValidationResult();

            GintConverter tempConverter = null;

            foreach (string source in sourceFiles)
            {
                // A fresh converter per file means data sets registered through SetDataSet on this
                // instance are not used here.
                tempConverter = new GintConverter(source);
                if (destDataSet == null)
                {
                    destDataSet = tempConverter.Convert();
                }
                else
                {
                    // The first file becomes the destination; each later table is appended by
                    // name.
                    foreach (DataTable sourceTable in tempConverter.Convert().Tables)
                    {
                        DataTable destTable = destDataSet.Tables[sourceTable.TableName];

                        if (destTable == null)
                        {
                            destTable = destDataSet.Tables.Add(sourceTable.TableName);

                            // A table first seen in a later file gets that file's column names and
                            // types, without keys or constraints.
                            destTable.Columns.AddRange(sourceTable.Columns.Cast<DataColumn>().Select(column => new DataColumn(column.ColumnName, column.DataType)).ToArray());
                        }

                        foreach (DataRow entryToAdd in sourceTable.Rows)
                        {
                            // Rows are appended by position, so a same-named table must have its
                            // columns in the same order and of compatible types.
                            destTable.Rows.Add(entryToAdd.ItemArray);
                        }

                    }
                }
            }

            return destDataSet;
        }
        
        /// <summary>
        /// Gets the used headers.
        /// </summary>
        /// <param name="dataset">The dataset.</param>
        /// <returns></returns>
        public IDictionary<string, IList<string>> GetUsedHeaders(DataSet dataset)
        {
            return DataSetUtilities.GetUsedHeaders(dataset);
        }
    }
}
