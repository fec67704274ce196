/*
 * Lays out one page of a combined log, which stacks several ranged templates vertically so that
 * each covers its own depth interval on the same sheet. The constructor prepares text ratios,
 * creates one context child per ranged template on this page, and then appends fixed-section and
 * watermark children. Arranging places the fixed areas at the margin corner and stacks the context
 * children downward. While stacking, it copies retained minimum values from each template to the
 * next one in the full list. The page draws only the clip and the outer border. The children draw
 * everything else.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
	/// <summary>
	/// A <see cref="StandardCombinedLogPageElement"/> cannot be captured in the VisualTree since it can only be  captured
	/// on a fast dispatch loop. To write to the visual tree, you must write directly to visual children of the <see cref="StandardCombinedLogPageElement"/>.
	/// This is a container type to house all such visual children.
	/// </summary>
	public class StandardCombinedLogPageElement : BasePageElement
	{
		/// <summary>
		/// Each of these two fields holds a child's position in _internalChildren. A value of -1
		/// means that child was not created.
		/// </summary>
		private int _fixedAreaIndex = -1;
		private int _watermarkIndex = -1;

		/// <summary>
		/// The gap to add to the top of all relative graphs on this page (percentage).
		/// </summary>
		private readonly decimal? _graphGap;

		/// <summary>
		/// Supplies both the ranged templates on this page and the full ranged template list of the
		/// log.
		/// </summary>
		private StandardCombinedTemplate _combinedTemplate;
		/// <summary>
		/// Context children fill indices 0 to n-1, matching the ranged templates on this page.
		/// Fixed and watermark children come after them.
		/// </summary>
		private UIElementCollection _internalChildren;

		/// <summary>
		/// CONSTRUCTOR
		/// </summary>
		public StandardCombinedLogPageElement(
			PageSetup pageSetup,
			LogMeasurableArea logSettings,
			ScaleVisual scaleVisual,
			StandardCombinedTemplate template,
			double widthOnePrecentInLocalUnits,
			double heightOnePrecentInLocalUnits,
			decimal? graphGap
			)
			: base(
				pageSetup,
				logSettings,
				scaleVisual,
				template.RangedTemplatesForThisPage[0].Template,
				template.RangedTemplatesForThisPage[0].Template.Content,
				widthOnePrecentInLocalUnits,
				heightOnePrecentInLocalUnits, 
				heightOnePrecentInLocalUnits
				)
		{
			// The base class gets the first ranged template, so this page requires at least one.
			UseLayoutRounding = true;
			_combinedTemplate = template;
			_graphGap = graphGap;
			// Must run after _combinedTemplate and _graphGap are assigned, because building the
			// children reads both.
			SetAllAreas();
		}

		/// <summary>
		/// Measurement override, all children
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			// Returns the desired size of the last child measured, or an empty Size when there are
			// no children.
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
			// Fixed areas are arranged first. PositionContext then arranges the context children
			// and runs the transfers.
			PositionFixedAreas();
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

			DrawLog(drawingContext);

			Log.Debug("[Borehole Logs, Page] Sheet {0} is ready", _logSetup.SheetIndex);
		}

		/// <summary>
		/// Fixed areas are rendered crossing each page under the main context.
		/// </summary>
		private void SetFixedAreas()
		{
			// Header, footer and watermark presence are read from the first ranged template only,
			// which is assumed to be a StandardTemplate.
			StandardTemplate template = _combinedTemplate.RangedTemplatesForThisPage[0].Template as StandardTemplate;

			// One fixed-section element covers both header and footer. Its index is recorded only
			// when at least one of them exists.
			if (template.Header != null || template.Footer != null)
			{
				// Get the index so we can do some desired size organisation operations later.
				_fixedAreaIndex = _internalChildren.Count;

				// Create the visual
				StandardLogFixedSectionPageElement element = new StandardLogFixedSectionPageElement(
					_pageSetup,
					_logSetup,
					template,
					_widthOnePrecentInLocalUnits,
					_heightOnePrecentInLocalUnits
				);

				// Locate it
				_internalChildren.Add(element);				
			}

			// Recorded after the fixed section, so when both exist the watermark comes next in the
			// list.
			if (template.Watermark != null)
			{
				// Get the index so we can do some desired size organisation operations later.
				_watermarkIndex = _internalChildren.Count;

				// Create the visual
				WatermarkPageElement element = new WatermarkPageElement(
					_pageSetup,
					_logSetup,
					template,
					_widthOnePrecentInLocalUnits,
					_heightOnePrecentInLocalUnits
				);

				// Locate it
				_internalChildren.Add(element);	
			}
		}

		/// <summary>
		/// Sets the page context.
		/// </summary>
		private void SetContext()
		{
			// Context children on a combined page are created without a scale visual.
			ScaleVisual scaleVisual = null;

			RangedTemplate firstRangedTemplate = _combinedTemplate.RangedTemplatesForThisPage[0];

			// The walk starts at the previous page's end depth, with this page's base depth as the
			// limit.
			var previous = Convert.ToDouble(_combinedTemplate.PreviousDistance);
			var pageBase = Convert.ToDouble(_combinedTemplate.Distance);
			double startY;
			double footerHeight = 0;
			
			CombinedLogSection section = CombinedLogSection.None;

			// Each ranged template covers the depth from previous to its own Base, capped at
			// pageBase. With no Base, it runs to pageBase. For example, with previous 10, pageBase
			// 20, and bases 14 and null, the two parts cover 10 to 14 and 14 to 20.
			for (int i = 0; i < _combinedTemplate.RangedTemplatesForThisPage.Count; i++)
			{
				// A single template on the page keeps the section value None.
				if (_combinedTemplate.RangedTemplatesForThisPage.Count > 1)
				{
					section = i == 0 ? CombinedLogSection.First : i == _combinedTemplate.RangedTemplatesForThisPage.Count - 1 ? CombinedLogSection.Last : CombinedLogSection.Interim;
				}

				var rangedTemplate = _combinedTemplate.RangedTemplatesForThisPage[i];
				// Depths are converted to local units with the first template's vertical scale,
				// then shifted by the non-measured scale area. Every part therefore shares one
				// depth axis.
				startY = rangedTemplate.Base != null ? Math.Min(pageBase, Convert.ToDouble(rangedTemplate.Base)) : pageBase;
				// Associated depth measurable areas.
				double beginY = firstRangedTemplate.LogSetup.VerticalScale.MetersToLocalUnits(startY - previous) + firstRangedTemplate.LogSetup.TOTAL_SCALE_AREA_AVAILABLE - firstRangedTemplate.LogSetup.VerticalMeasureAreaInLocalUnits;
				double maxY = firstRangedTemplate.LogSetup.VerticalScale.MetersToLocalUnits(pageBase - previous) + firstRangedTemplate.LogSetup.TOTAL_SCALE_AREA_AVAILABLE - firstRangedTemplate.LogSetup.VerticalMeasureAreaInLocalUnits;

				LogMeasurableAreaForCombinedLogs combinedLogSetup = new LogMeasurableAreaForCombinedLogs(
					rangedTemplate.LogSetup,
					beginY,
					previous,
					maxY
				);

                // Set Sheet Indexes to the Combined Log Setup object.
                combinedLogSetup.SheetIndex = firstRangedTemplate.LogSetup.SheetIndex;
				// The sheet index comes from the first template, but the sheet count comes from
				// each part's own setup.
				combinedLogSetup.SheetsNumber = rangedTemplate.LogSetup.SheetsNumber;
				combinedLogSetup.OverWriteStartingValue = previous;
				combinedLogSetup.CombinedLogSection = section;
				// Stored on the ranged template so that PositionContext can later read this part's
				// measured height.
				rangedTemplate.CombinedLogSetup = combinedLogSetup;

				BasePageElement element = null;

				// Create the visuals
				if (i == 0)
				{
					element = new ContextPageElement(
						_pageSetup,
						combinedLogSetup,
						scaleVisual,
						rangedTemplate.Template,
						rangedTemplate.Template.Content,
						_widthOnePrecentInLocalUnits,
						_heightOnePrecentInLocalUnits,
						_heightOnePrecentInLocalUnits
						)
					{
						GraphGap = _graphGap
					};
				}
				else
				{
					element = new ScaledAreaPageElement(
						_pageSetup,
						combinedLogSetup,
						scaleVisual,
						rangedTemplate.Template,
						rangedTemplate.Template.Content,
						_widthOnePrecentInLocalUnits,
						_heightOnePrecentInLocalUnits,
						_heightOnePrecentInLocalUnits
						)
					{
						GraphGap = _graphGap
					};
				}
				
				// On a multi-part page the footer height is removed from every part and given to
				// the last part only. The height comes from the first template's content footer
				// plus its non-measured scale area, expressed as a percentage.
				if (_combinedTemplate.RangedTemplatesForThisPage.Count > 1)
				{
					element.FooterCellHeight = 0;
					element.FinalTemplateForCombinedPage = false;

					if (i == 0)
					{
						footerHeight = rangedTemplate.Template.Content.FooterHeight + element.HeightAsPrecentage(rangedTemplate.LogSetup.TOTAL_SCALE_AREA_AVAILABLE - rangedTemplate.LogSetup.VerticalMeasureAreaInLocalUnits);
					}
					else if (i == _combinedTemplate.RangedTemplatesForThisPage.Count - 1)
					{						
						element.FinalTemplateForCombinedPage = true;
						element.FooterCellHeight = footerHeight;
					}
				}

				_internalChildren.Add(element);

				// The next part starts at this part's end depth.
				previous = rangedTemplate.Base != null ? Convert.ToDouble(rangedTemplate.Base) : pageBase;
			}
		}

		/// <summary>
		/// Sets the visuals.
		/// </summary>
		private void SetAllAreas()
		{
			foreach (var rt in _combinedTemplate.RangedTemplatesForThisPage)
			{
				// Must run before the children are created, since the element constructors use the
				// templates.
				rt.Template.SetTextHeightRatio(_heightOnePrecentInLocalUnits);
			}

			_internalChildren = new UIElementCollection(this, this);

			// Set the context area
			SetContext(); 

			//For the fixed areas.
			SetFixedAreas();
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

			// In contrast to the inner border, the whole drawing room is set between the near and the left side, so the outer 
			// border can be rendered without taking the margin into account at the time the body is drawn
			//
			// Content will get clipped larger than the paper size
			dc.PushClip(
				new RectangleGeometry(new Rect(ZERO_POINT, new Size(paperWidth, paperHeight)))
			);

			// Just need this to be as big as the paper, but it can't line up exactly where the clip starts, or it corrupts the result.
			dc.PushOpacity(0);
			// Invisible because of the zero opacity pushed before it. It spans the full paper.
			dc.DrawRectangle(null, borderSpacer, new Rect(ZERO_POINT, new Size(paperWidth, paperHeight)));
			dc.Pop();

			dc.PushTransform(new TranslateTransform(_pageSetup.Margin.Left, _pageSetup.Margin.Top));

			// Reset paper size variables to what is available to the log
			double height = _pageSetup.LogPrintingArea.Height;
			double width = _pageSetup.LogPrintingArea.Width;

			// Draw the border
			AddOuterBorder(dc, width, height);

			// Two pops undo the margin translation and then the clip.
			dc.Pop();
			dc.Pop();
		}

		/// <summary>
		/// Re-Positions fixed areas
		/// </summary>
		private void PositionFixedAreas()
		{
			// Both fixed children are placed at the top-left margin corner at their desired size.
			// An index of -1 skips that child.
			int[] freeAreas = { _fixedAreaIndex, _watermarkIndex };

			for (int index = 0; index < freeAreas.Length; index++)
			{
				if (freeAreas[index] > -1)
				{
					double x = _pageSetup.Margin.Left;
					double y = _pageSetup.Margin.Top;

					int loc = freeAreas[index];
					_internalChildren[loc].Arrange(
						new Rect(new Point(x, y), _internalChildren[loc].DesiredSize)
					);
				}
			}
		}

		/// <summary>
		/// Re-Positions child templates
		/// </summary>
		private void PositionContext()
		{
			// The header height is added only when the base template has a header.
			double y = _pageSetup.Margin.Top + (_baseTemplate.Header != null ? HeightInLocalUnits(_baseTemplate.Header.Height) : 0);
			double x = _pageSetup.Margin.Left;
			for (int index = 0; index < _combinedTemplate.RangedTemplatesForThisPage.Count; index++)
			{
				// A child's overflow flag matters only if it is the last template on this page and
				// also the last template of the whole log.
				bool finalTemplateForCombinedPage = (index + 1 == _combinedTemplate.RangedTemplatesForThisPage.Count && _combinedTemplate.RangedTemplatesForThisPage.Last().Equals(_combinedTemplate.RangedTemplates.Last()));
				_internalChildren[index].Arrange(
					new Rect(new Point(x, y), _internalChildren[index].DesiredSize)
				);
				if (finalTemplateForCombinedPage && ((_internalChildren[index] as BasePageElement).NeedAdditionalPage == true))
				{
					NeedAdditionalPage = true;
                }

                // The position in the full list decides whether a next template exists to receive
                // values. This can be on a later page.
                int tCurrent = _combinedTemplate.RangedTemplates.IndexOf(_combinedTemplate.RangedTemplatesForThisPage[index]);
                if (_combinedTemplate.RangedTemplates.Count - 1 > tCurrent)
				{
					// The transfer runs only when at least one of the four maps has entries.
					if (_combinedTemplate.RangedTemplates[tCurrent].TransferColumnMap.Count > 0 ||
						_combinedTemplate.RangedTemplates[tCurrent].TransferGroupMap.Count > 0 ||
						_combinedTemplate.RangedTemplates[tCurrent].TransferDecorationsMap.Count > 0 ||
						_combinedTemplate.RangedTemplates[tCurrent].TransferTableMap.Count > 0
						)
					{
						TransferItems(_combinedTemplate.RangedTemplates[tCurrent], _combinedTemplate.RangedTemplates[tCurrent + 1]);
					}
				}

				// Only the first part adds its content header height. Every part then adds its own
				// measured height to place the next part directly below it.
				if (index == 0)
				{
					y += HeightInLocalUnits(_combinedTemplate.RangedTemplatesForThisPage[index].Template.Content.HeaderHeight);
				}				
				y += _combinedTemplate.RangedTemplatesForThisPage[index].CombinedLogSetup.VerticalMeasureAreaInLocalUnits;
			}
		}

		/// <summary>
		/// Transfers the items from one template to another.
		/// <para>This preserves the minimum value found from measurement on pages that follow for resizing measurements.</para>
		/// <para>Used by the AGS OPERATOR Logs.</para>
		/// </summary>
		private void TransferItems(RangedTemplate currentTemplate, RangedTemplate nextTemplate)
		{
			// Each map key is an index in the current template, and each value is the matching
			// index in the next template.
			foreach (var item in currentTemplate.TransferColumnMap)
			{
				var nextTemplateCell = nextTemplate.Template.Content.FlattenedContentCells[item.Value];
				var currentTemplateCell = currentTemplate.Template.Content.FlattenedContentCells[item.Key];
				nextTemplateCell.SetMinValues(currentTemplateCell);
			}

			foreach (var item in currentTemplate.TransferGroupMap)
			{
				var nextTemplateGroup = nextTemplate.Template.Content.Groups[item.Value];
				var currentTemplateGroup = currentTemplate.Template.Content.Groups[item.Key];
				nextTemplateGroup.SetMinValues(currentTemplateGroup);
			}

			foreach (var item in currentTemplate.TransferDecorationsMap)
			{
				// In the decorations map, Item1 selects the flattened cell and Item2 selects that
				// cell's custom vertical scale. The next template gets a new VerticalScaleData
				// built from the current one.
				var nextTemplateCell = nextTemplate.Template.Content.FlattenedContentCells[item.Value.Item1];
				var currentTemplateCell = currentTemplate.Template.Content.FlattenedContentCells[item.Key.Item1];
				nextTemplateCell.CustomVerticalScales[item.Value.Item2].Data = new VerticalScaleData(currentTemplateCell.CustomVerticalScales[item.Key.Item2].Data);
			}

			foreach (var item in currentTemplate.TransferTableMap)
			{
				// Both templates are cast to StandardTemplate to reach their table sections.
				var nextTemplateTable = ((nextTemplate.Template as StandardTemplate).TableSections[item.Value] as ITableSection);
				var currentTemplateTable = ((currentTemplate.Template as StandardTemplate).TableSections[item.Key] as ITableSection);
				nextTemplateTable.SetMinValues(currentTemplateTable);
			}
		}
	}
}
