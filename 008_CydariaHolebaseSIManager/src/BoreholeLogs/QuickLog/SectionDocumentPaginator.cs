/*
 * Produces the single printed page of a cross-section built from a repeating template, one
 * location per dynamic section. The constructor derives one-percent units for the page and for the
 * child location elements, resets the template, fixes the page count at one and creates the
 * ScaleVisual that every page element from this paginator shares. GetPage writes the sheet index
 * into the shared LogMeasurableArea, hands every stored option to a new SectionPageElement and
 * lays it out at PageSize. NeedAddtionalPage then reports what that element found.
 */
using System.Windows;
using System.Windows.Documents;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Size = System.Windows.Size;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class SectionDocumentPaginator : DocumentPaginator
    {
        private Size _size;
        private int _pageCount;
        private bool _needAdditionalPage;
        private readonly PageSetup _pageSetup;
        private readonly RepetativeTemplate _template;
        private readonly double _widthOnePrecentInLocalUnits;
        private readonly double _heightOnePrecentInLocalUnits;
        private readonly double _subElementWidthOnePrecentInLocalUnits;
        private readonly double _subElementTextHeightOnePrecentInLocalUnits;
        /// <summary>
        /// Per-location visibility flags, indexed like the template's dynamic sections.
        /// </summary>
        private readonly bool[] _showLocations;
        private readonly bool _scaleHorizontally;
        /// <summary>
        /// Per-ruler-marker flags saying which markers carry a location; passed on unchanged.
        /// </summary>
        private readonly bool[] _locationAtIndex;
        private readonly bool _hideChainages;
        private LogMeasurableArea _logSetup;
        private readonly decimal? _graphGap;
        private ScaleVisual _scaleVisual;

        public bool NeedAddtionalPage
        {
            get
            {
                return _needAdditionalPage;
            }
        }

        public SectionDocumentPaginator(
            PageSetup pageSetup,
            LogMeasurableArea logSetup,
            RepetativeTemplate template,
            bool[] showLocations,
            bool scaleHorizontally,
            bool fixSubElements,
            double verticalScaleStartsAt,
            bool[] locationAtIndex,
            bool hideChainages,
            decimal? graphGap)
        {
            _needAdditionalPage = false;
            _pageSetup = pageSetup;
            _logSetup = logSetup;
            _template = template;
            _widthOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Width/100.0;
            _heightOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Height/100.0;
            _template.SetTextHeightRatio(_heightOnePrecentInLocalUnits);
            // Child units come from the template only when fixing is requested and both ratios are
            // non-zero; otherwise children use the page's own units, e.g. 7.0 per percent for a
            // 700-wide printing area.
            if (fixSubElements && _template.HeightRatio != 0.0 && _template.WidthRatio != 0.0)
            {
                _subElementTextHeightOnePrecentInLocalUnits = _template.HeightRatio;
                _subElementWidthOnePrecentInLocalUnits = _template.WidthRatio;
            }
            else
            {
                _subElementTextHeightOnePrecentInLocalUnits = _heightOnePrecentInLocalUnits;
                _subElementWidthOnePrecentInLocalUnits = _widthOnePrecentInLocalUnits;
            }
            // The text slot takes the template's TextRatio, read after SetTextHeightRatio has run.
            OnePrecent onePrecent = new OnePrecent(_template.TextRatio, _heightOnePrecentInLocalUnits, _widthOnePrecentInLocalUnits);
            // Cleared on the content before Reset, so this flag starts false for every paginator
            // built on the template.
            _template.Content.FinalDepthAdded = false;
            _size = new Size(_pageSetup.PaperSize.Width, _pageSetup.PaperSize.Height);
            // Nothing here changes the count afterwards, so the section prints as one sheet and
            // IsPageCountValid does not throw.
            _pageCount = 1;
            _template.Reset(logSetup, onePrecent);
            _logSetup.SheetsNumber = _pageCount;
            var blackPen = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.5);
            blackPen.Freeze();
            // Built once here and passed to each page element; verticalScaleStartsAt is handed to
            // it for where the vertical scale starts.
            _scaleVisual = new ScaleVisual(
                _template.Content.VerticalScaleOptions,
                _heightOnePrecentInLocalUnits,
                _widthOnePrecentInLocalUnits,
                verticalScaleStartsAt);
            _showLocations = showLocations;
            _scaleHorizontally = scaleHorizontally;
            _locationAtIndex = locationAtIndex;
            _hideChainages = hideChainages;
            _graphGap = graphGap;
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            // Set before the element is constructed, since the element receives this same
            // LogMeasurableArea object.
            _logSetup.SheetIndex = pageNumber;
            SectionPageElement page = new SectionPageElement(
                _pageSetup,
                _logSetup,
                _scaleVisual,
                _template,
                _showLocations,
                _scaleHorizontally,
                _widthOnePrecentInLocalUnits,
                _heightOnePrecentInLocalUnits,
                _locationAtIndex,
                _hideChainages,
                _subElementWidthOnePrecentInLocalUnits,
                _subElementTextHeightOnePrecentInLocalUnits,
                _graphGap);
            // Measure and Arrange are run here because the page element is not in a visual tree
            // that would lay it out.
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
                    throw new BoreholeLogException(
                        BoreholeLogException.ErrorType.InvalidPageCount,
                        "Could not estimate a valid page count.");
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
