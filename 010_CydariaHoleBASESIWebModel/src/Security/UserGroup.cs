using System;

namespace Cydaria.HoleBASESI.Web.Model.Security
{
    /// <summary>
    /// A user's membership of a group at system level.
    /// </summary>
    public class UserGroup
    {
        public Guid Id { get; set; }

        public Guid User { get; set; }

        public Guid Group { get; set; }
    }

    /// <summary>
    /// A user's membership of a group within one project.
    /// </summary>
    public class UserGroupProject : UserGroup
    {
        public Guid Project { get; set; }
    }
}
