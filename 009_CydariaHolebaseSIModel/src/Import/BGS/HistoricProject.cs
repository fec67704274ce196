/*
 * Reads project details from the PROJ table of a loaded dataset into a plain object of strings.
 */
using System.Data;

namespace Cydaria.HolebaseSI.Model.Import.BGS
{
    public class HistoricProject
    {
        private const string PROJ_AGS_TABLE = "PROJ";

        private const string AGS_PROJ_ID = "PROJ_ID";
        private const string AGS_PROJ_NAME = "PROJ_NAME";
        private const string AGS_PROJ_LOC = "PROJ_LOC";
        private const string AGS_PROJ_CLNT = "PROJ_CLNT";
        private const string AGS_PROJ_CONT = "PROJ_CONT";
        private const string AGS_PROJ_ENG = "PROJ_ENG";
        private const string AGS_PROJ_MEMO = "PROJ_MEMO";

        public string Reference { get; set; }

        public string Title { get; set; }

        public string Location { get; set; }

        public string ClientName { get; set; }
        
        public string ContractorName { get; set; }
        
        public string Engineer { get; set; }
        
        public string Memo { get; set; }

        /// <summary>
        /// Returns null when the dataset has no PROJ table or the table has no rows; otherwise only
        /// the first row is read and any later rows are ignored.
        /// </summary>
        public static HistoricProject Create(DataSet dataset)
        {
            HistoricProject project = null;
            // The table collection's name indexer returns null for an unknown name rather than
            // throwing, which makes this check enough.
            if (dataset.Tables[PROJ_AGS_TABLE] != null)
            {
                DataTable projTable = dataset.Tables[PROJ_AGS_TABLE];
                if (projTable.Rows.Count > 0)            
                {
                    DataRow row = projTable.Rows[0];
                    project = new HistoricProject();
                    // The as-string casts give null for a DBNull or non-string cell, but a column
                    // missing from the table makes the row indexer throw ArgumentException, so all
                    // seven columns must exist.
                    project.Reference = row[AGS_PROJ_ID] as string;
                    project.Title = row[AGS_PROJ_NAME] as string;
                    project.Location = row[AGS_PROJ_LOC] as string;
                    project.ClientName = row[AGS_PROJ_CLNT] as string;
                    project.ContractorName = row[AGS_PROJ_CONT] as string;
                    project.Engineer = row[AGS_PROJ_ENG] as string;
                    project.Memo = row[AGS_PROJ_MEMO] as string;
                }
            }
            return project;
        }
    }
}
