/*
 * Converts field and SQL column types into map layer property types, builds GDAL/OGR reader
 * settings and table schema changes for DXF and shapefile imports, and manages the map entities
 * behind a location group. A location group appears on the map through a bounds layer definition
 * and a centroid layer definition, each with a legend group in the current map definition.
 * LoadLocationGroupMapEntities loads all four, and the other location group methods build on it.
 * LoadLocationGroupMapMetadata turns them into a metadata object with IsActive, WasActive and
 * Order; after the caller edits it, SaveLocationGroupMapMetadata compares the two flags to update,
 * create or delete entities. Many internal overloads differ only in their concrete parameter type,
 * so the caller's static type selects the behaviour.
 */
#region Using declarations

using Ionic.Zip;
using Cydaria.HolebaseSI.Manager.Import;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map.Import;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Map;
using LumenWorks.Framework.IO.Csv;
using Microsoft.SqlServer.Types;
using NCalc;
using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Gdal = Cydaria.HoleBASESI.GDAL;

#endregion

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        #region Methods

        private static IMapLayerPropertyType GetIMapLayerPropertyType(PropertyDefinition propertyDefinition)
        {
            // Maps a field definition type to a layer property type. Null means the field cannot
            // be used as a layer property; this applies to Date, Image and any unlisted type. A
            // pick list is read as text, its value or description.
            switch (propertyDefinition.Type)
            {
                case DataType.Boolean:
                    return new BooleanMapLayerPropertyType();

                case DataType.Decimal:
                    return new RealNumberMapLayerPropertyType();

                case DataType.Integer:
                    return new NaturalNumberMapLayerPropertyType();

                case DataType.String:
                case DataType.PickList:
                case DataType.QuickList:
                    return new StringMapLayerPropertyType();

                // DateTime and Image are listed only to make their exclusion explicit; they fall
                // through to the same null result as the default case.
                case DataType.DateTime:
                case DataType.Image:
                default:
                    return null;
            }
        }

        /// <summary>
        /// A sum aggregate keeps the type of the property being summed: natural numbers stay a
        /// natural-number property and real numbers stay real. The aggregate argument only selects
        /// this overload.
        /// </summary>
        internal static IMapLayerPropertyType GetIMapLayerPropertyType(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, IMapLayerPropertyType mapLayerPropertyType) => mapLayerPropertyType;

        /// <summary>
        /// Maps a table column's SQL Server type to a layer property type. A column whose SqlDbType
        /// is unset, or whose type is not listed (dates, times, binary, spatial and the rest),
        /// yields null and cannot serve as a layer property.
        /// </summary>
        private static IMapLayerPropertyType GetIMapLayerPropertyType(TableColumn tableColumn)
        {
            var sqlDbType = tableColumn.SqlDbType;

            // SqlDbType is nullable; when it has no value the column type is unknown and control
            // reaches the final return null.
            if (sqlDbType.HasValue)
            {
                switch (sqlDbType.GetValueOrDefault())
                {
                    // Every integer width from TinyInt to BigInt maps to the same natural-number
                    // type, so the property type keeps no record of the column size.
                    case SqlDbType.BigInt:
                    case SqlDbType.Int:
                    case SqlDbType.SmallInt:
                    case SqlDbType.TinyInt:
                        return new NaturalNumberMapLayerPropertyType();

                    case SqlDbType.Bit:
                        return new BooleanMapLayerPropertyType();

                    case SqlDbType.Char:
                    case SqlDbType.NChar:
                    case SqlDbType.NText:
                    case SqlDbType.NVarChar:
                    case SqlDbType.Text:
                    case SqlDbType.VarChar:
                        return new StringMapLayerPropertyType();

                    // Exact and approximate numerics, including both money types, all map to real
                    // numbers.
                    case SqlDbType.Decimal:
                    case SqlDbType.Float:
                    case SqlDbType.Money:
                    case SqlDbType.Real:
                    case SqlDbType.SmallMoney:
                        return new RealNumberMapLayerPropertyType();

                    // Date and time columns get no layer property type, which matches the
                    // DataType.DateTime case in the field-definition overload above.
                    case SqlDbType.Date:
                    case SqlDbType.DateTime:
                    case SqlDbType.DateTime2:
                    case SqlDbType.DateTimeOffset:
                    case SqlDbType.SmallDateTime:
                    case SqlDbType.Time:
                    default:
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Imports the specified file info.
        /// </summary>
        /// <param name="abstractImport">The file info.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="importProgressHandler">The import progress handler.</param>
        /// <returns>
        /// The result of the import process.
        /// </returns>
        public Map.Import.ImportResult Import(AbstractImport abstractImport, System.Threading.CancellationToken cancellationToken, ImportProgressHandler importProgressHandler) => abstractImport.Execute(cancellationToken, importProgressHandler);

        /// <summary>
        /// Builds OGR reader settings for a DXF file. Besides the shared geometry, identifier,
        /// logger, precision and width settings, it sets a field list, text normalisation, a
        /// rotation column and a style column, none of which the shapefile settings set.
        /// </summary>
        internal static Gdal.OgrDataReaderParameter GetOgrDataReaderParameter(DxfOgrFileImport dxfOgrFileImport)
        {
            Gdal.OgrDataReaderParameter ogrDataReaderParameter = new Gdal.OgrDataReaderParameter();

            // Restricts the reader's field list to the layer and text columns; the shapefile
            // overload gives no field list.
            ogrDataReaderParameter.Fields = new string[] { LAYER_COLUMN_NAME, TEXT_COLUMN_NAME };
            ogrDataReaderParameter.FileInfo = dxfOgrFileImport.FileInfo;
            ogrDataReaderParameter.GeometryColumnName = ServiceLocator.Manager.Map.GeometryGeometryColumn;
            ogrDataReaderParameter.IdColumnName = ServiceLocator.Manager.Map.IdentifierColumn;
            ogrDataReaderParameter.ICytezaLogger = ServiceLocator.GlobalLogger;
            // NormaliseTextField is set to 1 only here; the shapefile settings leave it unset.
            ogrDataReaderParameter.NormaliseTextField = 1;
            ogrDataReaderParameter.PrecisionExtendedPropertyName = Scripts.PRECISION_DATA_TABLE_EXTENDED_PROPERTY;
            ogrDataReaderParameter.RotationColumnName = ServiceLocator.Manager.Map.MapDatasetRotationColumn;
            // ModifyCreateTableDataTable later builds the label flag and style key from
            // STYLE_COLUMN_NAME, so this column name must stay the same as the one used there.
            ogrDataReaderParameter.StyleColumnName = STYLE_COLUMN_NAME;
            ogrDataReaderParameter.WidthExtendedPropertyName = Scripts.WIDTH_DATA_TABLE_EXTENDED_PROPERTY;

            return ogrDataReaderParameter;
        }

        /// <summary>
        /// Shapefile settings set a column name suffix, which the DXF settings do not, and leave
        /// the field list, text normalisation, rotation and style columns unset.
        /// </summary>
        internal static Gdal.OgrDataReaderParameter GetOgrDataReaderParameter(ShpOgrFileImport shpOgrFileImport) =>
            new Gdal.OgrDataReaderParameter
            {
                ColumnNameSuffix = SHP_TABLE_COLUMN_SUFFIX,
                FileInfo = shpOgrFileImport.FileInfo,
                GeometryColumnName = ServiceLocator.Manager.Map.GeometryGeometryColumn,
                IdColumnName = ServiceLocator.Manager.Map.IdentifierColumn,
                ICytezaLogger = ServiceLocator.GlobalLogger,
                PrecisionExtendedPropertyName = Scripts.PRECISION_DATA_TABLE_EXTENDED_PROPERTY,
                WidthExtendedPropertyName = Scripts.WIDTH_DATA_TABLE_EXTENDED_PROPERTY
            };

        /// <summary>
        /// Adds three computed key columns to the DXF table schema and places them first in both
        /// column order and primary key. Each column stores a SQL expression in an extended
        /// property instead of holding data. The expressions end in PERSISTED, SQL Server
        /// computed-column syntax, so their values come from the style and layer columns rather
        /// than from imported values.
        /// </summary>
        internal static DataTable ModifyCreateTableDataTable(DxfOgrFileImport dxfOgrFileImport, DataTable dataTable)
        {
            DataColumn isLabelColumn = dataTable.Columns.Add(Scripts.IS_LABEL_COLUMN_NAME, typeof(bool));

            // The label flag is 1 when the style text contains 'LABEL(' anywhere: an OGR style
            // such as 'LABEL(f:"Arial")' gives 1 and 'PEN(c:#000000)' gives 0.
            isLabelColumn.ExtendedProperties[Scripts.EXPRESSION_DATA_TABLE_EXTENDED_PROPERTY] = string.Format(CultureInfo.InvariantCulture, "CASE WHEN {0} LIKE '%LABEL(%' THEN 1 ELSE 0 END PERSISTED", STYLE_COLUMN_NAME);
            // Add appends the column at the end, and SetOrdinal moves it to position 0. The next
            // two calls put the style and layer keys at 1 and 2, which shifts the existing columns
            // to the right.
            isLabelColumn.SetOrdinal(0);

            DataColumn styleKeyColumn = dataTable.Columns.Add(Scripts.STYLE_KEY_COLUMN_NAME, typeof(int));

            // CHECKSUM turns the style text into an int, so rows with equal style strings share a
            // compact key that they can be grouped by.
            styleKeyColumn.ExtendedProperties[Scripts.EXPRESSION_DATA_TABLE_EXTENDED_PROPERTY] = string.Format(CultureInfo.InvariantCulture, "CHECKSUM({0}) PERSISTED", STYLE_COLUMN_NAME);
            styleKeyColumn.SetOrdinal(1);

            DataColumn layerKeyColumn = dataTable.Columns.Add(Scripts.LAYER_KEY_COLUMN_NAME, typeof(int));

            // The layer key is derived from the layer name in the same way, through CHECKSUM.
            layerKeyColumn.ExtendedProperties[Scripts.EXPRESSION_DATA_TABLE_EXTENDED_PROPERTY] = string.Format(CultureInfo.InvariantCulture, "CHECKSUM({0}) PERSISTED", LAYER_COLUMN_NAME);
            layerKeyColumn.SetOrdinal(2);

            // The capacity is the existing key length plus the three new columns. The new columns
            // lead and the original key columns follow in their old order; for example, a key of
            // id becomes label flag, style key, layer key, id.
            List<DataColumn> primaryKeyDataColumnList = new List<DataColumn>(dataTable.PrimaryKey.Length + 3);

            primaryKeyDataColumnList.Add(isLabelColumn);
            primaryKeyDataColumnList.Add(styleKeyColumn);
            primaryKeyDataColumnList.Add(layerKeyColumn);
            primaryKeyDataColumnList.AddRange(dataTable.PrimaryKey);
            // Assigning PrimaryKey requires every column to belong to this table. That holds here,
            // because all of them were either just added to dataTable or came from its existing
            // key.
            dataTable.PrimaryKey = primaryKeyDataColumnList.ToArray();

            return dataTable;
        }

        /// <summary>
        /// Shapefile tables need no extra columns, so the table is returned unchanged.
        /// </summary>
        internal static DataTable ModifyCreateTableDataTable(ShpOgrFileImport shpOgrFileImport, DataTable dataTable) => dataTable;

        /// <summary>
        /// Validates the import.
        /// </summary>
        public ValidationErrors ValidateImport(AbstractImport abstractImport)
        {
            // ValidateMapDataset also returns the dataset index and layer definition it resolves;
            // validation alone does not need them, so they are discarded.
            MapDatasetIndex mapDatasetIndex;
            IDatasetMapLayerDefinition iDatasetMapLayerDefinition;

            return ValidateMapDataset(abstractImport, out mapDatasetIndex, out iDatasetMapLayerDefinition);
        }

        /// <summary>
        /// Determines whether this instance can delete the specified WMS map layer definition.
        /// </summary>
        /// <param name="iWmsMapLayerDefinition">The WMS map layer definition.</param>
        public bool CanDelete(IWmsMapLayerDefinition iWmsMapLayerDefinition) => CanDeleteIWmsMapLayerDefinitionVisitor.Visit(iWmsMapLayerDefinition);

        /// <summary>
        /// Built-in WMS layer definitions report false and user-defined ones report true, with no
        /// further checks.
        /// </summary>
        internal static bool CanDelete(WmsMapLayerDefinition wmsMapLayerDefinition) => false;

        internal static bool CanDelete(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition) => true;

        /// <summary>
        /// Creates whichever of the four location group map entities are missing and leaves
        /// existing ones untouched, so calling it again for an active group adds nothing. Each
        /// layer definition is saved before the legend group that stores its Id.
        /// </summary>
        private static void ActivateLocationGroupMapMetadata(LocationGroupMapMetadata locationGroupMapMetadata)
        {
            LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition;
            MapLegendGroup boundsMapLegendGroup;
            LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition;
            MapLegendGroup centroidMapLegendGroup;

            // LoadLocationGroupMapEntities returns null for both legend groups whenever either
            // layer definition is missing. In that case new legend groups are created for both,
            // even if one layer definition already existed.
            LoadLocationGroupMapEntities(locationGroupMapMetadata.LocationGroup, out locationGroupBoundsSqlMapLayerDefinition, out boundsMapLegendGroup, out locationGroupCentroidSqlMapLayerDefinition, out centroidMapLegendGroup);

            MapDefinition mapDefinition;

            ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out mapDefinition);

            if (locationGroupBoundsSqlMapLayerDefinition == null)
            {
                // A new layer definition takes the metadata's Name and links to the location group
                // through the group's Id.
                locationGroupBoundsSqlMapLayerDefinition = new LocationGroupBoundsSqlMapLayerDefinition
                {
                    Name = locationGroupMapMetadata.Name,
                    uui_LocationGroup = locationGroupMapMetadata.LocationGroup.Id
                };

                ServiceLocator.CPM.Map.SaveMapLayerDefinition(locationGroupBoundsSqlMapLayerDefinition);
                // Themes are reset only on newly saved definitions; a reused definition keeps its
                // themes.
                ServiceLocator.Manager.Map.ResetMapLayerThemes(locationGroupBoundsSqlMapLayerDefinition);
            }

            if (boundsMapLegendGroup == null)
            {
                // Legend groups start hidden, and a null Order becomes 0 through
                // GetValueOrDefault. The bounds and centroid legend groups always receive the same
                // order.
                boundsMapLegendGroup = new MapLegendGroup
                {
                    InitiallyVisible = false,
                    Order = locationGroupMapMetadata.Order.GetValueOrDefault(),
                    uui_MapDefinition = mapDefinition.Id,
                    uui_MapLayerDefinition = locationGroupBoundsSqlMapLayerDefinition.Id
                };

                ServiceLocator.CPM.Map.SaveMapLegendGroup(boundsMapLegendGroup);
            }

            if (locationGroupCentroidSqlMapLayerDefinition == null)
            {
                locationGroupCentroidSqlMapLayerDefinition = new LocationGroupCentroidSqlMapLayerDefinition
                {
                    Name = locationGroupMapMetadata.Name,
                    uui_LocationGroup = locationGroupMapMetadata.LocationGroup.Id
                };

                ServiceLocator.CPM.Map.SaveMapLayerDefinition(locationGroupCentroidSqlMapLayerDefinition);
                ServiceLocator.Manager.Map.ResetMapLayerThemes(locationGroupCentroidSqlMapLayerDefinition);
            }

            if (centroidMapLegendGroup == null)
            {
                centroidMapLegendGroup = new MapLegendGroup()
                {
                    InitiallyVisible = false,
                    Order = locationGroupMapMetadata.Order.GetValueOrDefault(),
                    uui_MapDefinition = mapDefinition.Id,
                    uui_MapLayerDefinition = locationGroupCentroidSqlMapLayerDefinition.Id
                };

                ServiceLocator.CPM.Map.SaveMapLegendGroup(centroidMapLegendGroup);
            }
        }

        /// <summary>
        /// Removes only the two legend groups. The bounds and centroid layer definitions stay
        /// saved, so a later activation reuses them with their themes and recreates just the legend
        /// groups.
        /// </summary>
        private static void DeactivateLocationGroupMapMetadata(LocationGroupMapMetadata locationGroupMapMetadata)
        {
            LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition;
            MapLegendGroup boundsMapLegendGroup;
            LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition;
            MapLegendGroup centroidMapLegendGroup;

            LoadLocationGroupMapEntities(locationGroupMapMetadata.LocationGroup, out locationGroupBoundsSqlMapLayerDefinition, out boundsMapLegendGroup, out locationGroupCentroidSqlMapLayerDefinition, out centroidMapLegendGroup);

            // A legend group is null when it was never created or when either layer definition is
            // missing, so each delete is guarded.
            if (boundsMapLegendGroup != null)
            {
                ServiceLocator.CPM.Map.DeleteMapLegendGroup(boundsMapLegendGroup);
            }

            if (centroidMapLegendGroup != null)
            {
                ServiceLocator.CPM.Map.DeleteMapLegendGroup(centroidMapLegendGroup);
            }
        }

        /// <summary>
        /// Deletes the location group map metadata.
        /// </summary>
        /// <param name="locationGroup">The location group.</param>
        public void DeleteLocationGroupMapMetadata(DynamicModel locationGroup) => ServiceLocator.Manager.LocationGroup.DeleteLocationGroup(locationGroup);

        /// <summary>
        /// Gets the next location group map metadata order.
        /// </summary>
        public decimal GetNextLocationGroupMapMetadataOrder()
        {
            // Returns one more than the highest legend order among the current project's location
            // groups. The criteria nest in three steps: the ids of the project's location groups,
            // then the centroid layer definitions that point at those groups within the
            // configuration pack filter, then the maximum Order of the legend groups on those
            // definitions.
            DetachedCriteria projectIdCriteria =
                DetachedCriteria.ForEntityName("LocationGroup").
                    Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID)).
                         SetProjection(Projections.Id());
            DetachedCriteria locationGroupCentroidSqlMapLayerDefinitionCriteria =
                DetachedCriteria.For<LocationGroupCentroidSqlMapLayerDefinition>().
                    Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria()).
                    Add(Subqueries.PropertyIn("uui_LocationGroup", projectIdCriteria)).
                    SetProjection(Projections.Id());

            // Only centroid legend groups are queried. Activation and saving give a group's bounds
            // and centroid legend groups the same order, so reading one of them is enough.
            DetachedCriteria maxOrderCriteria =
                DetachedCriteria.For<MapLegendGroup>().
                    Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria()).
                    Add(Subqueries.PropertyIn("MapLayerDefinition", locationGroupCentroidSqlMapLayerDefinitionCriteria)).
                    SetProjection(Projections.Max("Order"));

            // Adds one to the projected maximum; for example, existing orders 1, 2 and 5 give 6.
            return ServiceLocator.Persistance.Load<decimal>(maxOrderCriteria) + decimal.One;
        }

        /// <summary>
        /// Loads the location group map metadata.
        /// </summary>
        /// <param name="locationGroup">The location group.</param>
        /// <param name="locationGroupMapMetadata">The location group map metadata.</param>
        public void LoadLocationGroupMapMetadata(
            DynamicModel locationGroup,
            out LocationGroupMapMetadata locationGroupMapMetadata)
        {
            ICollection<Guid> locationIds;

            // Member location ids are loaded here so that the metadata carries them;
            // SaveLocationGroupMapMetadata passes them back to UpdateLocationGroup.
            ServiceLocator.Manager.LocationGroup.LoadLocationIds(locationGroup, out locationIds);

            bool isActive;
            bool wasActive;
            decimal? order;
            LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition;
            MapLegendGroup boundsMapLegendGroup;
            LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition;
            MapLegendGroup centroidMapLegendGroup;

            LoadLocationGroupMapEntities(locationGroup, out locationGroupBoundsSqlMapLayerDefinition, out boundsMapLegendGroup, out locationGroupCentroidSqlMapLayerDefinition, out centroidMapLegendGroup);

            // A group counts as active when both its bounds and centroid layer definitions exist
            // and a bounds legend group exists. It counts as previously active only when a bounds
            // legend group exists. Deactivation removes only the legend groups, so the legend
            // group decides both flags.
            isActive = locationGroupBoundsSqlMapLayerDefinition != null && locationGroupCentroidSqlMapLayerDefinition != null && boundsMapLegendGroup != null;

            // Order is read only from the bounds legend group; the centroid legend group's order
            // is not consulted.
            if (boundsMapLegendGroup != null)
            {
                wasActive = true;
                order = boundsMapLegendGroup.Order;
            }
            else
            {
                wasActive = false;
                order = null;
            }

            // WasActive records the loaded state. The caller changes IsActive, and
            // SaveLocationGroupMapMetadata compares the two flags to decide what to do.
            locationGroupMapMetadata = new LocationGroupMapMetadata(isActive, wasActive, order, locationGroup, locationIds);
        }

        /// <summary>
        /// Loads both layer definitions for the group, then each one's legend group within the
        /// current map definition. Legend groups are looked up only when both definitions exist;
        /// otherwise both come back null, even if one legend group is saved.
        /// </summary>
        private static void LoadLocationGroupMapEntities(
            DynamicModel locationGroup,
            out LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition,
            out MapLegendGroup boundsMapLegendGroup,
            out LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition,
            out MapLegendGroup centroidMapLegendGroup)
        {
            ServiceLocator.CPM.Map.LoadMapLayerDefinition(locationGroup, out locationGroupBoundsSqlMapLayerDefinition, out locationGroupCentroidSqlMapLayerDefinition);

            if (locationGroupBoundsSqlMapLayerDefinition == null || locationGroupCentroidSqlMapLayerDefinition == null)
            {
                boundsMapLegendGroup = null;
                centroidMapLegendGroup = null;
            }
            else
            {
                MapDefinition mapDefinition;

                ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out mapDefinition);

                ICollection<MapLegendGroup> mapLegendGroupList;

                ServiceLocator.CPM.Map.LoadMapLegendGroups(mapDefinition, locationGroupBoundsSqlMapLayerDefinition, out mapLegendGroupList);

                // SingleOrDefault returns null when no legend group links this definition in the
                // current map, and throws InvalidOperationException when more than one does.
                boundsMapLegendGroup = mapLegendGroupList.SingleOrDefault();

                // The list variable is reused, and this call overwrites it with the centroid
                // definition's legend groups.
                ServiceLocator.CPM.Map.LoadMapLegendGroups(mapDefinition, locationGroupCentroidSqlMapLayerDefinition, out mapLegendGroupList);

                centroidMapLegendGroup = mapLegendGroupList.SingleOrDefault();
            }
        }

        /// <summary>
        /// Loads the map layer definition.
        /// </summary>
        public void LoadMapLayerDefinition(out LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition) => ServiceLocator.CPM.Map.LoadMapLayerDefinition(out locationCentroidSqlMapLayerDefinition);

        /// <summary>
        /// Loads the map layer definition.
        /// </summary>
        /// <param name="locationGroupMapMetadata">The location group map metadata.</param>
        /// <param name="locationGroupCentroidSqlMapLayerDefinition">The location group centroid SQL map layer definition.</param>
        public void LoadMapLayerDefinition(LocationGroupMapMetadata locationGroupMapMetadata, out LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            // The bounds definition is loaded by the same call but discarded, since only the
            // centroid definition is returned.
            LocationGroupBoundsSqlMapLayerDefinition locationGroupSqlMapLayerDefinition;

            ServiceLocator.CPM.Map.LoadMapLayerDefinition(locationGroupMapMetadata.LocationGroup, out locationGroupSqlMapLayerDefinition, out locationGroupCentroidSqlMapLayerDefinition);
        }

        /// <summary>
        /// Loads the map layer definition.
        /// </summary>
        /// <param name="locationGroupMapMetadata">The location group map metadata.</param>
        /// <param name="locationGroupBoundsSqlMapLayerDefinition">The location group bounds SQL map layer definition.</param>
        /// <param name="locationGroupCentroidSqlMapLayerDefinition">The location group centroid SQL map layer definition.</param>
        public void LoadMapLayerDefinition(LocationGroupMapMetadata locationGroupMapMetadata, out LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition, out LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition) => ServiceLocator.CPM.Map.LoadMapLayerDefinition(locationGroupMapMetadata.LocationGroup, out locationGroupBoundsSqlMapLayerDefinition, out locationGroupCentroidSqlMapLayerDefinition);

        /// <summary>
        /// Saves the location group map metadata.
        /// </summary>
        /// <param name="locationGroupMapMetadata">The location group map metadata.</param>
        public void SaveLocationGroupMapMetadata(
            LocationGroupMapMetadata locationGroupMapMetadata,
            out ValidationErrors validationErrors)
        {
            // Errors are collected only in the branch where the group stays active; every other
            // path returns an empty collection.
            validationErrors = new ValidationErrors();

            // Group membership is updated first and in every branch, before any map validation
            // runs and whatever its outcome.
            ServiceLocator.Manager.LocationGroup.UpdateLocationGroup(locationGroupMapMetadata.LocationGroup, locationGroupMapMetadata.LocationIds);

            // Unchanged and active updates names and order, and unchanged and inactive leaves the
            // map alone. A change from active to inactive deactivates the group, and a change from
            // inactive to active activates it.
            if (locationGroupMapMetadata.WasActive == locationGroupMapMetadata.IsActive)
            {
                if (locationGroupMapMetadata.IsActive)
                {
                    LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition;
                    MapLegendGroup boundsMapLegendGroup;
                    LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition;
                    MapLegendGroup centroidMapLegendGroup;

                    // The entities are reloaded here rather than taken from load time. This branch
                    // reads each of the four without a null check, so it relies on them still
                    // existing.
                    LoadLocationGroupMapEntities(locationGroupMapMetadata.LocationGroup, out locationGroupBoundsSqlMapLayerDefinition, out boundsMapLegendGroup, out locationGroupCentroidSqlMapLayerDefinition, out centroidMapLegendGroup);

                    // Order is copied to both legend groups and Name to both layer definitions.
                    // Each object is validated into the shared collection, and nothing is saved
                    // until all four have been checked.
                    boundsMapLegendGroup.Order = locationGroupMapMetadata.Order;

                    ServiceLocator.CPM.Map.ValidateMapLegendGroup(boundsMapLegendGroup, validationErrors);

                    centroidMapLegendGroup.Order = locationGroupMapMetadata.Order;

                    ServiceLocator.CPM.Map.ValidateMapLegendGroup(centroidMapLegendGroup, validationErrors);

                    locationGroupBoundsSqlMapLayerDefinition.Name = locationGroupMapMetadata.Name;

                    ServiceLocator.CPM.Map.ValidateIMapLayerDefinition(locationGroupBoundsSqlMapLayerDefinition, validationErrors);

                    locationGroupCentroidSqlMapLayerDefinition.Name = locationGroupMapMetadata.Name;

                    ServiceLocator.CPM.Map.ValidateIMapLayerDefinition(locationGroupCentroidSqlMapLayerDefinition, validationErrors);

                    // The four updates run only if every validation passed. Otherwise the modified
                    // objects stay unsaved, and the caller receives the errors.
                    if (validationErrors.IsValid)
                    {
                        ServiceLocator.CPM.Map.UpdateMapLegendGroup(boundsMapLegendGroup);
                        ServiceLocator.CPM.Map.UpdateMapLegendGroup(centroidMapLegendGroup);
                        ServiceLocator.CPM.Map.UpdateMapLayerDefinition(locationGroupBoundsSqlMapLayerDefinition);
                        ServiceLocator.CPM.Map.UpdateMapLayerDefinition(locationGroupCentroidSqlMapLayerDefinition);
                    }
                }
            }
            else
            {
                if (locationGroupMapMetadata.WasActive)
                {
                    // Deactivation deletes only the legend groups, and activation creates whatever
                    // is missing. Neither path validates anything.
                    DeactivateLocationGroupMapMetadata(locationGroupMapMetadata);
                }
                else
                {
                    ActivateLocationGroupMapMetadata(locationGroupMapMetadata);
                }
            }
        }

        /// <summary>
        /// Loads the map layer definition.
        /// </summary>
        public void LoadMapLayerDefinition(out ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition) => ServiceLocator.CPM.Map.LoadMapLayerDefinition(out projectBoundsSqlMapLayerDefinition);

        /// <summary>
        /// Bing layers have no coordinate system configuration and return null.
        /// </summary>
        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(BingMapLayerDefinition bingMapLayerDefinition) => null;
        /// <summary>
        /// DXF layers take their coordinate system from their dataset index.
        /// </summary>
        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition) => GetIDatasetMapLayerDefinitionMapCoordinateSystemConfiguration(dxfDatasetMapLayerDefinition);

        /// <summary>
        /// Follows two links: from the layer to its dataset index, then from that index to its
        /// coordinate system. Both ids must be set, because .Value on an empty nullable throws
        /// InvalidOperationException. The geometry column suffix is always Geometry.
        /// </summary>
        private static MapCoordinateSystemConfiguration GetIDatasetMapLayerDefinitionMapCoordinateSystemConfiguration(IDatasetMapLayerDefinition iDatasetMapLayerDefinition)
        {
            MapDatasetIndex mapDatasetIndex;

            ServiceLocator.CPM.Map.LoadMapDatasetIndex(iDatasetMapLayerDefinition.uui_MapDatasetIndex.Value, out mapDatasetIndex);

            MapCoordinateSystem mapCoordinateSystem;

            ServiceLocator.CPM.Map.LoadMapCoordinateSystem(mapDatasetIndex.uui_MapCoordinateSystem.Value, out mapCoordinateSystem);

            return new MapCoordinateSystemConfiguration(GeometryColumnSuffix.Geometry, mapCoordinateSystem);
        }

        /// <summary>
        /// Location centroid and location group centroid layers use the Centroid column suffix,
        /// while group bounds use Geometry. All three use the project's coordinate system rather
        /// than a dataset's.
        /// </summary>
        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition) => new MapCoordinateSystemConfiguration(GeometryColumnSuffix.Centroid, GetProjectMapCoordinateSystem());

        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition) => new MapCoordinateSystemConfiguration(GeometryColumnSuffix.Geometry, GetProjectMapCoordinateSystem());

        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition) => new MapCoordinateSystemConfiguration(GeometryColumnSuffix.Centroid, GetProjectMapCoordinateSystem());

        #endregion Methods
    }
}
