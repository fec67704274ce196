/*
 * Contract for an item over a depth range: read-only top depth, base depth and order, plus
 * settable legend and boundary text.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems {
    public interface IRangeDataItem {
        double TopDepth { get; }
        double BaseDepth { get; }
        int Order { get; }
        string Legend { get; set; }
        string Boundary { get; set; }
    }
}
