/*
 * Builds the map styling pieces for the MapManager: coordinate-system lookups (CRS codes,
 * geography units, Proj4 text), drawing styles made from stored theme settings, legend icons drawn
 * from those styles, and the default theme sets that each kind of layer definition starts with.
 * The CRS helpers compare a coordinate system's Id against two known GUIDs to add alternative CRS
 * codes. The style builders read nullable theme values, apply fixed fallbacks, and the label
 * builder also registers its data column in the shared projection set. The
 * GetDefaultMapLayerThemes overloads pair the themes they create with any conditions that bind
 * those themes to dataset rows.
 */
using System;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using System.Data.SqlClient;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.Common;
using Generic = System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Manager.Map.GDAL;
using System.Drawing;
using SysDrawing = System.Drawing;
using Cydaria.HoleBASESI.GDAL.Styles;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        /// <summary>
        /// Lazy iterator: the coordinate system's own Crs comes first, then the Bing or long/lat
        /// alternatives when the Id matches. Because the body runs only on enumeration, a null
        /// argument throws on the first MoveNext rather than at this call.
        /// </summary>
        public IEnumerable<string> GetCRSsFor(MapCoordinateSystem mapCoordinateSystem)
        {
            yield return mapCoordinateSystem.Crs;
            if (IsBingMapCoordinateSystem(mapCoordinateSystem))
            {
                foreach (string crs in ALTERNATIVE_BING_CRSS)
                {
                    yield return crs;
                }
            }
            // A separate check rather than an else, so a coordinate system whose Id matches both
            // known GUIDs yields both alternative lists, Bing ones first.
            if (IsLongLatMapCoordinateSystem(mapCoordinateSystem))
            {
                foreach (string crs in ALTERNATIVE_LONG_LAT_CRSS)
                {
                    yield return crs;
                }
            }
        }

        /// <summary>
        /// Opens a Proj4 projection whose source and target are the same definition only to ask it
        /// for its internal unit, then closes it. A null coordinate system gives Unknown without
        /// touching Proj4.
        /// </summary>
        public GeographyUnit GetGeographyUnit(MapCoordinateSystem mapCoordinateSystem)
        {
            if (mapCoordinateSystem == null)
            {
                return GeographyUnit.Unknown;
            }
            else
            {
                string proj = mapCoordinateSystem.Proj;
                Projection pcsProjection = new ManagedProj4Projection(proj, proj);
                pcsProjection.Open();
                GeographyUnit result = pcsProjection.GetInternalGeographyUnit();
                pcsProjection.Close();
                return result;
            }
        }

        public MapCoordinateSystem GetLongLatMapCoordinateSystem()
        {
            return GetLongLatMapCoordinateSystem(false);
        }

        /// <summary>
        /// Returns the cached long/lat system if the field is set; otherwise loads it by its known
        /// GUID on every call and stores it only when cache is true. The public overload passes
        /// false, so it fills nothing.
        /// </summary>
        private MapCoordinateSystem GetLongLatMapCoordinateSystem(bool cache)
        {
            if (_longLatMapCoordinateSystem == null)
            {
                MapCoordinateSystem mapCoordinateSystem;
                ServiceLocator.CPM.Map.LoadMapCoordinateSystem(LONG_LAT_MAP_COORDINATE_SYSTEM_KNOWN_GUID, out mapCoordinateSystem);
                if (cache)
                {
                    _longLatMapCoordinateSystem = mapCoordinateSystem;
                }

                return mapCoordinateSystem;
            }
            else
            {
                return _longLatMapCoordinateSystem;
            }
        }

        /// <summary>
        /// Builds a projection from the given system's Proj4 definition into long/lat. It calls the
        /// non-caching overload, so a fresh load may happen each time.
        /// </summary>
        private Projection GetLongLatProjection(MapCoordinateSystem mapCoordinateSystem)
        {
            return new ManagedProj4Projection(mapCoordinateSystem.Proj, GetLongLatMapCoordinateSystem().Proj);
        }

        public string GetProj4(string prj)
        {
            return ManagedProj4Projection.ConvertPrjToProj4(prj);
        }

        private static bool IsBingMapCoordinateSystem(MapCoordinateSystem mapCoordinateSystem)
        {
            return mapCoordinateSystem != null && mapCoordinateSystem.Id == BING_MAP_COORDINATE_SYSTEM_KNOWN_GUID;
        }

        private static bool IsLongLatMapCoordinateSystem(MapCoordinateSystem mapCoordinateSystem)
        {
            return mapCoordinateSystem != null && mapCoordinateSystem.Id == LONG_LAT_MAP_COORDINATE_SYSTEM_KNOWN_GUID;
        }

        /// <summary>
        /// Maps an area theme onto an AreaCustomStyle. The two trailing parameters are not read
        /// here; the signature matches the other style builders.
        /// </summary>
        static AreaCustomStyle CreateAreaCustomStyle(AreaMapLayerTheme areaMapLayerTheme, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            float outlinePenSize;
            // The outline width is taken only when an outline pattern is set. For example
            // OutlineSize 1.5 with no pattern gives 0, and with a pattern gives 1.5f. A pattern
            // with no size also gives 0.
            if (areaMapLayerTheme.OutlinePatternStyle.HasValue)
            {
                outlinePenSize = (float)(areaMapLayerTheme.OutlineSize.GetValueOrDefault(decimal.Zero));
            }
            else
            {
                outlinePenSize = 0;
            }
            AreaCustomStyle areaCustomStyle = new AreaCustomStyle()
            {
                FillBrush = GetBrush(areaMapLayerTheme.Colour, areaMapLayerTheme.HatchStyle, areaMapLayerTheme.Opacity),
                Name = areaMapLayerTheme.Name,
                OutlinePenColour = GetGeoColour(areaMapLayerTheme.OutlineColour, areaMapLayerTheme.OutlineOpacity),
                OutlinePenSize = outlinePenSize,
                OutlinePenSizeDistanceUnit = areaMapLayerTheme.OutlineSizeUnit,
                OutlinePenStyle = areaMapLayerTheme.OutlinePatternStyle.GetValueOrDefault(LineDashStyle.Solid)
            };

            return areaCustomStyle;
        }

        /// <summary>
        /// Starts from a normal symbol style, then swaps in an image when a document is supplied.
        /// With no document the point stays a symbol and its fill is replaced with opaque black
        /// (255 opacity).
        /// </summary>
        static PointCustomStyle CreateIconPointCustomStyle(PointMapLayerTheme pointMapLayerTheme, Document document, Generic::Dictionary<Guid, CustomGeoImage> geoImages, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            PointCustomStyle pointCustomStyle = CreatePointCustomStyle(pointMapLayerTheme, iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet);

            if (document == null)
            {
                pointCustomStyle.FillSolidBrush = GetBrush(THE_COLOUR_BLACK, 255);
            }
            else
            {
                CustomGeoImage customGeoImage;
                // Images already in geoImages are reused, keyed by document Id. A missing one is
                // built from the document for this style only, and the dictionary is left
                // unchanged.
                if (geoImages.ContainsKey(document.Id))
                {
                    customGeoImage = geoImages[document.Id];
                }
                else
                {
                    customGeoImage = new CustomGeoImage(document);
                }

                pointCustomStyle.Image = customGeoImage;
                pointCustomStyle.PointType = PointType.Image;
            }

            return pointCustomStyle;
        }

        /// <summary>
        /// Order matters here: the projection must be added to the set first, because Add returns
        /// the column name that the label reads its text from through TextColumnName.
        /// </summary>
        static LabelCustomStyle CreateLabelCustomStyle(LabelMapLayerTheme labelMapLayerTheme, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            MapLayerPropertyProjection mapLayerPropertyProjection = ServiceLocator.Manager.Map.CreateMapLayerPropertyProjection(labelMapLayerTheme);
            string columnName;
            mapLayerPropertyProjectionSet.Add(mapLayerPropertyProjection, out columnName);
            MapLayerProperty mapLayerProperty = ServiceLocator.Manager.Map.GetMapLayerProperty(iMapLayerThemeMapLayerDefinition, labelMapLayerTheme);
            // The value type the formatter sees comes from the property's own type combined with
            // the projection's aggregate, so an aggregated label can be formatted as a different
            // type from the raw property.
            IMapLayerPropertyType iMapLayerPropertyType = GetIMapLayerPropertyType(GetIMapLayerPropertyAggregate(mapLayerPropertyProjection.MapLayerPropertyParameters.Aggregate), mapLayerProperty.IMapLayerPropertyType);
            MapLayerPropertyFormat mapLayerPropertyFormat = GetMapLayerPropertyFormat(mapLayerProperty, mapLayerPropertyProjection.MapLayerPropertyParameters.Aggregate, labelMapLayerTheme.Format);
            MapLayerPropertyFormatLabelCustomStyleFormatter formatter = new MapLayerPropertyFormatLabelCustomStyleFormatter(TypeCodeMapLayerPropertyTypeVisitor.Visit(iMapLayerPropertyType), mapLayerPropertyFormat);
            LabelCustomStyle labelCustomStyle = new LabelCustomStyle(DEFAULT_GEOFONT, formatter)
            {
                HaloPen = LABEL_HALO_PEN,
                Name = labelMapLayerTheme.Name,
                Offset = (float)(labelMapLayerTheme.Offset.GetValueOrDefault(decimal.Zero)),
                OffsetPosition = labelMapLayerTheme.OffsetPosition.GetValueOrDefault(MapOffsetPosition.Middle),
                OffsetUnit = labelMapLayerTheme.OffsetUnit,
                RotationColumnName = labelMapLayerTheme.RotationProperty,
                Size = (float)(labelMapLayerTheme.Size.Value),
                SizeUnit = labelMapLayerTheme.SizeUnit,
                TextColumnName = columnName,
                TextSolidBrush = GetBrush(labelMapLayerTheme.Colour, labelMapLayerTheme.Opacity),
            };

            return labelCustomStyle;
        }

        /// <summary>
        /// One nullable Cap serves both line ends. When it is unset, default(DrawingLineCap), the
        /// enum's zero member, is used for both.
        /// </summary>
        static LineCustomStyle CreateLineCustomStyle(LineMapLayerTheme lineMapLayerTheme, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            DrawingLineCap drawingLineCap = lineMapLayerTheme.Cap.GetValueOrDefault(default(DrawingLineCap));
            LineCustomStyle lineCustomStyle = new LineCustomStyle()
            {
                CentrePenColour = GetGeoColour(lineMapLayerTheme.Colour, lineMapLayerTheme.Opacity.Value),
                CentrePenSize = (float)lineMapLayerTheme.Size.Value,
                CentrePenSizeDistanceUnit = lineMapLayerTheme.SizeUnit,
                CentrePenStyle = lineMapLayerTheme.PatternStyle.GetValueOrDefault(LineDashStyle.Solid),
                EndCap = drawingLineCap,
                Name = lineMapLayerTheme.Name,
                StartCap = drawingLineCap
            };

            return lineCustomStyle;
        }

        /// <summary>
        /// Builds a symbol-type point style, defaulting to a Circle. The outline width follows the
        /// same rule as for areas: it is zero unless an outline pattern is set. Size must have a
        /// value or .Value throws.
        /// </summary>
        static PointCustomStyle CreatePointCustomStyle(PointMapLayerTheme pointMapLayerTheme, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            float outlinePenSize;
            if (pointMapLayerTheme.OutlinePatternStyle.HasValue)
            {
                outlinePenSize = (float)(pointMapLayerTheme.OutlineSize.GetValueOrDefault(decimal.Zero));
            }
            else
            {
                outlinePenSize = 0;
            }
            PointCustomStyle pointCustomStyle = new PointCustomStyle()
            {
                FillSolidBrush = GetBrush(pointMapLayerTheme.Colour, pointMapLayerTheme.Opacity),
                Name = pointMapLayerTheme.Name,
                Offset = (float)(pointMapLayerTheme.Offset.GetValueOrDefault(decimal.Zero)),
                OffsetPosition = pointMapLayerTheme.OffsetPosition.GetValueOrDefault(MapOffsetPosition.Middle),
                OffsetUnit = pointMapLayerTheme.OffsetUnit,
                OutlinePenColour = GetGeoColour(pointMapLayerTheme.OutlineColour, pointMapLayerTheme.OutlineOpacity),
                OutlinePenSize = outlinePenSize,
                OutlinePenSizeUnit = pointMapLayerTheme.OutlineSizeUnit,
                OutlinePenStyle = pointMapLayerTheme.OutlinePatternStyle.GetValueOrDefault(LineDashStyle.Solid),
                PointSymbolType = pointMapLayerTheme.SymbolType.GetValueOrDefault(PointSymbolType.Circle),
                PointType = PointType.Symbol,
                Size = (float)(pointMapLayerTheme.Size.Value),
                SizeUnit = pointMapLayerTheme.SizeUnit
            };

            return pointCustomStyle;
        }

        /// <summary>
        /// Draws a style's sample into a new bitmap with the requested pixel size and DPI, and
        /// returns it. The caller owns the returned Image and must dispose it.
        /// </summary>
        public Image GetIcon(CustomStyle customStyle, Size size, float dpi)
        {
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            bitmap.SetResolution(dpi, dpi);
            // The drawing extent is taken from the pixel dimensions and drawn in meters, so the
            // sample does not depend on any map's scale or projection.
            RectangleShape rect = new RectangleShape(0, size.Width, size.Height, 0);
            GdiPlusGeoCanvas geoCanvas = GetGdiPlusGeoCanvas(dpi);
            // BeginDrawing must come before DrawSample and EndDrawing after it, because the canvas
            // is bound to the bitmap only between those two calls.
            geoCanvas.BeginDrawing(bitmap, rect, GeographyUnit.Meter);
            customStyle.DrawSample(geoCanvas);
            geoCanvas.EndDrawing();
            return bitmap;
        }

        /// <summary>
        /// Used by the layer kinds that start with no styling at all: a new pair of empty theme and
        /// condition arrays.
        /// </summary>
        static DefaultMapLayerThemes GetEmptyDefaultMapLayerThemes()
        {
            return new DefaultMapLayerThemes(new MapLayerTheme[0], new MapLayerThemeCondition[0]);
        }

        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(BingMapLayerDefinition bingMapLayerDefinition)
        {
            return GetEmptyDefaultMapLayerThemes();
        }

        /// <summary>
        /// Creates one or more themes for each style found in the DXF dataset index. Each theme
        /// gets an equality condition on the dataset table's style-key column, so rows carrying
        /// that key are drawn with it.
        /// </summary>
        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
        {
            DxfMapDatasetIndex mapDatasetIndex;
            ServiceLocator.CPM.Map.LoadMapDatasetIndex(dxfDatasetMapLayerDefinition, out mapDatasetIndex);
            ICollection<DxfDatasetTheme> dxfDatasetThemes = Scripts.GetDxfMapLayerThemes(mapDatasetIndex, GEOMETRY_GEOMETRY_COLUMN);
            ICollection<MapLayerTheme> mapLayerThemes = new List<MapLayerTheme>(dxfDatasetThemes.Count);
            ICollection<MapLayerThemeCondition> mapLayerThemeConditions = new List<MapLayerThemeCondition>(dxfDatasetThemes.Count);

            foreach (DxfDatasetTheme dxfDatasetTheme in dxfDatasetThemes)
            {
                // The OGR style string is parsed once and shared by every visitor chosen below, so
                // one DXF style can yield a line, a point and an area theme.
                OgrStyle ogrStyle = OgrStyle.Parse(dxfDatasetTheme.OgrStyle);
                ICollection<IMapLayerThemeOgrStylePartVisitor> mapLayerThemeOgrStylePartVisitors = new List<IMapLayerThemeOgrStylePartVisitor>(3);
                // Label styles get only the label visitor. Other styles get one visitor for each
                // geometry flag set, added in line, point, polygon order, which sets the order the
                // themes are created in.
                if (dxfDatasetTheme.IsLabel)
                {
                    mapLayerThemeOgrStylePartVisitors.Add(new LabelMapLayerThemeOgrStylePartVisitor(dxfDatasetMapLayerDefinition));
                }
                else
                {
                    SqlGeometryType sqlGeometryType = dxfDatasetTheme.SqlGeometryType;
                    if (sqlGeometryType.HasFlag(SqlGeometryType.LineString))
                    {
                        mapLayerThemeOgrStylePartVisitors.Add(new LineMapLayerThemeOgrStylePartVisitor(dxfDatasetMapLayerDefinition));
                    }
                    if (sqlGeometryType.HasFlag(SqlGeometryType.Point))
                    {
                        mapLayerThemeOgrStylePartVisitors.Add(new PointMapLayerThemeOgrStylePartVisitor(dxfDatasetMapLayerDefinition));
                    }
                    if (sqlGeometryType.HasFlag(SqlGeometryType.Polygon))
                    {
                        mapLayerThemeOgrStylePartVisitors.Add(new AreaMapLayerThemeOgrStylePartVisitor(dxfDatasetMapLayerDefinition));
                    }
                }
                // No visitor means the geometry type has none of the three flags. The style is
                // then skipped with a warning rather than failing the whole dataset.
                if (mapLayerThemeOgrStylePartVisitors.Count == 0)
                {
                    Log.Warning("IMapLayerThemeOgrStylePartVisitor not found for geometry type '{0}'", dxfDatasetTheme.SqlGeometryType);
                }
                else
                {
                    foreach (IMapLayerThemeOgrStylePartVisitor mapLayerThemeOgrStylePartVisitor in mapLayerThemeOgrStylePartVisitors)
                    {
                        MapLayerTheme mapLayerTheme = mapLayerThemeOgrStylePartVisitor.GetMapLayerTheme(ogrStyle);
                        // A visitor returns null when the OGR style has nothing it can use; such a
                        // style adds neither a theme nor a condition.
                        if (mapLayerTheme != null)
                        {
                            mapLayerThemes.Add(mapLayerTheme);
                            // The name is set after Add, so it is the theme's 1-based position
                            // across the whole dataset: the first theme is "1". For example, if
                            // style key 7 has line and point flags and two themes already exist,
                            // it yields "3" and "4", both with the condition Value "7".
                            mapLayerTheme.Name = mapLayerThemes.Count.ToString();
                            EqualToMapLayerThemeCondition mapLayerThemeCondition = new EqualToMapLayerThemeCondition
                            {
                                Entity = mapDatasetIndex.TableName,
                                Property = Scripts.STYLE_KEY_COLUMN_NAME,
                                Value = System.Convert.ToString(dxfDatasetTheme.StyleKey),
                                uui_MapLayerTheme = mapLayerTheme.Id
                            };
                            mapLayerThemeConditions.Add(mapLayerThemeCondition);
                        }
                    }
                }
            }

            return new DefaultMapLayerThemes(mapLayerThemes, mapLayerThemeConditions);
        }

        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            return GetEmptyDefaultMapLayerThemes();
        }

        /// <summary>
        /// One area theme named after the layer definition, with no conditions.
        /// </summary>
        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
        {
            MapLayerTheme mapLayerTheme = ServiceLocator.Manager.Map.CreateAreaMapLayerTheme(locationGroupBoundsSqlMapLayerDefinition);
            mapLayerTheme.Name = locationGroupBoundsSqlMapLayerDefinition.Name;

            return new DefaultMapLayerThemes(new MapLayerTheme[] { mapLayerTheme }, new MapLayerThemeCondition[0]);
        }

        /// <summary>
        /// One point theme named after the definition and offset 12.5 from its point. The offset
        /// unit is copied from the symbol's size unit, so the 12.5 is measured the same way as the
        /// symbol size.
        /// </summary>
        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            PointMapLayerTheme pointMapLayerTheme = ServiceLocator.Manager.Map.CreatePointMapLayerTheme(locationGroupCentroidSqlMapLayerDefinition);
            pointMapLayerTheme.Name = locationGroupCentroidSqlMapLayerDefinition.Name;
            pointMapLayerTheme.Offset = 12.5M;
            pointMapLayerTheme.OffsetPosition = DEFAULT_LOCATION_GROUP_MAP_OFFSET_POSITION;
            pointMapLayerTheme.OffsetUnit = pointMapLayerTheme.SizeUnit;

            return new DefaultMapLayerThemes(new MapLayerTheme[] { pointMapLayerTheme }, new MapLayerThemeCondition[0]);
        }

        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            return GetEmptyDefaultMapLayerThemes();
        }

        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            return GetEmptyDefaultMapLayerThemes();
        }

        /// <summary>
        /// Same shape as the location-group centroid default, but it uses its own default offset
        /// position.
        /// </summary>
        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            PointMapLayerTheme pointMapLayerTheme = ServiceLocator.Manager.Map.CreatePointMapLayerTheme(savedSearchCentroidSqlMapLayerDefinition);
            pointMapLayerTheme.Name = savedSearchCentroidSqlMapLayerDefinition.Name;
            pointMapLayerTheme.Offset = 12.5M;
            pointMapLayerTheme.OffsetPosition = DEFAULT_SAVED_SEARCH_MAP_OFFSET_POSITION;
            pointMapLayerTheme.OffsetUnit = pointMapLayerTheme.SizeUnit;

            return new DefaultMapLayerThemes(new MapLayerTheme[] { pointMapLayerTheme }, new MapLayerThemeCondition[0]);
        }

        /// <summary>
        /// Adds an area, line and point theme only for the geometry kinds the dataset index
        /// reports, always in that order. No conditions are attached.
        /// </summary>
        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            ShpMapDatasetIndex mapDatasetIndex;
            ServiceLocator.CPM.Map.LoadMapDatasetIndex(shpDatasetMapLayerDefinition, out mapDatasetIndex);
            MapLayerThemeTypes mapLayerThemeTypes = GetMapLayerThemeTypes(mapDatasetIndex);
            ICollection<MapLayerTheme> mapLayerThemes = new List<MapLayerTheme>(3);
            if (mapLayerThemeTypes.Area)
            {
                AreaMapLayerTheme areaMapLayerTheme = ServiceLocator.Manager.Map.CreateAreaMapLayerTheme(shpDatasetMapLayerDefinition);
                mapLayerThemes.Add(areaMapLayerTheme);
                // As in the DXF case, names are running positions: for a dataset with only lines
                // and points, the line theme is "1" and the point theme is "2".
                areaMapLayerTheme.Name = mapLayerThemes.Count.ToString();
            }
            if (mapLayerThemeTypes.Line)
            {
                LineMapLayerTheme lineMapLayerTheme = ServiceLocator.Manager.Map.CreateLineMapLayerTheme(shpDatasetMapLayerDefinition);
                mapLayerThemes.Add(lineMapLayerTheme);
                lineMapLayerTheme.Name = mapLayerThemes.Count.ToString();
            }
            if (mapLayerThemeTypes.Point)
            {
                PointMapLayerTheme pointMapLayerTheme = ServiceLocator.Manager.Map.CreatePointMapLayerTheme(shpDatasetMapLayerDefinition);
                mapLayerThemes.Add(pointMapLayerTheme);
                pointMapLayerTheme.Name = mapLayerThemes.Count.ToString();
            }

            return new DefaultMapLayerThemes(mapLayerThemes, new MapLayerThemeCondition[0]);
        }

        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
        {
            return GetEmptyDefaultMapLayerThemes();
        }

        internal static DefaultMapLayerThemes GetDefaultMapLayerThemes(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            return GetEmptyDefaultMapLayerThemes();
        }
    }
}
