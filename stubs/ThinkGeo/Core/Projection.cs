// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): the base class of the
// coordinate projections.
namespace ThinkGeo.MapSuite.Core
{
    public abstract class Projection
    {
    }
}
