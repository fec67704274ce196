/*
 * Keys for database setup and version details, each pinned to a fixed numeric value.
 */
namespace Cydaria.HolebaseSI.Model
{
    public enum AboutKey
    {
        SetupDate = 0,
        DatabaseVersion = 1,
        InstallDBVersion = 2,
        UpgradeDate = 3,
        ProductCode = 4,
        DatabaseId = 5,
    }
}
