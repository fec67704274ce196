/*
 * Data type of a map layer property, dispatched through its visitor.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerPropertyType
    {
        void Accept(IMapLayerPropertyTypeVisitor iMapLayerPropertyTypeVisitor);
    }
}
