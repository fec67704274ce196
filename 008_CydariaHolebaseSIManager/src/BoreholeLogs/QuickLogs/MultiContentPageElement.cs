/*
 * Lays out one page of a borehole log whose body is a grid of template rows and columns, where
 * each cell holds a data area, a table or another nested grid. The constructor walks the template
 * once and creates one child element per leaf cell, in a fixed depth-first order. On arrange, the
 * same walk runs again and places each child by its position in that order, so both walks must
 * visit cells identically. The page itself draws only the paper clip, the outer border, and the
 * framed header and footer rows. The children draw the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
	/// <summary>
	/// A <see cref="MultiContentPageElement"/> cannot be captured in the VisualTree since it can only be  captured
	/// on a fast dispatch loop. To write to the visual tree, you must write directly to visual children of the <see cref="MultiContentPageElement"/>.
	/// This is a container type to house all such visual children.
	/// </summary>
	public class MultiContentPageElement : BasePageElement
	{
		/// <summary>
		/// The gap to add to the top of all relative graphs on this page (percentage).
		/// </summary>
		private readonly decimal? _graphGap;

		/// <summary>
		/// Keeps the template walked both when building children and when positioning them.
		/// </summary>
		private MultiContentTemplate _template;
		/// <summary>
		/// Holds the child elements in the order AddContext created them. PositionContent finds
		/// each child by its index in this order.
		/// </summary>
		private UIElementCollection _internalChildren;

		/// <summary>
		/// CONSTRUCTOR
		/// </summary>
		public MultiContentPageElement(
			PageSetup pageSetup,
			LogMeasurableArea logSettings,
			ScaleVisual scaleVisual,
			MultiContentTemplate template,
			double widthOnePrecentInLocalUnits,
			double heightOnePrecentInLocalUnits, 
			decimal? graphGap
			)
			: base(
				pageSetup,
				logSettings,
				scaleVisual,
				template,
				template.Content,
				widthOnePrecentInLocalUnits,
				heightOnePrecentInLocalUnits, 
				heightOnePrecentInLocalUnits
				)
		{
			// The base constructor receives template.Content as the page's content section.
			UseLayoutRounding = true;
			_template = template;
			_graphGap = graphGap;

			// Must run last in the constructor, because AddContext reads _graphGap and _template.
			SetContext();
		}

		/// <summary>
		/// Measurement override, all children
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			// The loop replaces this value on each pass. The result is the desired size of the
			// last child measured, or an empty Size when there are no children.
			Size measureSizeOut = new Size();

			// Give the children all of the space we have available.
			foreach (UIElement element in _internalChildren)
			{
				element.Measure(availableSize);
				measureSizeOut = element.DesiredSize;
			}

			return (measureSizeOut);
		}

		/// <summary>
		/// Arrange override
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// Children are placed here instead of by their parent. The final size passed in is
			// returned unchanged.
			PositionContext();

			return (finalSize);
		}

		/// <summary>
		/// Return a count of all children
		/// </summary>
		protected override int VisualChildrenCount
		{
			get
			{
				// Reports the private collection as the visual children, so layout and rendering
				// reach elements that were never added to a visible panel.
				return _internalChildren.Count;
			}
		}

		/// <summary>
		/// Return an individual child
		/// </summary>
		protected override Visual GetVisualChild(int index)
		{
			if (index < 0 || index >= _internalChildren.Count)
				throw new ArgumentOutOfRangeException();

			return _internalChildren[index];
		}

		/// <summary>
		/// Render child templates
		/// </summary>
		protected override void OnRender(DrawingContext drawingContext)
		{
			Log.Debug("[Borehole Logs, Page] Preparing sheet {0}", _logSetup.SheetIndex);

			// Only page-level framing is drawn here. Each child renders its own cell.
			DrawLog(drawingContext);

			Log.Debug("[Borehole Logs, Page] Sheet {0} is ready", _logSetup.SheetIndex);
		}

		/// <summary>
		/// Add the context (tables + datacells)
		/// </summary>
		/// <param name="rows">Rows to iterate over and add to the visual</param>
		private void AddContext(List<TemplateContentRow> rows)
		{
			// Walks the grid depth first. A column with nested rows recurses before its siblings,
			// and this order must match PositionContent exactly.
			foreach (var row in rows)
			{
				foreach (var column in row.ContentColumns)
				{
					if (column.ContentRows != null)
					{
						AddContext(column.ContentRows);
					}
					else if (column.Content != null)
					{
						// Each leaf gets its own measurable area, with a height converted from the
						// cell's DataHeight percentage. The area copies the sheet index and sheet
						// count from the page.
						var ls = new LogMeasurableArea(
							_logSetup,
							HeightInLocalUnits(column.Content.DataHeight)
						);
						ls.SheetIndex = _logSetup.SheetIndex;
						ls.SheetsNumber = _logSetup.SheetsNumber;

						// Data cells on this page are built without a scale visual.
						ScaleVisual s = null;

						var element = new ContextPageElement(
							_pageSetup,
							ls,
							s,
							_template,
							column.Content,
							_widthOnePrecentInLocalUnits,
							_heightOnePrecentInLocalUnits,
							_heightOnePrecentInLocalUnits
							)
						{
							GraphGap = _graphGap,
							FrameIt = true,
							ContextWidth = WidthInLocalUnits(column.Width)
						};

						_internalChildren.Add(element);
					}
					else if (column.Table != null)
					{
						var ls = new LogMeasurableArea(
							_logSetup,
							HeightInLocalUnits(column.Table.DataHeight)
						);
						ls.SheetIndex = _logSetup.SheetIndex;
						ls.SheetsNumber = _logSetup.SheetsNumber;

						// Sheet 0 always starts the table from a reset. Later sheets reset only
						// when the table repeats its data on each sheet. Otherwise the table
						// object is passed on without a reset.
						if (ls.SheetIndex == 0)
						{
							column.Table.Reset();
						}
						else if (column.Table.RepeatDataOnEachSheet)
						{
							column.Table.Reset();
						}

						// The column width is a percentage. For example, a width of 25 with 3
						// local units per percent gives 75 units.
						var tableWidth = column.Width * _widthOnePrecentInLocalUnits;
						var element = new DataTablePageElement(
							_pageSetup,
							ls,
							_logSetup,
							_template,
							column.Table,
							tableWidth,
							_widthOnePrecentInLocalUnits,
							_heightOnePrecentInLocalUnits,
							_heightOnePrecentInLocalUnits
						);

						_internalChildren.Add(element);
					}
				}
			}
		}

		/// <summary>
		/// Sets the page context.
		/// </summary>
		private void SetContext()
		{
			// The page is both the visual and the logical parent of the collection.
			_internalChildren = new UIElementCollection(this, this);
			AddContext(_template.ContentRows);
		}

		/// <summary>
		/// Draw the sheet
		/// </summary>
		private void DrawLog(DrawingContext dc)
		{
			Pen borderSpacer = new Pen(Brushes.White, 1.0);
			borderSpacer.Freeze();

			double paperHeight = _pageSetup.PaperSize.Height;
			double paperWidth = _pageSetup.PaperSize.Width;

			Point zero = new Point(0, 0);

			// In contrast to the inner border, the whole drawing room is set between the near and the left side, so the outer 
			// border can be rendered without taking the margin into account at the time the body is drawn
			//
			// Content will get clipped larger than the paper size
			dc.PushClip(
				new RectangleGeometry(new Rect(zero, new Size(paperWidth, paperHeight)))
			);

			// Draws a paper-sized rectangle at zero opacity, so nothing shows on the page.
			dc.PushOpacity(0);
			dc.DrawRectangle(null, borderSpacer, new Rect(zero, new Size(paperWidth, paperHeight)));
			dc.Pop();

			// After this translation, all later drawing is measured from the top-left margin
			// corner.
			dc.PushTransform(new TranslateTransform(_pageSetup.Margin.Left, _pageSetup.Margin.Top));

			// Reset paper size variables to what is available to the log
			double height = _pageSetup.LogPrintingArea.Height;
			double width = _pageSetup.LogPrintingArea.Width;
			
			// Draw the border
			AddOuterBorder(dc, width, height);
			
			AddFramedHeaderRows(dc, width);

			// Moves down past the header and content heights, so the footer rows are drawn below
			// the body.
			dc.PushTransform(new TranslateTransform(0, HeightInLocalUnits(_template.Header.Height) + HeightInLocalUnits(_template.Content.Height)));
			AddFramedFooterRows(dc, width);
			// Pops the footer translation, then the margin translation, then the clip, in the
			// reverse order they were pushed.
			dc.Pop();
			dc.Pop();
			dc.Pop();
		}

		/// <summary>
		/// Re-Positions child templates
		/// </summary>
		private void PositionContext()
		{
			// Content starts below the top margin plus the template header.
			double y = _pageSetup.Margin.Top + HeightInLocalUnits(_template.Header.Height);
			double x = _pageSetup.Margin.Left;
			// This shared counter is passed by ref through the recursion, so nested grids keep
			// advancing the same position in the child list.
			int currentIndex = 0;

			PositionContent(x, y, _template.ContentRows, ref currentIndex);
		}

		/// <summary>
		/// Places cells left to right within a row and rows top to bottom. For example, widths 40
		/// and 60 put the second cell at x plus WidthInLocalUnits(40). The next row returns to the
		/// starting x and moves down by the row height. A nested grid starts at its column's corner
		/// and is treated as one column wide.
		/// </summary>
		private void PositionContent(double x, double y, List<TemplateContentRow> rows, ref int index)
		{
			var resetX = x;

			foreach (var row in rows)
			{
				foreach (var column in row.ContentColumns)
				{
					if (column.ContentRows == null)
					{
						_internalChildren[index].Arrange(
							new Rect(new Point(x, y), _internalChildren[index].DesiredSize)
						);

						// If any child reports that it overflows, the whole page is flagged as
						// needing another page.
						if ((_internalChildren[index] as BasePageElement).NeedAdditionalPage)
						{
							NeedAdditionalPage = true;
						}

						index++;
					}
					else
					{
						PositionContent(x, y, column.ContentRows, ref index);
					}

					x += WidthInLocalUnits(column.Width);
				}

				x = resetX;
				y += HeightInLocalUnits(row.Height);
			}
		}
	}
}
