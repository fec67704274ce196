/*
 * Visitor with one Visit overload for each map file import kind, DXF and SHP.
 */
namespace Cydaria.HolebaseSI.Manager.Map.Import {
    public interface IAbstractImportVisitor {
        void Visit(DxfOgrFileImport dxfOgrFileImport);
        void Visit(ShpOgrFileImport shpOgrFileImport);
    }
}
