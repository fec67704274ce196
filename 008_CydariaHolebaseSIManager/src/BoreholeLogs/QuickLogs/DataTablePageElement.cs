using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
	/// <summary>
	/// A <see cref="DataTablePageElement"/> cannot be captured in the VisualTree since it can only be captured
	/// on a fast dispatch loop. To write to the visual tree, you must write directly to visual children of the <see cref="DataTablePageElement"/>.
	/// </summary>
	public class DataTablePageElement : BasePageElement
	{
		private ITableSection _tableSection;
		private double _tableWidth;
		private LogMeasurableArea _depthAreaLogSettings;

		/// <summary>
		/// CONSTRUCTOR
		/// </summary>
		public DataTablePageElement(
			PageSetup pageSetup,
			LogMeasurableArea logSettings,
			LogMeasurableArea depthAreaLogSettings,
			BaseTemplate template,
			ITableSection tableSection,
			double tableWidth,
			double widthOnePrecentInLocalUnits,
			double heightOnePrecentInLocalUnits,
			double textHeightOnePrecentInLocalUnits)
			: base(
				pageSetup,
				logSettings,
				null,
				template,
				null,
				widthOnePrecentInLocalUnits,
				heightOnePrecentInLocalUnits,
				textHeightOnePrecentInLocalUnits)
		{
			_tableSection = tableSection;
			_tableWidth = tableWidth;
			_depthAreaLogSettings = depthAreaLogSettings;

			// Because tables don't ever "snap", this is handled by our own drawdata function
			DrawContentArea = false;
		}

		/// <summary>
		/// Render child templates
		/// </summary>
		protected override void OnRender(DrawingContext drawingContext)
		{
			Log.Debug("[Borehole Logs, Table] for sheet {0}", _logSetup.SheetIndex);

			// Data cells are drawn first, so the table, table types and borders drawn after them
			// paint over the cells.
			AddDataCells(drawingContext, _tableSection.DataColumns);

			// A shift-aware section is drawn with no header offset, and it is drawn even when
			// TableTypeDataItems is empty.
			if (_tableSection is ShiftAwareTableSection)
			{
				AddShiftAwareDataTable(drawingContext, (_tableSection as ShiftAwareTableSection), _tableWidth);
			}
			// Draw a table, not just columns (Table Types)
			else if (_tableSection.TableTypeDataItems.Count > 0)
			{
				// Standard header is at (0, 0), this can be fixed by making this element with the same height as
				// the header and then passing a modified point. For example at -40 means header is at 40.
				drawingContext.PushTransform(
					new TranslateTransform(
						0,
						HeightInLocalUnits(_tableSection.HeaderHeight)));

				// Depth-aware sections get the depth area of the whole page as well as the header
				// offset.
				if (_tableSection is DepthAwareTableSection)
				{
					AddDepthAwareDataTable(drawingContext, (_tableSection as DepthAwareTableSection), _tableWidth, _depthAreaLogSettings);
				}
				else
				{
					AddDataTable(drawingContext, _tableSection, _tableWidth);
				}

				// Removes the header offset, so the borders below are drawn from the element's
				// origin again.
				drawingContext.Pop();
			}

			// Borders cover the whole section height, header included, and are skipped for a zero
			// or negative height.
			if (_tableSection.Borders != null && _tableSection.Height > 0)
			{
				DrawBorders(
					drawingContext,
					_tableSection.Borders,
					_tableWidth,
					HeightInLocalUnits(_tableSection.Height));
			}

			Log.Debug("[Borehole Logs, Table] for sheet {0} is ready", _logSetup.SheetIndex);
		}
	}
}
