/*
 * Builds the stored configuration for project layers on a map, saving every record through
 * ServiceLocator.CPM.Map. CreateProjectsMapLegendGroup creates two project-centroid selection
 * layers, one themed by uui_Status and one by uui_Category. Each layer gets a legend group, a
 * tooltip theme with five ordered project properties, one label theme per label zoom band and one
 * point theme per geometry zoom band. When inProject is true it also adds a project-bounds area
 * layer. CreateProjectMap saves a new map definition, calls that method with inProject false, then
 * adds the Bgs layer definitions and the background mapping legend group. Each child record copies
 * its parent's Id, and the code saves each parent before building its children.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HoleBASESI.CoreResources.UI.Map;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    public abstract partial class AbstractMapCPM
    {
        /// <summary>
        ///     Method to create a standard Projects legend group (this has Projects Dataset Name down at the bottom of the
        ///     legend, used for Search results and Dataset maps mostly)
        /// </summary>
        /// <param name="mapDefinition">Map to which the group will belong.</param>
        /// <param name="inProject">Is this for the project map? (Used by special Project stuff)</param>
        public void CreateProjectsMapLegendGroup(MapDefinition mapDefinition, bool inProject)
        {
            // Outline width, used only by the project-bounds area theme in the inProject branch.
            var widthOutline = 1;

            var groupTitle = inProject
                ? MapResources.ProjectLegendGroupName
                : MapResources.ProjectsLegendGroupName;
                    // When inProject is true this picks ProjectsByStatusLayerName, otherwise
                    // ProjectByStatusLayerName; the category layer further down follows the same
                    // pattern with its own pair of names.
                    var layerName =
                        inProject ? MapResources.ProjectsByStatusLayerName : MapResources.ProjectByStatusLayerName;

            // First of two centroid layers; IsSelectionLayer is set so features on this layer take
            // part in selection.
            var mapLayerDefinition = new ProjectCentroidSqlMapLayerDefinition
            {
                Name = layerName,
                IsSelectionLayer = true
            };
            // Saved before the legend group and themes below, all of which copy
            // mapLayerDefinition.Id.
            ServiceLocator.CPM.Map.SaveMapLayerDefinition(mapLayerDefinition);

            // InitiallyVisible is !inProject, so the status layer starts shown on other maps but
            // hidden when inProject is true; Order 0 places it first in the group.
            ServiceLocator.CPM.Map.SaveMapLegendGroup(new MapLegendGroup
            {
                InitiallyVisible = !inProject,
                Order = 0,
                uui_MapDefinition = mapDefinition.Id,
                uui_MapLayerDefinition = mapLayerDefinition.Id
            });


            // Point themes below link to this tooltip theme through uui_ToolTipMapLayerTheme, so
            // it is saved first.
            var tooltipmaplayertheme = new ToolTipMapLayerTheme
            {
                Name = "Default ToolTip",
                uui_MapLayerDefinition = mapLayerDefinition.Id
            };
            ServiceLocator.CPM.Map.SaveMapLayerTheme(tooltipmaplayertheme);
            // Five tooltip rows with Order 0 to 4: ProjectTitle, ProjectID, Latitude, Longitude
            // and uui_Status, the same property the geometry themes of this layer use.
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = "Project",
                Order = 0,
                Property = "ProjectTitle",
                uui_MapLayerTheme = tooltipmaplayertheme.Id
            });
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = "Project",
                Order = 1,
                Property = "ProjectID",
                uui_MapLayerTheme = tooltipmaplayertheme.Id
            });
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = "Project",
                Order = 2,
                Property = "Latitude",
                uui_MapLayerTheme = tooltipmaplayertheme.Id
            });
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = "Project",
                Order = 3,
                Property = "Longitude",
                uui_MapLayerTheme = tooltipmaplayertheme.Id
            });
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = "Project",
                Order = 4,
                Property = "uui_Status",
                uui_MapLayerTheme = tooltipmaplayertheme.Id
            });
            //THIS IS THE END OF THE TOOL TIP PART

            foreach (var tuple in GetProjectLabelsMapZoomLevelsAndScaleFactors())
            {
                // Each tuple gives minimum zoom (Item1), maximum zoom (Item2) and a metre value
                // (Item3) used for both size and northward offset; for example, a tuple (5, 10,
                // 20) yields labels of ProjectID for zoom levels 5 to 10, 20 m in size and offset
                // 20 m to the north.
                var labelsMapLayerTheme = new LabelMapLayerTheme
                {
                    MaximumMapZoomLevel = tuple.Item2,
                    MinimumMapZoomLevel = tuple.Item1,
                    Name = "Labels",
                    OffsetPosition = MapOffsetPosition.North,
                    Offset = tuple.Item3,
                    OffsetUnit = ThinkGeo.MapSuite.Core.DistanceUnit.Meter,
                    Opacity = 255,
                    Property = "ProjectID",
                    Size = tuple.Item3,
                    SizeUnit = ThinkGeo.MapSuite.Core.DistanceUnit.Meter,
                    uui_MapLayerDefinition = mapLayerDefinition.Id,
                    Colour = MapManager.THE_COLOUR_BLACK

                };
                // One label theme is saved per tuple, so the number of label themes equals the
                // number of tuples returned.
                ServiceLocator.CPM.Map.SaveMapLayerTheme(labelsMapLayerTheme);
            }

            foreach (
                var tuple in GetProjectGeometryMapZoomLevelsAndScaleFactors())
            {
                // Point themes keyed on uui_Status, one per geometry zoom band, each pointing to
                // the status tooltip theme saved above.
                var mapLayerTheme = new PointMapLayerTheme
                {
                    MaximumMapZoomLevel = tuple.Item2,
                    MinimumMapZoomLevel = tuple.Item1,
                    Name = "Geometry",
                    OffsetPosition = MapOffsetPosition.TopLeft,
                    Property = "uui_Status",
                    Size = tuple.Item3,
                    SizeUnit = ThinkGeo.MapSuite.Core.DistanceUnit.Meter,
                    uui_MapLayerDefinition = mapLayerDefinition.Id,
                    uui_ToolTipMapLayerTheme = tooltipmaplayertheme.Id
                };
                ServiceLocator.CPM.Map.SaveMapLayerTheme(mapLayerTheme);
            }

            // The variables are reused for the second layer; from here on they refer only to the
            // category layer's records.
            layerName =
            inProject ? MapResources.ProjectsByCategoryLayerName : MapResources.ProjectByCategoryLayerName;


            // Second centroid layer, built the same way as the first but themed by uui_Category.
            mapLayerDefinition = new ProjectCentroidSqlMapLayerDefinition
            {
                Name = layerName,
                IsSelectionLayer = true
            };
            ServiceLocator.CPM.Map.SaveMapLayerDefinition(mapLayerDefinition);

            // Unlike the status group, this one starts hidden whatever inProject is; both groups
            // use Order 0.
            ServiceLocator.CPM.Map.SaveMapLegendGroup(new MapLegendGroup
            {
                InitiallyVisible = false,
                Order = 0,
                uui_MapDefinition = mapDefinition.Id,
                uui_MapLayerDefinition = mapLayerDefinition.Id
            });

            // A separate tooltip theme for the category layer; because the variable is reassigned,
            // the geometry themes below link to this one and not to the status tooltip.
            tooltipmaplayertheme = new ToolTipMapLayerTheme
            {
                Name = "Default ToolTip",
                uui_MapLayerDefinition = mapLayerDefinition.Id
            };
            ServiceLocator.CPM.Map.SaveMapLayerTheme(tooltipmaplayertheme);
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = "Project",
                Order = 0,
                Property = "ProjectTitle",
                uui_MapLayerTheme = tooltipmaplayertheme.Id
            });
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = "Project",
                Order = 1,
                Property = "ProjectID",
                uui_MapLayerTheme = tooltipmaplayertheme.Id
            });
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = "Project",
                Order = 2,
                Property = "Latitude",
                uui_MapLayerTheme = tooltipmaplayertheme.Id
            });
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = "Project",
                Order = 3,
                Property = "Longitude",
                uui_MapLayerTheme = tooltipmaplayertheme.Id
            });
            // The fifth row shows uui_Category here, where the status layer showed uui_Status.
            ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
            {
                Entity = "Project",
                Order = 4,
                Property = "uui_Category",
                uui_MapLayerTheme = tooltipmaplayertheme.Id
            });
            //THIS IS THE END OF THE TOOL TIP PART

            foreach (var tuple in GetProjectLabelsMapZoomLevelsAndScaleFactors())
            {
                // Same label banding as the status layer, tied to the category layer Id.
                var labelsMapLayerTheme = new LabelMapLayerTheme
                {
                    MaximumMapZoomLevel = tuple.Item2,
                    MinimumMapZoomLevel = tuple.Item1,
                    Name = "Labels",
                    OffsetPosition = MapOffsetPosition.North,
                    Offset = tuple.Item3,
                    OffsetUnit = ThinkGeo.MapSuite.Core.DistanceUnit.Meter,
                    Opacity = 255,
                    Property = "ProjectID",
                    Size = tuple.Item3,
                    SizeUnit = ThinkGeo.MapSuite.Core.DistanceUnit.Meter,
                    uui_MapLayerDefinition = mapLayerDefinition.Id,
                    Colour = MapManager.THE_COLOUR_BLACK

                };
                ServiceLocator.CPM.Map.SaveMapLayerTheme(labelsMapLayerTheme);
            }

            foreach (
                var tuple in GetProjectGeometryMapZoomLevelsAndScaleFactors())
            {
                // Point themes keyed on uui_Category for each geometry zoom band.
                var mapLayerTheme = new PointMapLayerTheme
                {
                    MaximumMapZoomLevel = tuple.Item2,
                    MinimumMapZoomLevel = tuple.Item1,
                    Name = "Geometry",
                    OffsetPosition = MapOffsetPosition.TopLeft,
                    Property = "uui_Category",
                    Size = tuple.Item3,
                    SizeUnit = ThinkGeo.MapSuite.Core.DistanceUnit.Meter,
                    uui_MapLayerDefinition = mapLayerDefinition.Id,
                    uui_ToolTipMapLayerTheme = tooltipmaplayertheme.Id
                };
                ServiceLocator.CPM.Map.SaveMapLayerTheme(mapLayerTheme);
            }
            // Only when inProject is true does the map get the project-bounds layer;
            // CreateProjectMap passes false, so its map never reaches this branch.
            if (inProject)
            {
                // Bounds layer definition; IsSelectionLayer is not set here, unlike the two
                // centroid layers.
                var interestingKId = new ProjectBoundsSqlMapLayerDefinition { Name = MapResources.ProjectBoundsLayerName };
                ServiceLocator.CPM.Map.SaveMapLayerDefinition(interestingKId);

                // Order 1 puts the bounds layer after the two centroid groups, and it starts
                // hidden.
                ServiceLocator.CPM.Map.SaveMapLegendGroup(new MapLegendGroup
                {
                    InitiallyVisible = false,
                    Order = 1,
                    uui_MapDefinition = mapDefinition.Id,
                    uui_MapLayerDefinition = interestingKId.Id,
                });


                // The bounds tooltip carries only two rows, ProjectTitle then ProjectID.
                var tooltipmapLayerTheme = new ToolTipMapLayerTheme
                {
                    Name = "Default ToolTip",
                    uui_MapLayerDefinition = interestingKId.Id
                };
                ServiceLocator.CPM.Map.SaveMapLayerTheme(tooltipmapLayerTheme);
                ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
                {
                    Entity = "Project",
                    Order = 0,
                    Property = "ProjectTitle",
                    uui_MapLayerTheme = tooltipmapLayerTheme.Id
                });
                ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new PropertyDefinitionMapLayerThemeToolTip
                {
                    Entity = "Project",
                    Order = 1,
                    Property = "ProjectID",
                    uui_MapLayerTheme = tooltipmapLayerTheme.Id
                });

                // Area style: fill and outline use the same colour string, the fill is
                // cross-hatched at opacity 150 while the outline is solid at 255, and its width
                // comes from widthOutline; the theme reuses the layer's name.
                var mapLayerTheme = new AreaMapLayerTheme
                {
                    Colour = "B91BE0",
                    HatchStyle = HatchStyle.Cross,
                    Name = interestingKId.Name,
                    Opacity = 150,
                    OutlineColour = "B91BE0",
                    OutlineOpacity = 255,
                    OutlinePatternStyle = ThinkGeo.MapSuite.Core.LineDashStyle.Solid,
                    OutlineSize = widthOutline,
                    uui_MapLayerDefinition = interestingKId.Id,
                    uui_ToolTipMapLayerTheme = tooltipmapLayerTheme.Id
                };
                ServiceLocator.CPM.Map.SaveMapLayerTheme(mapLayerTheme);
            }
        }
    }


    #region CREATING a project Base MAP 
    public partial class AbstractMapCPM
    {
            /// <summary>
            /// Creates and saves the project map and its layers, and returns the Bgs layer
            /// definitions, not the map definition.
            /// </summary>
            public BgsMapLayerDefinitions CreateProjectMap()
            {
                // The map uses the coordinate system whose Guid is read from
                // ServiceLocator.Manager.Map.BingMapCoordinateSystemKnownGuid.
                var mapDefinition = new MapDefinition
                {
                    Name = MapResources.ProjectMapName,
                    uui_MapCoordinateSystem = ServiceLocator.Manager.Map.BingMapCoordinateSystemKnownGuid

                };
                // Saved first because every legend group created below copies mapDefinition.Id.
                ServiceLocator.CPM.Map.SaveMapDefinition(mapDefinition);

                // Passing false makes the status group start visible, selects the Project-prefixed
                // layer names and skips the bounds layer.
                CreateProjectsMapLegendGroup(mapDefinition, false);


                // The Bgs layer definitions are created after the project groups, and the
                // background mapping legend group is added after them.
                var mapLayerDefinitions = CreateBgsMapLayerDefinitions();
                CreateBackgroundMappingMapLegendGroup(mapDefinition);
                return mapLayerDefinitions;
            }
    }
    #endregion
}
