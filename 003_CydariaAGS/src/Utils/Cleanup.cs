/*
 * Finds the rows in each table of a data set whose non-primary-key columns all hold no text.
 * Tables listed in forcedGroups are skipped, and only tables whose names are four characters long
 * are checked. Tables that yield no such rows are left out of the returned dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Cydaria.AGS.Utils
{
    public static class Cleanup
    {

        public static Dictionary<DataTable, List<DataRow>> GetBlankableRows(DataSet tables, List<string> forcedGroups)
        {
            if (tables == null)
            {
                throw new ArgumentNullException("tables");
            }

            List<DataRow> rows = new List<DataRow>();
            // Used as a set of the current table's key column names. It is cleared after each
            // table so that Add doesn't throw on a name seen in an earlier table.
            Dictionary<string, string> pk = new Dictionary<string, string>();

            bool blank = false;
            
            Dictionary<DataTable, List<DataRow>> resultList = new Dictionary<DataTable, List<DataRow>>();

            foreach (DataTable table in tables.Tables)
            {
                // ignore the forced groups
                if (forcedGroups == null || !forcedGroups.Contains(table.TableName))
                {
                    // ensure we have a key for each table regardless of whether we find any blankable rows in it
                    if (!resultList.ContainsKey(table))
                    {
                        resultList.Add(table, new List<DataRow>());
                    }

                    // Tables with other name lengths still get an entry above, which stays empty
                    // and is removed below.
                    if (table.TableName.Length == 4)
                    {
                        if (table.Rows.Count > 0)
                        {

                            //find all the pk
                            foreach (DataColumn c in table.PrimaryKey)
                            {
                                pk.Add(c.ColumnName, c.ColumnName);
                            }

                            foreach (DataRow r in table.Rows)
                            {
                                blank = false;

                                // look for a non-PK entry
                                foreach (DataColumn c in table.Columns)
                                {
                                    // Despite its name, blank turns true once a non-key cell has
                                    // text, and DBNull converts to an empty string, so it counts
                                    // as empty. With key ID and column VAL, the row ID=1, VAL=""
                                    // is returned and the row ID=2, VAL="x" is not. With no
                                    // primary key every column is tested, so only wholly empty
                                    // rows qualify.
                                    if (!pk.ContainsKey(c.ColumnName) && r[c]!=null && r[c].ToString().Length > 0)
                                    {
                                        blank = true;
                                        break;
                                    }
                                }

                                //this row can be blanked
                                if (!blank)
                                {
                                    rows.Add(r);
                                }

                            }

                            // add to result set
                            foreach (DataRow r in rows)
                            {
                                resultList[table].Add(r);
                            }
                        }
                    }

                    rows.Clear();
                    pk.Clear();

                    // remove any tables with no blankable rows from the result set
                    if (resultList[table].Count == 0)
                    {
                        resultList.Remove(table);
                    }
                }
            }

            return resultList;
                                                           
        }
    }
}
