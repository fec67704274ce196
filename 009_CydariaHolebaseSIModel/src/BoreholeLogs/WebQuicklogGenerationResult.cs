/*
 * Holds a quicklog request's success flag, the API's document response and the resulting document
 * URL.
 */
using Cydaria.HoleBASESI.Web.Model.Reporting;

namespace Cydaria.HolebaseSI.Model.BoreholeLogs
{
    public class WebQuicklogGenerationResult
    {
        public bool Success { get; set; }
        public QuicklogDocumentResponse ApiResponse { get; set; }
        public string DocumentURL { get; set; }
    }
}
