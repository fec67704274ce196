// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): the shape classes.
// Plain planar geometry that the project computes with; no renderer.
namespace ThinkGeo.MapSuite.Core
{
    public abstract class BaseShape
    {
        public string Id { get; set; }

        public BaseShape CloneDeep()
        {
            return CloneDeepCore();
        }

        protected abstract BaseShape CloneDeepCore();
    }

    public class PointShape : BaseShape
    {
        public PointShape()
        {
        }

        public PointShape(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        protected override BaseShape CloneDeepCore()
        {
            return new PointShape(X, Y) { Id = Id };
        }
    }

    /// <summary>
    /// An axis-aligned rectangle given by its west, north, east and south edges.
    /// </summary>
    public class RectangleShape : BaseShape
    {
        public RectangleShape(double minX, double maxY, double maxX, double minY)
        {
            UpperLeftPoint = new PointShape(minX, maxY);
            LowerRightPoint = new PointShape(maxX, minY);
        }

        public RectangleShape(PointShape upperLeftPoint, PointShape lowerRightPoint)
            : this(upperLeftPoint.X, upperLeftPoint.Y, lowerRightPoint.X, lowerRightPoint.Y)
        {
        }

        public PointShape UpperLeftPoint { get; set; }

        public PointShape LowerRightPoint { get; set; }

        public double Width => LowerRightPoint.X - UpperLeftPoint.X;

        public double Height => UpperLeftPoint.Y - LowerRightPoint.Y;

        protected override BaseShape CloneDeepCore()
        {
            return new RectangleShape(UpperLeftPoint.X, UpperLeftPoint.Y, LowerRightPoint.X, LowerRightPoint.Y) { Id = Id };
        }
    }
}
