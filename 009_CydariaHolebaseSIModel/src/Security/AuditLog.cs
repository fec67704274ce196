/*
 * Persisted log entry recording an action name, the acting username, a date and a description.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Security
{
    public class AuditLog : Entity
    {
        public virtual string Action { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime Date { get; set; }
        public virtual string ActionDescription { get; set; }
    }
}
