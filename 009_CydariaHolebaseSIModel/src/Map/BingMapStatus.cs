/*
 * Map service availability states, numbered 0 to 5, with CanConnect as the default.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public enum BingMapStatus
    {
        CanConnect,
        NoLicences,
        NoTransactions,
        LIMIT_REACHED,
        LIMITED_USE,
        LICENCED
    }
}
