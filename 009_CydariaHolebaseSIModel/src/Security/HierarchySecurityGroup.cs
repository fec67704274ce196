using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Security
{
    /// <summary>
    /// Pairs a security group with its roles; serialisable, so every role is serialised with the
    /// group.
    /// </summary>
    [Serializable]
    public class HierarchySecurityGroup
    {
        /// <summary>
        /// Backing group
        /// </summary>
        private SecurityGroup _group;

        /// <summary>
        /// List of roles assigned to the group
        /// </summary>
        private List<SecurityRole> _roles = new List<SecurityRole>();

        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="group">Security group</param>
        public HierarchySecurityGroup(SecurityGroup group)
        {
            // The group is fixed at construction; Group exposes no setter.
            _group = group;
        }

        /// <summary>
        /// List of roles assigned to the group
        /// </summary>
        public List<SecurityRole> Roles
        {
            get
            {
                return _roles;
            }
            // Replaces the whole list; callers holding the old list no longer see further changes.
            set
            {
                _roles = value;
            }
        }

        /// <summary>
        /// Security group used
        /// </summary>
        public SecurityGroup Group
        {
            get
            {
                return _group;
            }
        }
    }
}
