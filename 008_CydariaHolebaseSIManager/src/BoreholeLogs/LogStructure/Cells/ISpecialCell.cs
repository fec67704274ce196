/*
 * Contract for a cell whose cached content can be dropped through ClearContentCache.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells {
    public interface ISpecialCell {
        void ClearContentCache();
    }
}
