/*
 * Persisted audit record that ties an action and its description to an entity's Guid and name, a
 * date, a user Guid and an optional project Guid.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Persistance
{
    public class AuditItem : Entity
    {
        public virtual Guid uui_Entity { get; set; }
        public virtual string EntityName { get; set; }
        public virtual AuditAction Action { get; set; }
        public virtual string ActionDescription { get; set; }
        public virtual DateTime Date { get; set; }
        public virtual Guid uui_user { get; set; }
        public virtual Guid? uui_Project { get; set; }
    }
}
