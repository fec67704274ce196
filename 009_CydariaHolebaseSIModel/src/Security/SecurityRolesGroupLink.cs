using System;

namespace Cydaria.HolebaseSI.Model.Security
{
    /// <summary>
    /// Linking table between security roles and security groups
    /// </summary>
    public class SecurityRolesGroupLink : Entity
    {        
        /// <summary>
        /// Id of the role
        /// </summary>
        public virtual Guid uui_securityRole { get; set; }

        /// <summary>
        /// Id of the group
        /// </summary>    
        public virtual Guid uui_securityGroup { get; set;}

        /// <summary>
        /// Parameterless form for the persistence layer.
        /// </summary>
        public SecurityRolesGroupLink()
        {
        }

        public SecurityRolesGroupLink(Guid roleId, Guid groupId)
        {
            this.uui_securityRole = roleId;
            this.uui_securityGroup = groupId;
        }
    }
}
