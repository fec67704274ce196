/*
 * Draws the installation and graph columns of a borehole log page: pipe covers, well caps,
 * instrument symbols, ground-to-base bars, water strikes, linear or logarithmic line graphs and
 * connector bar graphs. Each method reads page geometry from _logSetup, chiefly the previous page
 * depth and the range-limited measure area, to place depths relative to the current page. Most
 * methods use a SingleTypeData's NextToBeUsed as a cursor, so items finished on one page are
 * skipped on later pages. DrawPipeCover relies on the rankings from PipeCoverRanking and the
 * height from GetPipeCoverHeight. The graph methods push a clip and sometimes a translation, then
 * pop them in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

using Pen = System.Windows.Media.Pen;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
	public abstract partial class BasePageElement : FrameworkElement
	{
		#region PipeCoverDrawing
		/// <summary>
		/// Collects the positive top depths of every cover-symbol item drawn with a linear point
		/// symbol template, across all entries, and returns them distinct and deepest first. For
		/// example, depths 2.0, 0.5, 2.0 and 1.0 give [2.0, 1.0, 0.5], so in DrawPipeCover the
		/// deepest cover has rank 0.
		/// </summary>
		private List<double> PipeCoverRanking(Dictionary<DepthRelatedItem, List<SingleTypeData>> innerSingleTypeData)
		{
			var ranking = new List<double>();
			foreach (var entry in innerSingleTypeData)
			{
				foreach (var pipeCover in entry.Value.Where(x =>
					x.PresentationType == PresentationType.CoverSymbol && x.TemplateItem is TemplateLinearPointSymbolItem))
				{
					foreach (var point in pipeCover.DepthRelatedData)
					{
						// Zero and negative depths are left out, and DrawPipeCover gives such
						// items no fill height.
						if (point.TopDepth > 0)
							ranking.Add(point.TopDepth);
					}
				}
			}

			ranking = ranking.Distinct().ToList();
			ranking.Sort();
			// Sort is ascending, so Reverse makes the order descending.
			ranking.Reverse();
			return ranking;
		}

		/// <summary>
		/// Returns the DesiredHeight of the first matching cover item whose Style is set, or 0.
		/// Entries whose matching item has a null Style are passed over.
		/// </summary>
		private double GetPipeCoverHeight(Dictionary<DepthRelatedItem, List<SingleTypeData>> innerSingleTypeData)
		{
			double maxHeight = 0;
			foreach (var entry in innerSingleTypeData)
			{
				var item = entry.Value.Where(x =>
					x.PresentationType == PresentationType.CoverSymbol && x.TemplateItem is TemplateLinearPointSymbolItem).FirstOrDefault()?.TemplateItem;
				if(item != null)
				{
					var style = (item as TemplateLinearPointSymbolItem).Style;
					if(style != null)
					{
						// The search stops at the first style found, even when it has no
						// DesiredHeight, so the result is then 0 and later entries are not
						// checked.
						if (style.DesiredHeight == null)
							break;
						maxHeight = style.DesiredHeight.Value;
						break;
					}
				}
			}
			return maxHeight;
		}

		/// <summary>
		/// Walks the items from the cursor onward and resolves a symbol and a connector for each.
		/// It then hands them to DrawConnector or DrawInstrument with a draw flag.
		/// </summary>
		private void DrawInstruments(DrawingContext dc, double top, double xPosition, SingleTypeData data, SizedPointSymbols instrumentsCentred, SizedPointSymbols instrumentsTop, SizedPointSymbols instrumentsBase, SizedPointSymbols connectors, bool drawConnector)
		{
			var yPosition = _logSetup.VerticalMeasureAreaInLocalUnits;
			var limitRangeInClient = _logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();
			var limitRangeInLocal = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
			var previousPageInClient = _logSetup.PreviousPageDepthInClientUnits;
			for (int i = data.NextToBeUsed; i < data.DepthRelatedData.Count; i++)
			{
				bool draw = true;
				// Depth below the top of the current page, in local units: the item's depth minus
				// the depth already shown on earlier pages.
				var localDepth = _logSetup.VerticalScale.MetersToLocalUnits(data.DepthRelatedData[i].TopDepth - _logSetup.PreviousPageDepthInClientUnits);
				// Items at or above the previous page boundary are not drawn, but because draw
				// stays true they still advance the cursor in the instrument pass.
				if (data.DepthRelatedData[i].TopDepth > previousPageInClient)
				{
					draw = false;
					if (data.DepthRelatedData[i].TopDepth <= limitRangeInClient)
					{
						yPosition = localDepth;
						draw = true;
					}
					else
					{
						// An item beyond the limited range is placed at the bottom of the area
						// with draw set to false, and the cursor is not advanced past it, so it is
						// retried on the next page.
						yPosition = limitRangeInLocal;
					}
					var symbolName = data.TemplateItem.DataReader.PointVectorReader
						.GetSymbolAssociatedWithPicklist(data.DepthRelatedData[i].Legend, SymbolType.Point);
					// The symbol comes from the Point, Top or Base set, in that order, and the
					// first picklist match wins.
					SizedPointSymbol symbol = null;
					if (!String.IsNullOrWhiteSpace(symbolName))
					{
						symbol = instrumentsCentred.GetSizedSymbol(symbolName);
					}
					else
					{
						symbolName = data.TemplateItem.DataReader.PointVectorReader
							.GetSymbolAssociatedWithPicklist(data.DepthRelatedData[i].Legend, SymbolType.Top);
						if (!String.IsNullOrWhiteSpace(symbolName))
						{
							symbol = instrumentsTop.GetSizedSymbol(symbolName);
						}
						else
						{
							symbolName = data.TemplateItem.DataReader.PointVectorReader
								.GetSymbolAssociatedWithPicklist(data.DepthRelatedData[i].Legend, SymbolType.Base);
							if (!String.IsNullOrWhiteSpace(symbolName))
							{
								symbol = instrumentsBase.GetSizedSymbol(symbolName);
							}
						}
					}

					var connectorSymboleName = data.TemplateItem.DataReader.PointVectorReader
						.GetSymbolAssociatedWithPicklist(data.DepthRelatedData[i].Legend, SymbolType.Connector);
					SizedPointSymbol connectorSymbol = null;
					if (!String.IsNullOrWhiteSpace(connectorSymboleName))
					{
						connectorSymbol = connectors.GetSizedSymbol(connectorSymboleName);
					}

					// When nothing matched at all, the generic monitoring point symbol is used.
					if (symbol == null && connectorSymbol == null)
					{
						symbol = instrumentsCentred.GetSizedSymbol("Other Monitoring Point");
					}

					if (drawConnector)
					{
						DrawConnector(dc, top, yPosition, xPosition, symbol, connectorSymbol, draw);
					}
					else
					{
						DrawInstrument(dc, top, yPosition, xPosition, symbol, draw);
					}

				}
				// Only the instrument pass moves the cursor. A connector pass run after an
				// instrument pass on the same data would therefore start after the items that pass
				// consumed.
				if (draw && !drawConnector)
				{
					data.NextToBeUsed = i + 1;
				}
			}
		}

		/// <summary>
		/// For each item with a picklist, draws either a stacked cover made of top, connector and
		/// base symbols, or a single point symbol. Only X is taken from startingPoint; vertical
		/// placement is measured upward from y = 0.
		/// </summary>
		private void DrawPipeCover(DrawingContext dc, Point startingPoint, SingleTypeData data, SizedPointSymbols instrumentsCentred, SizedPointSymbols instrumentsTop, SizedPointSymbols instrumentsBase, SizedPointSymbols connectors, List<double> pipeCoverRankings, double maxHeight)
		{
			for (var i = 0; i < data.DepthRelatedData.Count; i++)
			{
				var picklist = data.DepthRelatedData[i].Legend;
				if (!string.IsNullOrWhiteSpace(picklist))
				{
					var symbolName = data.TemplateItem.DataReader.PointVectorReader
						.GetSymbolAssociatedWithPicklist(picklist, SymbolType.Point);
					var topSymbolName = data.TemplateItem.DataReader.PointVectorReader
						.GetSymbolAssociatedWithPicklist(picklist, SymbolType.Top);
					var baseSymbolName = data.TemplateItem.DataReader.PointVectorReader
						.GetSymbolAssociatedWithPicklist(picklist, SymbolType.Base);
					var connectorSymbolItem = data.TemplateItem.DataReader.PointVectorReader
						.GetSymbolAssociatedWithPicklist(picklist, SymbolType.Connector);
					SizedPointSymbol symbol = string.IsNullOrWhiteSpace(symbolName) ? null: instrumentsCentred.GetSizedSymbol(symbolName);
					SizedPointSymbol topSymbol = string.IsNullOrWhiteSpace(topSymbolName) ? null : instrumentsTop.GetSizedSymbol(topSymbolName);
					SizedPointSymbol baseSymbol = string.IsNullOrWhiteSpace(baseSymbolName) ? null : instrumentsBase.GetSizedSymbol(baseSymbolName);
					SizedPointSymbol connectorSymbol = string.IsNullOrWhiteSpace(connectorSymbolItem) ? null : connectors.GetSizedSymbol(connectorSymbolItem);
					if(topSymbol != null || baseSymbol != null || connectorSymbol != null)
					{
						double fill = 0;
						double startingOffset = 0;
						if (data.DepthRelatedData[i].TopDepth > 0)
						{
							// The rank is the position of this depth in the descending rankings.
							// FindIndex returns -1 when the depth is absent, which leaves one
							// image.
							var ranking = pipeCoverRankings.FindIndex(x => x == data.DepthRelatedData[i].TopDepth);
							int numImages = 1;
							if (ranking == 1)
								numImages = 2;
							else if(ranking > 1)
							{
								// Together with the branch above this gives 2^rank: rank 0 gives
								// 1, rank 1 gives 2 and rank 3 gives 8, so each shallower cover is
								// half as tall as the one before it.
								numImages = (int)Math.Pow(2, ranking);
							}
							// For example, maxHeight 40 at rank 1 gives a fill of 20. After a top
							// symbol of height 4 the fill is 16, and a base of height 3 sets
							// startingOffset to 3. That leaves a connector stretched to 13 and
							// drawn at y -16, between the two symbols.
							fill = maxHeight / numImages;
							startingOffset = 0;
						}
						if(topSymbol != null)
						{
							var topSymbolDrawing = topSymbol.Drawing;
							// Subtracting half the width and the bounds' X origin centres the
							// symbol on startingPoint.X, and -fill lifts it to the top of the
							// cover.
							dc.PushTransform(new TranslateTransform(startingPoint.X - topSymbolDrawing.Bounds.Width / 2 - topSymbolDrawing.Bounds.X, -fill));
							dc.DrawDrawing(topSymbolDrawing);
							dc.Pop();
							fill -= topSymbol.Drawing.Bounds.Height;
						}
						if (baseSymbol != null)
						{
							var baseSymbolDrawing = baseSymbol.Drawing;
							// The base symbol sits with its lower edge on y = 0.
							dc.PushTransform(new TranslateTransform(startingPoint.X - baseSymbolDrawing.Bounds.Width / 2 - baseSymbolDrawing.Bounds.X, -baseSymbolDrawing.Bounds.Height));
							dc.DrawDrawing(baseSymbolDrawing);
							dc.Pop();
							startingOffset = baseSymbol.Drawing.Bounds.Height;
						}
						// The connector is drawn only when space remains between the top and base
						// symbols, so a fill of 0 from a non-positive depth draws no connector.
						if (connectorSymbol != null && fill > startingOffset)
						{
							var connectorDrawing = SizedPointSymbols.GetStretchedDrawing(connectorSymbol, fill - startingOffset);
							dc.PushTransform(new TranslateTransform(startingPoint.X - connectorDrawing.Bounds.Width / 2 - connectorDrawing.Bounds.X, -fill));
							dc.DrawDrawing(connectorDrawing);
							dc.Pop();
						}
					}
					else if(symbol != null)
					{
						var drawing = symbol.Drawing;
						dc.PushTransform(new TranslateTransform(startingPoint.X - drawing.Bounds.Width / 2 - drawing.Bounds.X, -drawing.Bounds.Height));
						dc.DrawDrawing(drawing);
						dc.Pop();
					}
				}
			}
		}
		#endregion

		#region WellCapDrawing
		/// <summary>
		/// Draws the well cap point symbol of each item, centred on startingPoint.X. When flush is
		/// true the symbol's own YOffset is ignored and the symbol sits at y = 0.
		/// </summary>
		private void DrawWellCap(DrawingContext dc, Point startingPoint, SingleTypeData data, SizedPointSymbols wellCaps, bool flush)
		{
			for (var i = 0; i < data.DepthRelatedData.Count; i++)
			{
				var picklist = data.DepthRelatedData[i].Legend;
				if (!string.IsNullOrWhiteSpace(picklist))
				{
					var symbolName = data.TemplateItem.DataReader.PointVectorReader
						.GetSymbolAssociatedWithPicklist(picklist, SymbolType.Point);
					SizedPointSymbol symbol = string.IsNullOrWhiteSpace(symbolName) ? null : wellCaps.GetSizedSymbol(symbolName);
					if(symbol != null)
					{
						var drawing = symbol.Drawing;
						var yOffset = flush ? 0 : symbol.YOffset;
						dc.PushTransform(new TranslateTransform(startingPoint.X - drawing.Bounds.Width / 2 - drawing.Bounds.X, yOffset));
						dc.DrawDrawing(drawing);
						dc.Pop();
					}
				}
			}
		}
		#endregion

		#region GroundToBaseHorizontalDisplacementColumnDrawing
		/// <summary>
		/// Splits the width into count + 1 slots and places item i at (i + 1) slots. For example, a
		/// width of 90 with two items gives slots of 30 and bars at x 30 and 60. Each unfinished
		/// item gets a white 8-unit bar from the top down to its base, with its inner columns drawn
		/// inside the bar.
		/// </summary>
		private void DrawGroundToBaseHorizontalDisplacementColumn(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width)
		{
			var length = sortedData.DepthRelatedData.Count;
			var depthIntervalWidth = width / (length + 1);
			var clientPoint = new Point(depthIntervalWidth, 0);
			var drawPoint = new Point(depthIntervalWidth, _logSetup.VerticalMeasureAreaInLocalUnits);
			var limitDepthIntervalClient = _logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();
			var limitDepthIntervalLocal = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
			var previousPageDepthClient = _logSetup.PreviousPageDepthInClientUnits;

			//DRAW GROUND TO BASE
			for (var i = 0; i < sortedData.DepthRelatedData.Count; i++)
			{
				//skip the ones we've already drawn
				if (i >= sortedData.NextToBeUsed)
				{
					var requiresInstall = false;
					var installBase = 0d;
					// The default installation length is 10 local units. When the item's top lies
					// less than 10 units past the page bottom, only the remainder is drawn and the
					// item counts as finished, so a remainder of 3 gives a length of 7.
					var installLength = 10.0;
					var finished = true;
					// Items that start at or above the previous page boundary keep requiresInstall
					// false and finished true, so they need no installation symbol.
					if (sortedData.DepthRelatedData[i].TopDepth > previousPageDepthClient)
					{
						requiresInstall = true;
						finished = false;
						if (sortedData.DepthRelatedData[i].TopDepth <= limitDepthIntervalClient)
						{
							drawPoint.Y = _logSetup.VerticalScale.MetersToLocalUnits(sortedData.DepthRelatedData[i].TopDepth - _logSetup.PreviousPageDepthInClientUnits);
							finished = true;
						}
						else
						{
							drawPoint.Y = limitDepthIntervalLocal;
							var remainingLength = _logSetup.VerticalScale.MetersToLocalUnits(sortedData.DepthRelatedData[i].TopDepth - limitDepthIntervalClient);
							if (remainingLength < 10)
							{
								installLength = 10 - remainingLength;
								finished = true;
							}
						}
						installBase = drawPoint.Y;
					}

					//draw the inner element if necessary
					if (sortedData.InnerSingleTypeData != null && sortedData.InnerSingleTypeData.ContainsKey(sortedData.DepthRelatedData[i]))
					{
						foreach (var inner in sortedData.InnerSingleTypeData[sortedData.DepthRelatedData[i]])
						{
							// Cover and cap symbols are left out so that they do not deepen the
							// bar.
							if (inner.TemplateItem.PresentationType == PresentationType.CoverSymbol
								|| inner.TemplateItem.PresentationType == PresentationType.CapSymbol)
								continue;
							installBase = Math.Max(FindDeepestPosition(inner), installBase);
						}
					}
					bool useFull = true;
					// clientPoint.Y stays 0, so the bar is drawn only when something reaches below
					// the page top.
					if (installBase > clientPoint.Y)
					{
						dc.DrawRectangle(Brushes.White, null, new Rect(clientPoint.X - 4, clientPoint.Y, 8, installBase - clientPoint.Y));
						if (sortedData.InnerSingleTypeData != null && sortedData.InnerSingleTypeData.ContainsKey(sortedData.DepthRelatedData[i]))
						{
							foreach (var inner in sortedData.InnerSingleTypeData[sortedData.DepthRelatedData[i]])
							{
								// Each inner column is shifted so that its 8-unit image lies
								// exactly on the bar.
								dc.PushTransform(new TranslateTransform(clientPoint.X - 4, 0));
								DrawImageColumn(dc, inner, cell, 8, 0);
								dc.Pop();
								// If any inner column still has items left, the whole item is kept
								// for the next page.
								if (inner.NextToBeUsed < inner.Max)
								{
									useFull = false;
								}
							}
						}
						//as we've just drawn this down to the top
						if (requiresInstall)
						{
							DrawInstallation(dc, clientPoint, drawPoint, finished, installLength);
						}
					}
					if (finished && useFull)
					{
						sortedData.NextToBeUsed = i + 1;
					}
				}
				// X advances for skipped items too, so each bar keeps the same slot on every page.
				clientPoint.X += depthIntervalWidth;
				drawPoint.X += depthIntervalWidth;
			}
			
		}
		#endregion

		#region WaterStrikeColumn

		private void DrawWaterStrikeColumn(DrawingContext dc, SingleTypeData sortedData, double width, double padding)
		{
			//close to legacy code
			var halfWidth = INSTALLATIONS_END_BIT;
			// The default half-width and height are replaced by the rounded bounds of the filled
			// symbol when that symbol exists.
			var height = INSTALLATIONS_END_BIT;
			var item = (sortedData.TemplateItem) as TemplateLinearPointSymbolItem;
			var userDefinedSize = (item.Style.Scale != null && item.Style.Scale.IsValid()) || item.Style.DesiredWidth.HasValue;
			// Padding is removed only when both sides fit inside the width.
			var intervalItemWidth = 2 * padding < width ? width - (2 * padding) : width;
			var pointSizings = new SizedPointSymbols(item.DataReader.PointVectorReader, item.Style, _widthOnePrecentInLocalUnits, intervalItemWidth);
			SizedPointSymbol filledSymbol = pointSizings.GetSizedSymbol("Water Strike Filled");
			SizedPointSymbol unfilledSymbol = pointSizings.GetSizedSymbol("Water Strike");
			if (filledSymbol != null)
			{
				halfWidth = (int)System.Math.Round(filledSymbol.Drawing.Bounds.Width / 2);
				height = (int)System.Math.Round(filledSymbol.Drawing.Bounds.Height);
			}
			// When the symbol plus its initial offset will not fit inside the padded width, the
			// half-width is shrunk and the height scaled with it. The height is multiplied before
			// the division, so it keeps the ratio of the adjusted to the original half-width.
			if (width < (2 * halfWidth + (halfWidth * WATERSTRIKE_INITIAL_OFFSET)) + (2 * padding) && 2 * padding < width)
			{
				var size = width / 2 - 2 * padding;
				var adjustedHalfWidth = Math.Max((int)System.Math.Floor(size - size * WATERSTRIKE_INITIAL_OFFSET), 1);
				height = (height * adjustedHalfWidth / halfWidth);
				halfWidth = adjustedHalfWidth;
			}
			var notDrawn = false;
			var drawToBottom = false;
			var clientInterval = _logSetup.PreviousPageDepthInClientUnits;
			var localDepthInterval = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
			var toDepth = localDepthInterval;
			var fromDepth = 0d;
			var count = sortedData.DepthRelatedData.Count;
			IRangeDataItem data = null;
			// fromDepth is a running maximum across strikes, while toDepth is reset to the page
			// bottom for each strike and shortened to the strike's base when the base lies on the
			// page.
			for (var i = 0; i < sortedData.DepthRelatedData.Count; i++)
			{
				toDepth = localDepthInterval;
				notDrawn = false;
				drawToBottom = false;
				data = sortedData.DepthRelatedData[i];
				//no height for water strikes so use the top value if possible
				var localDepth = data.TopDepth;
				var baseDepth = data.BaseDepth;
				// The symbols are fetched again on each pass because a swap on an earlier strike
				// may have exchanged them.
				filledSymbol = pointSizings.GetSizedSymbol("Water Strike Filled");
				unfilledSymbol = pointSizings.GetSizedSymbol("Water Strike");
				//switch base and top depth if base is greater than top
				if (localDepth > baseDepth)
				{
					localDepth = data.BaseDepth;
					baseDepth = data.TopDepth;
					filledSymbol = pointSizings.GetSizedSymbol("Water Strike");
					unfilledSymbol = pointSizings.GetSizedSymbol("Water Strike Filled");
				}
				//if the item is past the current page then we stop
				if (localDepth > _logSetup.CurrentPageDepthInClientUnits)
					break;

				var clientDepth = _logSetup.VerticalScale.MetersToLocalUnits(localDepth - clientInterval);

				//only increase the fromDepth if the new clientDepth is greater than this
				//used because the water strikes may not be in precident order in the file
				if (fromDepth <= clientDepth)
				{
					fromDepth = clientDepth;
					notDrawn = true;
					// A strike at the exact top of a continuation page is flagged as not new on
					// this page.
					if(clientDepth == 0 && clientInterval > 0)
					{
						notDrawn = false;
					}
				}
				//shorten the toDepth to ensure it is on the page
				if (toDepth >= _logSetup.VerticalScale.MetersToLocalUnits(baseDepth - clientInterval))
				{
					toDepth = _logSetup.VerticalScale.MetersToLocalUnits(baseDepth - clientInterval);
					drawToBottom = true;
				}
				// Without a filled symbol the index counts down from the end and no alignment is
				// passed. Otherwise the loop index and the style's alignment are used.
				if (filledSymbol == null)
				{
					DrawWaterStrike(dc, fromDepth, toDepth, width, notDrawn, drawToBottom, halfWidth, height, padding
					, count - i - 1, filledSymbol, unfilledSymbol);
				}
				else
				{
					DrawWaterStrike(dc, fromDepth, toDepth, width, notDrawn, drawToBottom, halfWidth, height, padding
					, i, filledSymbol, unfilledSymbol, item.Style.HorizontalAlignment);
				}
				// The cursor moves only for strikes whose base lies on this page, and it never
				// moves backward.
				if (drawToBottom && sortedData.NextToBeUsed <= i)
				{
					sortedData.NextToBeUsed = i + 1;
				}

			}
		}

		#endregion WaterStrikeColumn

		#region GraphLinear

		/// <summary>
		/// Draws a polyline graph clipped to the column width and measure height, but only while
		/// unplotted data remain. For example, a width of 200 on a scale from 50 to 0 gives an
		/// xRatio of -4. The shift of -50 × -4 = 200 then puts 50 at x 0 and 0 at x 200.
		/// </summary>
		private void DrawGraph(DrawingContext dc, SingleTypeData sortedData, double width, decimal? gapOverride)
		{
			if (sortedData.Max > 0 && sortedData.Max > sortedData.NextToBeUsed)
			{
				double currentInterval = _logSetup.PreviousPageDepthInClientUnits;
				var item = (sortedData.TemplateItem) as TemplateGraphLinearItem;
				var start = item.FixedScale.GetScale().Values[0];
				var finish = item.FixedScale.GetScale().Values.Last();
				// The span of the scale. When the ends have opposite signs it is the sum of their
				// sizes, so -10 to 30 gives 40. With the same sign it is their difference. xRatio
				// is the local units per scale unit, made negative when the axis runs backwards.
				var length = Math.Sign(finish) == Math.Sign(start) ? Math.Abs(finish - start) : Math.Abs(finish) + Math.Abs(start);
				var xRatio = width / length;
				//need to plot backwards then
				if (finish < start)
				{
					xRatio *= -1;
				}
				var pen = (item.Legend as FixedLegendLine).Line.Pen;
				var clip = new RectangleGeometry(new Rect(new Point(0, 0), new Point(width, _logSetup.VerticalMeasureAreaInLocalUnits)));
				dc.PushClip(clip);

				// A gap of 0 gives one continuous line. Any other gap lets the helpers split the
				// data into several lines.
				var gap = gapOverride.HasValue ? gapOverride.Value : item.VerticalBreak;
				var lines = new List<PointCollection>();
				var fixedScale = item.FixedScale.GetScale();
				FixedScaleType scaleType = FixedScaleType.Linear;
				if (gap == 0)
				{
					// A scale of neither kind leaves lines empty, so nothing is drawn, but the
					// clip is still pushed and popped.
					if (fixedScale is FixedScale)
					{
						lines.Add(GetPoints(sortedData, xRatio, currentInterval));
					}
					else if (fixedScale is LogarithmicFixedScale)
					{
						scaleType = FixedScaleType.Logarithmic;
						lines.Add(GetPointsLogarithmic(sortedData, currentInterval, width, fixedScale.Metadata));
					}
				}
				else if (fixedScale is FixedScale)
				{
					lines = GetPointsWithGaps(sortedData, xRatio, currentInterval, gap);
				}
				else if (fixedScale is LogarithmicFixedScale)
				{
					scaleType = FixedScaleType.Logarithmic;
					lines = GetPointsWithGapsLogarithmic(sortedData, currentInterval, width, fixedScale.Metadata, gap);
				}
				if (lines.Count > 0)
				{
					var geometry = new PathGeometry();
					foreach (var line in lines)
					{
						// A line with fewer than two points cannot form a segment and is skipped.
						if (line.Count > 1)
						{
							var figure = new PathFigure();
							figure.StartPoint = line[0];
							figure.Segments.Add(new PolyLineSegment(line, true));
							figure.Freeze();
							geometry.Figures.Add(figure);
						}
					}
					bool pop = false;
					if (scaleType == FixedScaleType.Linear)
					{
						// Linear points are in scale units times xRatio, so shifting by
						// -start*xRatio puts the start value at x = 0. Logarithmic points are
						// already placed across the width and need no shift.
						dc.PushTransform(new TranslateTransform(-start * xRatio, 0));
						pop = true;
					}
					dc.DrawGeometry(null, pen, geometry);
					if (pop)
						dc.Pop();
				}
				// Pops the clip pushed before plotting; the translation has already been popped.
				dc.Pop();
			}
		}

		#region ConnectorBarGraph
		/// <summary>
		/// Uses the same scale mapping and clip as DrawGraph, but draws each returned point pair as
		/// a separate line segment. The point list stays null for a scale of neither kind, and the
		/// null-conditional count check then skips drawing.
		/// </summary>
		private void DrawConnectorBarGraph(DrawingContext dc, SingleTypeData sortedData, double width)
		{
			if (sortedData.Max > 0 && sortedData.Max > sortedData.NextToBeUsed)
			{
				double currentInterval = _logSetup.PreviousPageDepthInClientUnits;
				var item = (sortedData.TemplateItem) as TemplateConnectorBarItem;
				var start = item.FixedScale.GetScale().Values[0];
				var finish = item.FixedScale.GetScale().Values.Last();
				var length = Math.Sign(finish) == Math.Sign(start) ? Math.Abs(finish - start) : Math.Abs(finish) + Math.Abs(start);
				var xRatio = width / length;
				//need to plot backwards then
				if (finish < start)
				{
					xRatio *= -1;
				}
				var pen = (item.Legend as FixedLegendLine).Line.Pen;
				var clip = new RectangleGeometry(new Rect(new Point(0, 0), new Point(width, _logSetup.VerticalMeasureAreaInLocalUnits)));
				dc.PushClip(clip);

				//we want to control this
				List<Tuple<System.Windows.Point, System.Windows.Point>> points = null;
				var fixedScale = item.FixedScale.GetScale();
				FixedScaleType scaleType = FixedScaleType.Linear;
				if (fixedScale is FixedScale)
				{
					points = GetOnlyVisiblePointsDoubleX(sortedData, xRatio, currentInterval);
				}
				else if (fixedScale is LogarithmicFixedScale)
				{
					scaleType = FixedScaleType.Logarithmic;
					points = GetOnlyVisibleLogarithmicPointsDoubleX(sortedData, currentInterval, width, fixedScale.Metadata);
				}
				if (points?.Count > 0)
				{
					bool pop = false;
					if (scaleType == FixedScaleType.Linear)
					{
						dc.PushTransform(new TranslateTransform(-start * xRatio, 0));
						pop = true;
					}
					foreach(var point in points)
					{
						dc.DrawLine(pen, point.Item1, point.Item2);
					}
					if (pop)
						dc.Pop();
				}
				dc.Pop();
			}
		}
		#endregion

		#endregion GraphLinear
	}
}
