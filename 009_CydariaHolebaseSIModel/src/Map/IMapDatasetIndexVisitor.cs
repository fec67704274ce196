/*
 * Double-dispatch target for the two dataset index kinds, DXF and SHP.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapDatasetIndexVisitor
    {
        void Visit(DxfMapDatasetIndex dxfMapDatasetIndex);
        void Visit(ShpMapDatasetIndex shpMapDatasetIndex);
    }
}
