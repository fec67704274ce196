using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Import.Locations.Access;

namespace Cydaria.HolebaseSI.Manager.Import.Locations
{
    public class LocationImportManager
    {
        public LocationImportManager()
        {

        }

        /// <summary>
        /// The supported formats of databases where the format is known. Other Access databases exist.
        /// </summary>
        public enum AccessDatabaseFormat
        {
            Gint,
            Geodasy
        }
        private const string GEODASY_PROJECT_EXTENSION = "*.mdb";
        private const string GINT_PROJECT_EXTENSION = "*.gpj";

        /// <summary>
        /// Maps the format to its file search pattern. An undefined enum value throws
        /// NotImplementedException.
        /// </summary>
        public bool TryLocateAccessProjects(string path, Action<int, int> progressCallback, AccessDatabaseFormat format, out Dictionary<string, DataSet> datasetTable)
        {
            string fileExtension = null;

            switch (format)
            {
                case AccessDatabaseFormat.Gint:
                    fileExtension = GINT_PROJECT_EXTENSION;
                    break;

                case AccessDatabaseFormat.Geodasy:
                    fileExtension = GEODASY_PROJECT_EXTENSION;
                    break;

                default:
                    throw new NotImplementedException();
            }

            return TryLocateAccessProjects(path, progressCallback, fileExtension, out datasetTable);
        }

        /// <summary>
        /// The set of keys are the paths of the files that could be read
        /// The progress callback receives the number of files processed and the total number of files
        /// </summary>
        private bool TryLocateAccessProjects(string path, Action<int, int> progressCallback, string fileExtension, out Dictionary<string, DataSet> datasetTable)
        {
            datasetTable = new Dictionary<string, DataSet>();

            try
            {
                // Searches every subdirectory below path.
                string[] files = Directory.GetFiles(path, fileExtension, SearchOption.AllDirectories);

                DataSet dataset = null;

                string file = null;

                for (int i = 0, len = files.Length; i < len; i++)
                {
                    file = files[i];

                    // A file for which no DataSet could be read is left out, so only readable
                    // files become keys.
                    if (AccessDatabaseReader.TryRead(file, out dataset))
                    {
                        // Do not need to nest file with its Tables
                        datasetTable[file] = dataset;
                    }

                    // Called once per file, readable or not. For example, 3 files give (1,3),
                    // (2,3), (3,3). It is never called when no file matches, and it must be
                    // non-null otherwise.
                    progressCallback(i + 1, len);
                }

                return true;
            }
            catch (IOException ex)
            {
                // An IOException or UnauthorizedAccessException anywhere in the loop stops the
                // scan with false. datasetTable keeps the entries added so far.
                Log.Error("Cannot read all files in specified directory {0}", ex, path);
            }
            catch (UnauthorizedAccessException ex)
            {
                Log.Error("User does not have permission to read {0}", ex, path);
            }

            return false;
        }

        /// <summary>
        /// Returns all table names present in every DataSet, acting as a suggested sequence of import
        /// </summary>
        public IEnumerable<string> GetCommonTables(IEnumerable<DataSet> datasets)
        {
            return GetCommon<string, DataSet>(datasets, dataset => dataset.Tables.Cast<DataTable>().Select(table => table.TableName));
        }

        /// <summary>
        /// Returns all field names present in every DataTable
        /// </summary>
        public IEnumerable<string> GetCommonFieldNames(IEnumerable<DataTable> tables)
        {
            return GetCommon<string, DataTable>(tables, table => table.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
        }

        /// <summary>
        /// Returns everything from Project that isn't a system property and is active
        /// </summary>
        public IEnumerable<PropertyDefinition> GetProjectProperties()
        {
            return ServiceLocator.CPM.Model.GetPropertiesForEntity(ServiceLocator.CPM.Model.GetEntity("Project")).Where(property => property.IsActive && !property.IsSystemProperty);
        }

        /// <summary>
        /// Returns an empty DataSet with a table named Project and columns based on GetProjectProperties()
        /// </summary>
        public System.Data.DataSet GetProjectDataSet()
        {
            DataSet projectDataSet = new DataSet();
            DataTable projectTable = projectDataSet.Tables.Add("Project");

            // Every occurrence of the prefix is removed, not only a leading one.
            string referencePrefix = ServiceLocator.GlobalConfiguration.GetConfiguration("REFERENCE_COL_PREFIX");

            foreach (PropertyDefinition projectProperty in ServiceLocator.Manager.Import.Locations.GetProjectProperties())
            {
                // Properties without a short display name get no column.
                if (!string.IsNullOrWhiteSpace(projectProperty.DisplayNameShort))
                {
                    // Two properties that end up with the same name make Columns.Add throw
                    // DuplicateNameException.
                    projectTable.Columns.Add(projectProperty.DisplayNameShort.Replace(referencePrefix, string.Empty));
                }
            }

            return projectDataSet;
        }

        #region Common Value Extractions

        /// <summary>
        /// Returns all items present in every element, as extracted by the converter
        /// </summary>
        private IEnumerable<T> GetCommon<T, U>(IEnumerable<U> sourceItems, Func<U, IEnumerable<T>> converter)
        {
            // Counts how many sources yield each value. A value is common only when its count
            // equals the number of sources. For example, with three DataSets, LOCA in all three
            // (count 3) is kept and GEOL in two (count 2) is dropped.
            Dictionary<T, int> discovered = new Dictionary<T, int>();

            int valuesCount = 0;

            foreach (U item in sourceItems)
            {
                IncrementUsageCounters(discovered, converter(item));
                // An empty source list leaves zero sources and an empty dictionary, so the result
                // is empty.
                valuesCount++;
            }

            return GetItemsWithCount(discovered, valuesCount);
        }

        /// <summary>
        /// A value repeated within one source is counted each time, so the converter must yield
        /// distinct values per source.
        /// </summary>
        private void IncrementUsageCounters<T>(Dictionary<T, int> counterTable, IEnumerable<T> items)
        {
            foreach (T name in items)
            {
                if (!counterTable.ContainsKey(name))
                {
                    counterTable[name] = 0;
                }
                counterTable[name]++;
            }
        }

        private IEnumerable<T> GetItemsWithCount<T>(Dictionary<T, int> counterTable, int count)
        {
            // ToList fixes the result instead of returning a query over the dictionary.
            return counterTable.Keys.Where(name => counterTable[name] == count).ToList();
        }
        #endregion
    }
}
