/*
 * Implements the abstract map manager's queries against storage, loading map definitions, layer
 * definitions, themes, tooltips, conditions and legend groups. Each query is scoped by the
 * configuration pack filter from ServiceLocator.CPM.Manager, either as an NHibernate criterion or,
 * for map definitions, as SQL appended to a direct SQL query. Public loaders validate what they
 * load through the base class's Validate…AndThrow helpers. The methods named WithoutValidation
 * skip that check. Save, update and delete pass straight through to ServiceLocator.Persistance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Security;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Map;
using NHibernate;
using NHibernate.Criterion;
using Cydaria.HoleBASESI.CoreResources.UI.Map;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    public class MapCPM : AbstractMapCPM
    {
        public MapCPM()
        {
        }

        #region Public API

        /// <summary>
        /// Uses the direct SQL manager and a SQLCriteria on the name, not NHibernate criteria. The
        /// configuration pack filter must be appended before Load so only definitions from the
        /// active pack match. The result is always validated, even when nothing was found.
        /// </summary>
        public override void LoadMapDefinition(string name, out MapDefinition mapDefinition)
        {
            SQLCriteria criteria = SQLCriteria.For<MapDefinition>();
            criteria.AddWhere("Name", name);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(MapDefinition), criteria);
            mapDefinition = ServiceLocator.DirectSQLManager.Load<MapDefinition>(criteria);
            ValidateMapDefinitionAndThrow(mapDefinition);
        }

        public override void LoadMapLayerDefinition(out ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            // Queries every MapLayerDefinition with the project bounds layer name, then narrows to
            // the concrete type in memory with OfType. SingleOrDefault leaves the out value null
            // when none match and throws if more than one does. Validation runs only on a found
            // definition.
            DetachedCriteria criteria = DetachedCriteria.For<MapLayerDefinition>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq("Name", MapResources.ProjectBoundsLayerName));

            IEnumerable<MapLayerDefinition> list = ServiceLocator.Persistance.List<MapLayerDefinition>(criteria);
            projectBoundsSqlMapLayerDefinition = list.OfType<ProjectBoundsSqlMapLayerDefinition>().SingleOrDefault();
            if (null != projectBoundsSqlMapLayerDefinition)
            {
                ValidateMapLayerDefinitionAndThrow(projectBoundsSqlMapLayerDefinition);
            }
        }

        public override void LoadMapLayerDefinition(out LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            // Same pattern as the project bounds loader, but keyed on the locations-by-type layer
            // name. A missing layer yields null without validation.
            DetachedCriteria criteria = DetachedCriteria.For<MapLayerDefinition>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq("Name", MapResources.LocationsByTypeLayerName));

            IEnumerable<MapLayerDefinition> list = ServiceLocator.Persistance.List<MapLayerDefinition>(criteria);
            locationCentroidSqlMapLayerDefinition = list.OfType<LocationCentroidSqlMapLayerDefinition>().SingleOrDefault();
            if (null != locationCentroidSqlMapLayerDefinition)
            {
                ValidateMapLayerDefinitionAndThrow(locationCentroidSqlMapLayerDefinition);
            }
        }

        public override void LoadMapLayerDefinition(Cydaria.HolebaseSI.Model.Dynamic.DynamicModel locationGroup, out LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition, out LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            // One query fetches all definitions linked to the location group's Id, and two OfType
            // passes split it into the bounds and the centroid definition. Each out value can be
            // null on its own, and each is validated only if present. Two definitions of the same
            // kind for one group make SingleOrDefault throw.
            DetachedCriteria criteria = DetachedCriteria.For<MapLayerDefinition>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq("uui_LocationGroup", locationGroup.Id));

            IEnumerable<MapLayerDefinition> list = ServiceLocator.Persistance.List<MapLayerDefinition>(criteria);
            locationGroupBoundsSqlMapLayerDefinition = list.OfType<LocationGroupBoundsSqlMapLayerDefinition>().SingleOrDefault();
            locationGroupCentroidSqlMapLayerDefinition = list.OfType<LocationGroupCentroidSqlMapLayerDefinition>().SingleOrDefault();
            if (null != locationGroupBoundsSqlMapLayerDefinition)
            {
                ValidateMapLayerDefinitionAndThrow(locationGroupBoundsSqlMapLayerDefinition);
            }
            if (null != locationGroupCentroidSqlMapLayerDefinition)
            {
                ValidateMapLayerDefinitionAndThrow(locationGroupCentroidSqlMapLayerDefinition);
            }
        }

        public override void LoadMapLayerDefinition(SearchDefinition searchDefinition, out ISearchDefinitionMapLayerDefinition iSearchDefinitionMapLayerDefinition)
        {
            // Queries the saved search centroid type directly, so no OfType step is needed. The
            // definition linked to the search's Id is returned through the interface, or null if
            // there is none.
            DetachedCriteria criteria = DetachedCriteria.For<SavedSearchCentroidSqlMapLayerDefinition>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq("uui_SearchDefinition", searchDefinition.Id));

            IEnumerable<SavedSearchCentroidSqlMapLayerDefinition> list = ServiceLocator.Persistance.List<SavedSearchCentroidSqlMapLayerDefinition>(criteria);
            iSearchDefinitionMapLayerDefinition = list.SingleOrDefault();
            if (null != iSearchDefinitionMapLayerDefinition)
            {
                ValidateMapLayerDefinitionAndThrow(iSearchDefinitionMapLayerDefinition);
            }
        }

        #endregion

        #region AbstractMapCPM implementation

        /// <summary>
        /// Uses Single, not SingleOrDefault: a dataset index with no dataset-backed definition, or
        /// with more than one, throws instead of returning null. The found definition is always
        /// validated.
        /// </summary>
        protected override void LoadMapLayerDefinition(Guid mapDatasetIndex, out IDatasetMapLayerDefinition iDatasetMapLayerDefinition)
        {
            DetachedCriteria criteria = DetachedCriteria.For<MapLayerDefinition>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq("uui_MapDatasetIndex", mapDatasetIndex));

            IEnumerable<MapLayerDefinition> list = ServiceLocator.Persistance.List<MapLayerDefinition>(criteria);
            iDatasetMapLayerDefinition = list.OfType<IDatasetMapLayerDefinition>().Single();
            ValidateMapLayerDefinitionAndThrow(iDatasetMapLayerDefinition);
        }

        protected override void LoadMapLayerDefinitionWithoutValidation(Guid id, out MapLayerDefinition mapLayerDefinition)
        {
            // Loads by primary key within the active configuration pack and returns the entity as
            // found, with no validation step.
            DetachedCriteria criteria = DetachedCriteria.For<MapLayerDefinition>()
                .Add(Restrictions.IdEq(id))
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            mapLayerDefinition = ServiceLocator.Persistance.Load<MapLayerDefinition>(criteria);
        }

        /// <summary>
        /// Next order is the current maximum Order among this definition's themes plus one. With
        /// themes at 1, 2 and 3.5 it returns 4.5. With no themes the maximum is null, which counts
        /// as zero, so it returns 1.
        /// </summary>
        public override decimal GetNextMapLayerThemeOrder<TMapLayerTheme>(IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition)
        {
            DetachedCriteria criteria = GetLoadMapLayerTheme<TMapLayerTheme>()
                .Add(Restrictions.Eq("uui_MapLayerDefinition", iToolTipMapLayerThemeMapLayerDefinition.Id))
                .SetProjection(Projections.Max("Order"));

            decimal? result = ServiceLocator.Persistance.Load<decimal?>(criteria);
            return (result ?? decimal.Zero) + decimal.One;
        }

        protected override void LoadMapLayerThemeToolTipsWithoutValidation(ToolTipMapLayerTheme toolTipMapLayerTheme, out ICollection<MapLayerThemeToolTip> mapLayerThemeToolTips)
        {
            // Lists the tooltips attached to the given tooltip theme's Id without validating them.
            DetachedCriteria criteria = GetLoadMapLayerThemeToolTips()
                .Add(Restrictions.Eq("uui_MapLayerTheme", toolTipMapLayerTheme.Id));
            mapLayerThemeToolTips = ServiceLocator.Persistance.List<MapLayerThemeToolTip>(criteria);
        }

        public override decimal GetNextMapLayerThemeToolTipOrder(ToolTipMapLayerTheme toolTipMapLayerTheme)
        {
            // Same max-plus-one rule as for themes, applied to the tooltips of one tooltip theme:
            // maximum 2 gives 3, none gives 1.
            DetachedCriteria criteria = DetachedCriteria.For<MapLayerThemeToolTip>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq("uui_MapLayerTheme", toolTipMapLayerTheme.Id)).SetProjection(Projections.Max("Order"));

            decimal? result = ServiceLocator.Persistance.Load<decimal?>(criteria);
            return (result ?? decimal.Zero) + decimal.One;
        }

        protected override void LoadMapLayerThemeWithoutValidation<TMapLayerTheme>(Guid id, out TMapLayerTheme mapLayerTheme)
        {
            // Adds an Id match to the theme query from the base class's GetLoadMapLayerTheme and
            // loads the result without validation.
            DetachedCriteria criteria = GetLoadMapLayerTheme<TMapLayerTheme>().Add(Restrictions.IdEq(id));
            mapLayerTheme = ServiceLocator.Persistance.Load<TMapLayerTheme>(criteria);
        }

        protected override void LoadMapLayerThemesWithoutValidation<TMapLayerTheme>(Guid iMapLayerDefinition, out ICollection<TMapLayerTheme> mapLayerThemes)
        {
            // Returns the definition's themes sorted by ascending Order. That order matches the
            // values the next-order method hands out.
            DetachedCriteria criteria = GetLoadMapLayerTheme<TMapLayerTheme>()
                .Add(Restrictions.Eq("uui_MapLayerDefinition", iMapLayerDefinition)).AddOrder(Order.Asc("Order"));

            mapLayerThemes = ServiceLocator.Persistance.List<TMapLayerTheme>(criteria);
        }

        public override void LoadMapLayerThemeCondition(MapLayerTheme mapLayerTheme, out MapLayerThemeCondition mapLayerThemeCondition)
        {
            // Loads the condition linked to the theme's Id within the active pack. Unlike the
            // other public loaders, it does not validate.
            DetachedCriteria criteria = DetachedCriteria.For<MapLayerThemeCondition>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .Add(Restrictions.Eq("uui_MapLayerTheme", mapLayerTheme.Id));

            mapLayerThemeCondition = ServiceLocator.Persistance.Load<MapLayerThemeCondition>(criteria);
        }

        public override void LoadMapLegendGroups(MapDefinition mapDefinition, MapLayerDefinitionSelector mapLayerDefinitionSelector, out ICollection<MapLegendGroup> mapLegendGroups)
        {
            DetachedCriteria criteria = DetachedCriteria.For<MapLegendGroup>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                .AddOrder(Order.Asc("Order"));

            // Builds an OR of one subquery per selected definition type, each yielding the Ids of
            // that type's definitions in the active pack. With types A and B, a legend group
            // matches if its definition is in A's Ids or in B's Ids.
            bool hasAtLeastOnMapLayerDefinitionType = false;
            Disjunction mapLayerDefinitionOr = Restrictions.Disjunction();
            foreach (Type mapLayerDefinitionType in mapLayerDefinitionSelector.MapLayerDefinitionTypes)
            {
                DetachedCriteria mapLayerDefinitions = DetachedCriteria.For(mapLayerDefinitionType)
                    .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                    .SetProjection(Projections.Id());

                ICriterion mapLayerDefinitionIn = Subqueries.PropertyIn("uui_MapLayerDefinition", mapLayerDefinitions);
                mapLayerDefinitionOr.Add(mapLayerDefinitionIn);
                hasAtLeastOnMapLayerDefinitionType = true;
            }

            // The OR is added only when at least one type was given, so an empty type list leaves
            // the query unrestricted by type.
            if (hasAtLeastOnMapLayerDefinitionType)
            {
                criteria.Add(mapLayerDefinitionOr);
            }
            // These filters are ANDed with the type OR. A specific definition Id or map definition
            // narrows the result further, and a null value skips that filter.
            if (null != mapLayerDefinitionSelector.MapLayerDefinitionId)
            {
                criteria.Add(Restrictions.Eq("uui_MapLayerDefinition", mapLayerDefinitionSelector.MapLayerDefinitionId.Value));
            }
            if (null != mapDefinition)
            {
                criteria.Add(Restrictions.Eq("uui_MapDefinition", mapDefinition.Id));
            }

            // Groups come back sorted by ascending Order and are validated as a whole collection.
            mapLegendGroups = ServiceLocator.Persistance.List<MapLegendGroup>(criteria);
            ValidateMapLegendGroupAndThrow(mapLegendGroups);
        }

        /// <summary>
        /// Save, update and delete are direct pass-throughs to the persistence service.
        /// </summary>
        protected override void MapCPMSave(Entity entity)
        {
            ServiceLocator.Persistance.Save(entity);
        }

        protected override void MapCPMUpdate(Entity entity)
        {
            ServiceLocator.Persistance.Update(entity);
        }

        protected override void MapCPMDelete(Entity entity)
        {
            ServiceLocator.Persistance.Delete(entity);
        }

        #endregion
    }
}
