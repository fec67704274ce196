/*
 * Outcomes of connecting to an IOC. Each basic outcome is its own bit, and OK and
 * AuthenticationFailed are unions of those bits, so a status is tested against a group with a
 * bitwise AND.
 */
namespace Cydaria.HolebaseSI.Manager.IOC
{
    /// <summary>
    /// posible outcomes on connecting to an IOC
    /// </summary>
    public enum IOCStatus
    {
        Success = 0x00000001,
        SuccessfullyUpgraded = 0x00000002,

        /// <summary>
        /// Union of Success, SuccessfullyUpgraded and ComponentImported: 0x1 | 0x2 | 0x2000 =
        /// 0x2003. C# allows the reference to ComponentImported even though it is declared later.
        /// </summary>
        OK =
            Success |
            SuccessfullyUpgraded |
            ComponentImported, 

        ProductOutOfDate = 0x00000010,
        UpgradeRequired = 0x00000020,
        DatabaseTooOld = 0x00000040,
        UpgradeRequiredButIncorrectSecurity = 0x00000080,
        /// <summary>
        /// Union of the ten login and Active Directory bits from 0x40000 to 0x8000000, which gives
        /// 0x0FFC0000. ActiveDirectoryNotAvailableCloud, at 0x10000000, falls outside it, so a test
        /// against this group does not match that value.
        /// </summary>
        AuthenticationFailed =
            IncorrectUsernameOrPassword |
            LoginIsInactive |
            LoginHasExpired |
            ActiveDirectoryUserNotFound |
            ActiveDirectoryUserInactive |
            ActiveDirectoryNotEnabled |
            ActiveDirectoryNotAvailable |
            NotActiveDirectoryUser |
            NotStandardUser |
            ActiveDirectoryGroupNotFound,
        UpgradeFailed = 0x00000200,
        CannotConnectToStyleDB = 0x00000400,
        UnknownErrorOccured = 0x00000800,
        NotCompatible = 0x00001000,
        ComponentImported = 0x00002000,
        NotSA = 0x00004000,
        CompoentImportFailed = 0x00008000,

        DBElevationRequired =
            0x00010000,

        SecurityUpgradeRequired =
            0x00020000,

        IncorrectUsernameOrPassword =
            0x00040000,

        LoginIsInactive =
            0x00080000,

        LoginHasExpired =
            0x00100000,

        ActiveDirectoryUserNotFound =
            0x00200000,

        ActiveDirectoryUserInactive =
            0x00400000,

        ActiveDirectoryNotEnabled =
            0x00800000,

        ActiveDirectoryNotAvailable =
            0x01000000,

        NotActiveDirectoryUser =
            0x02000000,

        NotStandardUser =
            0x04000000,

        ActiveDirectoryGroupNotFound =
            0x08000000,

        ActiveDirectoryNotAvailableCloud =
            0x10000000,

        /// <summary>
        /// The highest bit in use is 0x40000000, held by LicenceUnavailable, so every member stays
        /// positive in the enum's underlying int.
        /// </summary>
        DatabaseInvalid =
            0x20000000,

        /// <summary>
        /// This can happen for several reasons and indicates that the licence isn't available, and the application has no choice but to close down.
        /// </summary>
        LicenceUnavailable =
            0x40000000,
    }
}
