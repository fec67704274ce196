/*
 * Lifecycle states of a task, numbered in declaration order from Preparing at 0 to Cancelling at
 * 9.
 */
namespace Cydaria.HoleBASESI.Web.Model
{
    public enum TaskStatus
    {
        Preparing,

        Pending,

        Running,

        Cancelled,

        CompletedWithErrors,

        Completed,

        Launched,

        TimedOut,

        Failed,

        Cancelling
    }
}
