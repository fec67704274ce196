/*
 * Builds, copies and checks map layer themes and the conditions attached to them, and keeps a
 * static cache of point-image documents for themes. InitialiseMapThemeCache fills the shared
 * static _mapThemeCache from the pick list and document tuples of a property definition, and
 * ResetMapThemeCache clears and drops it. The Create methods fill new themes with default styling
 * and take each Order value from the configuration pack map service. CreateMapLayerThemeCondition
 * picks a concrete condition class from an enum and then sets its entity and property through
 * ConfigureMapLayerThemeCondition. IsOutOfDate compares a theme's sysDate with the stored one, and
 * GetCustomConditionStyle turns string conditions into custom styles bound to a projected column.
 */
using Ionic.Zip;
using Cydaria.AGS;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HoleBASESI.CoreResources.UI.Map;
using Microsoft.SqlServer.Types;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        #region internal static methods


        /// <summary>
        /// Replaces the static cache with a new one rather than merging into it, so calling this
        /// for another property definition discards the images gathered for the previous one.
        /// </summary>
        private static void InitialiseMapThemeCache(PropertyDefinition propertyDefinition)
        {
            // Keyed by document Id so each distinct document gets one CustomGeoImage. For example,
            // two pick list tuples that both point at document X produce a single image.
            Dictionary<Guid, CustomGeoImage> customGeoImages = new Dictionary<Guid, CustomGeoImage>();

            //Get the list of PointImage(PickLlist) and Document of the PointImageMapLayerStyleTheme
            IEnumerable<Tuple<PickList, Document, Document>> pickListDocumentAndDocuments
                    = GetPointImageMapLayerStyleGroupDocuments(propertyDefinition);


            //Itearating the list of tuple
            foreach (Tuple<PickList, Document, Document> pickListAndDocuments in pickListDocumentAndDocuments)
            {
                //Adding a custom geo image for each document not yet added
                if (pickListAndDocuments.Item2 != null && !customGeoImages.ContainsKey(pickListAndDocuments.Item2.Id))
                {
                    // Item2 and Item3 are checked on their own, and either may be null. When both
                    // hold the same document, the Item3 check finds the key already added and
                    // skips it.
                    CustomGeoImage geoImage = new CustomGeoImage(pickListAndDocuments.Item2);
                    customGeoImages.Add(pickListAndDocuments.Item2.Id, geoImage);
                }
                if (pickListAndDocuments.Item3 != null && !customGeoImages.ContainsKey(pickListAndDocuments.Item3.Id))
                {
                    CustomGeoImage geoImage = new CustomGeoImage(pickListAndDocuments.Item3);
                    // The cache keeps both the raw tuples and the image lookup, so later lookups
                    // can go from a pick list value to its documents and from there to the
                    // prepared image.
                    customGeoImages.Add(pickListAndDocuments.Item3.Id, geoImage);
                }
            }

            //Initiatiing the map theme the cache
            _mapThemeCache = new MapThemeCache
            {
                ValueAndDocuments = pickListDocumentAndDocuments,
                CustomGeoImages = customGeoImages
            };
        }
        #endregion

        #region public static methods
        /// <summary>
        /// Calls Reset on the old cache before dropping the reference. When no cache exists it only
        /// assigns null again, so calling it twice does nothing more.
        /// </summary>
        public static void ResetMapThemeCache()
        {
            if (_mapThemeCache != null) { _mapThemeCache.Reset(); }
            _mapThemeCache = null;
        }

        #endregion
        #region public methods
        /// <summary>
        /// Each Copy method is a cast of Clone. A null argument throws NullReferenceException, and
        /// a Clone result of another type would throw InvalidCastException.
        /// </summary>
        public AreaMapLayerTheme CopyAreaMapLayerTheme(AreaMapLayerTheme areaMapLayerTheme)
        {
            return (AreaMapLayerTheme)areaMapLayerTheme.Clone();
        }

        public LabelMapLayerTheme CopyLabelMapLayerTheme(LabelMapLayerTheme labelMapLayerTheme)
        {
            return (LabelMapLayerTheme)labelMapLayerTheme.Clone();
        }

        public LineMapLayerTheme CopyLineMapLayerTheme(LineMapLayerTheme lineMapLayerTheme)
        {
            return (LineMapLayerTheme)lineMapLayerTheme.Clone();
        }

        public PointMapLayerTheme CopyPointMapLayerTheme(PointMapLayerTheme pointMapLayerTheme)
        {
            return (PointMapLayerTheme)pointMapLayerTheme.Clone();
        }

        /// <summary>
        /// Same as CopyPointMapLayerTheme. Locations-by-type themes are plain PointMapLayerTheme
        /// instances.
        /// </summary>
        public PointMapLayerTheme CopyLocationsByTypeMapLayerTheme(PointMapLayerTheme pointMapLayerTheme)
        {
            return (PointMapLayerTheme)pointMapLayerTheme.Clone();
        }


        public ToolTipMapLayerTheme CopyToolTipMapLayerTheme(ToolTipMapLayerTheme toolTipMapLayerTheme)
        {
            return (ToolTipMapLayerTheme)toolTipMapLayerTheme.Clone();
        }

        /// <summary>
        /// Defaults give a black solid fill at 128 of 255 opacity (about half) with a fully opaque
        /// black outline of size 1 and no unit. Order comes from GetNextMapLayerThemeOrder for area
        /// themes under this definition, so it depends on the themes the service already knows for
        /// it.
        /// </summary>
        public AreaMapLayerTheme CreateAreaMapLayerTheme(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            var areaMapLayerTheme = new AreaMapLayerTheme
            {
                Colour = THE_COLOUR_BLACK,
                HatchStyle = HatchStyle.Solid,
                Opacity = 128,
                Order = ServiceLocator.CPM.Map.GetNextMapLayerThemeOrder<AreaMapLayerTheme>(iMapLayerThemeMapLayerDefinition),
                OutlineColour = THE_COLOUR_BLACK,
                OutlineOpacity = 255,
                OutlinePatternStyle = LineDashStyle.Solid,
                OutlineSize = 1,
                OutlineSizeUnit = null,
                uui_MapLayerDefinition = iMapLayerThemeMapLayerDefinition.Id
            };
            return areaMapLayerTheme;
        }

        /// <summary>
        /// Same defaults as CreateAreaMapLayerTheme, but the theme is also named from the project
        /// bounds resource string.
        /// </summary>
        public AreaMapLayerTheme CreateProjectBoundsAreaMapLayerTheme(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            var areaMapLayerTheme = new AreaMapLayerTheme
            {
                Colour = THE_COLOUR_BLACK,
                HatchStyle = HatchStyle.Solid,
                Name = MapResources.ProjectBoundsLayerName,
                Opacity = 128,
                Order = ServiceLocator.CPM.Map.GetNextMapLayerThemeOrder<AreaMapLayerTheme>(iMapLayerThemeMapLayerDefinition),
                OutlineColour = THE_COLOUR_BLACK,
                OutlineOpacity = 255,
                OutlinePatternStyle = LineDashStyle.Solid,
                OutlineSize = 1,
                OutlineSizeUnit = null,
                uui_MapLayerDefinition = iMapLayerThemeMapLayerDefinition.Id
            };
            return areaMapLayerTheme;
        }

        /// <summary>
        /// Label defaults are 10 for both Offset (1 * 10) and Size, each in metres, with black text
        /// at full opacity. Entity is resolved from the layer definition so the label knows which
        /// entity supplies its text.
        /// </summary>
        public LabelMapLayerTheme CreateLabelMapLayerTheme(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            var labelMapLayerTheme = new LabelMapLayerTheme
            {
                Colour = THE_COLOUR_BLACK,
                Entity = GetMapLayerEntityName(iMapLayerThemeMapLayerDefinition),
                Offset = 1 * 10,
#pragma warning disable 612,618
                OffsetPosition = MapOffsetPosition.Overlapping,	// retired but still used...
#pragma warning restore 612,618
                OffsetUnit = DistanceUnit.Meter,
                Opacity = 255,
                Order = ServiceLocator.CPM.Map.GetNextMapLayerThemeOrder<LabelMapLayerTheme>(iMapLayerThemeMapLayerDefinition),
                Size = 10,
                SizeUnit = DistanceUnit.Meter,
                uui_MapLayerDefinition = iMapLayerThemeMapLayerDefinition.Id
            };
            return labelMapLayerTheme;
        }

        public LineMapLayerTheme CreateLineMapLayerTheme(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            var lineMapLayerTheme = new LineMapLayerTheme
            {
                Cap = DrawingLineCap.Flat,
                Colour = THE_COLOUR_BLACK,
                Opacity = 255,
                Order = ServiceLocator.CPM.Map.GetNextMapLayerThemeOrder<LineMapLayerTheme>(iMapLayerThemeMapLayerDefinition),
                PatternStyle = LineDashStyle.Solid,
                Size = 1,
                SizeUnit = null,
                uui_MapLayerDefinition = iMapLayerThemeMapLayerDefinition.Id
            };
            return lineMapLayerTheme;
        }

        /// <summary>
        /// Point defaults are a black circle of size 8 (1 * 8) metres, centred with no offset.
        /// OutlineSize is 0, so the outline colour and opacity have no visible width until changed.
        /// </summary>
        public PointMapLayerTheme CreatePointMapLayerTheme(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            var pointMapLayerTheme = new PointMapLayerTheme
            {
                Colour = THE_COLOUR_BLACK,
                Offset = 0,
#pragma warning disable 612,618
                OffsetPosition = MapOffsetPosition.Center,		// retired but still used...
#pragma warning restore 612,618
                OffsetUnit = DistanceUnit.Meter,
                Opacity = 255,
                Order = ServiceLocator.CPM.Map.GetNextMapLayerThemeOrder<PointMapLayerTheme>(iMapLayerThemeMapLayerDefinition),
                OutlineColour = THE_COLOUR_BLACK,
                OutlineOpacity = 255,
                OutlinePatternStyle = LineDashStyle.Solid,
                OutlineSize = 0,
                OutlineSizeUnit = null,
                Size = 1 * 8,
                SizeUnit = DistanceUnit.Meter,
                SymbolType = PointSymbolType.Circle,
                uui_MapLayerDefinition = iMapLayerThemeMapLayerDefinition.Id
            };
            return pointMapLayerTheme;
        }

        /// <summary>
        /// Unlike CreatePointMapLayerTheme, no Colour, Opacity, outline or Order is set here, so
        /// those keep the type's own defaults. Property is bound to the location type property, and
        /// the name comes from the locations-by-type resource.
        /// </summary>
        public PointMapLayerTheme CreateLocationsByTypeMapLayerTheme(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            PointMapLayerTheme pointMapLayerTheme = new PointMapLayerTheme
            {
                Name = MapResources.LocationsByTypeLayerName,
                Offset = 0,
                OffsetPosition = MapOffsetPosition.Center,
                OffsetUnit = DistanceUnit.Meter,
                Property = ModelNames.Location.TYPE,
                Size = 1 * 8,
                SizeUnit = DistanceUnit.Meter,
                SymbolType = PointSymbolType.Circle,
                uui_MapLayerDefinition = iMapLayerThemeMapLayerDefinition.Id
            };

            return pointMapLayerTheme;
        }

        /// <summary>
        /// Same as CreateLabelMapLayerTheme with the locations-by-type resource name added. The
        /// retired Overlapping offset position is assigned here without the warning suppression
        /// used above.
        /// </summary>
        public LabelMapLayerTheme CreateLocationsByTypeLabelMapLayerTheme(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            LabelMapLayerTheme labelMapLayerTheme = new LabelMapLayerTheme
            {
                Colour = THE_COLOUR_BLACK,
                Entity = GetMapLayerEntityName(iMapLayerThemeMapLayerDefinition),
                Name = MapResources.LocationsByTypeLayerName,
                Offset = 1 * 10,
                OffsetPosition = MapOffsetPosition.Overlapping,
                OffsetUnit = DistanceUnit.Meter,
                Opacity = 255,
                Order = ServiceLocator.CPM.Map.GetNextMapLayerThemeOrder<LabelMapLayerTheme>(iMapLayerThemeMapLayerDefinition),
                Size = 10,
                SizeUnit = DistanceUnit.Meter,
                uui_MapLayerDefinition = iMapLayerThemeMapLayerDefinition.Id
            };

            return labelMapLayerTheme;
        }

        /// <summary>
        /// Tool tip themes carry only an Order and the owning definition id. The order is looked up
        /// for ToolTipMapLayerTheme under this definition.
        /// </summary>
        public ToolTipMapLayerTheme CreateToolTipMapLayerTheme(IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition)
        {
            return new ToolTipMapLayerTheme
            {
                Order = ServiceLocator.CPM.Map.GetNextMapLayerThemeOrder<ToolTipMapLayerTheme>(iToolTipMapLayerThemeMapLayerDefinition),
                uui_MapLayerDefinition = iToolTipMapLayerThemeMapLayerDefinition.Id
            };
        }

        /// <summary>
        /// A theme with no sysDate returns false without querying. Otherwise the stored sysDate for
        /// the same Id, limited by the configuration pack filter, is fetched and compared. If no
        /// row matches, the fetch yields null and the result is false. If the row exists with, say,
        /// 10:05 while the theme holds 10:00, the result is true.
        /// </summary>
        public bool IsOutOfDate(MapLayerTheme mapLayerTheme)
        {
            bool outOfDate = false; ;

            if (mapLayerTheme.sysDate.HasValue)
            {
                DetachedCriteria sysDateCriteria = DetachedCriteria.For<MapLayerTheme>()
                    .Add(Restrictions.IdEq(mapLayerTheme.Id))
                    .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                    .SetProjection(Projections.Property(ModelNames.Audit.SysDate));

                // SingleOrDefault throws if the criteria return more than one row, so the Id
                // restriction must identify at most one theme within the filter.
                DateTime? sysDate = ServiceLocator.Persistance.List<DateTime?>(sysDateCriteria).SingleOrDefault();

                outOfDate = (sysDate != null && sysDate.Value != mapLayerTheme.sysDate.Value);
            }

            return outOfDate;
        }

        /// <summary>
        /// Delegates to the visitor, which picks the configuration suited to the runtime kind of
        /// mapLayerProperty.
        /// </summary>
        public void ConfigureMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition, MapLayerProperty mapLayerProperty)
        {
            ConfigureMapLayerThemeConditionMapLayerPropertyVisitor.Visit(mapLayerThemeCondition, mapLayerProperty);
        }
        #endregion

        /// <summary>
        /// For a property definition, Entity and Property become the definition's entity and
        /// property names.
        /// </summary>
        internal static void ConfigureMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            PropertyDefinition propertyDefinition = propertyDefinitionMapLayerProperty.PropertyDefinition;

            mapLayerThemeCondition.Entity = propertyDefinition.EntityName;
            mapLayerThemeCondition.Property = propertyDefinition.PropertyName;
        }

        /// <summary>
        /// For a table column, Entity is the table name and Property is the column name.
        /// </summary>
        internal static void ConfigureMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition, TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            mapLayerThemeCondition.Entity = tableColumnMapLayerProperty.TableName;
            mapLayerThemeCondition.Property = tableColumnMapLayerProperty.TableColumn.Name;
        }

        /// <summary>
        /// For an XML property only Property is set, to the XPath. Entity keeps whatever value the
        /// condition already had.
        /// </summary>
        internal static void ConfigureMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition, XmlMapLayerProperty xmlMapLayerProperty)
        {
            mapLayerThemeCondition.Property = xmlMapLayerProperty.XPath;
        }

        /// <summary>
        /// A null condition passes through as null. Otherwise the clone is re-pointed at
        /// mapLayerTheme's Id, and the passed-in condition object itself is left unchanged. A null
        /// mapLayerTheme with a non-null condition throws NullReferenceException.
        /// </summary>
        public MapLayerThemeCondition CopyMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition, MapLayerTheme mapLayerTheme)
        {
            if (mapLayerThemeCondition != null)
            {
                mapLayerThemeCondition = (MapLayerThemeCondition)mapLayerThemeCondition.Clone();
                mapLayerThemeCondition.uui_MapLayerTheme = mapLayerTheme.Id;
            }

            return mapLayerThemeCondition;
        }

        /// <summary>
        /// Returns null when either the property equals its default or no condition type is given.
        /// Otherwise it returns a new condition of the chosen kind, configured for the property and
        /// linked to the theme.
        /// </summary>
        public MapLayerThemeCondition CreateMapLayerThemeCondition(MapLayerThemeConditionType? mapLayerThemeConditionType, MapLayerProperty mapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, MapLayerTheme mapLayerTheme)
        {
            MapLayerThemeCondition mapLayerThemeCondition;

            if (mapLayerProperty == default(MapLayerProperty) || mapLayerThemeConditionType == null)
            {
                mapLayerThemeCondition = null;
            }
            else
            {
                // Numeric comparisons start with a bound of 0, and Range starts as 0 to 1. The
                // string comparisons start with no value. Any enum value not listed throws
                // NotImplementedException.
                switch (mapLayerThemeConditionType.Value)
                {
                    case MapLayerThemeConditionType.BeginsWith:
                        mapLayerThemeCondition = new BeginsWithMapLayerThemeCondition();
                        break;
                    case MapLayerThemeConditionType.Contains:
                        mapLayerThemeCondition = new ContainsMapLayerThemeCondition();
                        break;
                    case MapLayerThemeConditionType.EndsWith:
                        mapLayerThemeCondition = new EndsWithMapLayerThemeCondition();
                        break;
                    case MapLayerThemeConditionType.EqualTo:
                        mapLayerThemeCondition = new EqualToMapLayerThemeCondition();
                        break;
                    case MapLayerThemeConditionType.GreaterThan:
                        mapLayerThemeCondition = new GreaterThanMapLayerThemeCondition { Minimum = 0 };
                        break;
                    case MapLayerThemeConditionType.GreaterThanOrEqualTo:
                        mapLayerThemeCondition = new GreaterThanOrEqualToMapLayerThemeCondition { Minimum = 0 };
                        break;
                    case MapLayerThemeConditionType.LessThan:
                        mapLayerThemeCondition = new LessThanMapLayerThemeCondition { Maximum = 0 };
                        break;
                    case MapLayerThemeConditionType.LessThanOrEqualTo:
                        mapLayerThemeCondition = new LessThanOrEqualToMapLayerThemeCondition { Maximum = 0 };
                        break;
                    case MapLayerThemeConditionType.NotContains:
                        mapLayerThemeCondition = new NotContainsMapLayerThemeCondition();
                        break;
                    case MapLayerThemeConditionType.NotEqualTo:
                        mapLayerThemeCondition = new NotEqualToMapLayerThemeCondition();
                        break;
                    case MapLayerThemeConditionType.Range:
                        mapLayerThemeCondition = new RangeMapLayerThemeCondition { Maximum = 1, Minimum = 0 };
                        break;
                    default:
                        throw new NotImplementedException();
                }
                // Configuration runs after the switch so every concrete type gets its entity and
                // property the same way. A null aggregate is stored as null, meaning none.
                ConfigureMapLayerThemeCondition(mapLayerThemeCondition, mapLayerProperty);
                mapLayerThemeCondition.Aggregate = mapLayerPropertyAggregate;
                mapLayerThemeCondition.uui_MapLayerTheme = mapLayerTheme.Id;
            }

            return mapLayerThemeCondition;
        }

        //String Property Condition requires the use of CustomStyles since theses are not amgible to integer comparisons. This is
        //implemeneted until string sorting in components is supported
        internal static BeginsWithConditionCustomStyle GetCustomConditionStyle(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            // Filled by the projection set with the column name under which the condition's
            // property will be projected.
            String propertyValue;


            // Registering the condition here adds its property to the projection set, so the
            // column named by propertyValue is one the projection set has registered. The custom
            // style then compares that column with the condition's Value.
            mapLayerPropertyProjectionSet.Add(beginsWithMapLayerThemeCondition, out propertyValue);

            return new BeginsWithConditionCustomStyle
            {
                ColumnName = propertyValue,
                Value = beginsWithMapLayerThemeCondition.Value
            };
        }

        //String Property Condition requires the use of CustomStyles since theses are not amgible to integer comparisons. This is
        //implemeneted until string sorting in components is supported
        internal static ContainsConditionCustomStyle GetCustomConditionStyle(ContainsMapLayerThemeCondition containsMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            // Same pattern as the BeginsWith overload: the out parameter receives the projected
            // column name for the condition's property.
            String propertyValue;

            // Registers the condition's property in the projection set before the style refers to
            // its column, matching the order used in the BeginsWith overload.
            mapLayerPropertyProjectionSet.Add(containsMapLayerThemeCondition, out propertyValue);

            return new ContainsConditionCustomStyle
            {
                ColumnName = propertyValue,
                Value = containsMapLayerThemeCondition.Value,
            };
        }

    }
}
