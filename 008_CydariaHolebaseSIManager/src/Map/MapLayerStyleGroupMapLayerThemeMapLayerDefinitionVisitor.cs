/*
 * Builds the style groups for a themed map layer definition by routing it to the
 * MapManager.GetMapLayerStyleGroups overload for its concrete type. The static Visit makes a
 * visitor holding the property projection set, sets the theme collection on it, then calls Accept
 * and returns the groups the chosen overload produced. Dxf and the three location definition kinds
 * pass the themes along; the project bounds, project centroid, saved search and shp kinds call a
 * two-argument overload that receives no themes.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class MapLayerStyleGroupMapLayerThemeMapLayerDefinitionVisitor : IMapLayerThemeMapLayerDefinitionVisitor
    {
        /// <summary>
        /// Stored as given at construction and passed to every one of the eight overloads.
        /// </summary>
        private MapLayerPropertyProjectionSet _mapLayerPropertyProjectionSet;
        private ICollection<MapLayerStyleGroup> _mapLayerStyleGroups;
        /// <summary>
        /// Assigned by the static Visit after construction, not by the constructor; it must be set
        /// before Accept runs or the theme-taking overloads receive null.
        /// </summary>
        private ICollection<Cydaria.HolebaseSI.Model.ConfigurationPack.Map.MapLayerTheme> _mapLayerTheme;

        private MapLayerStyleGroupMapLayerThemeMapLayerDefinitionVisitor(MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            _mapLayerPropertyProjectionSet = mapLayerPropertyProjectionSet;
        }

        public static ICollection<MapLayerStyleGroup> Visit(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet, ICollection<Cydaria.HolebaseSI.Model.ConfigurationPack.Map.MapLayerTheme> mapLayerThemes)
        {
            MapLayerStyleGroupMapLayerThemeMapLayerDefinitionVisitor mapLayerStyleGroupMapLayerThemeMapLayerDefinitionVisitor = new MapLayerStyleGroupMapLayerThemeMapLayerDefinitionVisitor(mapLayerPropertyProjectionSet);
            // This assignment has to precede Accept because the Dxf and location overloads read
            // the field during dispatch.
            mapLayerStyleGroupMapLayerThemeMapLayerDefinitionVisitor._mapLayerTheme = mapLayerThemes;
            iMapLayerThemeMapLayerDefinition.Accept(mapLayerStyleGroupMapLayerThemeMapLayerDefinitionVisitor);
            // Null if Accept calls none of the eight overloads; otherwise the collection exactly
            // as MapManager returned it.
            return mapLayerStyleGroupMapLayerThemeMapLayerDefinitionVisitor._mapLayerStyleGroups;
        }

        public void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
        {
            _mapLayerStyleGroups = MapManager.GetMapLayerStyleGroups(dxfDatasetMapLayerDefinition, _mapLayerPropertyProjectionSet, _mapLayerTheme);
        }
        public void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            _mapLayerStyleGroups = MapManager.GetMapLayerStyleGroups(locationCentroidSqlMapLayerDefinition, _mapLayerPropertyProjectionSet, _mapLayerTheme);
        }
        public void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
        {
            _mapLayerStyleGroups = MapManager.GetMapLayerStyleGroups(locationGroupBoundsSqlMapLayerDefinition, _mapLayerPropertyProjectionSet, _mapLayerTheme);
        }
        public void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            _mapLayerStyleGroups = MapManager.GetMapLayerStyleGroups(locationGroupCentroidSqlMapLayerDefinition, _mapLayerPropertyProjectionSet, _mapLayerTheme);
        }
        public void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            // From here on the theme collection is not used: these kinds get their groups from the
            // definition and projection set only, so themes passed to the static Visit have no
            // effect for them.
            _mapLayerStyleGroups = MapManager.GetMapLayerStyleGroups(projectBoundsSqlMapLayerDefinition, _mapLayerPropertyProjectionSet);
        }
        public void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            _mapLayerStyleGroups = MapManager.GetMapLayerStyleGroups(projectCentroidSqlMapLayerDefinition, _mapLayerPropertyProjectionSet);
        }
        public void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            _mapLayerStyleGroups = MapManager.GetMapLayerStyleGroups(savedSearchCentroidSqlMapLayerDefinition, _mapLayerPropertyProjectionSet);
        }
        public void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            _mapLayerStyleGroups = MapManager.GetMapLayerStyleGroups(shpDatasetMapLayerDefinition, _mapLayerPropertyProjectionSet);
        }
    }
}
