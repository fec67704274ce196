using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.Import.UnitConversion;
using System.Data;

namespace Cydaria.HolebaseSI.Manager.Import.UnitConversion
{
    /// <summary>
    /// Responsible for locating the source units used by a given data import. There are two routines provided:
    /// one to locate from a source dataset and one to construct a lookup table based on a bundle of mappings (for
    /// use by the validation azure function)
    /// </summary>
    public interface ISourceUnitLocator
    {
        /// <summary>
        /// Result is keyed twice by string down to FieldInputDetails, and it is built from mappings
        /// without a source dataset.
        /// </summary>
        Dictionary<string, Dictionary<string, FieldInputDetails>> GetReverseLookupTable(Mapping.Mappings mappings);

        /// <summary>
        /// Finds the unit for one field in the source data.
        /// </summary>
        string LocateUnit(DataSet sourceData, FieldInputDetails inputDetails);
    }
}
