/*
 * Stored record of one export run: project id, producer, recipient, description, status, and
 * separate internal and external counters.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Export
{
    public class ExportLogEntry : Entity
    {
        public virtual Guid Project { get; set; }

        public virtual string Producer { get; set; }

        public virtual string Recipient { get; set; }

        public virtual string Description { get; set; }

        public virtual int InternalCounter { get; set; }

        public virtual int ExternalCounter { get; set; }

        public virtual string Status { get; set; }
    }
}
