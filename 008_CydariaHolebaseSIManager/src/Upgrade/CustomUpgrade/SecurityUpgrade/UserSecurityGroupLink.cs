/*
 * Plain record linking an HBUser Guid to a SecurityGroup within a Project.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Upgrade.CustomUpgrade.SecurityUpgrade
{
    class UserSecurityGroupLink
    {
        public Guid HBUser { get; set; }
        public Guid SecurityGroup { get; set; }
        public Guid Project { get; set; }
    }
}
