/*
 * Start-up options; None is zero and UpgradeDatabase is the single bit 1.
 */
namespace Cydaria.HolebaseSI.Manager.IOC {
    public enum IOCInitialiseOptions {
        None = 0,
        UpgradeDatabase = 1
    }
}
