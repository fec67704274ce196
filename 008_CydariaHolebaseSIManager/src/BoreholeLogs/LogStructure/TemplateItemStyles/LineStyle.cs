/*
 * Line styling with a pen builder, a width and a length kept between 0 and 1, with 1 as the
 * default.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles
{
	public class LineStyle
	{
		private double _length = 1;
		private double _width;

		public PenBuilder Pen { get; set; }

		public double Length
		{
			get { return _length; }
			set
			{
				// Out-of-range lengths are clamped and never rejected: -0.5 stores 0 and 1.5
				// stores 1.
				if (value < 0)
				{
					_length = 0;
					return;
				}
				if (value > 1)
				{
					_length = 1;
					return;
				}
				_length = value;
			}
		}

		public double Width
		{
			get { return _width; }
			set { _width = value; }
		}
	}
}
