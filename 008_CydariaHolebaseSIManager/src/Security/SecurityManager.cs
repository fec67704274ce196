/*
 * Offers user queries over persistence and an in-memory cache of security groups with their roles.
 * Init must run before GetHierarchyGroups returns anything. It loads every group and every
 * group-role link, then attaches to each group the fixed roles its links reference.
 * GetHierarchyGroups hands back the cached list itself.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Security;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Security
{
    public class SecurityManager
    {
        /// <summary>
        /// Filled by Init and cleared at the start of each Init.
        /// </summary>
        protected List<HierarchySecurityGroup> _groupCache = new List<HierarchySecurityGroup>();
        /// <summary>
        /// Only roles in this list can be attached to groups; Init fills it from
        /// SecurityRoleConstants, not from the database.
        /// </summary>
        protected List<SecurityRole> _rolesCache = new List<SecurityRole>();

        public SecurityManager()
        {
        }

        
        public List<HBUser> GetAllUsers( Boolean includeNonActive = false)
        {
            DetachedCriteria criteria = AllUsersCriteria( includeNonActive);
            return ServiceLocator.Persistance.List<HBUser>(criteria);
        }


        /// <summary>
        /// Unless includeNonActive is true, only users with IsActive true match; results are sorted
        /// by FirstName ascending.
        /// </summary>
        public DetachedCriteria AllUsersCriteria( Boolean includeNonActive = false)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName(typeof(HBUser).Name);

            if (! includeNonActive)
            {
                criteria.Add(Restrictions.Eq("IsActive", true));
            }

            criteria.AddOrder(Order.Asc("FirstName"));

            return criteria;
        }

        public SecurityGroup GetSecurityGroupForGroupId(Guid id)
        {
            DetachedCriteria crit = DetachedCriteria.ForEntityName(typeof(SecurityGroup).Name, "SecurityGroup");            
            // Matches the single group with this Id.
            crit.Add(Restrictions.Eq("Id", id));
            return ServiceLocator.Persistance.Load <SecurityGroup>(crit);
        }

        public virtual void Init()
        {
            _groupCache.Clear();
            _rolesCache.Add(SecurityRoleConstants.ProjectMangerRole);
            _rolesCache.Add(SecurityRoleConstants.EditRole);
            _rolesCache.Add(SecurityRoleConstants.SARole);
            _rolesCache.Add(SecurityRoleConstants.ViewRole);
            _rolesCache.Add(SecurityRoleConstants.DataImportRole);
			_rolesCache.Add(SecurityRoleConstants.ProjectCreatorRole);

            var groups = ServiceLocator.Persistance.List<SecurityGroup>(typeof(SecurityGroup).Name);
            var linkedRoles = ServiceLocator.Persistance.List<SecurityRolesGroupLink>(typeof(SecurityRolesGroupLink).Name);

            

            foreach (var group in groups)
            {
                // Get all the role links
                var roleLinksForGroup = linkedRoles.FindAll(l => l.uui_securityGroup == group.Id);

                // Create a Hierarhcy group
                var hGroup = new HierarchySecurityGroup(group);

                foreach (var roleLink in roleLinksForGroup)
                {
                    // Find the Acual Role
                    var role = _rolesCache.Find(r => r.Id == roleLink.uui_securityRole);
                    
                    // A link whose role id is not among the cached roles is logged and skipped,
                    // leaving the group without that role.
                    if (role == null) {                       
                        Log.Error("Could not find role with ID : " + roleLink.uui_securityRole + " for group : " + group.Name);
                        continue;
                    }
                                            
                    hGroup.Roles.Add(role);
                }

                // Groups with no links are still cached, with an empty role list.
                _groupCache.Add(hGroup);
            }                   
        }        

        public List<HierarchySecurityGroup> GetHierarchyGroups()
        {
            return _groupCache;
        }
    }
}
