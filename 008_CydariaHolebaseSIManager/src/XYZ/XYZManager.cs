/*
 * Produces location-level X, Y, optional Z and optional aggregated-value data from a caller's
 * search definition, then formats these values as strings. GetXYZResult rewrites the search
 * definition's groupings so that each result row is an object array in a fixed column order, and
 * it records that order in a transformer map. TransformToXYZValues reads the rows back through
 * that map and builds display strings. GetXYZValuesAsStrings chains the two calls.
 * HasGroundLevelValues separately counts location details in the current project that have a
 * ground level.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.XYZ;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.XYZ
{
    public class XYZManager
    {
        public XYZResult GetXYZResult(XYZOptions options)
        {
            var sd = options.SearchDefinition;
            var mainEntity = options.MainEntity;

            // The caller's search definition is changed in place: its groupings and orderings are
            // cleared and both paging values are set to zero, so the row layout depends only on
            // the groupings added below.
            sd.Groupings.Clear();
            sd.Orderings.Clear();
            sd.MaxResults = 0;
            sd.FirstResult = 0;

            // The location id and ground level properties are resolved through the Location
            // entity's Id property.
            var locationRecordIdProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            var mainEntityId = ServiceLocator.CPM.Model.GetProperty(mainEntity, "Id");
            var locationIdProperty = ServiceLocator.CPM.Model.GetProperty(locationRecordIdProperty, ModelNames.Location.LOCATION_ID);
            var groundLevelProperty = ServiceLocator.CPM.Model.GetProperty(locationRecordIdProperty, ModelNames.Location.GROUND_LEVEL);

            // The order of the groupings sets the column positions: 0 is the location record id, 1
            // the location id, 2 X and 3 Y, then Z and ground level when Z is requested, and last
            // the aggregated value.
            sd.Groupings.Add(new Grouping(locationRecordIdProperty));
            sd.Groupings.Add(new Grouping(locationIdProperty));


            // Add X,Y, [Z] in
            sd.Groupings.Add(new Grouping(options.XColumn));
            sd.Groupings.Add(new Grouping(options.YColumn));
            // Ground level is grouped only together with Z, because the transform needs it only to
            // turn a depth into an elevation.
            if (options.ZColumn != null)
            {
                sd.Groupings.Add(new Grouping(options.ZColumn));
                sd.Groupings.Add(new Grouping(groundLevelProperty));
            }

            // Add the operator value
            if (options.VColumn != null)
            {
                // The value column carries the chosen aggregate function, so each row holds one
                // aggregated value per grouped location and coordinate set.
                var v = new Grouping(options.VColumn);
                v.Aggregate = options.Function;
                sd.Groupings.Add(v);
            }

            var criteria = new Criteria(sd)
            {
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeTotalCountCriteria = false,
                IncludeMainEntityId = false,
                TreatPickListAs = TreatPickListAs.Id,
            };

            // The server timestamp is taken before the query runs and is stored as the result's
            // request date.
            var timestamp = ServiceLocator.Audit.GetServerTimestamp();

            var results = new ArrayList(ServiceLocator.Manager.Model.Execute<object[]>(criteria).Results.ToList());

            var hasZ = options.ZColumn != null;

            // Four is the first column after X and Y. With Z the map is Z=4, ground level=5,
            // value=6. Without Z the value sits at 4; ZIndex and GlIndex then point at that same
            // column but are never read, because hasZ is false.
            var index = 4;  // This is preset from last columns added

            var map = new XYZTransformerMap()
            {
                IdIndex = 0,
                LocationIdIndex = 1,
                XIndex = 2,
                YIndex = 3,
                ZIndex = index,
                GlIndex = index + 1,
                VIndex = hasZ ? index + 2 : index,
            };

            return new XYZResult(options, map, results) { RequestDate = timestamp };
        }

        /// <summary>
        /// Returns an empty list when the query yields no rows. The count argument optionally caps
        /// how many rows are transformed.
        /// </summary>
        public List<XYZValue> GetXYZValuesAsStrings(XYZOptions options, int? count = null)
        {
            var values = new List<XYZValue>();

            var xyzResult = this.GetXYZResult(options);

            if (xyzResult.ResultsList != null
                && xyzResult.ResultsList.Count > 0)
            {
                values = TransformToXYZValues(xyzResult, count);
            }

            return values;
        }

        public List<XYZValue> TransformToXYZValues(XYZResult result, int? count = null)
        {
            var xyzValues = new List<XYZValue>();

            var resultDataTable = result.ResultsList;

            // For example, a count of 10 over 3 rows gives 3, and a null count takes all rows. A
            // count of zero or less gives an empty list.
            int length = count.HasValue ? Math.Min(count.Value, resultDataTable.Count) : resultDataTable.Count;

            var hasZ = result.XYZOptions.ZColumn != null;
            var hasV = result.XYZOptions.VColumn != null;
            var xFormat = result.XYZOptions.XColumn.DisplayFormat;
            var yFormat = result.XYZOptions.YColumn.DisplayFormat;
            var zFormat = hasZ ? result.XYZOptions.ZColumn.DisplayFormat : string.Empty;
            var vFormat = hasV ? result.XYZOptions.VColumn.DisplayFormat : string.Empty;
            // A Count aggregate overrides the value column's display format, so counts always show
            // as whole numbers.
            if (result.XYZOptions.Function == Aggregate.Count)
            {
                vFormat = "F0"; // Fixed format for counting labels
            }
            var idIndex = result.Map.IdIndex;
            var locatioIdIndex = result.Map.LocationIdIndex;
            var xIndex = result.Map.XIndex;
            var yIndex = result.Map.YIndex;
            var zIndex = result.Map.ZIndex;
            var glIndex = result.Map.GlIndex;
            var vIndex = result.Map.VIndex;


            
            var isDepth = result.XYZOptions.IsDepth;
            
            
            for (int i = 0; i < length; i++)
            {                
                var rowData = resultDataTable[i] as object[];
                var newXYZ = new XYZValue();

                if (rowData[idIndex] != null)
                {
                    // The id column is cast directly, so it must hold a Guid whenever it is not
                    // null.
                    newXYZ.LocationDBId = (Guid)rowData[idIndex];
                }
                if (rowData[locatioIdIndex] != null)
                {
                    newXYZ.LocationID = rowData[locatioIdIndex] as string;
                }
                if (rowData[xIndex] != null)
                {                    
                    // Decimal coordinates use the column's display format; values of any other
                    // type fall back to ToString.
                    if (rowData[xIndex] is decimal)
                    {
                        newXYZ.X = ((decimal)rowData[xIndex]).ToString(xFormat);
                    }
                    else
                    {
                        newXYZ.X = rowData[xIndex].ToString();
                    }
                }
                if (rowData[yIndex] != null)
                {                    
                    if (rowData[yIndex] is decimal)
                    {
                        newXYZ.Y = ((decimal)rowData[yIndex]).ToString(yFormat);
                     }
                    else
                    {
                        newXYZ.Y = rowData[yIndex].ToString();
                    }
                }
                // A value in the Z column that is not a depth is converted to an elevation below
                // ground level. For example, a ground level of 100.5 and a value of 12.0 give
                // 88.5. When the option is a depth, or ground level is null, the raw value is
                // kept.
                if (hasZ && rowData[zIndex] != null)
                {
                    // Ground level depth v height
                    decimal elevation = Convert.ToDecimal(rowData[zIndex]);
                    if (!isDepth && rowData[glIndex] != null)
                    {
                        elevation = (decimal)rowData[glIndex] - elevation;
                    }
                    
                    newXYZ.Z = elevation.ToString(zFormat);
                }

                if (hasV && rowData[vIndex] != null)
                {                    
                    // Convert.ToDecimal accepts whatever numeric type the aggregate returns, such
                    // as an integer count, before it is formatted.
                    newXYZ.OperatorValue = Convert.ToDecimal(rowData[vIndex]).ToString(vFormat);
                }

                xyzValues.Add(newXYZ);
            }

            return xyzValues;
        }

        public bool HasGroundLevelValues()
        {
            var hasVal = false;

            // The current project id is read with .Value, so this throws when no project is
            // selected.
            var query = string.Format(" SELECT COUNT(*) FROM COR_LocationDetails WHERE GroundLevel IS NOT NULL "
                + " AND sysAction != 'delete' "
                + " AND Project = '{0}' ", ServiceLocator.Manager.Project.CurrentProjectID.Value);

            var dataReader = ServiceLocator.DirectSQLManager.ExecuteReader(query);

            while (dataReader.Read())
            {
                // An integer count is read as is; any other type reads as null and counts as zero.
                var val = dataReader[0] as int?;

                if ((val ?? 0) > 0)
                {
                    hasVal = true;
                }
            }

            dataReader.Close();

            return hasVal;
        }
    }
}
