/*
 * Holds one map's configuration in memory: its name and definition, plus lists of its layer
 * definitions, themes, theme conditions, legend groups and tooltips.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map.Web
{
    public class MapCPMCache
    {
        public string MapName { get; set; }

        public MapDefinition MapDefinition { get; set; }

        public IList<MapLayerDefinition> MapLayerDefinitions { get; set; }

        public IList<MapLayerTheme> MapLayerThemes { get; set; }

        public IList<MapLayerThemeCondition> MapLayerThemeConditions { get; set; }

        public IList<MapLegendGroup> MapLegendGroups { get; set; }

        public IList<MapLayerThemeToolTip> MapLayerThemeTooltips { get; set; }

        /// <summary>
        /// Every list starts empty rather than null, so a new cache can be filled with Add calls
        /// straight away. The setters still allow a list to be replaced.
        /// </summary>
        public MapCPMCache()
        {
            MapLayerDefinitions = new List<MapLayerDefinition>();
            MapLayerThemes = new List<MapLayerTheme>();
            MapLayerThemeConditions = new List<MapLayerThemeCondition>();
            MapLegendGroups = new List<MapLegendGroup>();
            MapLayerThemeTooltips = new List<MapLayerThemeToolTip>();
        }
    }
}
