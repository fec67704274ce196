/*
 * Final result of a map import: success, cancelled or failed.
 */
namespace Cydaria.HolebaseSI.Manager.Map.Import {
    public enum ImportResultType {
        Success,
        Cancelled,
        Failed,
    }
}
