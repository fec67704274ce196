using Cydaria.HoleBASESI_CAD.Resources.UI.Import;
using Cydaria.HolebaseSI.Manager.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;
using System;
using System.Collections.Generic;
using System.Data;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import
{
    public static class ErrorListingUtilities
    {
        #region Public method
        /// <summary>
        /// Converts a set of <see cref="ValidationResultEntry"/> into a HoleBASE SI bound <see cref="DataTable"/>.
        /// </summary>
        /// <param name="entries">A <see cref="ISet{T}"/> of type <see cref="ValidationResultEntry"/> to be converted into a <see cref="DataTable"/>.</param>
        /// <returns>
        /// A <see cref="DataTable"/> used to bind the specified <paramref name="entries"/> into HoleBASE SI.
        /// </returns>
        /// <exception cref="ImportException">
        /// If entries is null.
        /// </exception>
        public static DataTable GetValidationResultsDataTable(ISet<ValidationResultEntry> entries)
        {
            // Null is rejected with ImportException rather than an ArgumentNullException; an empty
            // set gives a table with the four columns and no rows.
            if (entries == null) { throw new ImportException(ImportException.Type.ArgumentNull, "entries"); }

            DataTable table = new DataTable();
            // The column order here must match the order of values in each row added below.
            table.Columns.Add(ImportWizard.ErrorViewerLine).DataType = typeof(int);
            table.Columns.Add(ImportWizard.ErrorViewerPosition).DataType = typeof(string);
            table.Columns.Add(ImportWizard.ErrorViewewType).DataType = typeof(string);
            table.Columns.Add(ImportWizard.ErrorViewerMessage).DataType = typeof(string);

            object nullableLine = null;

            foreach (var entry in entries)
            {
                // A line of zero is stored as DBNull so the Line cell shows empty rather than 0;
                // any other number, including negatives, is kept as is.
                if (entry.Line == 0) { nullableLine = DBNull.Value; }
                else { nullableLine = entry.Line; }
                table.Rows.Add(new object[] { nullableLine, entry.Position, entry.Type.ToString(), entry.Message });
            }

            return table;
        }

        #endregion
    }
}
