/*
 * Entity linking a user Guid to a project Guid, with a Current flag.
 */
using System;
namespace Cydaria.HolebaseSI.Model.Project
{
    public class ViewProjectUser : Entity
    {
        public virtual Guid uui_User { get; set; }
        public virtual bool Current { get; set; }
        public virtual Guid uui_Project { get; set; }
    }
}
