/*
 * Four metadata kinds: Bing, SQL and WMS layer metadata, plus a single WMS metadatum.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerMetadataVisitor
    {
        void Visit(BingMapLayerMetadata bingMapLayerMetadata);
        void Visit(SqlMapLayerMetadata sqlMapLayerMetadata);
        void Visit(WmsMapLayerMetadata wmsMapLayerMetadata);
        void Visit(WmsMapLayerMetadatum wmsMapLayerMetadatum);
    }
}
