/*
 * This part of MapManager builds the search criteria behind map layers and manages the selected
 * and deselected custom styles that draw and hit-test them. Layer definitions go through
 * SearchDefinitionMapLayerDefinitionVisitor to the typed GetMapLayerSearchDefinition overloads
 * below. Most overloads return null, which GetMapLayerPropertyValueQuery treats as searching from
 * the property's root entity. Each MapLayerStylePair holds a deselected and a selected style with
 * an optional zoom range. The add, remove, buffer and hit-test methods walk a group's pairs, and
 * hit testing and visibility only consult deselected styles. The private builders create those
 * pairs and wrap styles in theme-condition styles when a condition exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;
using PropertyDefinition = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition;

namespace Cydaria.HolebaseSI.Manager.Map
{
  public sealed partial class MapManager : IDisposable
  {
    /// <summary>
    /// Builds the Criteria that fetches one property's values for a layer. Without an aggregate, or
    /// when the layer has no search definition, it searches from the property's root entity with no
    /// layer filter. Otherwise it reuses the layer's search definition so the aggregate is computed
    /// only over that layer's records.
    /// </summary>
    internal static Criteria GetMapLayerPropertyValueQuery(IMapLayerDefinition iMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate)
    {
      var searchDefinition = ServiceLocator.Manager.Map.GetMapLayerSearchDefinition(iMapLayerDefinition);
      if (searchDefinition == null || mapLayerPropertyAggregate == null)
      {
        searchDefinition = new SearchDefinition(propertyDefinitionMapLayerProperty.RootEntityDefinition);
      }
      else
      {
        // For UserDateTime properties the layer's definition is replaced by one built from the
        // property itself, so the layer's filters do not apply in that case.
        if (propertyDefinitionMapLayerProperty.PropertyDefinition.DisplayType == DisplayType.UserDateTime)
        {
          searchDefinition = new SearchDefinition(propertyDefinitionMapLayerProperty.PropertyDefinition);
        }

        // These settings change the object the layer lookup returned. Clearing paging, groupings
        // and orderings leaves the single aggregate grouping added below as the only grouping.
        searchDefinition.FirstResult = 0;
        searchDefinition.Groupings.Clear();
        searchDefinition.MaxResults = 0;
        searchDefinition.Orderings.Clear();
      }

      // Only the data query is requested, with no counts, group count or main entity id, and pick
      // lists default to their descriptions.
      var criteria = new Criteria(searchDefinition)
      {
        IncludeDataCriteria = true,
        IncludeFilteredCountCriteria = false,
        IncludeGroupCount = false,
        IncludeMainEntityId = false,
        IncludeTotalCountCriteria = false,
        TreatPickListAs = TreatPickListAs.Description
      };

      // An aggregate becomes a grouping on the property carrying that aggregate. Without one, the
      // property is a plain projection that overrides the criteria default and returns pick-list
      // values instead of descriptions.
      if (mapLayerPropertyAggregate != null)
      {
        var aggregate = GetAggregate(mapLayerPropertyAggregate.Value);
        criteria.SearchDefinition.Groupings.Add(new Grouping(propertyDefinitionMapLayerProperty.PropertyDefinition)
        {
          Aggregate = aggregate
        });
      }
      else
      {
        criteria.Projections.Add(new HolebaseSI.Model.Common.Searching.Projection(propertyDefinitionMapLayerProperty.PropertyDefinition,
                                                treatPickListAs: TreatPickListAs.Value));
      }

      return criteria;
    }

    /// <summary>
    /// A null result means the layer kind has no search definition. The overloads below return null
    /// for every kind except location-group centroid and saved-search centroid layers.
    /// </summary>
    internal SearchDefinition GetMapLayerSearchDefinition(IMapLayerDefinition iMapLayerDefinition)
    {
      return SearchDefinitionMapLayerDefinitionVisitor.Visit(iMapLayerDefinition);
    }

    /// <summary>
    /// Returns null, so property queries for this layer kind fall back to the property's root
    /// entity.
    /// </summary>
    internal static SearchDefinition GetMapLayerSearchDefinition(BingMapLayerDefinition bingMapLayerDefinition)
    {
      return null;
    }

    internal static SearchDefinition GetMapLayerSearchDefinition(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
    {
      return null;
    }

    internal static SearchDefinition GetMapLayerSearchDefinition(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
    {
      return null;
    }

    internal static SearchDefinition GetMapLayerSearchDefinition(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
    {
      return null;
    }

    /// <summary>
    /// Searches the layer's entity, filtered to records whose LocationGroup Id equals the group
    /// stored on the layer definition.
    /// </summary>
    internal static SearchDefinition GetMapLayerSearchDefinition(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
    {
      EntityDefinition entityDefinition;
      GetMapLayerEntity(locationGroupCentroidSqlMapLayerDefinition, out entityDefinition);

      // The LocationGroup Id property is looked up by entity and property name from the configured
      // model.
      var propertyDefinition = ServiceLocator.CPM.Model.GetProperty("LocationGroup", "Id");
      var searchDefinition = new SearchDefinition(entityDefinition)
      {
        FilterGroup = new FilterGroup()
      };
      searchDefinition.FilterGroup.Filters.Add(new Filter(propertyDefinition, Operator.Equals, locationGroupCentroidSqlMapLayerDefinition.uui_LocationGroup.Value));
      return searchDefinition;
    }

    internal static SearchDefinition GetMapLayerSearchDefinition(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
    {
      return null;
    }

    internal static SearchDefinition GetMapLayerSearchDefinition(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
    {
      return null;
    }

    internal static SearchDefinition GetMapLayerSearchDefinition(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
    {
      // Loads the saved search whose id is stored on the layer definition.
      return ServiceLocator.Manager.SavedSearch.Load(savedSearchCentroidSqlMapLayerDefinition.uui_SearchDefinition.Value);
    }

    internal static SearchDefinition GetMapLayerSearchDefinition(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
    {
      return null;
    }

    internal static SearchDefinition GetMapLayerSearchDefinition(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
    {
      return null;
    }

    internal static SearchDefinition GetMapLayerSearchDefinition(WmsMapLayerDefinition wmsMapLayerDefinition)
    {
      return null;
    }

    /// <summary>
    /// Each pair's deselected style goes to the front of every zoom level inside that pair's range.
    /// Because each insert is at index 0, later pairs end up ahead of earlier ones: with pairs A
    /// then B, a level's list becomes [B, A, existing styles].
    /// </summary>
    public void AddDeSelectedStyles(MapLayerStyleGroup mapLayerStyleGroup, ZoomLevelSet zoomLevelSet)
    {
      foreach (var mapLayerStylePair in mapLayerStyleGroup.MapLayerStylePairs)
      {
        foreach (var zoomLevel in GetZoomLevels(zoomLevelSet, mapLayerStylePair.MinimumMapZoomLevel, mapLayerStylePair.MaximumMapZoomLevel))
        {
          zoomLevel.CustomStyles.Insert(0, mapLayerStylePair.DeSelectedStyle);
        }
      }
    }

    /// <summary>
    /// Works the same way as AddDeSelectedStyles. If it runs after that method, each selected style
    /// is placed ahead of the deselected styles on the shared zoom levels.
    /// </summary>
    public void AddSelectedStyles(MapLayerStyleGroup mapLayerStyleGroup, ZoomLevelSet zoomLevelSet)
    {
      foreach (var mapLayerStylePair in mapLayerStyleGroup.MapLayerStylePairs)
      {
        foreach (var zoomLevel in GetZoomLevels(zoomLevelSet, mapLayerStylePair.MinimumMapZoomLevel, mapLayerStylePair.MaximumMapZoomLevel))
        {
          zoomLevel.CustomStyles.Insert(0, mapLayerStylePair.SelectedStyle);
        }
      }
    }

    /// <summary>
    /// Unions the buffers each pair's deselected style produces around the query shape. Pairs whose
    /// style returns no buffer are skipped, and the result is null when none produce one. Selected
    /// styles are not consulted.
    /// </summary>
    public AreaBaseShape GetBuffer(MapLayerStyleGroup mapLayerStyleGroup, MapQuery mapQuery)
    {
      var areaBaseShapes = new LinkedList<AreaBaseShape>();

      foreach (var mapLayerStylePair in mapLayerStyleGroup.MapLayerStylePairs)
      {
        var areaBaseShape = mapLayerStylePair.DeSelectedStyle.GetBuffer(mapQuery.QueryBaseShape, mapQuery.MapParameters);
        if (areaBaseShape != null)
        {
          areaBaseShapes.AddLast(areaBaseShape);
        }
      }

      return (areaBaseShapes.Count == 0) ? null : AreaBaseShape.Union(areaBaseShapes);
    }

    /// <summary>
    /// Collects the lazy hit-test results into a fresh set, so features that
    /// FEATURE_EQUALITY_COMPARER treats as equal appear once.
    /// </summary>
    public ISet<Feature> GetIntersectingFeatures(MapLayerStyleGroup mapLayerStyleGroup, IEnumerable<Feature> features, MapQuery mapQuery)
    {
      var intersectingFeatures = GetIntersectingFeaturesSet();
      features = GetIntersectingFeaturesLazy(mapLayerStyleGroup, features, mapQuery);
      intersectingFeatures.UnionWith(features);
      return intersectingFeatures;
    }

    /// <summary>
    /// The set uses FEATURE_EQUALITY_COMPARER rather than default Feature equality, so callers
    /// merging results get the same duplicate handling.
    /// </summary>
    public ISet<Feature> GetIntersectingFeaturesSet()
    {
      return new HashSet<Feature>(FEATURE_EQUALITY_COMPARER.Value);
    }

    /// <summary>
    /// Yields each feature at most once. Only visible deselected styles are tried, and the break
    /// after the first matching active style stops the same feature being yielded again for another
    /// style.
    /// </summary>
    private static IEnumerable<Feature> GetIntersectingFeaturesLazy(MapLayerStyleGroup mapLayerStyleGroup, IEnumerable<Feature> features, MapQuery mapQuery)
    {
      var queryBaseShape = mapQuery.QueryBaseShape;
      var mapParameters = mapQuery.MapParameters;

      foreach (var feature in features)
      {
        // Called through the service locator because this static method needs a MapManager
        // instance to reach the private instance method.
        var visibleCustomStyles = ServiceLocator.Manager.Map.GetVisibleCustomStyles(mapLayerStyleGroup, mapParameters, feature);
        foreach (var customStyle in visibleCustomStyles)
        {
          if (customStyle.IsActive)
          {
            BaseShape baseShape;
            // With HitTestThemeBounds, the style buffers a temporary feature that has the query
            // shape but this feature's column values. Any data-driven size or offset in the style
            // then widens the hit area around the query. Otherwise the bare query shape is tested.
            if (mapQuery.HitTestThemeBounds)
            {
              var uncoloredFeature = new Feature(queryBaseShape, feature.ColumnValues);
              baseShape = customStyle.GetBuffer(uncoloredFeature, mapParameters);

            }
            else
            {
              baseShape = queryBaseShape;
            }
            if (baseShape != null && baseShape.IntersectsSafe(feature.GetShape()))
            {
              yield return feature;
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Yields the column names of both styles of every pair in order. Duplicates are not removed,
    /// and the group's icon pair is not included unless it is also in MapLayerStylePairs.
    /// </summary>
    public IEnumerable<String> GetRequiredColumnNames(MapLayerStyleGroup mapLayerStyleGroup)
    {
      foreach (var mapLayerStylePair in mapLayerStyleGroup.MapLayerStylePairs)
      {
        foreach (var value in mapLayerStylePair.DeSelectedStyle.GetRequiredColumnNames())
        {
          yield return value;
        }
        foreach (var value in mapLayerStylePair.SelectedStyle.GetRequiredColumnNames())
        {
          yield return value;
        }
      }
    }

    /// <summary>
    /// Only deselected styles whose pair's zoom range contains the current map parameters are
    /// yielded. A null feature skips the per-feature IsVisible check, which lets IsVisible ask only
    /// whether any pair is in range.
    /// </summary>
    private IEnumerable<CustomStyle> GetVisibleCustomStyles(MapLayerStyleGroup mapLayerStyleGroup, MapParameters mapParameters, Feature feature)
    {
      foreach (var mapLayerStylePair in mapLayerStyleGroup.MapLayerStylePairs)
      {
        if (ServiceLocator.Manager.Map.IsInRange(mapParameters, mapLayerStylePair.MinimumMapZoomLevel, mapLayerStylePair.MaximumMapZoomLevel))
        {
          var deSelectedStyle = mapLayerStylePair.DeSelectedStyle;
          if (feature == null)
          {
            yield return deSelectedStyle;
          }
          else
          {
            if (deSelectedStyle.IsVisible(feature))
            {
              yield return deSelectedStyle;
            }
          }
        }
      }
    }

    /// <summary>
    /// Any stops at the first intersecting feature, so the remaining features are not tested.
    /// </summary>
    public bool Intersects(MapLayerStyleGroup mapLayerStyleGroup, IEnumerable<Feature> features, MapQuery mapQuery)
    {
      return GetIntersectingFeaturesLazy(mapLayerStyleGroup, features, mapQuery).Any();
    }

    /// <summary>
    /// True when at least one pair's zoom range covers the given map parameters, whatever the
    /// features are.
    /// </summary>
    public bool IsVisible(MapLayerStyleGroup mapLayerStyleGroup, MapParameters mapParameters)
    {
      return GetVisibleCustomStyles(mapLayerStyleGroup, mapParameters, null).Any();
    }

    /// <summary>
    /// Every zoom level is scanned, not only the pair's range. Collection Remove deletes just the
    /// first matching entry, so a style added twice needs two removals.
    /// </summary>
    public void RemoveSelectedStyles(MapLayerStyleGroup mapLayerStyleGroup, ZoomLevelSet zoomLevelSet)
    {
      foreach (var mapLayerStylePair in mapLayerStyleGroup.MapLayerStylePairs)
      {
        foreach (var zoomLevel in zoomLevelSet.GetZoomLevels())
        {
          zoomLevel.CustomStyles.Remove(mapLayerStylePair.SelectedStyle);
        }
      }
    }

    /// <summary>
    /// Mirrors RemoveSelectedStyles for the deselected styles, scanning every zoom level in the
    /// set.
    /// </summary>
    public void RemoveDeSelectedStyles(MapLayerStyleGroup mapLayerStyleGroup, ZoomLevelSet zoomLevelSet)
    {
      foreach (var mapLayerStylePair in mapLayerStyleGroup.MapLayerStylePairs)
      {
        foreach (var zoomLevel in zoomLevelSet.GetZoomLevels())
        {
          zoomLevel.CustomStyles.Remove(mapLayerStylePair.DeSelectedStyle);
        }
      }
    }

    /// <summary>
    /// Sets the same MapParameters on both styles of every pair in each group and on the group's
    /// icon pair. The icon pair may be the same object as a member pair, in which case it is simply
    /// set twice.
    /// </summary>
    public void SetMapParameters(MapParameters mapParameters, params MapLayerStyleGroup[] mapLayerStyleGroups)
    {
      for (var i = 0; i < mapLayerStyleGroups.Length; i++)
      {
        var mapLayerStyleGroup = mapLayerStyleGroups[i];
        foreach (var mapLayerStylePair in mapLayerStyleGroup.MapLayerStylePairs)
        {
          mapLayerStylePair.DeSelectedStyle.MapParameters = mapParameters;
          mapLayerStylePair.SelectedStyle.MapParameters = mapParameters;
        }
        mapLayerStyleGroup.IconMapLayerStylePair.DeSelectedStyle.MapParameters = mapParameters;
        mapLayerStyleGroup.IconMapLayerStylePair.SelectedStyle.MapParameters = mapParameters;
      }
    }

    /// <summary>
    /// Only the member pairs are updated. Inactive styles are skipped by the hit test in
    /// GetIntersectingFeaturesLazy.
    /// </summary>
    public void UpdateIsActive(MapLayerStyleGroup mapLayerStyleGroup, bool isActive)
    {
      foreach (var mapLayerStylePair in mapLayerStyleGroup.MapLayerStylePairs)
      {
        mapLayerStylePair.DeSelectedStyle.IsActive = isActive;
        mapLayerStylePair.SelectedStyle.IsActive = isActive;
      }
    }

    /// <summary>
    /// Loads the theme's condition. If one exists, the visitor's condition style takes the original
    /// style's name and wraps the original as its inner Style. Without a condition the input style
    /// is returned unchanged.
    /// </summary>
    private static CustomStyle ApplyMapLayerThemeCondition(MapLayerTheme mapLayerTheme, CustomStyle customStyle, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
    {
      MapLayerThemeCondition mapLayerThemeCondition;
      ServiceLocator.CPM.Map.LoadMapLayerThemeCondition(mapLayerTheme, out mapLayerThemeCondition);

      if (mapLayerThemeCondition != null)
      {
        var conditionCustomStyle = CustomConditionStyleMapLayerThemeConditionVisitor.Visit(mapLayerThemeCondition, mapLayerPropertyProjectionSet);
        conditionCustomStyle.Name = customStyle.Name;
        conditionCustomStyle.Style = customStyle;
        customStyle = conditionCustomStyle;
      }

      return customStyle;
    }

    /// <summary>
    /// Same wrapping as the overload above, but it uses a condition the caller already loaded. A
    /// null condition returns the style unchanged.
    /// </summary>
    private static CustomStyle ApplyMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition, CustomStyle customStyle, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
    {
      if (mapLayerThemeCondition != null)
      {
        var conditionCustomStyle = CustomConditionStyleMapLayerThemeConditionVisitor.Visit(mapLayerThemeCondition, mapLayerPropertyProjectionSet);
        conditionCustomStyle.Name = customStyle.Name;
        conditionCustomStyle.Style = customStyle;
        customStyle = conditionCustomStyle;
      }

      return customStyle;
    }

    private static MapLayerStyleGroup CreateMapLayerStyleGroup(string name, MapLayerStylePair iconMapLayerStylePair, IEnumerable<MapLayerStylePair> mapLayerStylePairs, Guid? toolTipMapLayerTheme)
    {
      // An optional tooltip theme becomes a one-element sequence, or an empty one when absent.
      var condensedInformation = toolTipMapLayerTheme == null ? Enumerable.Empty<Guid>() : new Guid[] { toolTipMapLayerTheme.Value };
      return new MapLayerStyleGroup(name, mapLayerStylePairs, condensedInformation, iconMapLayerStylePair);
    }

    /// <summary>
    /// Each zoom bound is taken from the preferred range and falls back to the alternative only
    /// when the preferred bound is null. For example, preferred min 5 and max null with alternative
    /// max 12 gives min 5 and max 12. The pair constructor takes the maximum before the minimum.
    /// </summary>
    private static MapLayerStylePair CreateMapLayerStylePair(CustomStyle deSelectedStyle, CustomStyle selectedStyle, bool isLabelStyle, IMapZoomLevelRange preferredIMapZoomLevelRange, IMapZoomLevelRange alternativeIMapZoomLevelRange = null)
    {
      var maximumMapZoomLevel = (preferredIMapZoomLevelRange.MaximumMapZoomLevel == null) ? ((alternativeIMapZoomLevelRange == null) ? null : alternativeIMapZoomLevelRange.MaximumMapZoomLevel) : preferredIMapZoomLevelRange.MaximumMapZoomLevel;
      var minimumMapZoomLevel = (preferredIMapZoomLevelRange.MinimumMapZoomLevel == null) ? ((alternativeIMapZoomLevelRange == null) ? null : alternativeIMapZoomLevelRange.MinimumMapZoomLevel) : preferredIMapZoomLevelRange.MinimumMapZoomLevel;
      return new MapLayerStylePair(deSelectedStyle, selectedStyle, isLabelStyle, maximumMapZoomLevel, minimumMapZoomLevel);
    }

    /// <summary>
    /// Builds a pair whose deselected side is EmptyCustomStyle, so nothing is drawn until the
    /// feature is selected. The selected side labels the feature with the text in
    /// SELECTED_INDEX_FEATURE_COLUMN, in the selection colour, sized and offset from iSizeStyle.
    /// The zoom range prefers the layer definition and falls back to the theme.
    /// </summary>
    private static MapLayerStylePair CreateSelectedIndexMapLayerStylePair<TMapLayerTheme>(TMapLayerTheme mapLayerTheme, MapLayerThemeCondition mapLayerThemeCondition, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, ISizeStyle iSizeStyle, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet) where TMapLayerTheme : MapLayerTheme, IMapZoomLevelRange
    {
      CustomStyle selectedStyle = new LabelCustomStyle(DEFAULT_GEOFONT, new DefaultLabelCustomStyleFormatter())
      {
        HaloPen = LABEL_HALO_PEN,
        Name = mapLayerTheme.Name + " (SELECTED)",
        Offset = iSizeStyle.Offset,
        OffsetPosition = iSizeStyle.OffsetPosition,
        OffsetUnit = iSizeStyle.OffsetUnit,
        Size = iSizeStyle.Size,
        SizeUnit = iSizeStyle.SizeUnit,
        TextColumnName = SELECTED_INDEX_FEATURE_COLUMN,
        TextSolidBrush = new SolidCustomGeoBrush(SELECTION_COLOUR)
      };

      selectedStyle = ApplyMapLayerThemeCondition(mapLayerThemeCondition, selectedStyle, mapLayerPropertyProjectionSet);

      return CreateMapLayerStylePair(EmptyCustomStyle.Instance, selectedStyle, false, iMapLayerThemeMapLayerDefinition, mapLayerTheme);
    }

    internal static ICollection<MapLayerStyleGroup> GetAreaMapLayerStyleGroups(AreaMapLayerTheme areaMapLayerTheme, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
    {
      // The selected style is cloned from the unwrapped area style before any condition is
      // applied, so the AreaCustomStyle cast holds. Only its fill changes, to the selection
      // colour.
      CustomStyle deSelectedStyle = CreateAreaCustomStyle(areaMapLayerTheme, iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet);
      CustomStyle selectedStyle = deSelectedStyle.CloneDeep();
      (selectedStyle as AreaCustomStyle).FillBrush = GetBrush(SELECTION_COLOUR);

      // The condition is loaded and applied separately to each style, so each gets its own
      // condition wrapper.
      deSelectedStyle = ApplyMapLayerThemeCondition(areaMapLayerTheme, deSelectedStyle, mapLayerPropertyProjectionSet);
      selectedStyle = ApplyMapLayerThemeCondition(areaMapLayerTheme, selectedStyle, mapLayerPropertyProjectionSet);

      // The single pair serves both as the group's icon pair and as its only member pair.
      var mapLayerStylePair = CreateMapLayerStylePair(deSelectedStyle, selectedStyle, false, iMapLayerThemeMapLayerDefinition, areaMapLayerTheme);
      var mapLayerStyleGroup = CreateMapLayerStyleGroup(deSelectedStyle.Name, mapLayerStylePair, new MapLayerStylePair[] { mapLayerStylePair }, areaMapLayerTheme.uui_ToolTipMapLayerTheme);
      return new MapLayerStyleGroup[] { mapLayerStyleGroup };
    }

    /// <summary>
    /// With no hatch style the fill is transparent. A Solid or unmapped hatch gives a solid brush
    /// in the given colour. Any other hatch draws the given colour over a transparent background.
    /// </summary>
    private static ICustomGeoBrush GetBrush(string html, HatchStyle? hatchStyle, byte? opacity)
    {
      ICustomGeoBrush iCustomGeoBrush;
      if (hatchStyle != null)
      {
        var geoHatchStyle = GetGeoHatchStyle(hatchStyle.Value);
        if (geoHatchStyle == null || hatchStyle.Value == HatchStyle.Solid /** solid hatch is not the same as solid colour fill */)
        {
          iCustomGeoBrush = GetBrush(html, opacity);
        }
        else
        {
          var foreColor = GetGeoColour(html, opacity);
          iCustomGeoBrush = new HatchCustomGeoBrush(geoHatchStyle.Value, foreColor, GeoColor.StandardColors.Transparent);
        }
      }
      else
      {
        iCustomGeoBrush = GetBrush(GeoColor.StandardColors.Transparent);
      }
      return iCustomGeoBrush;
    }

    private static SolidCustomGeoBrush GetBrush(string html, byte? opacity)
    {
      return GetBrush(GetGeoColour(html, opacity));
    }

    private static SolidCustomGeoBrush GetBrush(GeoColor geoColor)
    {
      return new SolidCustomGeoBrush(geoColor);
    }

    /// <summary>
    /// Themes are loaded from configuration only when the caller passes null. An empty theme list
    /// returns an empty array without calling the visitor.
    /// </summary>
    private static ICollection<MapLayerStyleGroup> GetMapLayerThemeMapLayerStyleGroups<T>(T iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet, ICollection<MapLayerTheme> mapLayerThemes) where T : MapLayerDefinition, IMapLayerThemeMapLayerDefinition
    {
      if (mapLayerThemes == null)
      {
        ServiceLocator.CPM.Map.LoadMapLayerThemes(iMapLayerThemeMapLayerDefinition, out mapLayerThemes);
      }

      return mapLayerThemes.Any() ? MapLayerStyleGroupMapLayerThemeVisitor.Visit(mapLayerThemes, iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet) : new MapLayerStyleGroup[] { };
    }

    /// <summary>
    /// The html value is expected without a leading '#'. A null colour gives transparent. For
    /// example, "FF0000" with opacity 128 gives red with alpha 128.
    /// </summary>
    public static GeoColor GetGeoColour(string html, byte? opacity)
    {
      var resultColour = GeoColor.StandardColors.Transparent;

      if (html != null)
      {
        var geoColor = GeoColor.FromHtml("#" + html);
        //allow for a null opacity to not effect the alpha or colour
        resultColour = new GeoColor(opacity ?? 255, geoColor);
      }

      return resultColour;
    }
  }
}
