/*
 * Groups the line, text, border and boundary styling of a depth-related item; Adjust rescales only
 * the text presentation and leaves lines and borders unchanged.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles
{
	public class DepthRelatedItemStyle
	{
		public LineStyle LineStyle { get; set; }
		public LineStyles LineStyles { get; set; }
		public TextPresentation TextStyle { get; set; }
		public CellBorders Borders { get; set; }
		public string Boundary { get; set; }


		public void Adjust(AdjustmentRatio ratio)
		{
			// With no text style set, Adjust does nothing.
			if (TextStyle != null)
			{
				TextStyle.Adjust(ratio);
			}
		}
	}
}
