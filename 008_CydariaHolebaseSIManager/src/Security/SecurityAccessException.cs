/*
 * Signals a failed role check. When constructed it logs a message naming the role plus either the
 * current username or "no user logged in", e.g. "Failed security check for role : Edit, for user :
 * <username>". The exception itself keeps the default message.
 */
using System;
using Cydaria.HolebaseSI.Model.Security;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Security
{
    public class SecurityAccessException : Exception
    {
        public SecurityAccessException(SecurityRole role) :base()
        {
            var strMessage = "Failed security check for role : " + role.Name;

            if (ServiceLocator.Manager.Auth.HasCurrentUser)
            {
                strMessage += ", for user : " + ServiceLocator.Manager.Auth.CurrentUser.Username;
            }
            else
            {
                strMessage += ", no user logged in";
            }

            ServiceLocator.GlobalLogger.LogError(strMessage, this);
        }
    }
}
