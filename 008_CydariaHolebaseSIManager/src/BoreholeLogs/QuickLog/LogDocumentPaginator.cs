/*
 * Feeds WPF printing with the pages of a single borehole log. The constructor turns the printing
 * area into one-percent units, resets the template's dynamic content, settles the page count and
 * writes sheet count, inclination and ground level into the shared LogMeasurableArea. GetPage
 * writes the requested sheet index into that same object, builds a LogPageElement and lays it out
 * at PageSize. Pages are therefore built one at a time, and NeedAddtionalPage reflects only the
 * page built last.
 */
using System.Windows;
using System.Windows.Documents;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Size = System.Windows.Size;
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class LogDocumentPaginator : DocumentPaginator
    {
        private Size _size;
        private int _pageCount;
        private bool _needAdditionalPage;
        private readonly PageSetup _pageSetup;
        private readonly Template _template;
        private readonly double _widthOnePrecentInLocalUnits;
        private readonly double _heightOnePrecentInLocalUnits;
        private LogMeasurableArea _logSetup;
        private decimal? _graphGap;

        public bool NeedAddtionalPage
        {
            get
            {
                return _needAdditionalPage;
            }
        }

        public LogDocumentPaginator(PageSetup pageSetup, LogMeasurableArea logSetup, Template template, decimal? graphGap, int? overrideTotalPagesCount = null)
        {
            _needAdditionalPage = false;
            _pageSetup = pageSetup;
            _logSetup = logSetup;
            _template = template;
            // One percent of the printing area, so a 700-unit-wide area gives 7.0 per percent.
            _widthOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Width / 100.0;
            _heightOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Height / 100.0;
            _template.SetTextHeightRatio(_heightOnePrecentInLocalUnits);
            // The height percent fills both of the first two slots; the section paginator puts the
            // template's TextRatio in the first one.
            OnePrecent onePrecent = new OnePrecent(_heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _widthOnePrecentInLocalUnits);
            _size = new Size(_pageSetup.PaperSize.Width, _pageSetup.PaperSize.Height);
            _template.ResetDynamicContent(_logSetup, onePrecent);
            // An override replaces the template's count exactly as given, so a value of zero or
            // less makes IsPageCountValid throw; without an override, a template reporting zero
            // pages still gets one.
            if (overrideTotalPagesCount != null)
                _pageCount = overrideTotalPagesCount.Value;
            else
                _pageCount = System.Math.Max(_template.GetPageCount(), 1);                 
            _logSetup.SheetsNumber = _pageCount;
            double inclination = 90;
            _logSetup.InclinedRatio = _template.Content.GetInclinationRatio(out inclination);
            _logSetup.Inclination = inclination;
            // When the content has no ground level, the setup keeps its previous value.
            if (_template.Content.GroundLevel != null)
            {
                _logSetup.GroundLevel = _template.Content.GroundLevel.TopDepth;
            }
            _graphGap = graphGap;
        }
        public override DocumentPage GetPage(int pageNumber)
        {
            _logSetup.SheetIndex = pageNumber;
            LogPageElement page = new LogPageElement(_pageSetup, _logSetup, null, _template,
                _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _graphGap);
            // The element is not hosted in a window, so layout must be run by hand before it is
            // printed.
            page.Measure(PageSize);
            page.Arrange(new Rect(new Point(0, 0), PageSize));
            _needAdditionalPage = page.NeedAdditionalPage;

            return new DocumentPage(page);
        }

        public override bool IsPageCountValid
        {
            get
            {
                if (_pageCount < 1)
                {
                    throw new BoreholeLogException(BoreholeLogException.ErrorType.InvalidPageCount, "Could not estimate a valid page count.");
                }
                return _pageCount > 0;
            }
        }

        public override int PageCount
        {
            get { return _pageCount; }
        }

        public override Size PageSize
        {
            get { return _size; }
            set { _size = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return null; }
        }
    }
}
