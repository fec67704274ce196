/*
 * Event payload that TaskManager fills from each poll update. It joins the raw progress, status
 * and task id with a derived message and cancel, indeterminate and error flags.
 */
using Cydaria.HoleBASESI.Web.Model;
using System;

namespace Cydaria.HolebaseSI.Manager.TaskManagement.Events
{
    public class TaskProgressEventArgs : EventArgs
    {
        public int Progress { get; set; }

        public TaskStatus Status { get; set; }

        public bool IsCancellable { get; set; }

        public bool IsIndeterminate { get; set; }

        public string Message { get; set; }

        public bool Error { get; set; }

        public Guid TaskId { get; set; }
    }
}
