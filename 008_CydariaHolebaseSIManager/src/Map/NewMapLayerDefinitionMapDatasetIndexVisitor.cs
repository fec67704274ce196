/*
 * Turns a map dataset index into a new layer definition for that dataset, calling the
 * MapManager.NewMapLayerDefinition overload for Dxf or Shp indexes. The static Visit dispatches
 * through the index's Accept and returns the definition that call produced.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class NewMapLayerDefinitionMapDatasetIndexVisitor : IMapDatasetIndexVisitor
    {
        private IDatasetMapLayerDefinition _iDatasetMapLayerDefinition;

        public NewMapLayerDefinitionMapDatasetIndexVisitor()
        {
        }

        public static IDatasetMapLayerDefinition Visit(MapDatasetIndex mapDatasetIndex)
        {
            NewMapLayerDefinitionMapDatasetIndexVisitor newMapLayerDefinitionMapDatasetIndexVisitor = new NewMapLayerDefinitionMapDatasetIndexVisitor();
            mapDatasetIndex.Accept(newMapLayerDefinitionMapDatasetIndexVisitor);
            // Null if Accept reaches neither overload; the result is typed as
            // IDatasetMapLayerDefinition whatever concrete definition MapManager builds.
            return newMapLayerDefinitionMapDatasetIndexVisitor._iDatasetMapLayerDefinition;
        }

        public void Visit(DxfMapDatasetIndex dxfMapDatasetIndex)
        {
            _iDatasetMapLayerDefinition = MapManager.NewMapLayerDefinition(dxfMapDatasetIndex);
        }
        public void Visit(ShpMapDatasetIndex shpMapDatasetIndex)
        {
            _iDatasetMapLayerDefinition = MapManager.NewMapLayerDefinition(shpMapDatasetIndex);
        }
    }
}
