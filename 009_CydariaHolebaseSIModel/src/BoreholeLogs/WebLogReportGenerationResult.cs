/*
 * Holds the outcome of a web log report request. It carries the task status and progress, both
 * nullable so they may be unknown, a success flag, the raw API response, and the document URL and
 * id. It also lists unsupported location types, missing templates, failed location Guids and error
 * messages.
 */
using System.Collections.Generic;
using System;

namespace Cydaria.HolebaseSI.Model.BoreholeLogs
{
    public class WebLogReportGenerationResult
    {
        public HoleBASESI.Web.Model.TaskStatus? Status { get; set; }
        public int? Progress { get; set; }
        public bool Success { get; set; }
        public HoleBASESI.Web.Model.StatusResponse ApiResponse { get; set; }
        public string DocumentURL { get; set; }
        public Guid? DocumentId { get; set; }
        public IEnumerable<HoleBASESI.Web.Model.Reporting.LogReportUnsupportedLocationType> UnsupportedLocationTypes { get; set; }
        public IEnumerable<HoleBASESI.Web.Model.Reporting.LogReportMissingTemplate> MissingTemplates { get; set; }
        public IEnumerable<Guid> FailedLocations { get; set; }
        public IEnumerable<string> Errors { get; set; }
    }
}
