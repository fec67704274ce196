/*
 * Paginates a combined log whose template holds several ranged sub-templates. The constructor
 * marks the caller's log setup as combined and sets the range filters. It resets the template with
 * the one-percent ratio, settles the page count, and rebuilds each ranged template's setup to its
 * own data height. When a ground level is found, it also copies the ground level and inclination
 * into each ranged setup. GetPage stamps the sheet index, asks the template for this page's ranged
 * templates and renders the first one with StandardCombinedLogPageElement.
 */
using System.Windows;
using System.Windows.Documents;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class StandardCombinedLogDocumentPaginator : DocumentPaginator
    {
        private Size _size;
        private int _pageCount;

        private readonly PageSetup _pageSetup;
        private readonly StandardCombinedTemplate _template;
        private readonly double _widthOnePrecentInLocalUnits;
        private readonly double _heightOnePrecentInLocalUnits;
        /// <summary>
        /// Holds only the result of the most recent GetPage call.
        /// </summary>
        private bool _needAdditionalPage;
        public bool NeedAddtionalPage => _needAdditionalPage;

        private LogMeasurableArea _logSetup;
        private decimal? _graphGap;

        public StandardCombinedLogDocumentPaginator(PageSetup pageSetup, LogMeasurableArea logSetup,
            StandardCombinedTemplate template, decimal? graphGap, int? overrideTotalPagesCount = null)
        {
            // This changes the caller's LogMeasurableArea object; the flag stays set after
            // construction.
            logSetup.IsCombinedTemplate = true;
            template.SetRangeFilterForEachTemplate(logSetup);
            _needAdditionalPage = false;
            _pageSetup = pageSetup;
            _template = template;
            _widthOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Width / 100;
            _heightOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Height / 100;
            var onePrecentTRatio =
                new OnePrecent(template.HeightRatio, _heightOnePrecentInLocalUnits, _widthOnePrecentInLocalUnits);
            
            _size = new Size(_pageSetup.PaperSize.Width, _pageSetup.PaperSize.Height);
            // The reset runs before the page count is taken and before the ranged setups are
            // rebuilt.
            _template.Reset(onePrecentTRatio);
            // An override count replaces the template's count unchecked, so an override of 0 makes
            // IsPageCountValid throw.
            if (overrideTotalPagesCount != null)
            {
                _pageCount = overrideTotalPagesCount.Value;
            }
            else
            {
                _pageCount = template.GetPageCount();
            }

            // These defaults are overwritten through the out parameters. They reach the ranged
            // setups only when GetGroundLevel returns a value.
            double inclination = 90;
            double inclinedRatio = 1;

            var groundLevel = template.GetGroundLevel(out inclination, out inclinedRatio);
            
            foreach (RangedTemplate rangedTemplate in template.RangedTemplates)
            {
                // Each ranged setup is replaced by a new one built from the old setup and its data
                // height in local units. For example, a DataHeight of 80 percent at 5 units per
                // percent gives 400.
                rangedTemplate.LogSetup = new LogMeasurableArea(rangedTemplate.LogSetup, rangedTemplate.Template.Content.DataHeight *  _heightOnePrecentInLocalUnits);
                rangedTemplate.LogSetup.SheetsNumber = _pageCount;
                
                if (groundLevel != null)
                {
                    rangedTemplate.LogSetup.InclinedRatio = inclinedRatio;
                    rangedTemplate.LogSetup.Inclination = inclination;
                    rangedTemplate.LogSetup.GroundLevel = groundLevel.Value;
                }
            }
            _logSetup = logSetup;
            // The shared setup and every ranged setup carry the same sheet count.
            _logSetup.SheetsNumber = _pageCount;
            _graphGap = graphGap;
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            // The shared setup's sheet index is set before this page's templates are selected.
            _logSetup.SheetIndex = pageNumber;

            _template.GetTemplatesForThisPage();

            // Only the first ranged template chosen for the page is rendered, so at least one must
            // be selected.
            _template.RangedTemplatesForThisPage[0].LogSetup.SheetIndex = pageNumber;

            var currentPageX = new StandardCombinedLogPageElement(_pageSetup, _template.RangedTemplatesForThisPage[0].LogSetup, null,
                _template, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits,_graphGap);
            
            currentPageX.Measure(PageSize);
            currentPageX.Arrange(new Rect(new Point(0, 0), PageSize));
            // Callers should read NeedAddtionalPage right after the GetPage call they care about.
            _needAdditionalPage = currentPageX.NeedAdditionalPage;
            return new DocumentPage(currentPageX);
        }

        public override bool IsPageCountValid
        {
            get
            {
                if (_pageCount < 1)
                {
                    throw new BoreholeLogException(BoreholeLogException.ErrorType.InvalidPageCount,
                        "Could not estimate a valid page count.");
                }

                return _pageCount > 0;
            }
        }

        public override int PageCount => _pageCount;

        public override Size PageSize { get => _size; set => _size = value; }

        public override IDocumentPaginatorSource Source => null;
    }
}
