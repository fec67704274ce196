/*
 * Holds layout settings for a site plan legend, such as header text, image size, text styles and
 * padding, and loads the legend items from its DataReader on first use.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.SitePlan;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public sealed class SitePlanLegendCell : ISpecialCell, ISitePlanCell
    {
        #region Private Members

        private List<SitePlanLegendItem> _legendItems;

        #endregion

        #region Public Properties
        
        public string Header { get; set; }

        public TextPresentation HeaderTextPresentation { get; set; }

        public double ImageHeight { get; set; }

        public double ImageWidth { get; set; }

        public TextPresentation LegendItemTextPresentation { get; set; }

        public DataReader DataReader { get; set; }

        public double HorizontalPadding { get; set; }

        public double VerticalPadding { get; set; }

        #endregion

        #region Public Methods

        public SitePlanLegendCell(DataReader dataReader)
        {
            this.DataReader = dataReader;
        }

        public List<SitePlanLegendItem> GetData()
        {
            // The list is fetched on the first call and the same instance is returned afterwards;
            // a null result is fetched again on the next call.
            if (_legendItems == null)
                _legendItems = this.DataReader.GetSitePlanLegend();
            return _legendItems;
        }

        /// <summary>
        /// Left empty, so the loaded legend list is kept even when content caches are cleared.
        /// </summary>
        public void ClearContentCache()
        {
        }

        #endregion
    }
}
