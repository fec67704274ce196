/*
 * Renders the depth-related contents of text, line and symbol log columns for one page, each
 * column clipped to its width and the page's measure-area height. The drawing routines walk a
 * SingleTypeData list from NextToBeUsed up to Max. They convert client-unit depths into local
 * drawing units relative to PreviousPageDepthInClientUnits and treat items starting below
 * CurrentPageDepthInClientUnits as belonging to a later page. They move NextToBeUsed past the
 * items they are done with, so the next page resumes where this one stopped. Text wrapped at the
 * page bottom keeps its character offset in NextStageToBeUsed. Angled lines and linear symbols
 * that run past the bottom keep their index and are drawn again on the next page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using System.Windows.Media.Effects;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Model;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
	public abstract partial class BasePageElement : FrameworkElement
	{
        /// <summary>
        /// Draws the text inner column depth related items.
        /// </summary>
        /// <param name="textWidth">Width of the text.</param>
        /// <returns>true if a new page is required</returns>
        private bool DrawTextColumnDescriptionInnerItems(DrawingContext dc, SingleTypeData sortedData, int i, TextStyle parentTextStyle, double textWidth, TextAlignment horizontalTextAlignment, double horizontalPadding, double xTop, double xBottom, double width, bool canAddText, bool repeatRecordOnNewPage, ref double textDepth)
        {
	        // Set when an inner item starts below this page or its text overflows the measure
	        // area; it is the method's return value.
	        bool new_page_required = false;
	        // The parent range whose interval, top inclusive and base exclusive, decides which
	        // inner items are drawn in this call.
	        var rangeData = sortedData.DepthRelatedData[i];
	        TextStyle textStyle = parentTextStyle;
	        // Shared fallback used for both the top and base leader lines when an item has no line
	        // styles of its own.
	        LogStructure.TemplateItemStyles.LineOptions halfLineOptions = new LogStructure.TemplateItemStyles.LineOptions(_halfBlackPen, 0.5);

            // Clips to the column width and measure-area height so wrapped text and leader lines
            // stay inside this column; the Pop at the end removes it.
            dc.PushClip(new RectangleGeometry(new Rect(new Point(0, 0), new Point(width, _logSetup.VerticalMeasureAreaInLocalUnits))));

            // draw text
            foreach (SingleTypeData data in sortedData.InnerSingleTypeData[sortedData.DepthRelatedData[i]])
            {
                // Skips inner lists that are empty or were already fully consumed on earlier
                // pages.
                if (data.Max <= 0 || data.NextToBeUsed >= data.Max)
                {
                    continue;
                }
                // A list's own presentation overrides style, padding, alignment and wrap width;
                // without one, the values set by the previous list or the caller stay in effect.
                if (data.TextPresentation != null)
                {
                    // A cell font size of 0 means the list keeps the parent's text style.
                    if (data.TextPresentation.CellFontSize == 0) 
                    {
                        textStyle = parentTextStyle;
                    }
                    else
                    {
                        textStyle = new TextStyle(data.TextPresentation, _textHeightOnePrecentInLocalUnits);
                    }
                    horizontalPadding = data.TextPresentation.HorizontalTextPadding * _widthOnePrecentInLocalUnits;
                    horizontalTextAlignment = data.TextPresentation.HorizontalTextAlignment;
                    // Padding applies on both sides, e.g. width 100 with padding 5 wraps text at
                    // 90.
                    textWidth = width - 2 * horizontalPadding;
                }
                // Resumes at the first item not yet fully drawn; items drawn completely earlier
                // have moved NextToBeUsed past themselves.
                for (int x = data.NextToBeUsed; x < data.Max; x++)
                {
                    DepthRelatedItem innerRangeData = data.DepthRelatedData[x];

                    // Only items whose top lies inside the parent range are drawn together with
                    // it.
                    if (innerRangeData.TopDepth < rangeData.TopDepth || innerRangeData.TopDepth >= rangeData.BaseDepth)
                    {
                        continue;
                    }

                    // An item starting below the page bottom is not drawn now but forces a new
                    // page; the loop still visits the items after it.
                    if (innerRangeData.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                    {
                        new_page_required = true;
                        continue;
                    }

                    bool textAppended = false;
                    // The item's string form is the drawn text; GetText receives
                    // NextStageToBeUsed, the character offset that is non-zero when earlier text
                    // of this list was wrapped off a previous page.
                    string notation = innerRangeData.ToString();
                    StyledFormattedText textAttemptValue = GetText(ref notation, textStyle, data.NextStageToBeUsed);
                    FormattedText formattedText = textAttemptValue.FormattedText;
                    formattedText.MaxTextWidth = textWidth;
                    formattedText.TextAlignment = horizontalTextAlignment;
                    // Item top in local units, measured from this page's top depth.
                    double depthInLocalUnits = _logSetup.VerticalScale.MetersToLocalUnits(innerRangeData.TopDepth - _logSetup.PreviousPageDepthInClientUnits);

                    // textDepth is the running y cursor shared by all items in this call and
                    // passed back through ref; text never starts above its item's depth but can be
                    // pushed lower by earlier text.
                    if (textDepth < depthInLocalUnits)
                    {
                        textDepth = depthInLocalUnits;
                    }

                    // Once an earlier item has overflowed, the cursor is pinned to the area
                    // bottom, so only leader lines reaching that edge are drawn.
                    if (!canAddText)
                    {
                        textDepth = _logSetup.VerticalMeasureAreaInLocalUnits;
                    }

                    LogStructure.TemplateItemStyles.LineOptions topLineStyle = null;
                    LogStructure.TemplateItemStyles.LineOptions baseLineStyle = null;
                    // Items with explicit line styles use only those, so a missing top or base
                    // style means that line is skipped; items without styles get the half pen for
                    // both.
                    if (innerRangeData.Style != null && innerRangeData.Style.LineStyles != null)
                    {
                        if (innerRangeData.Style.LineStyles.TopLineStyle != null)
                        {
                            topLineStyle = new LogStructure.TemplateItemStyles.LineOptions(innerRangeData.Style.LineStyles.TopLineStyle);
                        }

                        if (innerRangeData.Style.LineStyles.BaseLineStyle != null)
                        {
                            baseLineStyle = new LogStructure.TemplateItemStyles.LineOptions(innerRangeData.Style.LineStyles.BaseLineStyle);
                        }
                    }
                    else
                    {
                        //actually we don't want to draw lines to the horizontal edges of the cell to avoid different style of top and bottom lines (in geology column, for example)
                        topLineStyle = halfLineOptions;
                        baseLineStyle = halfLineOptions;
                    }

                    // Top leader path: horizontal from the column edge to xTop at the item depth,
                    // then to xTop at the text cursor, then a tail of LineLength times the free
                    // width, e.g. width 100, xTop 10 and length 0.5 end the tail at x 45.
                    Point topOfLineOne = new Point(0, depthInLocalUnits);
                    Point topOfLineTwo = new Point(xTop, depthInLocalUnits);
                    Point bottomOfLineOne = new Point(xTop, textDepth);
                    Point bottomOfLineOneFinal = new Point((width - xTop) * (topLineStyle == null ? 0.5 : topLineStyle.LineLength), textDepth);//if null - draw half of line :to center
                    Point bottomOfLineTwoFinal = new Point((width - xTop) * (baseLineStyle == null ? 0.5 : baseLineStyle.LineLength), textDepth);
                    
                    // Right-aligned items mirror the start and corner points onto the right edge;
                    // the tail end points keep their computed X.
                    if (data.TemplateItem.DrawingAlignment == DrawingAlignment.Right)
                    {
                        topOfLineOne.X = width;
                        topOfLineTwo.X = width - xTop;
                        bottomOfLineOne.X = width - xTop;
                    }

                    bool drawTopLine = false;
                    // Evaluated before any wrapping below, so the top leader is drawn only where
                    // this list's text starts fresh, not on a page where a wrapped remainder
                    // continues.
                    bool allowTopLine = data.NextStageToBeUsed == 0;

                    if (canAddText)
                    {
                        //if it fits on the rest of the page we'll just add it
                        if (textDepth + formattedText.Height < _logSetup.VerticalMeasureAreaInLocalUnits)
                        {
                            // The whole text fits above the area bottom: draw it, move the cursor
                            // below it and mark the item consumed so later pages skip it.
                            dc.DrawText(formattedText, new Point(horizontalPadding, textDepth));
                            textDepth = textDepth + formattedText.Height;
                            textAppended = true;
                            data.NextToBeUsed = x + 1;
                            drawTopLine = true;
                        }
                        else
                        {//too wide, requires wrap
                         //if it fits the screen, add the text and lines together...
                         //if textDepth has passed and column not finished and new word still doesn't fit
                         //make a new page and start there

                            if (textDepth < _logSetup.VerticalMeasureAreaInLocalUnits)
                            {
                                //try wrapping so that the same items stays in the line under the current one
                                formattedText = GetIndexOfTheFinalFittingCharacter(
                                    textAttemptValue,
                                    textWidth,
                                    _logSetup.VerticalMeasureAreaInLocalUnits - textDepth,
                                    horizontalTextAlignment);

                                // The returned text is only the part that fits in the remaining
                                // height; its length advances the offset so the next page
                                // continues with the rest, while NextToBeUsed still points at this
                                // item.
                                data.NextStageToBeUsed += formattedText.Text.Length;
                                dc.DrawText(formattedText, new Point(horizontalPadding, textDepth));
                                // The page is treated as full after the partial text.
                                textDepth = _logSetup.VerticalMeasureAreaInLocalUnits;
                                if (formattedText.Text.Length > 0) 
                                {
                                    drawTopLine = true;
                                }
                            }
                            
                            if (repeatRecordOnNewPage) //the tempalte just repeats the same record untill reaching the end
                            {
                                // With repeatRecordOnNewPage the offset returns to 0 so the whole
                                // record is drawn again on the next page, except in a combined
                                // template whose current section is neither Last nor None.
                                if (_logSetup.IsCombinedTemplate == false || _logSetup.CombinedLogSection == CombinedLogSection.Last || _logSetup.CombinedLogSection == CombinedLogSection.None)
                                {
                                    data.NextStageToBeUsed = 0;
                                }
                            }

                            canAddText = false;//Once the depth bar is full don't add any more information
                            
                            new_page_required = true;//hit bottom, end of Section
                        }
                    }
                    
                    // The corner horizontal and the vertical leg are drawn even when no text
                    // fitted; the tail at the cursor only when text was drawn.
                    if (topLineStyle != null && allowTopLine)
                    {
                        if (drawTopLine)//dont draw line, when text is wrapped across the page
                        {
                            dc.DrawLine(topLineStyle.Pen, bottomOfLineOne, bottomOfLineOneFinal);
                        }
                        else 
                        {
                            // Without a tail the leg is stretched to the current cursor, which
                            // after an overflow is the area bottom.
                            bottomOfLineOne.Y = textDepth;
                            bottomOfLineOneFinal.Y = textDepth;
                        }
                        dc.DrawLine(topLineStyle.Pen, topOfLineOne, topOfLineTwo);
                        dc.DrawLine(topLineStyle.Pen, topOfLineTwo, bottomOfLineOne);
                    }

                    if (baseLineStyle != null)
                    {// Draw base lines   add widths/2
                        // Items that are not RangeDataItem use their top as base, so their base
                        // leader starts at the item depth.
                        var val = data.DepthRelatedData[x] as RangeDataItem;
                        double itemBaseDepth = (val == null) ? innerRangeData.TopDepth : val.BaseDepth;
                        double baseOfLineOne = _logSetup.VerticalScale.MetersToLocalUnits(itemBaseDepth - _logSetup.PreviousPageDepthInClientUnits);
                        // The base leader is drawn when the item's base lies above the area bottom
                        // or when its text was drawn on this page.
                        if (baseOfLineOne < _logSetup.VerticalMeasureAreaInLocalUnits || textAppended)
                        {
                            // Base leader path: horizontal from the edge to xBottom at the base
                            // depth, then to the text cursor below the drawn text, then a tail
                            // whose length uses the base style's LineLength.
                            Point baseOfLineTwo = new Point(xBottom, baseOfLineOne);
                            bottomOfLineOne = new Point(xBottom, textDepth);
                            topOfLineOne.Y = baseOfLineOne;

                            if (data.TemplateItem.DrawingAlignment == DrawingAlignment.Right)
                            {
                                topOfLineOne.X = width;
                                bottomOfLineOne.X = width - xBottom;
                                baseOfLineTwo.X = width - xBottom;
                            }
                            bottomOfLineTwoFinal.Y = textDepth;

                            //Draw right angled line similiar to the top one
                            dc.DrawLine(baseLineStyle.Pen, topOfLineOne, baseOfLineTwo);
                            dc.DrawLine(baseLineStyle.Pen, baseOfLineTwo, bottomOfLineOne);
                            dc.DrawLine(baseLineStyle.Pen, bottomOfLineOne, bottomOfLineTwoFinal);
                        }
                    }
                }
            }

            // Removes the clip pushed at the start; the loop itself pushes nothing, so the stack
            // is balanced.
            dc.Pop();
            return new_page_required;
        }

		/// <summary>
		/// Draws the line column depth related items.
		/// </summary>
		/// <param name="sortedData">The sorted data.</param>
		private void DrawLineColumn(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width)
		{
			//check it is worth trying to go at this, and not exceeding dataset
			if (sortedData.Max <= 0 || sortedData.Max <= sortedData.NextToBeUsed)
			{
				// Nothing is left to draw for this list.
				return;
			}

			// Only angle and horizontal line template items are drawn; any other template type
			// leaves the list and its NextToBeUsed untouched.
			Pen linePen;
			// work out if line is angled, create accordingly
			if (sortedData.TemplateItem is LogStructure.TemplateItems.TemplateLineByAngleItem)
			{
				linePen = (sortedData.TemplateItem as LogStructure.TemplateItems.TemplateLineByAngleItem).Pen.Pen;

				DrawLinesBasedOnAngle(dc, sortedData, width, linePen);
			}
			else if (sortedData.TemplateItem is LogStructure.TemplateItems.TemplateHorizontalLineItem)
			{
				var lineColumn = (sortedData.TemplateItem as LogStructure.TemplateItems.TemplateHorizontalLineItem);
				linePen = lineColumn.Pen.Pen;
				//must be straight
				// make it relative to current page.

				DrawHorizontalLines(dc, sortedData, width, linePen);
			}
		}

		/// <summary>
		/// Draws one horizontal line per item at its top depth, consuming each item it draws.
		/// </summary>
		private void DrawHorizontalLines(DrawingContext dc, SingleTypeData sortedData, double width, Pen pen)
		{
			Point finalPoint = new Point(width, 0);

			double depth;
			for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
			{
				Pen penToUse = pen;
				depth = sortedData.DepthRelatedData[i].TopDepth;

				// Items are taken in order, so the first one below the page bottom ends the pass
				// and it and all later ones wait for the next page.
				if (depth > _logSetup.CurrentPageDepthInClientUnits)
				{
					break;
				}

				// Converts to local units relative to the page top, e.g. an item 2 below the
				// previous page depth sits at MetersToLocalUnits(2).
				depth = _logSetup.VerticalScale.MetersToLocalUnits(depth - _logSetup.PreviousPageDepthInClientUnits);

				// A named boundary can replace the column pen with its geology line style.
				penToUse = GetBoundaryPen(sortedData, sortedData.DepthRelatedData[i].Boundary, penToUse);

				// The line runs from ZERO_POINT to (width, 0) inside a transform shifted down to
				// the item depth.
				dc.PushTransform(new TranslateTransform(0, depth));
				dc.DrawLine(penToUse, ZERO_POINT, finalPoint);
				dc.Pop();
				sortedData.NextToBeUsed++;
			}
        }

		/// <summary>
		/// Returns the GeologyLineStyles entry's pen keyed by boundary, or defaultPen when boundary
		/// is null, empty or not a key; a key present with a null value yields a null pen.
		/// </summary>
		private System.Windows.Media.Pen GetBoundaryPen(SingleTypeData sortedData, string boundary, System.Windows.Media.Pen defaultPen)
		{
			var penToUse = defaultPen;
			if (!string.IsNullOrEmpty(boundary))
			{
				if (sortedData.TemplateItem.DataReader.BoundaryLineReader.GeologyLineStyles.ContainsKey(boundary))
					penToUse = sortedData.TemplateItem.DataReader.BoundaryLineReader.GeologyLineStyles[boundary]?.Pen;
			}
			return penToUse;
		}

		/// <summary>
		/// Draws one straight line per range item, its angle in degrees parsed from Legend, sloping
		/// down from the item top across the column and continuing over page bottoms.
		/// </summary>
		private void DrawLinesBasedOnAngle(DrawingContext dc, SingleTypeData sortedData, double width, Pen pen)
		{
			// Cleared by the first line that does not end on this page and never set again, so
			// that item and every later one in this pass keep their index for the next page.
			bool shouldContinue = true;
			double topDepth;
			double range;
			double availableSpace;
			for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
			{
				IRangeDataItem lineByAngleItemData = sortedData.DepthRelatedData[i];

				// Only items with non-negative thickness that reach below this page's top are
				// drawn; the others are still consumed at the end of the loop.
				if (lineByAngleItemData != null 
					&& lineByAngleItemData.BaseDepth >= lineByAngleItemData.TopDepth 
					&& lineByAngleItemData.BaseDepth > _logSetup.PreviousPageDepthInClientUnits)
				{
					if (lineByAngleItemData.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
					{
						break;
					}
					//set start / range
					bool loopToNextPage = lineByAngleItemData.TopDepth < _logSetup.PreviousPageDepthInClientUnits;
					// An item begun on an earlier page is drawn from the page top, 0; range is the
					// part of its interval from that start, and availableSpace the height left to
					// the area bottom.
					topDepth = loopToNextPage 
						? 0 
						: _logSetup.VerticalScale.MetersToLocalUnits(lineByAngleItemData.TopDepth - _logSetup.PreviousPageDepthInClientUnits);
					range = _logSetup.VerticalScale.MetersToLocalUnits(lineByAngleItemData.BaseDepth 
																	   - _logSetup.PreviousPageDepthInClientUnits) - topDepth;
					availableSpace = _logSetup.VerticalMeasureAreaInLocalUnits - topDepth;
					// get angle
					double degrees = 0;
					// Legend must parse as a number from 0 to 180; anything else is logged and the
					// item is consumed without drawing.
					if (!string.IsNullOrEmpty(lineByAngleItemData.Legend) && double.TryParse(lineByAngleItemData.Legend, out degrees))
					{
						// Error Message if Angle is not defined correctly.
						if (degrees > 180 || degrees < 0)
						{
							Log.Information("[Log Template] Horizontal line by angle: degree is invalid, must be from 0 to 180 inclusive. Angle set: {0}", degrees);
						}
						else
						{
							bool success = true;
							// in range 0,180
							if (((degrees >= 0) && (degrees < 90)) || (degrees == 180))
							{
								// 180 degrees is handled like 0, a horizontal line drawn left to
								// right.
								if (degrees == 180)
								{
									degrees = 0;
								}
								double angleInRadians = (Math.PI / 180.0) * degrees;
								if (loopToNextPage)
								{
									// How far above this page the item began, in local units;
									// GetAdjacentForUnfinishedItem turns it into the x the line
									// had reached, and if that is already the full width nothing
									// is drawn.
									double pageBoundary = _logSetup.VerticalScale.MetersToLocalUnits(_logSetup.PreviousPageDepthInClientUnits - lineByAngleItemData.TopDepth);
									double adjacent = GetAdjacentForUnfinishedItem(angleInRadians, pen, width, pageBoundary);
									// At 0 degrees the adjacent is always the width, so a
									// horizontal line is not repeated on continuation pages.
									if (adjacent < width)
									{
										success = DrawLineAtAngle(dc, width, pen, topDepth, range, availableSpace, angleInRadians, adjacent);
									}
								}
								else
								{
									success = DrawLineAtAngle(dc, width, pen, topDepth, range, availableSpace, angleInRadians, 0);
								}
							}
							// if angle is 90
							else if (degrees == 90 && range > 0)
							{
								if (range > 0)
								{
									// A vertical line at mid-column; it counts as finished only
									// when the whole range fits above the area bottom, otherwise
									// it stops at the bottom and is resumed on the next page.
									success = range < availableSpace;
									dc.PushTransform(new TranslateTransform(width / 2, topDepth));
									dc.DrawLine(pen, ZERO_POINT, new Point(0, success ? range : availableSpace));
									dc.Pop();
								}
							}
							else
							{
								// else it must actually be -0 to -90..
								// So actually 180 - value;
								double angleInRadians = (Math.PI / 180.0) * (180 - degrees);
								// Angles above 90 use 180 minus the angle and are drawn from the
								// right edge leftwards, e.g. 120 degrees is drawn as 60 degrees
								// mirrored.
								if (loopToNextPage)
								{
									double pageBoundary = _logSetup.VerticalScale.MetersToLocalUnits(
										_logSetup.PreviousPageDepthInClientUnits - lineByAngleItemData.TopDepth);
									double adjacent = GetAdjacentForUnfinishedItem(angleInRadians, pen, width, pageBoundary);
									if (adjacent < width)
									{
										success = DrawLineAtAngleInverse(dc, width, pen, topDepth, range, availableSpace, angleInRadians, adjacent);
									}
								}
								else
								{
									success = DrawLineAtAngleInverse(dc, width, pen, topDepth, range, availableSpace, angleInRadians, 0);
								}
							}

							if (!success)
							{
								shouldContinue = false;
							}
						}
					}
					else
					{
						Log.Information("[Log Template] Horizontal line by angle: degree is invalid, must be from 0 to 180 inclusive. Angle set: {0}", lineByAngleItemData.Legend);
					}
				}

				// Invalid and finished items are consumed; a line cut at the bottom keeps its
				// index, as does every item after it in this pass.
				if (shouldContinue)
				{
					sortedData.NextToBeUsed++;
				}
			}
		}


		/// <summary>
		/// Draws from (finishedAtWidth, topDepth) down and right over the remaining width; returns
		/// false when the line was cut at the area bottom.
		/// </summary>
		private bool DrawLineAtAngle(DrawingContext dc, double width, Pen pen, double topDepth, double range, double availableSpace, double angleInRadians, double finishedAtWidth)
		{
			bool finished;
			double adjacent = 0;
			double opposite = 0;
			dc.PushTransform(new TranslateTransform(finishedAtWidth, topDepth));
			GetOppositeAndAdjacent(angleInRadians, pen, width - finishedAtWidth, range, availableSpace, out adjacent, out opposite, out finished);
			dc.DrawLine(pen, ZERO_POINT, new Point(adjacent, opposite));
			dc.Pop();
			return finished;
		}

		/// <summary>
		/// Mirror of DrawLineAtAngle: starts finishedAtWidth in from the right edge and negates the
		/// horizontal extent to draw down and left.
		/// </summary>
		private bool DrawLineAtAngleInverse(DrawingContext dc, double width, Pen pen, double topDepth, double range, double availableSpace, double angleInRadians, double finishedAtWidth)
		{
			bool finished;
			double adjacent = 0;
			double opposite = 0;
			dc.PushTransform(new TranslateTransform(width - finishedAtWidth, topDepth));
			GetOppositeAndAdjacent(angleInRadians, pen, width - finishedAtWidth, range, availableSpace, out adjacent, out opposite, out finished);
			dc.DrawLine(pen, ZERO_POINT, new Point(-adjacent, opposite));
			dc.Pop();
			return finished;
		}

		/// <summary>
		/// Ends the line at full width first, shortens it to the item's range if it would drop
		/// further, then to the available space, which marks it unfinished; for 30 degrees and
		/// width 100 the drop is 57.7, range 40 gives adjacent 69.3 and opposite 40, and
		/// availableSpace 20 then gives 34.6 and 20 with finished false.
		/// </summary>
		private void GetOppositeAndAdjacent(double angleInRadians, Pen pen, double width, double range, double availableSpace, out double adjacent, out double opposite, out bool finished)
		{
			finished = true;
			var tan = Math.Tan(angleInRadians);
			adjacent = width;
			opposite = width * tan;

			//always start at the top of this section.
			//clip to remaining depth range of the page
			if (range < opposite)
			{
				// if the drawing is finished on this page we come here
				// recalculate and reDraw - oddly easier
				adjacent = range / tan;
				opposite = range;
			}

			// now handle page/area clipping

			if (opposite > availableSpace)
			{
				adjacent = availableSpace / tan;
				opposite = availableSpace;
				finished = false;
			}
		}

		/// <summary>
		/// Horizontal distance a line at this angle has covered after dropping range, capped at
		/// width; with 30 degrees, width 100 and range 20 it is 34.6, so the next page continues
		/// from x 34.6 over the remaining 65.4.
		/// </summary>
		private double GetAdjacentForUnfinishedItem(double angleInRadians, Pen pen, double width, double range)
		{
			var tan = Math.Tan(angleInRadians);
			double adjacentX = width;
			double opposite = width * tan;
			if (range < opposite)
			{
				// if the drawing is finished on this page we come here
				// recalculate and reDraw - oddly easier
				adjacentX = range / tan;
			}

			return adjacentX;
		}

		/// <summary>
		/// Draws the symbol column depth related items.
		/// </summary>
		/// <param name="sortedData">The sorted data.</param>
		private void DrawSymbolColumn(DrawingContext dc, SingleTypeData sortedData, double width)
		{
			// Dispatch is on the exact runtime type name, so a derived template type with another
			// name falls to the default branch.
			switch (sortedData.TemplateItem.GetType().Name)
			{
				case "TemplatePointSymbolItem":
					DrawPointSymbolColumn(dc, sortedData, sortedData.TemplateItem as TemplatePointSymbolItem, width);
					break;

				case "TemplateLinearPointSymbolItem":
					var templatePointSymbolItem = sortedData.TemplateItem as TemplateLinearPointSymbolItem;
					// Stretch draws one drawing built for the item height, TileY and TileXY repeat
					// the symbol, and any other mode centres one symbol in the item.
					switch (templatePointSymbolItem.Mode)
					{
						case SymbolMode.Stretch:
							DrawStretchPointSymbolColumn(dc, sortedData, templatePointSymbolItem, width);
							break;
						case SymbolMode.TileY:
						case SymbolMode.TileXY:
							DrawTilePointSymbolColumn(dc, sortedData, templatePointSymbolItem, width);
							break;
						default:
							DrawCentredPointSymbolColumn(dc, sortedData, templatePointSymbolItem, width);
							break;
					}
					break;

				default:
					{
						// Unknown types draw nothing; NextToBeUsed is moved up to Max so the list
						// counts as finished.
						for (int x = sortedData.NextToBeUsed; x < sortedData.Max; x++)
						{
							sortedData.NextToBeUsed++;
						}
						break;
					}
			}
		}

		/// <summary>
		/// Draws the stretch point symbol column.
		/// </summary>
		/// <param name="sortedData">The sorted data.</param>
		/// <param name="templateListItem">The linear point symbol template item.</param>
		private void DrawStretchPointSymbolColumn(DrawingContext dc, SingleTypeData sortedData, TemplateLinearPointSymbolItem templateListItem, double width)
		{
			_logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
			_logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();//from 0 - Range

			// Page top depth in client units; depths are converted relative to it, so an item
			// begun on an earlier page gets a negative local top.
			double CurrentPageDepthInClientUnitsTop = _logSetup.PreviousPageDepthInClientUnits; //last bit of page...

			// Resolves Legend values to symbols sized for this column width.
			var symbolListItem = new SizedPointSymbols(
				templateListItem.DataReader.PointVectorReader,
				templateListItem.Style,
				_widthOnePrecentInLocalUnits,
				width);

			dc.PushClip(new RectangleGeometry(new Rect(new Point(0, 0), new Point(width, _logSetup.VerticalMeasureAreaInLocalUnits))));

			RangeDataItem currentItem = null;
			for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
			{
				currentItem = sortedData.DepthRelatedData[i] as RangeDataItem;

				// Entries that are not range items are consumed without drawing.
				if (currentItem == null)
				{
					sortedData.NextToBeUsed = i + 1;
					continue;
				}

				double topDepth = _logSetup.VerticalScale.MetersToLocalUnits(currentItem.TopDepth - CurrentPageDepthInClientUnitsTop);
				double baseDepth = _logSetup.VerticalScale.MetersToLocalUnits(currentItem.BaseDepth - CurrentPageDepthInClientUnitsTop);

				//Will not draw in some cases!
				if ((topDepth < baseDepth))
				{
					// Items starting below the page bottom end the pass; ordered data keeps the
					// later ones for the next page.
					if (currentItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
					{
						break;
					}

					// The item ends on this page only if the page bottom reaches its base;
					// otherwise it keeps its index and is drawn again on the next page with a
					// negative top, where the clip shows its lower part.
					bool itemFinished = (_logSetup.CurrentPageDepthInClientUnits >= currentItem.BaseDepth);
					// The full item height, not just the part on this page, so the same height is
					// passed on every page the item spans.
					double availableSpace = baseDepth - topDepth;

					if (currentItem.Legend != null)
					{
						SizedPointSymbol sizedSymbol = symbolListItem.GetSizedSymbol(currentItem.Legend);
						if (sizedSymbol != null)
						{
							DrawingGroup d = SizedPointSymbols.GetStretchedDrawing(sizedSymbol, availableSpace);
							// Adds the absolute top bound of the drawing, so a drawing whose
							// bounds start above its origin has its top edge placed on the item's
							// top; XOffset comes from the sized symbol.
							dc.PushTransform(new TranslateTransform(0 + sizedSymbol.XOffset, topDepth + Math.Abs(d.Bounds.Top)));
							dc.DrawDrawing(d);
							// Borders are drawn inside the same transform so they follow the
							// drawing's bounds.
							DrawBordersForSymbols(dc, templateListItem.Borders, itemFinished, d);
							dc.Pop();
						}
					}

					if (itemFinished)
					{
						sortedData.NextToBeUsed = i + 1;
					}
				}
				else
				{
					// Items with zero or negative height are consumed without drawing.
					sortedData.NextToBeUsed = i + 1;
				}
			}

			dc.Pop();
		}

		/// <summary>
		/// For an item that continues on the next page, AddBorder(3, null) is called on a clone
		/// rather than on the template's borders; the result is drawn around the drawing's bounds.
		/// </summary>
		private void DrawBordersForSymbols(DrawingContext dc, CellBorders cellBorders, bool itemFinished, DrawingGroup drawing)
		{
			if (cellBorders != null && cellBorders.HasBorders)
			{
				var cellBordersToDraw = cellBorders;
				if (!itemFinished)
				{
					cellBordersToDraw = cellBorders.Clone();
					cellBordersToDraw.AddBorder(3, null);
				}
				dc.PushTransform(new TranslateTransform(drawing.Bounds.X, drawing.Bounds.Y));
				DrawBorders(dc, cellBordersToDraw, drawing.Bounds.Width, drawing.Bounds.Height);
				dc.Pop();
			}
		}
		/// <summary>
		/// Same as the DrawingGroup overload but sized to a rectangle at the current origin, so no
		/// extra translation is pushed.
		/// </summary>
		private void DrawBordersForSymbols(DrawingContext dc, CellBorders cellBorders, bool itemFinished, Rect rect)
		{
			if (cellBorders != null && cellBorders.HasBorders)
			{
				var cellBordersToDraw = cellBorders;
				if (!itemFinished)
				{
					cellBordersToDraw = cellBorders.Clone();
					cellBordersToDraw.AddBorder(3, null);
				}
				DrawBorders(dc, cellBordersToDraw, rect.Width, rect.Height);
			}
		}

		/// <summary>
		/// Fills each range item with its symbol repeated at its own size, either as one strip
		/// (TileY) or across the whole column (TileXY).
		/// </summary>
		private void DrawTilePointSymbolColumn(DrawingContext dc, SingleTypeData sortedData, TemplateLinearPointSymbolItem templateListItem, double width)
		{
			_logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
			_logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();//from 0 - Range

			double CurrentPageDepthInClientUnitsTop = _logSetup.PreviousPageDepthInClientUnits; //last bit of page...

			var symbolListItem = new SizedPointSymbols(
				templateListItem.DataReader.PointVectorReader,
				templateListItem.Style,
				_widthOnePrecentInLocalUnits,
				width);

			dc.PushClip(new RectangleGeometry(new Rect(new Point(0, 0), new Point(width, _logSetup.VerticalMeasureAreaInLocalUnits))));

			RangeDataItem currentItem = null;
			for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
			{
				currentItem = sortedData.DepthRelatedData[i] as RangeDataItem;

				if (currentItem == null)
				{
					sortedData.NextToBeUsed = i + 1;
					continue;
				}

				double topDepth = _logSetup.VerticalScale.MetersToLocalUnits(currentItem.TopDepth - CurrentPageDepthInClientUnitsTop);
				double baseDepth = _logSetup.VerticalScale.MetersToLocalUnits(currentItem.BaseDepth - CurrentPageDepthInClientUnitsTop);

				// Must run before clamping: an item starting below the page would otherwise clamp
				// to zero or negative height and be consumed by the else branch without being
				// drawn.
				if (currentItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
				{
					break;
				}

				// Unlike the stretch and centred variants, the interval is clamped to the visible
				// page, so tiling starts at the page top and stops at the area bottom.
				if (topDepth < 0)
				{
					topDepth = 0;
				}

				if (baseDepth > _logSetup.VerticalMeasureAreaInLocalUnits)
				{
					baseDepth = _logSetup.VerticalMeasureAreaInLocalUnits;
				}

				//Will not draw in some cases!
				if ((topDepth < baseDepth))
				{
					if (currentItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
					{
						break;
					}

					bool itemFinished = (_logSetup.CurrentPageDepthInClientUnits >= currentItem.BaseDepth);
					double availableSpace = baseDepth - topDepth;

					if (currentItem.Legend != null)
					{
						SizedPointSymbol sizedSymbol = symbolListItem.GetSizedSymbol(currentItem.Legend);
						if (sizedSymbol != null)
						{
							DrawingGroup drawing = sizedSymbol.Drawing;

							// TileY uses a strip as wide as the symbol, shifted by XOffset; TileXY
							// uses the full width from x 0; the height is the visible part of the
							// item.
							Rect rect = new Rect(
								0,
								0,
								templateListItem.Mode == SymbolMode.TileY
									? sizedSymbol.Drawing.Bounds.Width
									: width,
								availableSpace);

							// An absolute viewport equal to the drawing bounds makes each tile the
							// symbol's own size, repeated over the rectangle; freezing makes the
							// brush read-only for rendering.
							DrawingBrush db = new DrawingBrush { Drawing = drawing, Viewport = drawing.Bounds, ViewportUnits = BrushMappingMode.Absolute, TileMode = TileMode.Tile };
							db.Freeze();
							dc.PushTransform(new TranslateTransform(templateListItem.Mode == SymbolMode.TileY ? sizedSymbol.XOffset : 0, topDepth));
							dc.DrawRectangle(db, null, rect);

							// Borders use the rectangle's size, matching the tiled area on this
							// page.
							DrawBordersForSymbols(dc, templateListItem.Borders, itemFinished, rect);
							dc.Pop();
						}
					}

					if (itemFinished)
					{
						sortedData.NextToBeUsed = i + 1;
					}
				}
				else
				{
					sortedData.NextToBeUsed = i + 1;
				}
			}

			dc.Pop();
		}

		/// <summary>
		/// Draws the point symbol column.
		/// </summary>
		/// <param name="sortedData">The sorted data.</param>
		/// <param name="templateListItem">The linear point symbol template item.</param>
		private void DrawCentredPointSymbolColumn(DrawingContext dc, SingleTypeData sortedData, TemplateLinearPointSymbolItem templateListItem, double width)
		{
			_logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
			_logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();//from 0 - Range

			double CurrentPageDepthInClientUnitsTop = _logSetup.PreviousPageDepthInClientUnits; //last bit of page...

			var symbolListItem = new SizedPointSymbols(
				templateListItem.DataReader.PointVectorReader,
				templateListItem.Style,
				_widthOnePrecentInLocalUnits,
				width);

			dc.PushClip(new RectangleGeometry(new Rect(new Point(0, 0), new Point(width, _logSetup.VerticalMeasureAreaInLocalUnits))));

			RangeDataItem currentItem = null;
			for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
			{
				currentItem = sortedData.DepthRelatedData[i] as RangeDataItem;

				if (currentItem == null)
				{
					sortedData.NextToBeUsed = i + 1;
					continue;
				}

				double topDepth = _logSetup.VerticalScale.MetersToLocalUnits(currentItem.TopDepth - CurrentPageDepthInClientUnitsTop);
				double baseDepth = _logSetup.VerticalScale.MetersToLocalUnits(currentItem.BaseDepth - CurrentPageDepthInClientUnitsTop);

				//Will not draw in some cases!
				if ((topDepth < baseDepth))
				{
					if (currentItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
					{
						break;
					}

					bool itemFinished = (_logSetup.CurrentPageDepthInClientUnits >= currentItem.BaseDepth);
					// The full item height, so the centre is that of the whole interval even when
					// it spans pages; where the centre falls outside this page, the clip hides the
					// symbol.
					double availableSpace = baseDepth - topDepth;

					if (currentItem.Legend != null)
					{
						SizedPointSymbol sizedSymbol = symbolListItem.GetSizedSymbol(currentItem.Legend);
						if (sizedSymbol != null)
						{
							DrawingGroup drawing = sizedSymbol.Drawing;
							// Places the symbol origin at the middle of the item plus YOffset,
							// e.g. top 100 and base 140 local units give 120 + YOffset.
							dc.PushTransform(new TranslateTransform(0 + sizedSymbol.XOffset, topDepth + availableSpace / 2 + sizedSymbol.YOffset));
							dc.DrawDrawing(drawing);
							DrawBordersForSymbols(dc, templateListItem.Borders, itemFinished, drawing);
							dc.Pop();
						}
					}

					if (itemFinished)
					{
						// Consumed only once the page bottom reaches the base, so an item spanning
						// pages is drawn again on the next page.
						sortedData.NextToBeUsed = i + 1;
					}
				}
				else
				{
					sortedData.NextToBeUsed = i + 1;
				}
			}
			dc.Pop();
		}
	}
}
