/*
 * Builds a new MapDatasetIndex from an import by double dispatch. The static Visit makes a one-use
 * visitor, and Accept calls the overload for the import's concrete type. That overload stores the
 * index from MapManager.CreateMapDatasetIndex so the static Visit can return it.
 */
using Cydaria.HolebaseSI.Manager.Map.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public class NewMapDatasetIndexAbstractImportVisitor : IAbstractImportVisitor
    {
        /// <summary>
        /// Stays null until an overload runs, and is returned as is.
        /// </summary>
        private MapDatasetIndex _mapDatasetIndex;

        private NewMapDatasetIndexAbstractImportVisitor()
        {
        }

        public static MapDatasetIndex Visit(AbstractImport abstractImport)
        {
            NewMapDatasetIndexAbstractImportVisitor visitor = new NewMapDatasetIndexAbstractImportVisitor();
            abstractImport.Accept(visitor);
            return visitor._mapDatasetIndex;
        }

        public void Visit(DxfOgrFileImport dxfOgrFileImport)
        {
            _mapDatasetIndex = MapManager.CreateMapDatasetIndex(dxfOgrFileImport);
        }

        public void Visit(ShpOgrFileImport shpOgrFileImport)
        {
            _mapDatasetIndex = MapManager.CreateMapDatasetIndex(shpOgrFileImport);
        }
    }
}
