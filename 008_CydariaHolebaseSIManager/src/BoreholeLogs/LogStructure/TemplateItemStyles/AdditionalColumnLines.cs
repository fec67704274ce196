/*
 * Holds the settings for an end-of-borehole marker and a continued-on-next-sheet marker, each with
 * text, a text presentation, a referenced template item and an optional pen. Assigning either pen
 * also sets the matching Show flag to whether that pen is non-null.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles
{
    public class AdditionalColumnLines
    {
		private PenBuilder _endOfBoreholeLine;
		private PenBuilder _continuedOnNextSheetLine;
		public TextPresentation EndOfBoreholeTextPresentation { get; set; }
		public TemplateReferenceItem EndOfBoreholeItem { get; set; }
        public TextPresentation ContinueOnNextSheetPresentation { get; set; }
        public TemplateReferenceItem ContinueOnNextSheetItem { get; set; }
        public string EndOfBoreholeText { get; set;}
		public string ContinuedOnNextSheetText { get; set; }
		public bool ShowEndOfBoreholeLine { get; set; }
		public bool ShowContinuedOnNextSheetLine { get; set; }

		public PenBuilder EndOfBoreholeLine
		{
			get { return _endOfBoreholeLine; }
			set {
				_endOfBoreholeLine = value;
				// The flag can still be changed directly afterwards, but assigning the pen again
				// overwrites it.
				ShowEndOfBoreholeLine = _endOfBoreholeLine != null;
			}
		}

		public PenBuilder ContinuedOnNextSheetLine
		{
			get { return _continuedOnNextSheetLine; }
			set {
				_continuedOnNextSheetLine = value;
				ShowContinuedOnNextSheetLine = _continuedOnNextSheetLine != null;
			}
		}
	}
}
