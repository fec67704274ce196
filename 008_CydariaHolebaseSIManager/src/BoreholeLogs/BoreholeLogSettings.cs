using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    /// <summary>
    /// What one borehole log of a report is drawn with: the page, the depth scale on it and the
    /// template, and the file it is written to.
    /// </summary>
    public class BoreholeLogSettings
    {
        public PageSetup PageSetup { get; set; }

        public LogMeasurableArea LogSetup { get; set; }

        public ILogTemplate Template { get; set; }

        /// <summary>
        /// Page count to print instead of the one worked out from the data, when set.
        /// </summary>
        public int? OverrideTotalPagesCount { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Lets go of the page, scale and template once the log has been written.
        /// </summary>
        public void Clear()
        {
            PageSetup = null;
            LogSetup = null;
            Template = null;
        }
    }
}
