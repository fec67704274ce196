using System;
using System.Windows;
using System.Windows.Documents;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
	/// <summary>
	/// <see cref="MultiContentDocumentPaginator"/> is a document paginator is a iterator (not collection)
	/// for the log sheets. Before each sheet is requested <see cref="MultiContentDocumentPaginator.GetPage"/>,
	/// all known data about the sheet must be resolved and packaged into a <see cref="MultiContentPageElement"/>.
	/// </summary>
	public class MultiContentDocumentPaginator : DocumentPaginator
	{
		/// <summary>
		/// Whether this template requires additional page.
		/// </summary>
		private bool _needAdditionalPage = false;

		/// <summary>
		/// Number of pages this document has.
		/// </summary>
		private int _pageCount;

		/// <summary>
		/// The size of our virtual print area.
		/// </summary>
		private Size _size;

		/// <summary>
		/// Page setup for the whole log.
		/// </summary>
		private readonly PageSetup _pageSetup;

		/// <summary>
		/// Template for the whole log.
		/// </summary>
		private readonly MultiContentTemplate _template;

		/// <summary>
		/// The width of one precent in PPI units of the visual.
		/// </summary>
		private readonly double _widthOnePrecentInLocalUnits;

		/// <summary>
		/// The height of one precent in PPI units of the visual.
		/// </summary>
		private readonly double _heightOnePrecentInLocalUnits;

		/// <summary>
		/// The log settings.
		/// </summary>
		private LogMeasurableArea _logSetup;

		/// <summary>
		/// The gap to add to the top of all relative graphs on this page (percentage).
		/// </summary>
		private decimal? _graphGap;

	    /// <summary>
		/// Returns whether this template requires additional page.
		/// </summary>
		public bool NeedAddtionalPage
		{
			get { return _needAdditionalPage; }
		}

		/// <summary>
		/// Constructor. Creates a new <see cref="MultiContentDocumentPaginator"/> for the provided log.
		/// <para>Need to pass log as argument; cannot simply construct it from the session and doc root.</para>
		/// </summary>
		/// <param name="pageSetup">The page setup for the log</param>
		/// <param name="logSetup">The log settings</param>
		/// <param name="template">The template we are looking at.</param>
		/// <param name="graphGap">The gap to add to the top of all relative graphs on the page (percentage).</param>
		/// <param name="overrideTotalPagesCount">The override total for pages in the document</param>
		public MultiContentDocumentPaginator(PageSetup pageSetup, LogMeasurableArea logSetup, MultiContentTemplate template, decimal? graphGap, int? overrideTotalPagesCount = null)
		{			
			_pageSetup = pageSetup;
			_logSetup = logSetup;
			_template = template;

			// One percent of the printing area in local units. For example, a printing area 700
			// units wide gives 7 per percent.
			_widthOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Width / 100;
			_heightOnePrecentInLocalUnits = _pageSetup.LogPrintingArea.Height / 100;

			// Whatever graph we use, they should all have a height ratio to go by
			_template.SetTextHeightRatio(_heightOnePrecentInLocalUnits);

			// The height ratio is passed twice, so text height uses the same per-percent value as
			// height.
			var basePagePrecentageSpace = new OnePrecent(_heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _widthOnePrecentInLocalUnits);
			_size = new Size(_pageSetup.PaperSize.Width, _pageSetup.PaperSize.Height);
			// ResetContent has to run before GetPageCount below, because the count is read from
			// the content it builds.
			template.ResetContent(logSetup, basePagePrecentageSpace);

			if (overrideTotalPagesCount.HasValue)
			{
				_pageCount = overrideTotalPagesCount.Value;
			}
			else
			{
				// A computed count is at least 1. An override is used as given, even below 1, and
				// IsPageCountValid then throws for it.
				_pageCount = Math.Max(_template.GetPageCount(), 1);
			}

			// Written back to the shared log setup so page elements built later can read the sheet
			// total.
			_logSetup.SheetsNumber = _pageCount;
			_graphGap = graphGap;
		}

		/// <summary>
		/// Creates an returns the current page
		/// </summary>
		/// <param name="pageNumber">Page to return</param>
		/// <returns>DocumentPage rendered</returns>
		public override DocumentPage GetPage(int pageNumber)
		{
			// The sheet index is stored on the shared log setup. It must be set before the page
			// element is built, because the element and its children read it.
			_logSetup.SheetIndex = pageNumber;

			var element = new MultiContentPageElement(_pageSetup, _logSetup, null, _template, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _graphGap);
			
			// The element is not in a visual tree, so it is measured and arranged here. Arranging
			// sets NeedAdditionalPage, so the flag can only be read afterwards.
			element.Measure(PageSize);
			element.Arrange(new Rect(new Point(0, 0), PageSize));			
			// This holds the result of the most recently requested page only.
			_needAdditionalPage = element.NeedAdditionalPage;
			return new DocumentPage(element);
			
		}

		/// <summary>
		/// Checks the page count - if invalid, we created it wrong.
		/// </summary>
		public override bool IsPageCountValid
		{
			get
			{
				if (_pageCount < 1)
				{
					// A count below 1 throws instead of returning false, so the return below is
					// only reached with true.
					throw new BoreholeLogException(BoreholeLogException.ErrorType.InvalidPageCount, "Could not estimate a valid page count.");
				}

				return _pageCount > 0;
			}
		}

		/// <summary>
		/// Returns the number of pages this log has
		/// </summary>
		public override int PageCount
		{
			get
			{
				return _pageCount;
			}
		}

		/// <summary>
		/// Return the size of the pages
		/// </summary>
		public override Size PageSize { get { return _size; } set{ _size = value; } }

		/// <summary>
		/// Return the dcoument
		/// </summary>
		public override IDocumentPaginatorSource Source { get { return null; } }
	}
}
