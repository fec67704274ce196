// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): the drawing values that
// styles and screen positions are described with. Nothing here draws.
namespace ThinkGeo.MapSuite.Core
{
    public struct ScreenPointF
    {
        public ScreenPointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }

    public enum LineDashStyle
    {
        Solid
    }

    public enum DrawingLineCap
    {
        Flat,
        Round,
        Triangle,
        Arrow
    }

    public enum PointSymbolType
    {
        Circle,
        Square,
        Triangle,
        Star,
        X
    }
}
