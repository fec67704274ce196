namespace Cydaria.HoleBASESI.Web.Model
{
    /// <summary>
    /// One reading of a server task's state.
    /// </summary>
    public class TaskStatusResponse
    {
        public int Progress { get; set; }

        public TaskStatus Status { get; set; }
    }
}
