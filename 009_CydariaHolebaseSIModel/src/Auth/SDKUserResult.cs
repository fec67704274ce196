/*
 * Pairs a web user with the login status returned by an authentication attempt.
 */
using Cydaria.HoleBASESI.Web.Model.Security;

namespace Cydaria.HolebaseSI.Model.Auth
{
    public class SDKUserResult
    {
        public WebUser User { get; set; }
        public LoginStatus Status { get; set; }
    }
}
