using System;

namespace Cydaria.HoleBASESI.Web.Model.Reporting
{
    /// <summary>
    /// The answer to a Quicklog request: whether it was generated, and the document holding it.
    /// </summary>
    public class QuicklogDocumentResponse
    {
        public bool Generated { get; set; }

        public Guid? Document { get; set; }
    }

    /// <summary>
    /// A location type that a log report could not be made for.
    /// </summary>
    public class LogReportUnsupportedLocationType
    {
    }

    /// <summary>
    /// A template that a log report needed and did not find.
    /// </summary>
    public class LogReportMissingTemplate
    {
    }
}
