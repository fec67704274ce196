/*
 * Entity linking a project Guid to a user Guid; the constructor sets Current true for each new
 * link.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Security
{
    public class ProjectUser : Entity
    {
        public virtual Guid uui_Project { get; set; }
        public virtual Guid uui_User { get; set; }
        public virtual bool Current { get; set; }

        public ProjectUser()
        {
            Current = true;
        }
    }
}
