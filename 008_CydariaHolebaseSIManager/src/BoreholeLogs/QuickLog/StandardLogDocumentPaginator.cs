/*
 * Paginates a standard single-template log. The constructor derives one-percent units and sets the
 * template's text height ratio. It resets the dynamic content against the shared log setup, then
 * works out the page count from an override, the template and any photo grids. When there is
 * content, it also copies inclination and ground level into the setup. GetPage stamps the sheet
 * index on that shared setup, then builds, measures and arranges a StandardLogPageElement. It
 * records whether that page needs another page after it.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class StandardLogDocumentPaginator : DocumentPaginator
    {
        private Size _size;

        private int _pageCount;

        private readonly PageSetup _pageSetup;
        private readonly StandardTemplate _template;
        private readonly double _widthOnePrecentInLocalUnits;
        private readonly double _heightOnePrecentInLocalUnits;
        /// <summary>
        /// Only the outcome of the latest GetPage call is kept.
        /// </summary>
        private bool _needAdditionalPage;
        public bool NeedAddtionalPage => _needAdditionalPage;

        private LogMeasurableArea _logSetup;

        private decimal? _graphGap;

        public StandardLogDocumentPaginator(PageSetup pageSetup, LogMeasurableArea logSetup, StandardTemplate template, decimal? graphGap, int? overrideTotalPagesCount = null)
        {
            _needAdditionalPage = false;
            _pageSetup = pageSetup;
            _logSetup = logSetup;
            _template = template;
            _widthOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Width / 100;
            _heightOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Height / 100;
            // TextRatio is read on the next line, so this call has to come first.
            _template.SetTextHeightRatio(_heightOnePrecentInLocalUnits);
            var onePrecentTRatio = new OnePrecent(_template.TextRatio, _heightOnePrecentInLocalUnits, _widthOnePrecentInLocalUnits);

            _size = new Size(_pageSetup.PaperSize.Width, _pageSetup.PaperSize.Height);
            // Dynamic content is reset before the page count is read from the template.
            _template.ResetDynamicContent(_logSetup, onePrecentTRatio);
            if (overrideTotalPagesCount != null)
            {
                // The override is used as given, without the minimum of one applied below.
                _pageCount = overrideTotalPagesCount.Value;
            }
            else if (_template.Content != null)
            {
                // This is clamped to at least one, so a template count of 0 still gives 1 page.
                _pageCount = Math.Max(_template.GetPageCount(), 1);
                if (_template.PhotoGridCell != null)
                {
                    // Each photo grid prepares its items first, and may then raise the count. For
                    // example, a grid needing 3 pages against a template count of 2 gives 3.
                    foreach (PhotoGridCell cell in _template.PhotoGridCell)
                    {
                        cell.PrepareGridItems(onePrecentTRatio);
                        _pageCount = Math.Max(cell.PageCount, _pageCount);
                    }
                }
            }
            else
            {
                // A template with no content prints as a single sheet.
                _pageCount = 1;
            }
            _logSetup.SheetsNumber = _pageCount;

            if (_template.Content != null)
            {
                // 90 is only a default; GetInclinationRatio overwrites it through the out
                // parameter.
                double inclination = 90;
                _logSetup.InclinedRatio = _template.Content.GetInclinationRatio(out inclination);
                _logSetup.Inclination = inclination;
                // Without a ground level, whatever GroundLevel the setup already held is kept.
                if (_template.Content.GroundLevel != null)
                {
                    _logSetup.GroundLevel = _template.Content.GroundLevel.TopDepth;
                }
            }

            _graphGap = graphGap;
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            // Every page reuses the same setup object, so its SheetIndex changes on each call.
            _logSetup.SheetIndex = pageNumber;
            var currentPageX = new StandardLogPageElement(_pageSetup, _logSetup, null, _template, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _graphGap);
            currentPageX.Measure(PageSize);
            currentPageX.Arrange(new Rect(new Point(0, 0), PageSize));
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
