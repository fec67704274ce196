/*
 * Holds an optional pen builder and a visibility flag for a divider line; GetPen falls back to a
 * pen the caller supplies when no builder is set.
 */
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles
{
	public class DividerLineStyle
	{
		private PenBuilder _pen;
		private bool _showLine = true;

		public PenBuilder Pen
		{
			get { return _pen; }
			set 
			{
				_pen = value;
				 // Clearing the pen hides the line, but assigning a non-null pen leaves ShowLine
				 // unchanged, so a line that was hidden stays hidden.
				 if (_pen == null) {_showLine = _pen != null;}
			}
		}

		public bool ShowLine
		{
			get { return _showLine; }
			set { _showLine = value; }
		}

		public Pen GetPen(Pen alternativePen)
		{
			if (Pen == null)
			{
				return alternativePen;
			}
			return Pen.Pen;
		}
	}
}
