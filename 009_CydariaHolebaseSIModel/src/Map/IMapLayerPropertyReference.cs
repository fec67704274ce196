/*
 * Anything that refers to a map layer property, dispatched through its visitor.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerPropertyReference
    {
        void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor);
    }
}
