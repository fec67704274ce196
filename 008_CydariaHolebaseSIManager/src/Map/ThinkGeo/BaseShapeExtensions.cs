using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using Cydaria.HolebaseSI.Model.Map;
using Microsoft.SqlServer.Types;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    /// <summary>
    /// Provides a collection of extension methods for the <see cref="BaseShape"/> class to allow for the easy manipulation of given shapes
    /// </summary>
    /// <remarks>
    /// Extended to provide a number of helper methods specific to HoleBASESI
    /// </remarks>
    public static class BaseShapeExtensions
    {
        /// <summary>
        /// Used by no shown method; BufferStandard passes no cap type when its argument is null, so
        /// the library's own default applies there.
        /// </summary>
        private const BufferCapType DEFAULT_BUFFER_CAP_TYPE = BufferCapType.Round;

        /// <summary>
        /// Provides buffer logic using ANSI and distance provided. Can accept world distance or custom distance.
        /// </summary>
        /// <param name="baseShape">The base shape.</param>
        /// <param name="distance">The distance.</param>
        /// <param name="distanceUnit">The distance unit or null to use world distance unit</param>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="bufferCapType">Type of the buffer cap.</param>
        /// <returns></returns>
        public static AreaBaseShape BufferStandard(this BaseShape baseShape, double distance, DistanceUnit? distanceUnit, MapParameters mapParameters, BufferCapType? bufferCapType = null)
        {
            // A zero or negative distance becomes a fixed one inch buffer, so the result is always
            // a non-empty area rather than a failed or degenerate buffer.
            if (distance <= 0)
            {
                distance = 1;
                distanceUnit = DistanceUnit.Inch;
            }
            else if (distanceUnit == null)
            {
                // Only a positive distance with no unit is treated as a screen distance and
                // converted to world units at the current map scale; the converter reports the
                // unit it chose.
                var finalDistanceUnit = DistanceUnit.Inch;
                distance = mapParameters.ConvertToWorldDistance(distance, out finalDistanceUnit);
                distanceUnit = finalDistanceUnit;
            }
            
            AreaBaseShape areaShape = null;
            // The value 8 is the quadrant segment count passed to the library buffer; both calls
            // use the same value so capped and uncapped buffers have matching curve detail.
            if (bufferCapType != null) areaShape = baseShape.Buffer(distance, 8, bufferCapType.Value, mapParameters.GeographyUnit, distanceUnit.Value);

            // When no cap type is given, or the capped overload yields null, the overload without
            // a cap type is used instead.
            return areaShape ?? baseShape.Buffer(distance, 8, mapParameters.GeographyUnit, distanceUnit.Value);

        }


        #region IntersectsSafe Methods
        /// <summary>
        /// Determines whether this instance intersects the specified base shape.
        /// </summary>
        /// <remarks>
        /// If the base shape is a geometry collection then add descend into the collection and unpack all the inner shapes.
        /// </remarks>
        private static IEnumerable<BaseShape> GetIntersectionShapes(this BaseShape baseShape)
        {
            // Geometry collections are flattened recursively so nested collections also yield
            // their leaf shapes; any other shape yields just itself.
            var geometryCollectionShape = baseShape as GeometryCollectionShape; // NOTE: GeometryCollectionShape only one that deviates from standard
            if (geometryCollectionShape == null)
                yield return baseShape;
            else
                foreach (var childBaseShape in geometryCollectionShape.Shapes)
                    foreach (var intersectionShape in childBaseShape.GetIntersectionShapes())
                        yield return intersectionShape;

        }
        /// <summary>
        /// Determines whether this instance intersects the specified base shape.
        /// </summary>
        /// <param name="baseShape">The base shape.</param>
        /// <param name="otherBaseShape">The other base shape.</param>
        /// <returns>
        /// <c>true</c> if this instance intersects the specified base shape; otherwise, <c>false</c>.
        /// </returns>
        public static bool IntersectsSafe(this BaseShape baseShape, BaseShape otherBaseShape)
        {
            // These sequences are lazy, so the inner sequence is walked again for every outer
            // shape; the cost is the product of both leaf counts.
            var baseIntersectionShapes = baseShape.GetIntersectionShapes();
            var otherBaseIntersectionShapes = otherBaseShape.GetIntersectionShapes();

            // Returns at the first intersecting pair of leaf shapes; if either side is an empty
            // collection the result is false.
            var result = false;
            foreach (var shape in baseIntersectionShapes)
            {
                foreach (var otherShape in otherBaseIntersectionShapes)
                {
                    if (shape.Intersects(otherShape))
                    {
                        result = true;
                        break;
                    }
                }
                if (result)
                    break;
            }
            return result;
        }
        #endregion


        #region IsOfType Method
        /// <summary>
        /// Determines whether the specified shape is of the type given is a exact match or contained within a GeometryCollection
        /// </summary>
        /// <typeparam name="TBaseShape">The type of the shape.</typeparam>
        /// <param name="baseShape">The shape.</param>
        /// <returns>
        /// 	<c>true</c> if the specified shape is of the given type or contained within a GeometryCollection; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsOfType<TBaseShape>(this BaseShape baseShape) where TBaseShape : BaseShape
        {
            // Nested collections are searched to any depth, so a collection matches if any leaf or
            // sub-collection is of the requested type.
            return (baseShape is TBaseShape)
                || (baseShape is GeometryCollectionShape && ((GeometryCollectionShape)baseShape).Shapes.Any(IsOfType<TBaseShape>));
            //NOTE: GeometryCollectionShape only one that deviates from standard
        }
        #endregion


        #region Order method
        /// <summary>
        /// Orders the specified features against the given shape
        /// </summary>
        /// <param name="baseShape">The shape.</param>
        /// <param name="features">The features.</param>
        /// <param name="geographyUnit">The geography unit.</param>
        /// <returns></returns>
        public static IEnumerable<Feature> Order(this BaseShape baseShape, IEnumerable<Feature> features, GeographyUnit geographyUnit)
        {
            // Only ellipses, lines and rectangles are ordered; any other shape returns the
            // features in their incoming order, unchanged.
            var ellipseShape = baseShape as EllipseShape;
            if (ellipseShape != null)
                features = Order(ellipseShape, features, geographyUnit);
            else
            {
                var lineShape = baseShape as LineShape;
                if (lineShape != null)
                    features = Order(lineShape, features, geographyUnit);
                else
                {
                    var rectangleShape = baseShape as RectangleShape;
                    if (rectangleShape != null)
                        features = Order(rectangleShape, features, geographyUnit);
                }
            }
            return features;
        }

        /// <summary>
        /// Orders the specified features against the given ellipse shape
        /// </summary>
        /// <param name="ellipseShape">The ellipse shape.</param>
        /// <param name="features">The features.</param>
        /// <param name="geographyUnit">The geography unit.</param>
        /// <returns></returns>
        public static IEnumerable<Feature> Order(this EllipseShape ellipseShape, IEnumerable<Feature> features, GeographyUnit geographyUnit)
        {
            // Features are ranked by the distance from the ellipse centre to each feature's centre
            // point, nearest first; the sort is stable for equal distances.
            var centroid = ellipseShape.Center;
            var distanceUnit = geographyUnit.GetDistanceUnit();
            return features.OrderBy(feature => centroid.GetDistanceTo(feature.GetShape().GetCenterPoint(), geographyUnit, distanceUnit));
        }

        /// <summary>
        /// Orders the specified features against the given line shape
        /// </summary>
        /// <param name="lineShape">The line shape.</param>
        /// <param name="features">The features.</param>
        /// <param name="geographyUnit">The geography unit.</param>
        /// <returns></returns>
        public static IEnumerable<Feature> Order(this LineShape lineShape, IEnumerable<Feature> features, GeographyUnit geographyUnit)
        {
            // Features are ranked by how far along the line their centre point falls, measured
            // from the line's start vertex.
            var distanceUnit = geographyUnit.GetDistanceUnit();
            return features.OrderBy(feature => lineShape.GetDistanceAlong(feature.GetShape().GetCenterPoint(), geographyUnit, distanceUnit));
        }

        /// <summary>
        /// Orders the specified features against the given rectangle shape
        /// </summary>
        /// <param name="rectangleShape">The rectangle shape.</param>
        /// <param name="features">The features.</param>
        /// <param name="geographyUnit">The geography unit.</param>
        /// <returns></returns>
        public static IEnumerable<Feature> Order(this RectangleShape rectangleShape, IEnumerable<Feature> features, GeographyUnit geographyUnit)
        {
            Vertex[] vertices;
            // A wide rectangle orders along its bottom edge, left to right; a square or tall one
            // orders along the diagonal from lower left to upper right.
            if (rectangleShape.Height < rectangleShape.Width)
                vertices = new[] { new Vertex(rectangleShape.LowerLeftPoint), new Vertex(rectangleShape.LowerRightPoint) };
            else
                vertices = new[] { new Vertex(rectangleShape.LowerLeftPoint), new Vertex(rectangleShape.UpperRightPoint) };
            return new LineShape(vertices).Order(features, geographyUnit);
        }
        #endregion
        /// <summary>
        /// Converts through well-known text, so the result carries the given SRID, which defaults
        /// to 0.
        /// </summary>
        public static SqlGeometry ToSqlGeometry(this BaseShape baseShape, int srid = 0)
        {
            var wkt = new SqlChars(baseShape.GetWellKnownText().ToCharArray());
            return SqlGeometry.STGeomFromText(wkt, srid);
        }
        /// <summary>
        /// Translates by offset, handling DPI conversion
        /// </summary>
        /// <param name="baseShape">The shape to translate.</param>
        /// <param name="xOffsetDistance">The X offset distance.</param>
        /// <param name="yOffsetDistance">The Y offset distance.</param>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="distanceUnit">The distance unit.</param>
        /// <returns></returns>
        public static BaseShape TranslateByOffset(this BaseShape baseShape, double xOffsetDistance, double yOffsetDistance, MapParameters mapParameters, DistanceUnit? distanceUnit)
        {
            // A zero offset on both axes returns the same shape instance without translating it.
            if (xOffsetDistance != 0 || yOffsetDistance != 0)
            {
                // With no unit, offsets are screen distances: they are first scaled up for the
                // output DPI, then converted to world distance at the current map scale.
                if (!distanceUnit.HasValue)
                {
                    xOffsetDistance *= mapParameters.DpiScaleUpRatio;
                    yOffsetDistance *= mapParameters.DpiScaleUpRatio;
                    // Both axes go through the same conversion, so the unit left by the second
                    // call applies to both offsets.
                    var finalDistanceUnit = DistanceUnit.Inch;
                    xOffsetDistance = mapParameters.ConvertToWorldDistance(xOffsetDistance, out finalDistanceUnit);
                    yOffsetDistance = mapParameters.ConvertToWorldDistance(yOffsetDistance, out finalDistanceUnit);
                    distanceUnit = finalDistanceUnit;
                }
                baseShape = BaseShape.TranslateByOffset(baseShape, xOffsetDistance, yOffsetDistance, mapParameters.GeographyUnit, distanceUnit.Value);
            }
            return baseShape;
        }
    }
}
