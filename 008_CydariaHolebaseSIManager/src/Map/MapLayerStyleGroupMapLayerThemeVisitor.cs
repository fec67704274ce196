/*
 * Gathers style groups from a sequence of themes for one layer definition, then merges them. The
 * static Visit sends every theme to a single visitor in enumeration order; area, label, line and
 * point themes each ask their own MapManager method for groups, which are appended to one shared
 * list, while tooltip themes add nothing. After the loop it calls MapManager.ResetMapThemeCache
 * and hands the combined list to MapManager.GroupMapLayerStyleGroups, whose result is returned.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class MapLayerStyleGroupMapLayerThemeVisitor : IMapLayerThemeVisitor
    {
        private IMapLayerThemeMapLayerDefinition _iMapLayerThemeMapLayerDefinition;
        private MapLayerPropertyProjectionSet _mapLayerPropertyProjectionSet;
        /// <summary>
        /// Created as a LinkedList, whose Add appends at the end, so groups keep the order in which
        /// their themes were visited.
        /// </summary>
        private ICollection<MapLayerStyleGroup> _mapLayerStyleGroups;

        private MapLayerStyleGroupMapLayerThemeVisitor(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            _iMapLayerThemeMapLayerDefinition = iMapLayerThemeMapLayerDefinition;
            _mapLayerPropertyProjectionSet = mapLayerPropertyProjectionSet;
            _mapLayerStyleGroups = new LinkedList<MapLayerStyleGroup>();
        }

        /// <summary>
        /// ICollection offers no range add, so items are copied one by one; a null argument throws
        /// NullReferenceException as soon as the foreach starts.
        /// </summary>
        private void AddAll(ICollection<MapLayerStyleGroup> mapLayerStyleGroups)
        {
            foreach (MapLayerStyleGroup mapLayerStyleGroup in mapLayerStyleGroups)
            {
                _mapLayerStyleGroups.Add(mapLayerStyleGroup);
            }
        }

        public static ICollection<MapLayerStyleGroup> Visit(IEnumerable<Cydaria.HolebaseSI.Model.ConfigurationPack.Map.MapLayerTheme> mapLayerThemes, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            MapLayerStyleGroupMapLayerThemeVisitor mapLayerStyleGroupMapLayerThemeVisitor = new MapLayerStyleGroupMapLayerThemeVisitor(iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet);
            foreach (Cydaria.HolebaseSI.Model.ConfigurationPack.Map.MapLayerTheme mapLayerTheme in mapLayerThemes)
            {
                mapLayerTheme.Accept(mapLayerStyleGroupMapLayerThemeVisitor);
            }
            // Runs only after every theme has been visited and is not in a finally block, so an
            // exception from a theme visit skips it.
            MapManager.ResetMapThemeCache();

            // With no themes, or only tooltip themes, an empty list is passed to the grouping
            // step.
            return MapManager.GroupMapLayerStyleGroups(mapLayerStyleGroupMapLayerThemeVisitor._mapLayerStyleGroups);
        }

        public void Visit(AreaMapLayerTheme areaMapLayerTheme)
        {
            ICollection<MapLayerStyleGroup> mapLayerStyleGroups = MapManager.GetAreaMapLayerStyleGroups(areaMapLayerTheme, _iMapLayerThemeMapLayerDefinition, _mapLayerPropertyProjectionSet);
            AddAll(mapLayerStyleGroups);
        }
        public void Visit(LabelMapLayerTheme labelMapLayerTheme)
        {
            ICollection<MapLayerStyleGroup> mapLayerStyleGroups = MapManager.GetLabelMapLayerStyleGroups(labelMapLayerTheme, _iMapLayerThemeMapLayerDefinition, _mapLayerPropertyProjectionSet);
            AddAll(mapLayerStyleGroups);
        }
        public void Visit(LineMapLayerTheme lineMapLayerTheme)
        {
            ICollection<MapLayerStyleGroup> mapLayerStyleGroups = MapManager.GetLineMapLayerStyleGroups(lineMapLayerTheme, _iMapLayerThemeMapLayerDefinition, _mapLayerPropertyProjectionSet);
            AddAll(mapLayerStyleGroups);
        }
        public void Visit(PointMapLayerTheme pointMapLayerTheme)
        {
            ICollection<MapLayerStyleGroup> mapLayerStyleGroups = MapManager.GetPointMapLayerStyleGroups(pointMapLayerTheme, _iMapLayerThemeMapLayerDefinition, _mapLayerPropertyProjectionSet);
            AddAll(mapLayerStyleGroups);
        }
        /// <summary>
        /// Empty body: tooltip themes contribute no style groups to the result.
        /// </summary>
        public void Visit(ToolTipMapLayerTheme toolTipMapLayerTheme)
        {
        }
    }
}
