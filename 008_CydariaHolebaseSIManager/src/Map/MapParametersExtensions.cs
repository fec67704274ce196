using System;
using System.Linq;
using ThinkGeo.MapSuite;
using ThinkGeo.MapSuite.Core;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model;
using System.Drawing;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// Provides map parameters extensions
    /// </summary>
    public static class MapParametersExtensions
    {
        /// <summary>
        /// Applies the latitude scale down ratio.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="affineWorldDistance">The affine world distance.</param>
        public static double ApplyLatitudeScaleDownRatio(this MapParameters mapParameters, double affineWorldDistance)
        {
            // Multiplies by the down ratio; ConvertToWorldDistance applies it after measuring,
            // undoing the up ratio applied before measuring in ConvertToScreenDistance.
            return affineWorldDistance * mapParameters.LatitudeScaleDownRatio;
        }

        /// <summary>
        /// Applies the latitude scale up ratio.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="affineScreenDistance">The affine screen distance.</param>
        public static double ApplyLatitudeScaleUpRatio(this MapParameters mapParameters, double affineScreenDistance)
        {
            // Multiplies by the up ratio; used before a world distance is measured against the
            // extent, and on offsets in GetOffsetValues.
            return affineScreenDistance * mapParameters.LatitudeScaleUpRatio;
        }

        #region ConvertToScreenDistance

        /// <summary>
        /// Convert world distance to screen distance.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="iSizeStyle">The size style.</param>
        /// <returns>
        /// The distance in screen.
        /// </returns>
        public static double ConvertToScreenDistance(this MapParameters mapParameters, ISizeStyle iSizeStyle)
        {
            // The decimal-or-other Size is cast to double; a null SizeUnit makes the size pass
            // through as already being in screen units.
            return ConvertToScreenDistance(mapParameters, (double)iSizeStyle.Size, iSizeStyle.SizeUnit);
        }

        /// <summary>
        /// Convert world distance to screen distance.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="worldDistance">The world distance.</param>
        /// <param name="distanceUnit">Unit of the distance.</param>
        /// <returns>
        /// The distance in screen.
        /// </returns>
        public static double ConvertToScreenDistance(this MapParameters mapParameters, double worldDistance, DistanceUnit? distanceUnit)
        {
            double screenDistance;
            // A null unit means the value is already a screen distance and is returned unchanged.
            if (distanceUnit != null)
            {
                var affineWorldDistance = ApplyLatitudeScaleUpRatio(mapParameters, worldDistance);

                // Measures by translating the extent's centre point east by the distance and
                // converting both points to screen, so the result depends on the current extent
                // and screen size.
                PointShape originWorldPointShape = mapParameters.Extent.GetCenterPoint();
                PointShape translatedWorldPointShape = originWorldPointShape
                    .TranslateByOffset(affineWorldDistance, 0, mapParameters.GeographyUnit, distanceUnit.Value) as PointShape;
                screenDistance = ExtentHelper.GetScreenDistanceBetweenTwoWorldPoints(mapParameters.Extent, originWorldPointShape, translatedWorldPointShape, mapParameters.ScreenWidth, mapParameters.ScreenHeight);
                // Sub-pixel results are snapped to zero, so for example 0.6 pixels draws as
                // nothing rather than as a one-pixel mark.
                if (screenDistance < 1)
                {
                    screenDistance = 0;
                }
                // The screen distance between two points is never negative, so the sign of the
                // input is restored here; this keeps West and South offsets pointing the right
                // way.
                if (worldDistance < 0)
                {
                    screenDistance = -screenDistance;
                }
            }
            else
            {
                screenDistance = worldDistance;
            }

            return screenDistance;
        }
        #endregion

        #region ConvertToWorldDistance

        /// <summary>
        /// Convert screen distance to world distance.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="screenDistance">The screen distance.</param>
        /// <param name="distanceUnit">Unit of the distance.</param>
        /// <returns>
        /// The distance in world.
        /// </returns>
        public static double ConvertToWorldDistance(this MapParameters mapParameters, double screenDistance, out DistanceUnit distanceUnit)
        {
            // The unit comes from the map's geography unit and is also handed back to the caller
            // so it can interpret the returned value.
            distanceUnit = mapParameters.GeographyUnit.GetDistanceUnit();

            // Zero and negative screen distances give 0 without measuring, so the sign is not kept
            // on this path.
            return screenDistance <= 0 ? 0 : ConvertToWorldDistance(mapParameters, screenDistance, distanceUnit);
        }

        /// <summary>
        /// Convert screen distance to world distance.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="screenDistance">The screen distance.</param>
        /// <param name="distanceUnit">Unit of the distance.</param>
        /// <returns>
        /// The distance in world.
        /// </returns>
        public static double ConvertToWorldDistance(this MapParameters mapParameters, double screenDistance, DistanceUnit distanceUnit)
        {
            // Measures along the screen x axis from the origin; the distance is cast to float.
            ScreenPointF screenPointF1 = new ScreenPointF(0, 0);
            ScreenPointF screenPointF2 = new ScreenPointF((float)screenDistance, 0);

            return mapParameters.ConvertToWorldDistance(screenPointF1, screenPointF2, distanceUnit);
        }

        /// <summary>
        /// Convert screen distance to world distance.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="screenPointF1">The first screen Point.</param>
        /// <param name="screenPointF2">The second screen Point.</param>
        /// <param name="distanceUnit">Unit of the distance.</param>
        /// <returns></returns>
        public static double ConvertToWorldDistance(this MapParameters mapParameters, ScreenPointF screenPointF1, ScreenPointF screenPointF2, DistanceUnit distanceUnit)
        {
            double affineWorldDistance = ExtentHelper.GetWorldDistanceBetweenTwoScreenPoints(
                mapParameters.Extent, screenPointF1, screenPointF2,
                mapParameters.ScreenWidth, mapParameters.ScreenHeight,
                mapParameters.GeographyUnit, distanceUnit);

            // The measured world distance is scaled down, so a later ConvertToScreenDistance,
            // which scales up first, returns close to the original screen distance.
            return mapParameters.ApplyLatitudeScaleDownRatio(affineWorldDistance);
        }
        #endregion

        #region GetOffset

        /// <summary>
        /// Maps the compass position to signed x and y offsets of the style's Offset value; a null
        /// position counts as Centre, which gives no offset. North gives positive y and West gives
        /// negative x, so an offset of 5 to the NorthWest gives (-5, 5). Any enum value without a
        /// case throws.
        /// </summary>
        private static void GetOffset(this MapParameters mapParameters, ISizeStyle iSizeStyle, out float xOffset, out float yOffset)
        {
            float offset = iSizeStyle.Offset;
            switch (iSizeStyle.OffsetPosition ?? MapOffsetPosition.Centre)
            {
                case MapOffsetPosition.North:
                    xOffset = 0;
                    yOffset = offset;
                    break;
                case MapOffsetPosition.NorthWest:
                    xOffset = -offset;
                    yOffset = offset;
                    break;
                case MapOffsetPosition.NorthEast:
                    xOffset = offset;
                    yOffset = offset;
                    break;

                case MapOffsetPosition.Centre:
                    xOffset = yOffset = 0;
                    break;
                case MapOffsetPosition.West:
                    xOffset = -offset;
                    yOffset = 0;
                    break;
                case MapOffsetPosition.East:
                    xOffset = offset;
                    yOffset = 0;
                    break;

                case MapOffsetPosition.South:
                    xOffset = 0;
                    yOffset = -offset;
                    break;
                case MapOffsetPosition.SouthWest:
                    xOffset = -offset;
                    yOffset = -offset;
                    break;
                case MapOffsetPosition.SouthEast:
                    xOffset = offset;
                    yOffset = -offset;
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Gets the offset in screen distance.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="iSizeStyle">The size style.</param>
        /// <param name="xOffset">The x offset.</param>
        /// <param name="yOffset">The y offset.</param>
        public static void GetOffsetInScreenDistance(this MapParameters mapParameters, ISizeStyle iSizeStyle, out float xOffset, out float yOffset)
        {
            // Each axis is converted on its own, so a zero component stays 0 and a negative one
            // keeps its sign through ConvertToScreenDistance.
            mapParameters.GetOffset(iSizeStyle, out xOffset, out yOffset);
            xOffset = (float)mapParameters.ConvertToScreenDistance(xOffset, iSizeStyle.SizeUnit);
            yOffset = (float)mapParameters.ConvertToScreenDistance(yOffset, iSizeStyle.SizeUnit);
        }

        /// <summary>
        /// Gets the offset values.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="iSizeStyle">The size style.</param>
        /// <param name="xOffset">The x offset.</param>
        /// <param name="yOffset">The y offset.</param>
        public static void GetOffsetValues(this MapParameters mapParameters, ISizeStyle iSizeStyle, out float xOffset, out float yOffset)
        {
            mapParameters.GetOffset(iSizeStyle, out xOffset, out yOffset);
            // Unlike GetOffsetInScreenDistance, this only scales the offsets and stays in the
            // style's own units.
            xOffset = (float)mapParameters.ApplyLatitudeScaleUpRatio(xOffset);
            yOffset = (float)mapParameters.ApplyLatitudeScaleUpRatio(yOffset);
        }
        #endregion

        /// <summary>
        /// Resizes the font.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="geoFont">The geofont.</param>
        /// <param name="sizeInPixel">The size in pixel.</param>
        /// <param name="minimumSizeInPoints">The minimum size in points.</param>
        public static GeoFont ResizeFont(this MapParameters mapParameters, GeoFont geoFont, float sizeInPixel, float minimumSizeInPoints)
        {
            float sizeInPoints;
            string fontName = geoFont.FontName;
            // A zero or negative pixel size gives a size of 0 points and ignores the minimum.
            if (sizeInPixel <= 0)
            {
                sizeInPoints = 0;
            }
            else
            {
                // Pixels are scaled by the DPI ratio before being converted to points through a
                // System.Drawing Font.
                sizeInPixel *= (float)mapParameters.DpiScaleDownRatio;
                Font font = new Font(fontName, sizeInPixel, GraphicsUnit.Pixel);
                // The minimum in points applies only to positive pixel sizes.
                sizeInPoints = Math.Max(minimumSizeInPoints, font.SizeInPoints);
            }
            // The input GeoFont is returned unchanged when the size already matches; otherwise a
            // new one keeps the name and style.
            if (geoFont.Size != sizeInPoints)
            {
                geoFont = new GeoFont(fontName, sizeInPoints, geoFont.Style);
            }
            return geoFont;
        }
    }
}
