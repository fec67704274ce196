/*
 * Persistable task record holding its options and results as opaque byte arrays beside a Type
 * string, with timestamps, status, progress and owning user and project ids.
 */
using System;

namespace Cydaria.HolebaseSI.Model.TaskService
{
    public class Task : Entity
    {
        public virtual Guid? Project { get; set; }

        public virtual DateTime? Created { get; set; }

        public virtual DateTime? Started { get; set; }

        public virtual DateTime? Completed { get; set; }

        public virtual TaskStatus Status { get; set; }

        public virtual Guid? User { get; set; }

        public virtual string Type { get; set; }

        public virtual byte[] Options { get; set; }

	    public virtual byte[] Results { get; set; }

        public virtual int Progress { get; set; }

        public Task()
        {
            // Uses local time, and a new task starts Pending rather than Preparing, the enum's
            // zero value.
            Created = DateTime.Now;
            Status = TaskStatus.Pending;
        }
    }
}
