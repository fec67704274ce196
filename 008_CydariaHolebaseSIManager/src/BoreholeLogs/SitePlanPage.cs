using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    /// <summary>
    /// The paper and orientation a site plan is laid out on.
    /// </summary>
    public class SitePlanPage
    {
        public PaperSize PaperSize { get; set; }

        public PageOrientation Orientation { get; set; }
    }
}
