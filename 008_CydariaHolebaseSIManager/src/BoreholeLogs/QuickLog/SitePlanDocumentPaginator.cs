/*
 * Paginates a site plan template as a single printed page. The constructor works out one-percent
 * units from the log printing area and sets the template's text height ratio. It also takes the
 * page size from the paper size. GetPage builds a SitePlanPageElement, measures and arranges it at
 * the page size, and wraps it in a DocumentPage.
 */
using System.Windows;
using System.Windows.Documents;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class SitePlanDocumentPaginator : DocumentPaginator
    {
        private Size _size;
        private int _pageCount;
        private SitePlanTemplate _template;

        private readonly PageSetup _pageSetup;

        private readonly double _widthOnePrecentInLocalUnits;
        private readonly double _heightOnePrecentInLocalUnits;

        public SitePlanDocumentPaginator(PageSetup pageSetup, SitePlanTemplate template)
        {
            _pageSetup = pageSetup;
            _template = template;
            // Dividing by 100 gives local units per percent. For example, a printing area 700
            // units wide gives 7 units per percent.
            _widthOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Width / 100;
            _heightOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Height / 100;
            _template.SetTextHeightRatio(_heightOnePrecentInLocalUnits);
            var onePrecentTRatio = new OnePrecent(_template.TextRatio, _heightOnePrecentInLocalUnits, _widthOnePrecentInLocalUnits);

            _size = new Size(_pageSetup.PaperSize.Width, _pageSetup.PaperSize.Height);
            // Only this constructor sets the count, and it is fixed at one, so IsPageCountValid
            // does not throw for this paginator.
            _pageCount = 1;

        }

        public override DocumentPage GetPage(int pageNumber)
        {
            var currentPageX = new SitePlanPageElement(_pageSetup, _template, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
            // Measure and Arrange run here, so the element already has its layout at page size
            // when the DocumentPage is created.
            currentPageX.Measure(PageSize);
            currentPageX.Arrange(new Rect(new Point(0, 0), PageSize));
            return new DocumentPage(currentPageX);
        }

        public override bool IsPageCountValid
        {
            get
            {
                // A count below one throws instead of returning false.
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
