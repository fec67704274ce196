/*
 * Decides whether the current user may manage geotechnical layers: a local database always allows
 * it, and otherwise the server role decides.
 */
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Upgrade;
using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Security
{
    public static class SecurityRoles
    {
        public static bool HasLayerManagerRole()
        {
            bool retValue = true;

            if (!Constants.IsLocalDB)
            {
                Version serverVersion = ((UpgradeManagerBase)ServiceLocator.Manager.Upgrade).GetCurrentVersion(false);
                // The role is checked only for a known server version of at least 1.30.2; a null
                // or older version, such as 1.30.1, keeps true.
                if (serverVersion != null && serverVersion >= new Version(1, 30, 2))
                {
                    retValue = ServiceLocator.Manager.Auth.CurrentUserHasRole(AuthRoleConstants.CAN_MANAGE_GEOTECHNICAL_LAYERS);
                }
            }
            return retValue;
        }
    }
}
