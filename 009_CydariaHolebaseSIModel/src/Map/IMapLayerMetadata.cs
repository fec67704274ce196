/*
 * Map layer metadata, dispatched by type through its visitor.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerMetadata
    {
        void Accept(IMapLayerMetadataVisitor iMapLayerMetadataVisitor);
    }
}
