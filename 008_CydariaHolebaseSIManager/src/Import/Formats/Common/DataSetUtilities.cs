using System;
using System.Collections.Generic;
using System.Data;

namespace Cydaria.HolebaseSI.Manager.Import.Formats.Common
{
    public static class DataSetUtilities
    {
        /// <summary>
        /// Gets the used headers.
        /// </summary>
        /// <param name="dataset">The dataset.</param>
        /// <returns></returns>
        public static IDictionary<string, IList<string>> GetUsedHeaders(DataSet dataset)
        {
            // Tables with no rows still get an entry, with an empty column list.
            if (dataset == null)
            {
                throw new ArgumentNullException("dataset");
            }

            Dictionary<string, IList<string>> headerColumns = new Dictionary<string, IList<string>>();
            DataRow singleRecord = null;
            foreach (DataTable table in dataset.Tables)
            {
                headerColumns.Add(table.TableName, new List<string>());
                if (table.Rows.Count > 0)
                {
                    singleRecord = table.Rows[0];
                    foreach (DataColumn column in table.Columns)
                    {
                        // a header column counts as used if the first row of its table has a value for it.
                        if (!object.Equals(singleRecord[column], DBNull.Value))
                        {
                            headerColumns[table.TableName].Add(column.ColumnName);
                        }
                    }
                }
            }
            return headerColumns;
        }
    }
}
