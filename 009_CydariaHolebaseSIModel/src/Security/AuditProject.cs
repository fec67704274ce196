/*
 * Non-entity row combining a count, date, username, entity name, action and description with a
 * project's text id and Guid.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Security
{
    public class AuditProject
    {
        public virtual int Count { get; set; }
        public virtual DateTime Date { get; set; }
        public virtual string Username { get; set; }
        public virtual string Entityname { get; set; }
        public virtual string Action { get; set; }
        public virtual string Projectid { get; set; }
        public virtual Guid Project { get; set; }
        public virtual string ActionDescription { get; set; }
    }
}
