// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): conversions between
// screen pixels and world coordinates for a map extent shown on a screen of a given size.
namespace ThinkGeo.MapSuite.Core
{
    /// <summary>
    /// Screen and world points are mapped by linear scaling across the extent, with screen y
    /// growing downward while world y grows upward.
    /// </summary>
    public static class ExtentHelper
    {
        public static PointShape ToWorldCoordinate(RectangleShape worldExtent, float screenX, float screenY, float screenWidth, float screenHeight)
        {
            double x = worldExtent.UpperLeftPoint.X + screenX * worldExtent.Width / screenWidth;
            double y = worldExtent.UpperLeftPoint.Y - screenY * worldExtent.Height / screenHeight;
            return new PointShape(x, y);
        }

        public static ScreenPointF ToScreenCoordinate(RectangleShape worldExtent, PointShape worldPoint, float screenWidth, float screenHeight)
        {
            float x = (float)((worldPoint.X - worldExtent.UpperLeftPoint.X) * screenWidth / worldExtent.Width);
            float y = (float)((worldExtent.UpperLeftPoint.Y - worldPoint.Y) * screenHeight / worldExtent.Height);
            return new ScreenPointF(x, y);
        }

        public static float GetScreenDistanceBetweenTwoWorldPoints(RectangleShape worldExtent, PointShape worldPoint1, PointShape worldPoint2, float screenWidth, float screenHeight)
        {
            var p1 = ToScreenCoordinate(worldExtent, worldPoint1, screenWidth, screenHeight);
            var p2 = ToScreenCoordinate(worldExtent, worldPoint2, screenWidth, screenHeight);
            return (float)System.Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
        }

        public static double GetWorldDistanceBetweenTwoScreenPoints(RectangleShape worldExtent, ScreenPointF screenPoint1, ScreenPointF screenPoint2, float screenWidth, float screenHeight, GeographyUnit worldExtentUnit, DistanceUnit distanceUnit)
        {
            var p1 = ToWorldCoordinate(worldExtent, screenPoint1.X, screenPoint1.Y, screenWidth, screenHeight);
            var p2 = ToWorldCoordinate(worldExtent, screenPoint2.X, screenPoint2.Y, screenWidth, screenHeight);
            return Units.Distance(p1.X, p1.Y, p2.X, p2.Y, worldExtentUnit, distanceUnit);
        }
    }
}
