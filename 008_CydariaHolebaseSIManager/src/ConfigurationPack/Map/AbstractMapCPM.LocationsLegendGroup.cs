/*
 * Builds the default locations part of a map configuration by saving two legend groups, each
 * backed by a location-centroid SQL layer, to the store reached through ServiceLocator.CPM.Map.
 * Every record is linked to its parent through the parent's Id, and each parent (layer definition,
 * then theme) is saved before the children that name it. The first group shows locations by type,
 * with a tooltip, an ID label and a circle point for each zoom band. The second group starts
 * hidden and shades circles by final depth, using ten depth bands for each zoom band, each tied to
 * a threshold condition.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using ModelNames = Cydaria.HolebaseSI.Manager.Persistance.ModelNames;
using Location = Cydaria.HolebaseSI.Manager.Persistance.ModelNames.Location;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HoleBASESI.CoreResources.UI.Map;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    public abstract partial class AbstractMapCPM
    {
		/// <summary>
		/// Adds both location legend groups to the given map definition, whose Id both legend
		/// groups point to. Nothing here checks for existing records, so calling it twice saves a
		/// second full set.
		/// </summary>
		protected void CreateLocationsMapLegendGroup(MapDefinition mapDefinition)
        {
            // Only this layer is marked as a selection layer; the depth layer below leaves
            // IsSelectionLayer unset.
            var mapLayerDefinition = new LocationCentroidSqlMapLayerDefinition
            {            
                Name = MapResources.LocationsByTypeLayerName,
                IsSelectionLayer = true
            };
            ServiceLocator.CPM.Map.SaveMapLayerDefinition(mapLayerDefinition);

            // Order 0 and initially visible, so the by-type group comes first in the legend and
            // shows when the map opens; the depth group uses Order 1 and starts hidden.
            ServiceLocator.CPM.Map.SaveMapLegendGroup(new MapLegendGroup
            {
                InitiallyVisible = true,
                Order = 0,
                uui_MapDefinition = mapDefinition.Id,
                uui_MapLayerDefinition = mapLayerDefinition.Id
            });

            // One tooltip theme serves the whole layer: each point theme created in the loop below
            // points back to it through uui_ToolTipMapLayerTheme. The four tooltip rows that
            // follow are ordered 0 to 3 by their Order values.
            var mapLayerTheme = new ToolTipMapLayerTheme
            {
                Name = "Default ToolTip",
                uui_MapLayerDefinition = mapLayerDefinition.Id,
            };

            ServiceLocator.CPM.Map.SaveMapLayerTheme(mapLayerTheme);

            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = ModelNames.Location.EntityName,
                Order = 0,
                Property = Location.LOCATION_ID,
                uui_MapLayerTheme = mapLayerTheme.Id
            });

            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = ModelNames.Location.EntityName,
                Order = 1,
                Property = Location.TYPE,
                uui_MapLayerTheme = mapLayerTheme.Id
            });
			
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = ModelNames.Location.EntityName,
                Order = 2,
                Property = Location.EASTING,
                uui_MapLayerTheme = mapLayerTheme.Id
            });

            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = ModelNames.Location.EntityName,
                Order = 3,
                Property = Location.NORTHING,
                uui_MapLayerTheme = mapLayerTheme.Id
            });

            // Each tuple describes one zoom band: Item1 and Item2 are the minimum and maximum zoom
            // levels, Item3 the label offset, Item4 the label size and Item5 the point size, all
            // in metres. Each band gets one label theme and one point theme, so an empty sequence
            // leaves this layer with only its tooltip theme.
            foreach (var tuple in GetLocationByTypeMapZoomLevelsAndScaleFactors())
            {
                // The label shows the location ID to the right of the point, while the point theme
                // below is centred.
                var labelMapLayerTheme = new LabelMapLayerTheme
                {
                    Colour = "000000",
                    Name = mapLayerDefinition.Name,
                    OffsetPosition = MapOffsetPosition.MiddleRight,
                    Offset = tuple.Item3,
                    OffsetUnit = DistanceUnit.Meter,
                    Opacity = 255,
                    Property = Location.LOCATION_ID,
                    Size = tuple.Item4,
                    SizeUnit = DistanceUnit.Meter,
                    MaximumMapZoomLevel = tuple.Item2,
                    MinimumMapZoomLevel = tuple.Item1,
                    uui_MapLayerDefinition = mapLayerDefinition.Id,
                    Entity = ModelNames.Location.EntityName
                };

                ServiceLocator.CPM.Map.SaveMapLayerTheme(labelMapLayerTheme);
                
                // The point theme is keyed on the location type property, which is what gives this
                // layer its by-type appearance.
                var pointMapLayerTheme = new PointMapLayerTheme
                {
                    MaximumMapZoomLevel = tuple.Item2,
                    MinimumMapZoomLevel = tuple.Item1,
                    Name = mapLayerDefinition.Name,
                    OffsetPosition = MapOffsetPosition.Center,
                    Property = Location.TYPE,
                    Size = tuple.Item5,
                    SizeUnit = DistanceUnit.Meter,
                    SymbolType = PointSymbolType.Circle,
                    uui_MapLayerDefinition = mapLayerDefinition.Id,
                    uui_ToolTipMapLayerTheme = mapLayerTheme.Id
                };

                ServiceLocator.CPM.Map.SaveMapLayerTheme(pointMapLayerTheme);
            }

            // The depth layer reuses the same centroid layer type with a different name and no
            // selection flag.
            var locationByDepthMapLayerDefinition = new LocationCentroidSqlMapLayerDefinition
            {            
                Name = MapResources.LocationsByDepthLayerName,
            };
            ServiceLocator.CPM.Map.SaveMapLayerDefinition(locationByDepthMapLayerDefinition);

            ServiceLocator.CPM.Map.SaveMapLegendGroup(new MapLegendGroup
            {
                InitiallyVisible = false,
                Order = 1,
                uui_MapDefinition = mapDefinition.Id,
                uui_MapLayerDefinition = locationByDepthMapLayerDefinition.Id
            });

            // This tooltip shows only the location ID and final depth, in that order.
            var locationByDepthMapLayerDefinitionMapLayerTheme = new ToolTipMapLayerTheme
            {
                Name = "Default ToolTip",
                uui_MapLayerDefinition = locationByDepthMapLayerDefinition.Id,
            };

            ServiceLocator.CPM.Map.SaveMapLayerTheme(locationByDepthMapLayerDefinitionMapLayerTheme);

            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = ModelNames.Location.EntityName,
                Order = 0,
                Property = Location.LOCATION_ID,
                uui_MapLayerTheme = locationByDepthMapLayerDefinitionMapLayerTheme.Id
            });

            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = ModelNames.Location.EntityName,
                Order = 1,
                Property = Location.FINAL_DEPTH,
                uui_MapLayerTheme = locationByDepthMapLayerDefinitionMapLayerTheme.Id
            });

            // Here the tuple fields feed the depth points: Item3 is the point offset, Item4 the
            // outline width and Item5 the circle size. Each zoom band produces ten themes and ten
            // conditions, so n tuples yield 10n of each.
            foreach (var tuple in GetLocationByDepthMapZoomLevelsAndScaleFactors())
            {
                // Reset for each zoom band, so the pre-increment below numbers the themes within a
                // band 1 to 10, shallowest first.
                decimal order = 0;
                
                // Ten bands of width 10 over final depth: c is the lower bound and upperConditionValue
                // the upper, so c = 30 gives "30-40". The first and last bands are open-ended,
                // which is why they use different condition types below.
                for (int c = 0; c < 100; c += 10)
                {
                    string conditionValue;
                    int upperConditionValue = c + 10;
                    if (c == 0)
                        conditionValue = "<" + upperConditionValue;
                    else if (c == 90)
                        conditionValue = ">" + c;
                    else
                        conditionValue = c + "-" + upperConditionValue;
                    
                    // Opacity rises with depth: c * 0.01 * 255 in decimal, truncated by the byte
                    // cast, gives 0 for c = 0, 25 for c = 10 (25.5) and 229 for c = 90 (229.5).
                    // The shallowest band therefore gets opacity 0, while every band keeps its
                    // outline at opacity 255.
                    var pointMapLayerTheme = new PointMapLayerTheme
                    {
                        MaximumMapZoomLevel = tuple.Item2,
                        MinimumMapZoomLevel = tuple.Item1,
                        Colour = "847563",
                        Name = conditionValue,
                        Offset = tuple.Item3,
                        OffsetPosition = MapOffsetPosition.MiddleLeft,
                        OffsetUnit = DistanceUnit.Meter,
                        Opacity = (byte)(c * 0.01M * 255M),
                        Order = ++order,
                        OutlineColour = "847563",
                        OutlineOpacity = 255,
                        OutlinePatternStyle = LineDashStyle.Solid,
                        OutlineSize = tuple.Item4,
                        OutlineSizeUnit = DistanceUnit.Meter,
                        Size = tuple.Item5,
                        SizeUnit = DistanceUnit.Meter,
                        SymbolType = PointSymbolType.Circle,
                        uui_MapLayerDefinition = locationByDepthMapLayerDefinition.Id,
                        uui_ToolTipMapLayerTheme = locationByDepthMapLayerDefinitionMapLayerTheme.Id
                    };

                    ServiceLocator.CPM.Map.SaveMapLayerTheme(pointMapLayerTheme);

                    // The condition decides which locations are drawn with this theme, and its
                    // kind follows the same band split as the name above. It links to the theme
                    // through pointMapLayerTheme.Id, which is read after the theme is saved.
                    MapLayerThemeCondition themeCondition;
                    if (c == 0)
                    {
                        // Lowest band: bounded only above, with Maximum = 10.
                        themeCondition = new LessThanOrEqualToMapLayerThemeCondition
                        {
                            Maximum = upperConditionValue,
                            Entity = ModelNames.Location.EntityName,
                            Property = Location.FINAL_DEPTH,
                            uui_MapLayerTheme = pointMapLayerTheme.Id
                        };
                    }
                    else if (c == 90)
                    {
                        // Highest band: bounded only below, with Minimum = 90, so depths beyond
                        // 100 also fall here.
                        themeCondition = new GreaterThanMapLayerThemeCondition
                        {
                            Minimum = c,
                            Entity = ModelNames.Location.EntityName,
                            Property = Location.FINAL_DEPTH,
                            uui_MapLayerTheme = pointMapLayerTheme.Id
                        };
                    }
                    else
                    {
                        // Middle bands carry both bounds; for c = 40 that is Minimum 40 and
                        // Maximum 50.
                        themeCondition = new RangeMapLayerThemeCondition
                        {
                            Maximum = upperConditionValue,
                            Minimum = c,
                            Entity = ModelNames.Location.EntityName,
                            Property = Location.FINAL_DEPTH,
                            uui_MapLayerTheme = pointMapLayerTheme.Id
                        };
                    }

                    // One condition is saved for each theme, inside the band loop, so each of the
                    // ten themes per zoom band has exactly one.
                    ServiceLocator.CPM.Map.SaveMapLayerThemeCondition(themeCondition);
                }
            }
        }
    }
}
