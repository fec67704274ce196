/*
 * Geometry sources by entity and shape, numbered 0 to 3 in alphabetical order.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public enum GeometryProperty
    {
        LocationCentroid,
        LocationGroupBounds,
        ProjectBounds,
        ProjectCentroid,
    }
}
