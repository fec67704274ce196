using System;
using System.Data;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Xml.XPath;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Manager.Import.Validation.AGS;

namespace Cydaria.HolebaseSI.Manager.Import.Compatibility
{
	/// <summary>
	/// Adjusts incoming data so it matches this system's conventions.
	/// </summary>
	public static class PocketSI
	{
        #region AGS Unit - PiS Unit Mapping
        /// <summary>
        /// Fills in missing AGS units for source columns mapped to plane or scan collections, using
        /// the configured default plane and level units.
        /// </summary>
        public static void CorrectUnits(DataSet data, Mappings mappings)
        {
            // Create a new AGS source
            AgsUnitSource agsSource = new AgsUnitSource(data);

            // Get the default unit for planes
            string planeUnitId = ServiceLocator.CPM.Option.GetOption(OptionKey.DefaultPlaneUnit, false);
            string levelUnitId = ServiceLocator.CPM.Option.GetOption(OptionKey.DefaultLevelUnit, false);

            EntityDefinition outEntity = null;
            PropertyDefinition outProperty = null;

            // For each table map, correct the units based on destination deficiency
            foreach (var tableMap in mappings.Tables.Keys)
            {
                // Mappings for tables that are not in the incoming data are skipped.
                if (data.Tables.Contains(tableMap))
                {
                    // for each group map (targets model), correct the units based on destination deficiency
                    foreach (var groupMap in mappings.Tables[tableMap])
                    {
                        // Get the CPM expectation out
                        outEntity = ServiceLocator.CPM.Model.GetEntity(groupMap.Group);
                        if (outEntity == null)
                            continue;

                        // For each mapped field in the row, find the outgoing CPM definition
                        foreach (var rowFieldMap in groupMap.Rows)
                        {
                            foreach (var fieldMap in rowFieldMap.Fields)
                            {
                                // Find the field definition
                                outProperty = ServiceLocator.CPM.Model.GetProperty(outEntity, fieldMap.Destination);
                                if (outProperty == null)
                                    continue;

                                // Determine which measurement 
                                string unitId = null;
                                // Plane collections take the plane unit and scan collections the
                                // level unit; other types are left alone.
                                switch (outProperty.Type)
                                {
                                    case DataType.PlaneCollection:
                                        unitId = planeUnitId;
                                        break;
                                    case DataType.ScanCollection:
                                        unitId = levelUnitId;
                                        break;
                                    default:
                                        continue;
                                }

                                // Check mode
                                switch (fieldMap.Mode)
                                {
                                    case OutputGroupRowField.MappingMode.Copy:

                                        // If AGS UnitID exists already then do not try and set it
                                        var agsExistingUnitId = agsSource.GetUnit(groupMap.Group, fieldMap.Source);
                                        // A unit is only set when one is present but blank; an
                                        // existing unit is never replaced.
                                        if (agsExistingUnitId[0] != null && string.IsNullOrWhiteSpace(agsExistingUnitId[0].ToString()))
                                            agsSource.SetUnit(tableMap, fieldMap.Source, unitId);
                                        break;

                                    case OutputGroupRowField.MappingMode.Evaluate:

                                        int index = 0;
                                        // The expression is split into field names and only those
                                        // that are real source columns are considered.
                                        foreach (var sourceField in fieldMap.Expression.Split(TimestampValidator.KNOWN_EXPRESSION_DELIMITERS, StringSplitOptions.RemoveEmptyEntries))
                                        {
                                            // Only those fields definitely in SOURCE data must be corrected in units
                                            if (!data.Tables[tableMap].Columns.Contains(sourceField))
                                                continue;

                                            // Determine if the AGS UnitId exists already (override it with something) or not
                                            // so, set it by ordered position
                                            agsExistingUnitId = agsSource.GetUnit(tableMap, sourceField);
                                            if (agsExistingUnitId[0] != null && string.IsNullOrWhiteSpace(agsExistingUnitId[0].ToString()))
                                                agsSource.SetUnit(tableMap, sourceField, index == 0 ? planeUnitId : levelUnitId);
                                            // Increments only for existing columns, so skipped
                                            // names do not shift the positions.
                                            index++;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
	}
}
