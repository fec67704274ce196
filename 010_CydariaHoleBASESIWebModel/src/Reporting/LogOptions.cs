using System;

namespace Cydaria.HoleBASESI.Web.Model.Reporting
{
    /// <summary>
    /// A Quicklog request for one location. Any setting left null is taken from the project's
    /// report template.
    /// </summary>
    public class LogOptions
    {
        public Guid Location { get; set; }

        public Guid? Project { get; set; }

        public Guid? Template { get; set; }

        public Guid? PaperSize { get; set; }

        public PageOrientation? Orientation { get; set; }

        public LogScale Scale { get; set; }

        public int? UnitsPerPage { get; set; }
    }

    /// <summary>
    /// A log report request, queued on the server as a task.
    /// </summary>
    public class LogReportOptions
    {
    }
}
