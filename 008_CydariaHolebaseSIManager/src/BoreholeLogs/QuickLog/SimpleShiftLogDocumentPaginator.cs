using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs;
using System;
using System.Windows;
using System.Windows.Documents;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    /// <summary>
    /// Paginates a shift template into printed pages, one shift after another, and can add pages
    /// while printing when a shift's table data overflows.
    /// </summary>
    public class SimpleShiftLogDocumentPaginator : DocumentPaginator
    {
        private Size _size;
        private int _pageCount;
        /// <summary>
        /// Page needs additional pages?
        /// </summary>
        private bool _needAdditionalPage;
        private int _shiftIndex;
        private int _shiftCount;
        private readonly PageSetup _pageSetup;
        private readonly SimpleShiftTemplate _template;
        private readonly double _widthOnePrecentInLocalUnits;
        private readonly double _heightOnePrecentInLocalUnits;
        private LogMeasurableArea _logSetup;
        private bool _pageCountOverwritten;
        /// <summary>
        /// Gets a flag indicating if section needs additional pages
        /// </summary>
        public bool NeedAddtionalPage
        {
            get { return _needAdditionalPage; }
        }

        public SimpleShiftLogDocumentPaginator(PageSetup pageSetup, LogMeasurableArea logSetup,
            SimpleShiftTemplate template, int? overrideTotalPagesCount = null)
        {
            this._needAdditionalPage = false;
            this._pageSetup = pageSetup;
            this._logSetup = logSetup;
            this._template = template;
            // Layout is expressed in percentages of the printing area; for example a width of 1900
            // gives 19 units per percent.
            this._widthOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Width / 100;
            this._heightOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Height / 100;
            this._template.SetTextHeightRatio(_heightOnePrecentInLocalUnits);
            var scale = new OnePrecent(this._template.TextRatio, this._heightOnePrecentInLocalUnits, this._widthOnePrecentInLocalUnits);
            _size = new Size(_pageSetup.PaperSize.Width, _pageSetup.PaperSize.Height);
            this._template.ResetDynamicContent(this._logSetup, scale);

            if (overrideTotalPagesCount.HasValue)
            {
                // The total is fixed by the caller, so the cache is cleared and pages are not
                // counted here.
                this._template.ClearCache(); //clear cache only when we need to set pages count
                _pageCountOverwritten = true;
                _pageCount = overrideTotalPagesCount.Value;
                _shiftCount = _template.Shifts != null ? _template.Shifts.Count : 0;
            }
            else if (_template.Shifts != null && _template.Shifts.Count > 0)
            {
                _pageCount = 0;
                var index = 0;
                foreach (var shift in _template.Shifts)
                {
                    _template.DataReader.ShiftIndex = index++;
                    // Every shift counts for at least one page, even when the template reports
                    // zero.
                    var pageCount = Math.Max(_template.GetPageCount(), 1);
                    _pageCount += pageCount;
                }
                _shiftCount = _template.Shifts.Count;
            }
            else
            {
                _shiftCount = 0;
                _pageCount = 1;
            }
            // Page generation always starts at the first shift, whichever branch set the count.
            _template.DataReader.ShiftIndex = 0;
            // The sheet count is stored before any page is built, so headers can show the total.
            _logSetup.SheetsNumber = _pageCount;
        }

        /// <summary>
        /// This method returns an instance of the <see cref="DocumentPage"/> containing
        /// the visual drawing associated with the given page number.  The <see cref="PageNumber"/>
        /// parameter provides the 0 based number of the desired page.
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <returns></returns>
        public override DocumentPage GetPage(int pageNumber)
        {
            // GetPage relies on pages being requested in order, because the shift index and table
            // state move forward with each call.
            _logSetup.SheetIndex = pageNumber;
            var page = new ShiftLogPageElement(_pageSetup, _logSetup, null, _template, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
            // Measure and arrange must both happen before the table state is checked, because
            // arranging the tables is what moves the data forward.
            page.Measure(PageSize);
            page.Arrange(new Rect(new Point(0, 0), PageSize));
            // Once the table is finished, the next page starts the next shift with a cleared
            // cache.
            if (_template.IsTableFinished())
            {
                _template.ClearCache();
                _shiftIndex++;
                _template.DataReader.ShiftIndex = _shiftIndex;
            }
            else if (!_pageCountOverwritten)
            {
                // If the total was not fixed by the caller, an unfinished table adds one more page
                // to the count.
                _pageCount++;
                _needAdditionalPage = true;
            }
            return new DocumentPage(page);
        }

        /// <summary>
        /// This property allows the pagination logic to determine if it can trust the 
        /// results of the <see cref="IDocumentPaginatorSource.PageCount"/> property.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Returning <c>false</c> would be helpful, for example, 
        /// in a situation where a page is being formatted (i.e. live content) 
        /// where additional content might continue to get added.  In such a situation 
        /// you may want to return <c>false</c> here until all added content for
        /// the page has been produced.
        /// </para>
        /// <para>
        /// If a caller attempts to access the <see cref="PageCount"/> property before
        /// <see cref="IsPageCountValid"/> returns <c>true</c> they will get an InvalidOperationException.
        /// </para>
        /// </remarks>
        public override bool IsPageCountValid
        {
            get
            {
                // A count below one cannot be printed, so an exception is thrown instead of
                // returning false.
                if (_pageCount < 1)
                    throw new BoreholeLogException(BoreholeLogException.ErrorType.InvalidPageCount, "Could not estimate a valid page count.");
                return _pageCount > 0;
            }
        }

        public override int PageCount
        {
            get
            {
                return _pageCount;
            }
        }

        /// <summary>
        /// This is a hint through which the caller can suggest a page size to be used
        /// when formatting the content.  
        ///
        /// If the page size is set to <c>System.Windows.Size.Empty</c> the DocumentPaginator is  
        /// free to decide the most appropriate page size for itself.
        /// </summary>
        public override Size PageSize
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }

        /// <summary>
        /// Returns the element being paginated.
        /// </summary>
        public override IDocumentPaginatorSource Source => null;
    }
}
