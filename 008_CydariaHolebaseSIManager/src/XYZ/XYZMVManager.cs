/*
 * Runs a grouped query that returns, per location, X and Y coordinates, inclination and
 * orientation, plus optional Z, ground-level, secondary Z and extra property columns, then turns
 * each row into string values. GetXYZResult adds the groupings in a fixed column order and records
 * those positions in an XYZMVTransformerMap. TransformToXYZValues reads rows only through that
 * map, so the two must change together. The query reuses and rewrites the caller's
 * SearchDefinition, clearing its groupings and orderings and adding location filters only for the
 * duration of the call. HasGroundLevelValues runs a separate direct SQL count.
 */
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.XYZ;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Cydaria.HolebaseSI.Manager.XYZ
{
    using HolebaseSI.Model.Persistance;
    using System;

    public class XYZMVManager
    {
        /// <summary>
        /// Mutates options.SearchDefinition: when location filters are not ignored and are
        /// non-empty, they are merged into its pre-filter group, which is created if absent.
        /// </summary>
        public XYZMVResult GetXYZResult(XYZOptions options)
        {
            SearchDefinition criteria = options.SearchDefinition;

            EntityDefinition mainEntity = options.MainEntity;

            bool usingLocationFilters = false;

            if (!options.IgnoreLocationsFilter && options.LocationFilters != null && options.LocationFilters.Count > 0)
            {
                if (criteria.PreFilterGroup == null)
                {
                    criteria.PreFilterGroup = new FilterGroup();
                }

                criteria.PreFilterGroup.FilterGroups.Add(options.LocationFilters);

                usingLocationFilters = true;
            }

            // Existing groupings, orderings and paging values are discarded so the column layout
            // below is the only one; the caller's definition keeps these cleared values after the
            // call.
            criteria.Groupings.Clear();
            criteria.Orderings.Clear();
            criteria.MaxResults = 0;
            criteria.FirstResult = 0;

            // The alias and ground-level properties are both looked up through the location Id
            // definition.
            PropertyDefinition locationIdDef = ServiceLocator.CPM.Model.GetProperty(Persistance.ModelNames.Location.EntityName, "Id");
            // Location Alias field
            PropertyDefinition locationAliasDef = ServiceLocator.CPM.Model.GetProperty(locationIdDef, Persistance.ModelNames.Location.LOCATION_ID);

            // Positions 0 and 1 hold the location database Id and its alias, matching IdIndex and
            // LocationIdIndex in the map built later; X and Y follow at 2 and 3.
            criteria.Groupings.Add(new Grouping(locationIdDef));
            criteria.Groupings.Add(new Grouping(locationAliasDef));

            // Main entity Id field
            PropertyDefinition mainIdDef = ServiceLocator.CPM.Model.GetProperty(mainEntity, "Id");
            // Ground level field
            PropertyDefinition groundLevel = ServiceLocator.CPM.Model.GetProperty(locationIdDef, Persistance.ModelNames.Location.GROUND_LEVEL);

            // X Axis
            criteria.Groupings.Add(new Grouping(options.XColumn));

            // Y Axis
            criteria.Groupings.Add(new Grouping(options.YColumn));

            // Positions 4 and 5 hold the minimum inclination and orientation per group, so each
            // location yields one value for each even if several orientation rows exist.
            PropertyDefinition inclinationDef = ServiceLocator.CPM.Model.GetProperty("OrientationAndInclination", "Inclination");
            Grouping inclinationGrouping = new Grouping(inclinationDef);
            inclinationGrouping.Aggregate = Aggregate.Min;
            criteria.Groupings.Add(inclinationGrouping);

            PropertyDefinition orientationDef = ServiceLocator.CPM.Model.GetProperty("OrientationAndInclination", "Orientation");
            Grouping orientationGrouping = new Grouping(orientationDef);
            orientationGrouping.Aggregate = Aggregate.Min;
            criteria.Groupings.Add(orientationGrouping);

            // Optional columns start after the six fixed ones, at position 6.
            int vStartIndex = 6;


            int? zStart = null;
            int? glStart = null;
            int? secZStart = null;

            // Z Axis
            if (options.ZColumn != null)
            {
                // With Z present, Z sits at 6 and ground level at 7; a secondary Z then takes 8.
                zStart = vStartIndex;

                glStart = zStart + 1;

                // Z Axis
                Grouping zGrouping = new Grouping(options.ZColumn);
                zGrouping.Aggregate = options.Function;
                criteria.Groupings.Add(zGrouping);

                // Ground Level
                criteria.Groupings.Add(new Grouping(groundLevel));

                if (options.SecondaryZColumn != null)
                {
                    secZStart = glStart + 1;

                    // Secondary Z Axis
                    Grouping secondaryZGrouping = new Grouping(options.SecondaryZColumn);
                    secondaryZGrouping.Aggregate = options.SecondaryFunction;
                    criteria.Groupings.Add(secondaryZGrouping);
                }
            }
            
            Dictionary<int, string> vProperties = null;
            // Properties
            if (options.VColumns != null && options.VColumns.Count > 0)
            {
                // V columns follow the last optional column: at 9 with Z and secondary Z, at 8
                // with Z only, and at 6 without Z. The secondary Z is only added inside the Z
                // branch, so secZStart having a value implies zStart does too.
                int baseOffset = zStart.HasValue ? secZStart.HasValue ? (secZStart.Value + 1) : (glStart.Value + 1) : vStartIndex;

                vProperties = new Dictionary<int, string>();

                foreach (AggregatedPropertyDefinition apd in options.VColumns)
                {
                    var aggregateGrouping = new Grouping(apd.PropertyDefinition);

                    aggregateGrouping.Aggregate = apd.Function;

                    criteria.Groupings.Add(aggregateGrouping);

                    // Pick lists are returned as text for these columns, overriding the Id
                    // setting on the criteria.
                    if (apd.PropertyDefinition.DisplayType == DisplayType.PickList)
                    {
                        aggregateGrouping.TreatPickListAs = TreatPickListAs.Value;
                    }

                    // Keys are result column positions, one per V column in list order, so the
                    // same property listed twice still gets separate keys.
                    vProperties.Add(baseOffset, apd.PropertyDefinition.PropertyName);

                    ++baseOffset;
                }
            }
            
            // Only the data query is requested, without counts or a main-entity Id column, so each
            // row holds exactly the grouped columns above; pick lists default to Ids except for
            // the V columns overridden earlier.
            Criteria newCriteria = new Criteria(criteria)
            {
                IncludeGroupCount = false,
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeTotalCountCriteria = false,
                IncludeMainEntityId = false,
                TreatPickListAs = TreatPickListAs.Id
            };
            
            // Left joins on the orientation entity so that a location with no row in it is kept.
            newCriteria.OverrideJoinTypes[inclinationDef.EntityName] = JoinType.LeftOuterJoin;
            newCriteria.OverrideJoinTypes[orientationDef.EntityName] = JoinType.LeftOuterJoin;

            // The server timestamp is taken before the query runs and stored as the result's
            // RequestDate.
            DateTime timestamp = ServiceLocator.Audit.GetServerTimestamp();

            // Rows are copied into an ArrayList holding one object array per group.
            ArrayList resultsList = new ArrayList(ServiceLocator.Manager.Model.Execute<object[]>(newCriteria).Results.ToList());

            XYZMVTransformerMap map = new XYZMVTransformerMap
            {
                IdIndex = 0,
                LocationIdIndex = 1,
                XIndex = 2,
                YIndex = 3,
                InclinationIndex = 4,
                OrientationIndex = 5,
                ZIndex = zStart,
                GlIndex = glStart,
                SecondaryZIndex = secZStart,
                VIndices = vProperties
            };

            XYZMVResult result = new XYZMVResult(options, map, resultsList)
            {
                RequestDate = timestamp
            };
            
            // Undoes the filter merge: when the pre-filter group holds only the location filters
            // and no filters of its own, it is set to null; otherwise just the added group is
            // removed.
            if (usingLocationFilters)
            {
                if (criteria.PreFilterGroup.FilterGroups.Count == 1 && criteria.PreFilterGroup.Filters.Count == 0)
                {
                    criteria.PreFilterGroup = null;
                    return result;
                }

                criteria.PreFilterGroup.FilterGroups.Remove(options.LocationFilters);
            }

            return result;
        }

        /// <summary>
        /// Returns an empty list when the query yields no rows; count optionally caps how many rows
        /// are converted.
        /// </summary>
        public List<XYZMVValue> GetXYZValuesAsStrings(XYZOptions options, int? count = null)
        {
            List<XYZMVValue> values = new List<XYZMVValue>();
            XYZMVResult result = GetXYZResult(options);

            if (result.ResultsList != null && result.ResultsList.Count > 0)
            {
                values = TransformToXYZValues(result, count);
            }

            return values;
        }

        public List<XYZMVValue> TransformToXYZValues(XYZMVResult result, int? count = null)
        {
            var values = new List<XYZMVValue>();

            var list = result.ResultsList;

            // A count larger than the row count is clamped, e.g. count 10 with 4 rows converts 4;
            // a null count converts every row.
            var max = count.HasValue ? Math.Min(count.Value, list.Count) : list.Count;

            var hasZ = result.XYZOptions.ZColumn != null;
            var hasV = result.XYZOptions.VColumns != null && result.XYZOptions.VColumns.Count > 0;

            var xformat = result.XYZOptions.XColumn.DisplayFormat;
            var yformat = result.XYZOptions.YColumn.DisplayFormat;
            var zformat = hasZ ? result.XYZOptions.ZColumn.DisplayFormat : string.Empty;
            // A Count aggregate on Z is shown with no decimals regardless of the column's display
            // format.
            if (result.XYZOptions.Function == Aggregate.Count)
            {
                zformat = "F0";
            }

            string[] vformats = null;
            DataType[] vdataTypes = null;

            if (hasV)
            {
                vformats = new string[result.XYZOptions.VColumns.Count];
                vdataTypes = new DataType[result.XYZOptions.VColumns.Count];

                int i = 0;
                foreach (var apd in result.XYZOptions.VColumns)
                {
                    // Formats and data types are stored by V column position and are paired below
                    // with the entries of VIndices in the order they are enumerated.
                    vformats[i] = apd.Function == Aggregate.Count ? "F0" : apd.PropertyDefinition.DisplayFormat;
                    vdataTypes[i] = apd.PropertyDefinition.Type;
                    ++i;
                }
            }

            var idIdx = result.Map.IdIndex;
            var locationIdIdx = result.Map.LocationIdIndex;
            var xIdx = result.Map.XIndex;
            var yIdx = result.Map.YIndex;
            var zIdx = result.Map.ZIndex;
            var glIdx = result.Map.GlIndex;
            var vIdx = result.Map.VIndices;
            var isDepth = result.XYZOptions.IsDepth;

            for (var i = 0; i < max; ++i)
            {
                var row = list[i] as object[];
                var value = new XYZMVValue();

                // Null cells leave the matching XYZMVValue property unset; a non-null Id cell must
                // be a Guid for the cast.
                if (row[idIdx] != null)
                {
                    value.LocationDBId = (Guid)row[idIdx];
                }

                if (row[locationIdIdx] != null)
                {
                    value.LocationID = row[locationIdIdx] as string;
                }

                if (row[xIdx] != null)
                {
                    // Decimal coordinates use the column's display format; any other type falls
                    // back to its default ToString.
                    if (row[xIdx] is decimal)
                    {
                        value.X = ((decimal)row[xIdx]).ToString(xformat);
                    }
                    else
                    {
                        value.X = row[xIdx].ToString();
                    }
                }

                if (row[yIdx] != null)
                {
                    if (row[yIdx] is decimal)
                    {
                        value.Y = ((decimal)row[yIdx]).ToString(yformat);
                    }
                    else
                    {
                        value.Y = row[yIdx].ToString();
                    }
                }

                if (hasZ)
                {
                    if (row[zIdx.Value] != null)
                    {
                        decimal z = Convert.ToDecimal(row[zIdx.Value]);

                        // For elevations rather than depths the value is subtracted from ground
                        // level, e.g. ground level 100.5 and Z 3.2 give 97.3; with no ground level
                        // the raw Z is kept, and a null Z leaves value.Z unset.
                        if (!isDepth && row[glIdx.Value] != null)
                        {
                            z = (decimal)row[glIdx.Value] - z;
                        }

                        value.Z = z.ToString(zformat);
                    }
                }
                else
                {
                    // Without a Z column every point gets a Z of "0".
                    value.Z = 0.ToString();
                }

                if (hasV)
                {
                    string[] vals = new string[vIdx.Count];
                    int vIndex = 0;
                    foreach (var kvp in vIdx)
                    {
                        if (row[kvp.Key] != null)
                        {
                            // A null V cell leaves its slot null while vIndex still advances,
                            // keeping later values aligned with their formats and types.
                            vals[vIndex] = FormattedResult.GetFormattedResult(vdataTypes[vIndex], (object)row[kvp.Key], vformats[vIndex]);
                        }
                        ++vIndex;
                    }

                    value.Vs = vals;
                }

                values.Add(value);
            }

            return values;
        }

        /// <summary>
        /// Does the current project have has any ground level values in the database
        /// </summary>
        /// <returns>A boolean saying if the location details have ground levels</returns>
        public bool HasGroundLevelValues()
        {
            // Counts non-null ground levels for the current project, excluding rows whose
            // sysAction is delete; CurrentProjectID.Value throws when no project is current.
            bool result = false;
            string groundLevelCountSQL = String.Format(" SELECT COUNT(*) FROM COR_LocationDetails WHERE GroundLevel IS NOT NULL AND sysAction != 'delete' AND Project = '{0}' ", ServiceLocator.Manager.Project.CurrentProjectID.Value);

            IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(groundLevelCountSQL, null);
            while (reader.Read())
            {
                // Any count above zero sets the result; the reader is closed before returning.
                if ((reader[0] as int?) > 0)
                {
                    result = true;
                }
            }
            reader.Close();
            return result;
        }
    }
}
