using System.Data;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;

namespace Cydaria.HolebaseSI.Manager.Import.UnitConversion
{
    /// <summary>
    /// Utility to locate unit from an AGS UNITS_GROUP store
    /// </summary>
    public class AgsSourceUnitLocator : SourceUnitLocatorBase
    {
        /// <summary>
        /// Locates the unit.
        /// </summary>
        /// <param name="sourceData">The source data.</param>
        /// <param name="inputDetails">The input details.</param>
        /// <returns></returns>
        public override string LocateUnit(DataSet sourceData, FieldInputDetails inputDetails)
        {
            string units = null;
            // DataTableCollection returns null for a missing table, so a file without UNITS_STORE
            // yields no unit rather than an exception.
            var unitsStore = sourceData.Tables["UNITS_STORE"];
            if (unitsStore != null)
            {
                // Matches on field name only, case-sensitively. The first row wins.
                var row = unitsStore.AsEnumerable().FirstOrDefault(r => r.Field<string>("FIELD_NAME") == inputDetails.FieldSource);
                if (row != null)
                {
                    units = row.Field<string>("UNIT");
                }
            }
            return units;
        }
    }
}
