/*
 * Builds the in-memory security cache: it seeds the fixed roles, then loads every security group
 * and all role links from persistence, and attaches to each group the cached roles its links point
 * to. The group cache is cleared at the start of each Init call, so the groups are rebuilt from
 * scratch.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.Security;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using NHibernate.Criterion;


namespace Cydaria.HolebaseSI.Manager.Security
{
    public class SQLCESecurityManager : SecurityManager
    {
        public SQLCESecurityManager()
            : base()
        {

        }

        #region SecurityManager Members

        public override void Init()
        {
            _groupCache.Clear();

            // Fixed Roles
            _rolesCache.Add(SecurityRoleConstants.ProjectMangerRole);
            _rolesCache.Add(SecurityRoleConstants.EditRole);
            _rolesCache.Add(SecurityRoleConstants.SARole);
            _rolesCache.Add(SecurityRoleConstants.ViewRole);
            _rolesCache.Add(SecurityRoleConstants.DataImportRole);

            List<SecurityGroup> allGroups = ServiceLocator.Persistance.List<SecurityGroup>("SecurityGroup");
            List<SecurityRolesGroupLink> allGroupLinks = ServiceLocator.Persistance.List<SecurityRolesGroupLink>("SecurityRolesGroupLink");

            foreach (SecurityGroup group in allGroups)
            {
                // Links are matched to the group by its Id in memory, so each of the two tables is
                // read once, not queried per group.
                List<SecurityRolesGroupLink> groupLinks = allGroupLinks.FindAll(l => l.uui_securityGroup == group.Id);
                HierarchySecurityGroup hierGorup = new HierarchySecurityGroup(group);
                foreach ( SecurityRolesGroupLink roleLink in groupLinks)
                {
                    var role = _rolesCache.Find(r => r.Id == roleLink.uui_securityRole);
                    // A link to a role that is not among the fixed roles is logged and skipped.
                    // The group is still cached, possibly with no roles.
                    if (role == null)
                    {
                        Log.Error("Could not find roll with ID : " + roleLink.uui_securityRole + " for group : " + group.Name);
                        continue;
                    }
                    hierGorup.Roles.Add(role);
                }
                _groupCache.Add(hierGorup);
            }
        }

        #endregion
    }
}
