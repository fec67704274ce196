/*
 * Builds the list of attribute properties that a map layer exposes, and resolves a single property
 * from a property reference. The public entry points dispatch on the layer definition through
 * MapLayerPropertysMapLayerDefinitionVisitor. Each typed internal GetMapLayerPropertys overload
 * draws from one of three sources: configuration-pack entity models for the SQL layers, dataset
 * table columns for the DXF and SHP layers, or the reference's own parameters for the WMS layers.
 * A null reference lists every eligible property; a non-null reference narrows the result to the
 * one property its parameters name, or to nothing when they can't be resolved. Model, schema and
 * parameter lookups all go through the static ServiceLocator, and the static helpers here keep no
 * fields of their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;

using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model;

using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
	{
        #region Private Statics

        /// <summary>
        /// Maps a geometry column kind to its original, long/lat and Bing column names as read from
        /// the map manager. For example, Centroid yields CentroidGeometryColumn,
        /// LongLatCentroidGeometryColumn and BingCentroidGeometryColumn. Any enum value other than
        /// Bounds, Centroid or Geometry throws a plain Exception, so a new suffix value must get
        /// its own case here before it is used.
        /// </summary>
        private static void GetSqlLayerColumnNames(GeometryColumnSuffix geometryColumnSuffix, out string originalGeometryColumn, out string longLatGeometryColumn, out string bingGeometryColumn)
        {
            switch (geometryColumnSuffix)
            {
                case HolebaseSI.Model.Map.GeometryColumnSuffix.Bounds:
                    originalGeometryColumn = IOC.ServiceLocator.Manager.Map.BoundsGeometryColumn;
                    longLatGeometryColumn = IOC.ServiceLocator.Manager.Map.LongLatBoundsGeometryColumn;
                    bingGeometryColumn = IOC.ServiceLocator.Manager.Map.BingBoundsGeometryColumn;
                    break;

                case HolebaseSI.Model.Map.GeometryColumnSuffix.Centroid:
                    originalGeometryColumn = IOC.ServiceLocator.Manager.Map.CentroidGeometryColumn;
                    longLatGeometryColumn = IOC.ServiceLocator.Manager.Map.LongLatCentroidGeometryColumn;
                    bingGeometryColumn = IOC.ServiceLocator.Manager.Map.BingCentroidGeometryColumn;
                    break;
                case HolebaseSI.Model.Map.GeometryColumnSuffix.Geometry:
                    originalGeometryColumn = IOC.ServiceLocator.Manager.Map.GeometryGeometryColumn;
                    longLatGeometryColumn = IOC.ServiceLocator.Manager.Map.LongLatGeometryGeometryColumn;
                    bingGeometryColumn = IOC.ServiceLocator.Manager.Map.BingGeometryGeometryColumn;
                    break;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Combines the layer's where clauses into one SQL filter joined by AND. For clauses "A =
        /// 1" and "B = 2" it returns "WHERE A = 1 AND B = 2". With no clauses the join is empty and
        /// an empty string comes back. String.Join throws ArgumentNullException if WhereClauses is
        /// null.
        /// </summary>
        public string GetWhereClause(SqlMapLayerMetadata iSqlMapLayerMetadata)
        {
            string whereClauseParts = String.Join(" AND ", iSqlMapLayerMetadata.WhereClauses);

            // Only a join that contains non-whitespace text gets the WHERE prefix; an empty or
            // whitespace-only join is returned without it.
            if (!String.IsNullOrWhiteSpace(whereClauseParts))
            {
                whereClauseParts = "WHERE " + whereClauseParts;
            }

            return whereClauseParts;
        }
        #endregion Private Statics

        #region Entity Definition Sql Map Layers

        /// <summary>
        /// Decides whether a property may appear as a layer property. It must be active and a plain
        /// value, not a collection, parent link, reference or system property. It must also belong
        /// to the root entity, as judged by AreTheSameEntity, unless its DisplayType is User. In
        /// that case a property from another entity on the path is allowed too.
        /// </summary>
        private static bool CanBeMapLayerPropertyPropertyDefinition(EntityDefinition rootEntityDefinition, PropertyDefinition propertyDefinition)
        {
            bool isActive = propertyDefinition.IsActive
                && !propertyDefinition.IsCollection
                && !propertyDefinition.IsParent
                && !propertyDefinition.IsReference
                && !propertyDefinition.IsSystemProperty;

            bool isRootEntityDefinition = ServiceLocator.CPM.Model.AreTheSameEntity(rootEntityDefinition, propertyDefinition)
                || propertyDefinition.DisplayType == HolebaseSI.Model.ConfigurationPack.Model.DisplayType.User;

            return isActive && isRootEntityDefinition;
        }

        /// <summary>
        /// Collects layer properties for a root entity by walking the entity chain from
        /// targetEntityDefinition up to rootEntityDefinition. Without a reference, every eligible
        /// property of every non-view entity on the chain is turned into a layer property. With a
        /// reference, only the single property its parameters name is considered. Properties whose
        /// type GetIMapLayerPropertyType can't map are dropped in
        /// TryGetEntityDefinitionMapLayerProperty.
        /// </summary>
        private static ICollection<MapLayerProperty> GetEntityDefinitionMapLayerPropertys(EntityDefinition rootEntityDefinition, EntityDefinition targetEntityDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            // A LinkedList keeps results in the order in which the chain and each entity's
            // properties are enumerated, starting at the target entity.
            ICollection<MapLayerProperty> mapLayerPropertys = new LinkedList<MapLayerProperty>();

            // The path is a lazy iterator. It runs, and logs any missing-path error, only when the
            // query below is enumerated in the foreach.
            IEnumerable<EntityDefinition> entityDefinitionPath = GetEntityDefinitionPath(rootEntityDefinition, targetEntityDefinition);

            IEnumerable<PropertyDefinition> propertyDefinitions;

            if (iMapLayerPropertyReference == null)
            {
                // View entities are skipped. Each remaining entity is expanded into its
                // properties, and each pair is filtered by CanBeMapLayerPropertyPropertyDefinition
                // against the root entity.
                propertyDefinitions = from entityDefinition in
                                          from entityDefinition in entityDefinitionPath
                                          where !entityDefinition.IsView
                                          select entityDefinition
                                      from propertyDefinition in ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDefinition)
                                      select new
                                      {
                                          entityDefinition,
                                          propertyDefinition
                                      } into a
                                      where CanBeMapLayerPropertyPropertyDefinition(rootEntityDefinition, a.propertyDefinition)
                                      select a.propertyDefinition;
            }
            else
            {
                // The reference is resolved to entity and property names; a null result gives no
                // properties at all.
                MapLayerPropertyParameters propertyParameters = IOC.ServiceLocator.Manager.Map.GetMapLayerPropertyParameters(iMapLayerPropertyReference);

                if (propertyParameters != null)
                {
                    // When the parameters name no entity, the property is looked up on the root
                    // entity. For example, Property "Depth" with a null Entity searches the root
                    // entity for "Depth".
                    PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(propertyParameters.Entity ?? rootEntityDefinition.EntityName, propertyParameters.Property);

                    if (propertyDefinition != null)
                    {
                        // The path is narrowed to the entity that owns the named property, so a
                        // property whose entity lies outside the chain produces nothing.
                        entityDefinitionPath = entityDefinitionPath.Where(entityDefinition => ServiceLocator.CPM.Model.AreTheSameEntity(entityDefinition, propertyDefinition));
                    }
                    else
                    {
                        // An unknown property empties the path, which also keeps the query below
                        // from ever evaluating the null propertyDefinition.
                        entityDefinitionPath = Enumerable.Empty<EntityDefinition>();
                    }

                    // Each remaining entity's properties are scanned for the named one. A match
                    // that passes the eligibility check yields that property, so at most one
                    // result per matching entity reaches the loop.
                    propertyDefinitions = from entityDefinition in entityDefinitionPath
                                          from nextPropertyDefinition in ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDefinition)
                                          select new
                                          {
                                              entityDefinition,
                                              nextPropertyDefinition
                                          } into a
                                          where ServiceLocator.CPM.Model.AreTheSameProperty(a.nextPropertyDefinition, propertyDefinition)
                                              && CanBeMapLayerPropertyPropertyDefinition(rootEntityDefinition, propertyDefinition)
                                          select propertyDefinition;
                }
                else
                {
                    propertyDefinitions = Enumerable.Empty<PropertyDefinition>();
                }
            }

            // Enumeration happens here, which is when the model lookups and the path walk actually
            // run.
            foreach (PropertyDefinition propertyDefinition in propertyDefinitions)
            {
                PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty;
                if (TryGetEntityDefinitionMapLayerProperty(propertyDefinition, rootEntityDefinition, out propertyDefinitionMapLayerProperty))
                {
                    mapLayerPropertys.Add(propertyDefinitionMapLayerProperty);
                }
            }

            return mapLayerPropertys;
        }

        /// <summary>
        /// Yields entities from targetEntityDefinition upward through ParentEntity, stopping after
        /// the root has been yielded. For a chain C under B under A, with root B and target C, it
        /// yields C then B; when root equals target it yields just that entity. If the root is
        /// never met, the whole chain up to the top is still yielded and an error is logged when
        /// the walk ends, so callers get properties from those entities rather than nothing.
        /// </summary>
        private static IEnumerable<EntityDefinition> GetEntityDefinitionPath(EntityDefinition rootEntityDefinition, EntityDefinition targetEntityDefinition)
        {
            var found = false;

            // A null hierarchy node yields an empty sequence and logs the error.
            var hierarchyEntityDefinition = ServiceLocator.CPM.Model.GetHierarchy(targetEntityDefinition);
            while (hierarchyEntityDefinition != null)
            {
                yield return hierarchyEntityDefinition.Entity;

                if (ServiceLocator.CPM.Model.AreTheSameEntity(hierarchyEntityDefinition.Entity, rootEntityDefinition))
                {
                    found = true;
                    break;
                }

                hierarchyEntityDefinition = hierarchyEntityDefinition.ParentEntity;
            }

            // The check runs after the loop, so the error is logged only when the iterator is
            // enumerated to its end.
            if (!found)
            {
                Log.Error("could not find a path between '{0}' and '{1}' to get map layer properties", rootEntityDefinition.EntityName, targetEntityDefinition.EntityName);
            }
        }
        #endregion Entity Definition Sql Map Layers

        #region IWms Map Layers

        /// <summary>
        /// WMS layer properties come only from the reference parameters, through the XML route,
        /// which is handed a null document.
        /// </summary>
        private static ICollection<MapLayerProperty> GetIWmsMapLayerDefinitionMapLayerPropertys(IWmsMapLayerDefinition iWmsMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            return GetXmlDocumentMapLayerPropertys(null, iMapLayerPropertyReference);
        }
        #endregion IWms Map Layers


        #region MapDatasetIndex Map Layers

        /// <summary>
        /// Lists the columns of a dataset index table as layer properties. A null reference lists
        /// all columns. A reference whose parameters can't be resolved gives nothing, and so do
        /// resolved parameters with a blank Property. Otherwise only the named column is fetched.
        /// suffixToRemove is stripped from column names to form the property names.
        /// </summary>
        private static ICollection<MapLayerProperty> GetMapDatasetIndexMapLayerPropertys(MapDatasetIndex mapDatasetIndex, string suffixToRemove, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            ICollection<MapLayerProperty> mapLayerPropertys;

            String propertyWithSuffix;
            bool getTableColumns;

            if (iMapLayerPropertyReference == null)
            {
                propertyWithSuffix = null;
                getTableColumns = true;
            }
            else
            {
                MapLayerPropertyParameters mapLayerPropertyParameters = Manager.IOC.ServiceLocator.Manager.Map.GetMapLayerPropertyParameters(iMapLayerPropertyReference);
                if (mapLayerPropertyParameters == null)
                {
                    propertyWithSuffix = null;
                    getTableColumns = false;
                }
                else
                {
                    propertyWithSuffix = mapLayerPropertyParameters.Property;
                    getTableColumns = !String.IsNullOrWhiteSpace(propertyWithSuffix);
                }
            }

            if (getTableColumns)
            {
                // propertyWithSuffix is null when every column is wanted. Otherwise it is the raw
                // Property text from the parameters, passed unchanged; any suffix is removed only
                // later, when the property is named.
                ICollection<TableColumn> tableColumns = Scripts.GetTableColumns(mapDatasetIndex.TableName, propertyWithSuffix);

                // Capacity equals the column count, but the list may end up shorter because the
                // identifier column and columns with unmappable types are skipped.
                mapLayerPropertys = new List<MapLayerProperty>(tableColumns.Count);
                foreach (TableColumn tableColumn in tableColumns)
                {
                    TableColumnMapLayerProperty tableColumnMapLayerProperty;
                    if (TryGetMapDatasetIndexMapLayerProperty(mapDatasetIndex, tableColumn, suffixToRemove, out tableColumnMapLayerProperty))
                    {
                        mapLayerPropertys.Add(tableColumnMapLayerProperty);
                    }
                }
            }
            else
            {
                // An empty array returned as ICollection is read-only, so calling Add on it throws
                // NotSupportedException.
                mapLayerPropertys = new MapLayerProperty[0];
            }

            return mapLayerPropertys;
        }

        /// <summary>
        /// Wraps one table column as a layer property. The IDENTIFIER_COLUMN column and any column
        /// whose type GetIMapLayerPropertyType can't map are skipped, and in those cases the method
        /// returns false with a null out value.
        /// </summary>
        private static bool TryGetMapDatasetIndexMapLayerProperty(MapDatasetIndex mapDatasetIndex, TableColumn tableColumn, string suffixToRemove, out TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            tableColumnMapLayerProperty = null;

            if (tableColumn.Name != IDENTIFIER_COLUMN)
            {
                IMapLayerPropertyType mapLayerPropertyType = GetIMapLayerPropertyType(tableColumn);
                if (mapLayerPropertyType != null)
                {
                    string propertyName = tableColumn.Name;

                    if (suffixToRemove != null)
                    {
                        // The suffix is removed only when the name ends with it and something
                        // remains. With suffix "_v", "depth_v" becomes "depth", while a column
                        // named exactly "_v" keeps its full name.
                        int propertyNameWithoutSuffixLength = propertyName.Length - suffixToRemove.Length;
                        if (propertyName.EndsWith(suffixToRemove) && (propertyNameWithoutSuffixLength > 0))
                        {
                            propertyName = propertyName.Substring(0, propertyNameWithoutSuffixLength);
                        }
                    }

                    // The stripped name is used for both name arguments.
                    tableColumnMapLayerProperty = new TableColumnMapLayerProperty(mapDatasetIndex.TableName, tableColumn, mapLayerPropertyType, propertyName, propertyName);
                }
            }

            return tableColumnMapLayerProperty != null;
        }
        #endregion MapDatasetIndex Map Layers

        #region Map Layers

        /// <summary>
        /// Bing layers expose no properties; each call returns a new empty array.
        /// </summary>
        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(BingMapLayerDefinition bingMapLayerDefinition, IMapLayerPropertyReference mapLayerPropertyReference)
        {
            return new MapLayerProperty[0];
        }

        /// <summary>
        /// Dispatches on the layer's concrete type through the visitor, passing the reference, and
        /// expects at most one result. No match gives null, while more than one match makes
        /// SingleOrDefault throw InvalidOperationException.
        /// </summary>
        internal MapLayerProperty GetMapLayerProperty(IMapLayerDefinition iMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            return MapLayerPropertysMapLayerDefinitionVisitor.Visit(iMapLayerDefinition, iMapLayerPropertyReference).SingleOrDefault();
        }

        /// <summary>
        /// DXF column names are used unchanged, since no suffix is passed.
        /// </summary>
        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            DxfMapDatasetIndex mapDatasetIndex;
            GetMapLayerEntity(dxfDatasetMapLayerDefinition, out mapDatasetIndex);

            return GetMapDatasetIndexMapLayerPropertys(mapDatasetIndex, null, iMapLayerPropertyReference);
        }

        /// <summary>
        /// For the location, location group and project layers, the layer's entity is both root and
        /// target, so the path holds only that entity.
        /// </summary>
        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            EntityDefinition locationCentroidSqlMapLayerEntityDefinition;
            GetMapLayerEntity(locationCentroidSqlMapLayerDefinition, out locationCentroidSqlMapLayerEntityDefinition);

            return GetEntityDefinitionMapLayerPropertys(locationCentroidSqlMapLayerEntityDefinition, locationCentroidSqlMapLayerEntityDefinition, iMapLayerPropertyReference);
        }

        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            EntityDefinition locationGroupBoundsSqlMapLayerEntityDefinition;
            GetMapLayerEntity(locationGroupBoundsSqlMapLayerDefinition, out locationGroupBoundsSqlMapLayerEntityDefinition);

            return GetEntityDefinitionMapLayerPropertys(locationGroupBoundsSqlMapLayerEntityDefinition, locationGroupBoundsSqlMapLayerEntityDefinition, iMapLayerPropertyReference);
        }

        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            EntityDefinition locationGroupCentroidSqlMapLayerEntityDefinition;
            GetMapLayerEntity(locationGroupCentroidSqlMapLayerDefinition, out locationGroupCentroidSqlMapLayerEntityDefinition);

            return GetEntityDefinitionMapLayerPropertys(locationGroupCentroidSqlMapLayerEntityDefinition, locationGroupCentroidSqlMapLayerEntityDefinition, iMapLayerPropertyReference);
        }

        /// <summary>
        /// Passing a null reference asks for every eligible property instead of resolving one.
        /// </summary>
        public ICollection<MapLayerProperty> GetMapLayerPropertys(IMapLayerDefinition iMapLayerDefinition)
        {
            return MapLayerPropertysMapLayerDefinitionVisitor.Visit(iMapLayerDefinition, null);
        }

        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            EntityDefinition projectBoundsEntity;
            GetMapLayerEntity(projectBoundsSqlMapLayerDefinition, out projectBoundsEntity);

            return GetEntityDefinitionMapLayerPropertys(projectBoundsEntity, projectBoundsEntity, iMapLayerPropertyReference);
        }

        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            EntityDefinition projectCentroidEntity;
            GetMapLayerEntity(projectCentroidSqlMapLayerDefinition, out projectCentroidEntity);

            return GetEntityDefinitionMapLayerPropertys(projectCentroidEntity, projectCentroidEntity, iMapLayerPropertyReference);
        }

        /// <summary>
        /// Saved-search layers use the layer's entity as root and the searched entity as target, so
        /// properties are gathered from the searched entity up to the layer entity. When the layer
        /// has no search definition this returns null rather than an empty collection, so callers
        /// must check for null.
        /// </summary>
        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            EntityDefinition savedSearchEntityDefinition;
            GetMapLayerEntity(savedSearchCentroidSqlMapLayerDefinition, out savedSearchEntityDefinition);

            SearchDefinition searchDefinition = GetMapLayerSearchDefinition(savedSearchCentroidSqlMapLayerDefinition);

            if (searchDefinition != null)
            {
                EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(searchDefinition);

                return GetEntityDefinitionMapLayerPropertys(savedSearchEntityDefinition, entityDefinition, iMapLayerPropertyReference);
            }

            return null;
        }

        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            ShpMapDatasetIndex mapDatasetIndex;
            GetMapLayerEntity(shpDatasetMapLayerDefinition, out mapDatasetIndex);

            // SHP column names have SHP_TABLE_COLUMN_SUFFIX removed to form the property names.
            return GetMapDatasetIndexMapLayerPropertys(mapDatasetIndex, SHP_TABLE_COLUMN_SUFFIX, iMapLayerPropertyReference);
        }

        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            return GetIWmsMapLayerDefinitionMapLayerPropertys(userDefinedWmsMapLayerDefinition, iMapLayerPropertyReference);
        }

        internal static ICollection<MapLayerProperty> GetMapLayerPropertys(WmsMapLayerDefinition wmsMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            return GetIWmsMapLayerDefinitionMapLayerPropertys(wmsMapLayerDefinition, iMapLayerPropertyReference);
        }

        /// <summary>
        /// Returns null both when no property matches and when the match is a table-column or XML
        /// property rather than an entity-model property.
        /// </summary>
        internal PropertyDefinitionMapLayerProperty GetPropertyDefinitionMapLayerProperty(IMapLayerDefinition iMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            return GetMapLayerProperty(iMapLayerDefinition, iMapLayerPropertyReference) as PropertyDefinitionMapLayerProperty;
        }
        #endregion Map Layers

        #region XML Map Layers

        /// <summary>
        /// Without a reference, or when its parameters can't be resolved, the result is empty.
        /// Otherwise a single XmlMapLayerProperty is built, and all three of its text arguments
        /// take the Property parameter.
        /// </summary>
        private static ICollection<MapLayerProperty> GetXmlDocumentMapLayerPropertys(XmlDocument xmlDocument, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            ICollection<MapLayerProperty> mapLayerPropertys;

            if (iMapLayerPropertyReference == null)
            {
                mapLayerPropertys = new MapLayerProperty[0];
            }
            else
            {
                MapLayerPropertyParameters mapLayerPropertyParameters = Manager.IOC.ServiceLocator.Manager.Map.GetMapLayerPropertyParameters(iMapLayerPropertyReference);
                if (mapLayerPropertyParameters == null)
                {
                    mapLayerPropertys = new MapLayerProperty[0];
                }
                else
                {
                    mapLayerPropertys = new MapLayerProperty[] { new XmlMapLayerProperty(mapLayerPropertyParameters.Property, new XmlMapLayerPropertyType(), mapLayerPropertyParameters.Property, mapLayerPropertyParameters.Property) };
                }
            }

            return mapLayerPropertys;
        }
        #endregion XML Map Layers

        #region Entity Definition Map Layers

        /// <summary>
        /// Wraps an entity-model property as a layer property when GetIMapLayerPropertyType can map
        /// its type. The short name is DisplayNameShort or, failing that, the property name with
        /// its id prefix removed. The display name puts the owning entity's title first, so a
        /// property with DisplayNameShort "Depth" on an entity titled "Location" shows as "Location
        /// - Depth".
        /// </summary>
        private static bool TryGetEntityDefinitionMapLayerProperty(PropertyDefinition propertyDefinition, EntityDefinition rootEntityDefinition, out PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            propertyDefinitionMapLayerProperty = null;

            IMapLayerPropertyType mapLayerPropertyType = GetIMapLayerPropertyType(propertyDefinition);
            if (mapLayerPropertyType != null)
            {
                EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(propertyDefinition);

                string propertyName = propertyDefinition.DisplayNameShort ?? ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName);
                // InvariantCulture keeps the display format the same whatever the user's locale.
                string propertyDisplayName = String.Format(CultureInfo.InvariantCulture, "{0} - {1}", entityDefinition.Title, propertyName);

                propertyDefinitionMapLayerProperty = new PropertyDefinitionMapLayerProperty(propertyDefinition, rootEntityDefinition, mapLayerPropertyType, propertyDisplayName, propertyName);
            }

            return propertyDefinitionMapLayerProperty != null;
        }
        #endregion Entity Definition Map Layers
	}
}
