using System.Windows;
using System.Windows.Documents;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog {
    public class CombinedLogDocumentPaginator : DocumentPaginator {
        private Size _size;
        private int _pageCount;
        private bool _needAdditionalPage;
        private readonly PageSetup _pageSetup;
        private readonly CombinedTemplate _template;
        private readonly double _widthOnePrecentInLocalUnits;
        private readonly double _heightOnePrecentInLocalUnits;
        private LogMeasurableArea _logSetup;
        private decimal? _graphGap;

        public bool NeedAddtionalPage => this._needAdditionalPage;

        public CombinedLogDocumentPaginator(PageSetup pageSetup, LogMeasurableArea logSetup, CombinedTemplate template, decimal? graphGap, int? overrideTotalPagesCount = null) {
            // Range filters have to be set before the reset and page counting below.
            template.SetRangeFilterForEachTemplate(logSetup);

            this._needAdditionalPage = false;
            this._pageSetup = pageSetup;
            this._template = template;
            this._widthOnePrecentInLocalUnits = this._pageSetup.LogPrintingArea.Width / 100;
            this._heightOnePrecentInLocalUnits = this._pageSetup.LogPrintingArea.Height / 100;
            // Text height uses the same one-percent value as the page height.
            OnePrecent precents = new OnePrecent(this._heightOnePrecentInLocalUnits, this._heightOnePrecentInLocalUnits, this._widthOnePrecentInLocalUnits);
            this._size = new Size(this._pageSetup.PaperSize.Width, this._pageSetup.PaperSize.Height);
            this._template.Reset(precents);

            // An explicit override skips the template's own page count.
            if (overrideTotalPagesCount != null) {
                this._pageCount = (int)overrideTotalPagesCount;
            } else {
                this._pageCount = template.GetPageCount();
            }

            foreach (RangedTemplate rangedTemplate in template.RangedTemplates) {
                // Each ranged template gets its own measure area sized to its data height, with
                // the shared sheet count.
                rangedTemplate.LogSetup = new LogMeasurableArea(rangedTemplate.LogSetup, rangedTemplate.Template.Content.DataHeight * this._heightOnePrecentInLocalUnits);
                rangedTemplate.LogSetup.SheetsNumber = _pageCount;
            }

            this._logSetup = logSetup;
            this._logSetup.SheetsNumber = _pageCount;

            this._graphGap = graphGap;
        }

        /// <summary>Gets the element that should be put on a particular page.</summary>
        /// <returns>The element that should be put on the specified page.</returns>
        /// <param name="pageNumber">The zero-based page number of the document page that is needed.</param>
        public override DocumentPage GetPage(int pageNumber) {
            // The sheet index is set before the templates for this page are chosen, since the
            // choice may depend on it.
            this._logSetup.SheetIndex = pageNumber;

            this._template.GetTemplatesForThisPage();

            // Only the first template for the page provides the log setup, so an empty list throws
            // here.
            this._template.RangedTemplatesForThisPage[0].LogSetup.SheetIndex = pageNumber;
            CombinedLogPageElement documentPage = new CombinedLogPageElement(this._pageSetup, this._template.RangedTemplatesForThisPage[0].LogSetup, null, this._template, this._widthOnePrecentInLocalUnits, this._heightOnePrecentInLocalUnits, this._graphGap);
            documentPage.Measure(this.PageSize);
            documentPage.Arrange(new Rect(new Point(0.0, 0.0), this.PageSize));
            // Records whether the page just built overflowed, so the caller can add another page.
            this._needAdditionalPage = documentPage.NeedAdditionalPage;
            return new DocumentPage(documentPage);
        }

        /// <summary>Gets a value that indicates whether <see cref="P:System.Windows.Documents.DocumentPaginator.PageCount" /> is the total number of pages.</summary>
        /// <returns>true if <see cref="P:System.Windows.Documents.DocumentPaginator.PageCount" /> is the total number of pages; otherwise, false, if <see cref="P:System.Windows.Documents.DocumentPaginator.PageCount" /> is only greater than or equal to the total number of pages.</returns>
        public override bool IsPageCountValid {
            get {
                // Throws rather than returning false, so a count below 1 never reaches printing.
                if (this._pageCount < 1) {
                    throw new BoreholeLogException(BoreholeLogException.ErrorType.InvalidPageCount, "Could not estimate a valid page count.");
                }

                return this._pageCount > 0;
            }
        }

        /// <summary>Gets the total number of pages that have been formatted so far.</summary>
        /// <returns>The total number of pages that have been formatted so far.</returns>
        public override int PageCount => this._pageCount;

        /// <summary>Gets or sets the suggested width and height of each page.</summary>
        /// <returns>The width and height of each page.</returns>
        /// <param name="value">The new page size.</param>
        public override Size PageSize { get => this._size; set => this._size = value; }

        public override IDocumentPaginatorSource Source => null;
    }
}
