using System.Data;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;

namespace Cydaria.HolebaseSI.Manager.Import.UnitConversion {

    /// <summary>
    /// Utility to locate unit from a CSV source
    /// </summary>
    public class CsvSourceUnitLocator : SourceUnitLocatorBase {

        /// <summary>
        /// Locates a unit in CSV file.
        /// </summary>
        /// <param name="sourceData">The source data.</param>
        /// <param name="inputDetails">The input details.</param>
        /// <returns></returns>
        public override string LocateUnit(DataSet sourceData, FieldInputDetails inputDetails) {
            string units = null;

            DataTable unitMappings = sourceData.Tables["UnitMappings"];

            if (unitMappings != null) {
                DataRow matchingRow = unitMappings.AsEnumerable().FirstOrDefault(r => IsMatchingRow(r, inputDetails));

                if (matchingRow != null) {
                    units = matchingRow.Field<string>("Units");
                }
            }

            return units;
        }

        private static bool IsMatchingRow(DataRow row, FieldInputDetails inputDetails) {
            // Both group and field must match. ToString turns DBNull into an empty string, so a
            // missing cell never equals a non-empty name.
            return row["Group"].ToString() == inputDetails.InputGroup && row["Field"].ToString() == inputDetails.FieldSource;
        }
    }
}
