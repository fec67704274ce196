/*
 * Geometry column suffixes; Bounds is 0, Centroid is 1 and Geometry is 2.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public enum GeometryColumnSuffix
    {
        Bounds,
        Centroid,
        Geometry,
    }
}
