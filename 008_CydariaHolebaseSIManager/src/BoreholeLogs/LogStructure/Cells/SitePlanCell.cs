/*
 * Fetches the main site plan image from its DataReader on first use and caches it;
 * ClearContentCache leaves that cache untouched.
 */
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public class SitePlanCell : ISpecialCell, ISitePlanCell
    {
        private ImageSource _sitePlanImage;

        public DataReader DataReader { get; set; }

        public double HorizontalPadding { get; set; }

        public double VerticalPadding { get; set; }

        public SitePlanCell(DataReader dataReader)
        {
            this.DataReader = dataReader;
        }

        public ImageSource GetData()
        {
            // A null result is not cached, so the reader is queried again on the next call.
            if(_sitePlanImage == null)
                _sitePlanImage = this.DataReader.GetMainSitePlan();
            return _sitePlanImage;
        }

        public void ClearContentCache()
        {
        }
    }
}
