/*
 * Read-only pair of a pen and a line length, taken either from a LineStyle's pen builder and
 * length or given directly.
 */
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles
{
	public class LineOptions
	{
		private Pen _pen;
		private double _lineLength;

		public Pen Pen
		{
			get { return _pen; }
		}

		public double LineLength
		{
			get { return _lineLength; }
		}

		public LineOptions(LineStyle style)
		{
			// Requires both the style and its Pen builder to be non-null.
			_pen = style.Pen.Pen;
			_lineLength = style.Length;
		}

		public LineOptions(Pen pen, double length)
		{
			_pen = pen;
			_lineLength = length;
		}
	}
}
