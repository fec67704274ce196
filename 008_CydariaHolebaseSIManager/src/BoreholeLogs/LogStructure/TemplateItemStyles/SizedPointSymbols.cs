/*
 * Turns named point-vector drawings into sized, positioned symbols for one column and caches the
 * results by name. GetSizedSymbol clones the reader's drawing, applies the style's scale, resizes
 * the drawing to the desired width and/or height, freezes it, and derives X and Y offsets from the
 * column width and the style's alignments. Desired sizes are fixed at construction from the style
 * and the ratios passed in, so every symbol from one instance shares them. GetStretchedDrawing
 * separately stretches an existing symbol vertically to a target height.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.VectorSymbols;
using Math = System.Math;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles
{
	public class SizedPointSymbols
	{
		/// <summary>
		/// Stays null unless the height-aware constructor receives a positive maxHeight and the
		/// style has a desired height.
		/// </summary>
		private double? _desiredHeight;
		private double _height;
		private double? _desiredWidth;
		private double _columnWidth;
		private ScalingParameter _scale;

		private PointVectorsReader _reader;
		/// <summary>
		/// Cache keyed by symbol name; a null entry records a name that produced no drawing, so
		/// that lookup is not repeated.
		/// </summary>
		private Dictionary<string, SizedPointSymbol> _sizedSymbols;

		private VerticalContentAlignment _verticalAlignment;
		private HorizontalContentAlignment _horizontalAlignment;

		/// <summary>
		/// A null style leaves the desired sizes and the scale unset, so symbols keep the size the
		/// reader gives them.
		/// </summary>
		public SizedPointSymbols(PointVectorsReader reader, SymbolStyle style, double widthRatio, double columnWidth)
		{
			_reader = reader;
			_sizedSymbols = new Dictionary<string, SizedPointSymbol>();
			_columnWidth = columnWidth;
			if (style != null)
			{
				// Example: a desired width of 10 with widthRatio 1.5 gives 15; a null desired
				// width stays null.
				_desiredWidth = style.DesiredWidth != null ? style.DesiredWidth * widthRatio : null;
				_scale = style.Scale;
				_verticalAlignment = style.VerticalAlignment;
				_horizontalAlignment = style.HorizontalAlignment;
			}
		}

		/// <summary>
		/// A desired height is taken from the style only when maxHeight is positive; otherwise
		/// symbols are sized by width alone.
		/// </summary>
		public SizedPointSymbols(PointVectorsReader reader, SymbolStyle style, double widthRatio, double columnWidth, double heightRatio, double maxHeight)
			: this(reader, style, widthRatio, columnWidth)
		{
			_height = maxHeight;
			if (style != null && maxHeight > 0)
			{
				_desiredHeight = style.DesiredHeight != null ? style.DesiredHeight * heightRatio : null;
			}
		}

		/// <summary>
		/// Scales vertically only, so the bounds height becomes desiredHeight, and clones the
		/// drawing first so the cached symbol is left unchanged. Example: bounds height 20 and
		/// desiredHeight 30 give a ratio of 1.5. A non-positive desiredHeight, or a ratio of
		/// exactly 1, returns the symbol's own drawing.
		/// </summary>
		public static DrawingGroup GetStretchedDrawing(SizedPointSymbol pointSymbol, double desiredHeight)
		{
			var drawing = pointSymbol.Drawing;
			if (desiredHeight > 0)
			{
				var ratio = desiredHeight / pointSymbol.Drawing.Bounds.Height;
				if (ratio != 1)
				{
					drawing = pointSymbol.Drawing.Clone();
					var scale = new ScalingParameter(1, ratio);
					scale.ScaleDrawingGroup(drawing);
				}
			}
			if (!drawing.IsFrozen)
			{
				drawing.Freeze();
			}
			return drawing;
		}

		/// <summary>
		/// Returns null when the reader is null, the name is unknown or the vector has no drawing,
		/// and caches that null as well.
		/// </summary>
		public SizedPointSymbol GetSizedSymbol(string name)
		{
			SizedPointSymbol sizedPointSymbol = null;
			if (_sizedSymbols.ContainsKey(name))
			{
				sizedPointSymbol = _sizedSymbols[name];
			}
			else
			{
				DrawingGroup drawing = null;
				if (_reader != null && _reader.PointVectors.ContainsKey(name))
				{
					var pointVector = _reader.PointVectors[name];
					if (pointVector != null && pointVector.DrawingGroup != null)
					{
						// Cloned so that scaling never changes the reader's shared drawing.
						drawing = pointVector.DrawingGroup.Clone();
						// The style's scale is applied first, so the desired-size ratios below are
						// measured against bounds that are already scaled.
						if (_scale != null && _scale.IsValid())
						{
							_scale.ScaleDrawingGroup(drawing);
						}
						double widthRatio = 1;
						double heightRatio = 1;
						// Example: bounds 30 wide and 50 high with a desired width of 20 and no
						// desired height give 0.667 on both axes, which keeps the aspect ratio.
						if (GetDesiredScalingParameters(drawing, out widthRatio, out heightRatio))
						{
							var scaler = new ScalingParameter(widthRatio, heightRatio);
							scaler.ScaleDrawingGroup(drawing);
						}
						if (!drawing.IsFrozen)
						{
							drawing.Freeze();
						}
					}
				}
				if (drawing != null)
				{
					// Offsets come from the final, frozen bounds, so they reflect all the scaling
					// above.
					sizedPointSymbol = new SizedPointSymbol(drawing, GetXOffset(drawing), GetYOffset(drawing));
				}
				_sizedSymbols[name] = sizedPointSymbol;
			}
			return sizedPointSymbol;
		}

		/// <summary>
		/// Returns one factor for both axes, or 0 when neither desired size is positive. Min picks
		/// the tighter fit; when only one size is set, the other ratio stays 0, and Max then
		/// returns the set ratio. When the smaller ratio is exactly 1, the larger is used instead,
		/// so 1 and 2 give 2.
		/// </summary>
		private double GetUniformScaling(DrawingGroup drawing)
		{
			double ratio = 0;

			if ((_desiredWidth.HasValue && _desiredWidth > 0) || (_desiredHeight.HasValue && _desiredHeight > 0))
			{
				var widthRatio = 0d;
				var heightRatio = 0d;
				if (_desiredWidth.HasValue && _desiredWidth > 0)
				{
					widthRatio = _desiredWidth.Value / drawing.Bounds.Width;
				}
				if (_desiredHeight.HasValue && _desiredHeight > 0)
				{
					heightRatio = _desiredHeight.Value / drawing.Bounds.Height;
				}
				ratio = Math.Min(widthRatio, heightRatio);

				//This is a fix for the issue when only width is specified, but height is from base symbol
				//So, Min( 20/30, 20/50) would give 0.4 for a factor, instead of expected 0.66
				if (ratio == 0 || ratio == 1)
				{
					ratio = Math.Max(widthRatio, heightRatio);
				}
			}
			return ratio;
		}

		/// <summary>
		/// Computes a factor per axis from the desired sizes; an axis without a desired size copies
		/// the other axis's factor. Returns true only when some factor is positive and not 1, so a
		/// drawing already at the desired size is not rescaled. Example: bounds 40 by 20 with a
		/// desired width of 20 and height of 30 give 0.5 and 1.5, a non-uniform stretch.
		/// </summary>
		private bool GetDesiredScalingParameters(DrawingGroup drawing, out double widthRatio, out double heightRatio)
		{
			widthRatio = 1d;
			heightRatio = 1d;
			var widthResized = false;
			var heightResized = false;
			if (_desiredWidth.HasValue && _desiredWidth > 0)
			{
				widthRatio = _desiredWidth.Value / drawing.Bounds.Width;
				widthResized = true;
			}
			if (_desiredHeight.HasValue && _desiredHeight > 0)
			{
				heightRatio = _desiredHeight.Value / drawing.Bounds.Height;
				heightResized = true;
			}

			//if width and not height is resized, then resize height to same ratio
			if (widthResized && !heightResized)
			{
				heightRatio = widthRatio;
			}
			//if height and not width ius resized, then resize width to same ratio
			else if (heightResized && !widthResized)
			{
				widthRatio = heightRatio;
			}
			return (widthRatio > 0 && widthRatio != 1) || (heightRatio > 0 && heightRatio != 1);
		}

		/// <summary>
		/// Left gives 0, Right gives the column width minus the drawing width, and any other
		/// alignment centres the symbol. Example: a column of 50 and a drawing 20 wide, centred,
		/// give 15; a drawing wider than the column gives a negative offset.
		/// </summary>
		private double GetXOffset(DrawingGroup drawing)
		{

			double offset = 0;
			switch (_horizontalAlignment)
			{
				case HorizontalContentAlignment.Left:
					offset = 0;
					break;
				case HorizontalContentAlignment.Right:
					offset = _columnWidth - drawing.Bounds.Width;
					break;
				default:
					offset = (_columnWidth - drawing.Bounds.Width)/2d;
					break;
			}
			return offset;
		}

		/// <summary>
		/// Derived from the drawing's bounds. Example: height 20 and bounds top -5 give -15 for
		/// Top, 5 for Bottom and -10 for any other alignment.
		/// </summary>
		private double GetYOffset(DrawingGroup drawing)
		{
			double offset;
			switch (_verticalAlignment)
			{
				case VerticalContentAlignment.Top:
					offset = -(drawing.Bounds.Height - Math.Abs(drawing.Bounds.Top));
					break;
				case VerticalContentAlignment.Bottom:
					offset = Math.Abs(drawing.Bounds.Top);
					break;
				default:
					offset = -drawing.Bounds.Height / 2d;
					break;
			}
			return offset;
		}

	}
}
