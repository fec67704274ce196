/*
 * Outcomes of a login attempt: one success value, then failures for credentials, account state,
 * token, web API and Active Directory. Values are implicit from zero, so reordering the members
 * changes their numbers.
 */
namespace Cydaria.HolebaseSI.Model.Auth
{
    public enum LoginStatus
    {
        LoginSuccess,
        IncorrectUsernameOrPassword,
        LoginIsInactive,
        LoginHasExpired,
        NoTokenAvalible,
        WebAPIError,
        ActiveDirectoryUserNotFound,
        ActiveDirectoryUserInactive,
        ActiveDirectoryNotEnabled,
        ActiveDirectoryNotAvailable,
        NotActiveDirectoryUser,
        NotStandardUser,
        ActiveDirectoryGroupNotFound,
        ActiveDirectoryNotAvailableCloud
    }
}
