/*
 * Holds default scale, paper size, orientation and unit values for a log template.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public class DefaultTemplateSettings
    {
        public string Scale { get; set; }
        public string PaperSize { get; set; }
        public string Orientation { get; set; }
        public TemplateUnit Unit { get; set; }
    }
}
