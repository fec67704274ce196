/*
 * Renders the text columns of a paged borehole log onto a WPF DrawingContext, one sheet at a time.
 * Each draw method resumes from a SingleTypeData cursor (NextToBeUsed record index and
 * NextStageToBeUsed character offset). It maps record depths to local units relative to
 * PreviousPageDepthInClientUnits, draws FormattedText, and advances the cursor so the next sheet
 * continues where this one stopped. Text that would run past the vertical measure area is cut with
 * GetIndexOfTheFinalFittingCharacter, and the consumed length is added to NextStageToBeUsed. The
 * variants differ in anchoring: text below a boundary line, text ending at, starting at or centred
 * on a record's top depth, rows aligned across grouped columns, or text centred in an interval.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public abstract partial class BasePageElement : FrameworkElement
    {
        /// <summary>
        /// Draws description records stacked below their top depths, separated by a bent boundary
        /// line, then optionally adds a continuation note and an end-of-borehole marker.
        /// NextStageToBeUsed carries an offset of one here. A value of 0 means the record's
        /// boundary line is still to be drawn, and 1 means the line is done and the text starts at
        /// its beginning. Larger values also count the characters already drawn on earlier sheets.
        /// </summary>
        private void DrawTextColumnDescription(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width)
        {
            // The padding is applied on both sides, so a cell width of 100 with a padding of 5
            // leaves 90 for the text.
            double xOffset = WidthInLocalUnits(cell.TextPresentation.HorizontalTextPadding);
            TextAlignment textAlignment = cell.TextPresentation.HorizontalTextAlignment;
            TextStyle textStyle = new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits);
            // Continuation and end-of-borehole notes use 80% of the cell's text height.
            TextStyle additionalLinesTextStyle = new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits * 0.8);
            double textColumnWidth = width - 2 * xOffset;

            // Horizontal inset, in local units, of the inner corners of the bent boundary line
            // drawn between records.
            const double additionalLinesPadding = 5;

            double currentTextPositionVertical = 0;
            // Set from the inner-items drawer's return value; once it is true, the record loop
            // stops.
            bool exeptionToBreakLoop = false;

            // When the cell repeats records on new pages, and this is not a later section of a
            // combined template, a record split across the sheet break is drawn again from its
            // start on this sheet.
            if (cell.RepeatRecordOnNewPage &&
                (!_logSetup.IsCombinedTemplate || _logSetup.CombinedLogSection == CombinedLogSection.First || _logSetup.CombinedLogSection == CombinedLogSection.None))
            {
                // Steps back one record when the previous record's base lies below the previous
                // page depth, meaning it still extends onto this sheet. This happens only when no
                // part of the current record has been started (stage 0).
                if (sortedData.NextToBeUsed > sortedData.Min &&
                    sortedData.NextStageToBeUsed == 0 &&
                    ((IRangeDataItem)sortedData.DepthRelatedData[sortedData.NextToBeUsed - 1]).BaseDepth > _logSetup.PreviousPageDepthInClientUnits)
                {
                    sortedData.NextToBeUsed--;
                }
                // A partly drawn record is restarted: stage 1 skips its boundary line and sets the
                // character offset back to zero.
                if (sortedData.NextStageToBeUsed > 0)
                {
                    sortedData.NextToBeUsed = sortedData.NextToBeUsed;
                    sortedData.NextStageToBeUsed = 1;
                }
            }

            // Vertical position of the first remaining record's top on this sheet. It is 0 when
            // the record begins above the sheet top or no record remains. For example, a top depth
            // of 12.5 m with the previous page ending at 10 m maps 2.5 m through the vertical
            // scale.
            double previousItemPositionVertical = sortedData.NextToBeUsed < sortedData.Max && sortedData.DepthRelatedData[sortedData.NextToBeUsed].TopDepth > _logSetup.PreviousPageDepthInClientUnits
                ? _logSetup.VerticalScale.MetersToLocalUnits(sortedData.DepthRelatedData[sortedData.NextToBeUsed].TopDepth - _logSetup.PreviousPageDepthInClientUnits)
                : 0;

            // The horizontal middle part of the boundary line sits at whichever is lower: the
            // record's depth or the text position reached so far.
            double defaultHorizontalLinePosition = previousItemPositionVertical;
            if (currentTextPositionVertical > defaultHorizontalLinePosition)
            {
                defaultHorizontalLinePosition = currentTextPositionVertical;
            }

            // pt1 and pt4 lie on the column edges at the record's depth, and pt2 and pt3 are inset
            // at the text position. The boundary therefore bends down when text from the record
            // above runs past the next record's depth.
            Point pt1 = new Point(0, previousItemPositionVertical);
            Point pt2 = new Point(additionalLinesPadding, defaultHorizontalLinePosition);
            Point pt3 = new Point(width - additionalLinesPadding, defaultHorizontalLinePosition);
            Point pt4 = new Point(width, previousItemPositionVertical);

            currentTextPositionVertical = defaultHorizontalLinePosition;

            // firstLine suppresses the boundary line when the first record starts exactly at the
            // sheet top. In a combined template only the First section can suppress it; later
            // sections do not.
            bool firstLine = _logSetup.IsCombinedTemplate && _logSetup.CombinedLogSection != CombinedLogSection.None
                ? _logSetup.CombinedLogSection == CombinedLogSection.First && defaultHorizontalLinePosition == 0
                : defaultHorizontalLinePosition == 0;

            // Pen carried between iterations. It changes only when a boundary style or a cell
            // line-style override applies; otherwise the previous record's pen is reused.
            Pen previousPen = _halfBlackPen;


            for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                if (exeptionToBreakLoop) break;

                IRangeDataItem item = sortedData.DepthRelatedData[i];
                // previousItem is null for the first record in the list, which skips the
                // boundary-style lookup.
                IRangeDataItem previousItem = i > 0 ? sortedData.DepthRelatedData[i - 1] : null;

                // A named boundary on the record above takes precedence: its geology line style
                // supplies the pen for the line between the two records.
                if (!string.IsNullOrEmpty(previousItem?.Boundary) && sortedData.TemplateItem.DataReader.BoundaryLineReader.GeologyLineStyles.ContainsKey(previousItem?.Boundary))
                {
                    previousPen = sortedData.TemplateItem.DataReader.BoundaryLineReader.GeologyLineStyles[previousItem.Boundary]?.Pen;
                }
                else if (cell.HaveLineStylesOverwrites)
                {
                    if (sortedData.DepthRelatedData[i].Style != null)
                    {
                        if (sortedData.DepthRelatedData[i].Style.LineStyles != null && sortedData.DepthRelatedData[i].Style.LineStyles.TopLineStyle != null && sortedData.DepthRelatedData[i].Style.LineStyles.TopLineStyle.Pen != null)
                        {
                            previousPen = sortedData.DepthRelatedData[i].Style.LineStyles.TopLineStyle.Pen.Pen;
                        }
                        else
                        {
                            previousPen = null;
                        }
                    }
                    else
                    {
                        previousPen = _halfBlackPen;
                    }
                }

                // first record string may need to be splited to continue on next sheet
                string text = item.ToString() ?? string.Empty;
                // Only records whose text is non-empty and whose stored offset still lies inside
                // the text are drawn; the stage minus one is the character offset.
                if (text.Length > 0 && sortedData.NextStageToBeUsed - 1 < text.Length)
                {
                    // GetText receives the text by reference, together with the character offset
                    // at which this sheet resumes.
                    StyledFormattedText primarySFT = GetText(ref text, textStyle, sortedData.NextStageToBeUsed - 1);
                    FormattedText primaryText = primarySFT.FormattedText;
                    primaryText.MaxTextWidth = textColumnWidth;
                    primaryText.TextAlignment = textAlignment;

                    // The boundary line is drawn only for a record not yet started on any sheet,
                    // lying above the bottom of the measure area, and not the suppressed first
                    // line. The stage then becomes 1, so a later sheet that resumes this record
                    // skips the line.
                    if (!firstLine && currentTextPositionVertical < _logSetup.VerticalMeasureAreaInLocalUnits && sortedData.NextStageToBeUsed == 0)
                    {
                        if (previousPen != null)
                        {
                            dc.DrawLine(previousPen, pt1, pt2);
                            dc.DrawLine(previousPen, pt2, pt3);
                            dc.DrawLine(previousPen, pt3, pt4);
                        }
                        sortedData.NextStageToBeUsed = 1;
                    }
                    else
                    {
                        // The first-line suppression is used up once; the next record draws its
                        // line normally.
                        firstLine = false;
                    }
                    // Overflow: when the whole text does not fit, drawing stops if no space is
                    // left. Otherwise only the part that fits in the remaining height is drawn,
                    // and its length is added to the stage so the next sheet resumes after it. Any
                    // inner items are drawn, and the loop ends with NextToBeUsed still on this
                    // record.
                    if (currentTextPositionVertical + primaryText.Height > _logSetup.VerticalMeasureAreaInLocalUnits)
                    {
                        if (currentTextPositionVertical >= _logSetup.VerticalMeasureAreaInLocalUnits) break;
                        primaryText = GetIndexOfTheFinalFittingCharacter(primarySFT, textColumnWidth, _logSetup.VerticalMeasureAreaInLocalUnits - currentTextPositionVertical, textAlignment);
                        sortedData.NextStageToBeUsed += primaryText.Text.Length;
                        dc.DrawText(primaryText, new Point(xOffset, currentTextPositionVertical));
                        currentTextPositionVertical += primaryText.Height;

                        // Inner data is looked up by the record object; when there is none, the
                        // split record simply ends the sheet.
                        if (sortedData.InnerSingleTypeData == null || !sortedData.InnerSingleTypeData.ContainsKey(sortedData.DepthRelatedData[i])) break;

                        // The same inner drawer is called with false instead of true for this
                        // split case. Its return value is ignored because the loop ends anyway.
                        DrawTextColumnDescriptionInnerItems(dc, sortedData, i, textStyle, textColumnWidth, textAlignment, xOffset, 4, 3, width, false,
                            cell.RepeatRecordOnNewPage, ref currentTextPositionVertical);
                        break;
                    }
                    // The whole text fits: draw it and move the vertical position below it.
                    dc.DrawText(primaryText, new Point(xOffset, currentTextPositionVertical));
                    sortedData.NextStageToBeUsed += primaryText.Text.Length;
                    currentTextPositionVertical += primaryText.Height;
                }
                else
                {
                    // Records with no drawable text still clear the first-line suppression.
                    firstLine = false;
                }

                // Inner items nested under this record are drawn after its text. A true result
                // stops drawing on this sheet before the cursor advances past the record.
                if (sortedData.InnerSingleTypeData != null && sortedData.InnerSingleTypeData.ContainsKey(sortedData.DepthRelatedData[i]))
                {
                    exeptionToBreakLoop = DrawTextColumnDescriptionInnerItems(dc, sortedData, i, textStyle, textColumnWidth, textAlignment, xOffset, 4, 3, width, true,
                        cell.RepeatRecordOnNewPage, ref currentTextPositionVertical);
                    if (exeptionToBreakLoop)
                    {
                        break;
                    }

                    // In a non-final part of a combined page, when this is the last record
                    // (NextToBeUsed equals i here, because it is set to i + 1 at the end of each
                    // iteration), the code peeks at the first inner item beyond the inner list's
                    // Max. If that item starts within this record and below the current page
                    // depth, the loop stops without advancing, so the record is revisited on the
                    // next sheet.
                    if (FinalTemplateForCombinedPage != null && FinalTemplateForCombinedPage == false
                            && (sortedData.NextToBeUsed + 1 == sortedData.Max))
                    {
                        var tempItem = sortedData.InnerSingleTypeData[sortedData.DepthRelatedData[i]].FirstOrDefault();
                        if (tempItem != null)
                        {

                            // Count greater than Max guards the index; Max is used as the position
                            // of the next inner item not yet shown.
                            if (tempItem.DepthRelatedData.Count > tempItem.Max)
                            {
                                var nextInnerItem = tempItem.DepthRelatedData[tempItem.Max];
                                if (nextInnerItem != null)
                                {
                                    if (nextInnerItem.TopDepth >= item.TopDepth
                                        && nextInnerItem.TopDepth < item.BaseDepth
                                        && nextInnerItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                                    {
                                        break;
                                    }
                                    
                                }
                            }
                        }
                    }
                }

                // Marks this record as fully drawn.
                sortedData.NextToBeUsed = i + 1;

                // Before the next record, the line depth moves to this record's base if that base
                // lies on this sheet. The text position is pushed down to it, so the next record's
                // text never starts above its own depth. The last record skips this step.
                if (sortedData.NextToBeUsed != sortedData.Max)
                {
                    if (item.BaseDepth > _logSetup.PreviousPageDepthInClientUnits)
                    {
                        previousItemPositionVertical = _logSetup.VerticalScale.MetersToLocalUnits(item.BaseDepth - _logSetup.PreviousPageDepthInClientUnits);
                    }

                    if (currentTextPositionVertical < previousItemPositionVertical)
                    {
                        currentTextPositionVertical = previousItemPositionVertical;
                    }
                }

                // Sets up the bent boundary line for the next record: its edges sit at the base
                // depth and its middle at the point where the text ended.
                pt1.Y = previousItemPositionVertical;
                pt2.Y = currentTextPositionVertical;
                pt3.Y = currentTextPositionVertical;
                pt4.Y = previousItemPositionVertical;
            }

            // Closing notes, drawn after all records that fit on this sheet.
            if (cell.AdditionalColumnLines != null)
            {
                bool ContinuedOnNextSheetUsed = false;
                // A continuation note is added on every sheet except the last, unless
                // FinalTemplateForCombinedPage is false, marking a non-final template of a
                // combined page.
                if (_logSetup.SheetIndex + 1 < _logSetup.SheetsNumber && (FinalTemplateForCombinedPage == null ? true : (bool)FinalTemplateForCombinedPage))
                {
                    ContinuedOnNextSheet(dc, width, additionalLinesTextStyle, cell.AdditionalColumnLines);
                    ContinuedOnNextSheetUsed = true;
                }
                // The end-of-borehole marker is drawn once. It appears on the sheet where the
                // cursor has reached the end, the final depth exists, and the range-limited
                // measure area reaches past the final depth. Reaching the final depth exactly
                // counts only when no continuation note was drawn.
                if (sortedData.NextToBeUsed == sortedData.Max && _contextSection.FinalDepth != null && !_contextSection.FinalDepthAdded)
                {
                    if (_logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits() > _contextSection.FinalDepth.TopDepth
                        || (_logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits() == _contextSection.FinalDepth.TopDepth && !ContinuedOnNextSheetUsed))
                    {
                        FormattedText FftEgbText = GetAdditionalLinesFormattedText(width, additionalLinesTextStyle, cell.AdditionalColumnLines.EndOfBoreholeText,
                                                    cell.AdditionalColumnLines.EndOfBoreholeTextPresentation, cell.AdditionalColumnLines.EndOfBoreholeItem);
                        // Final depth position on this sheet in local units, measured from the
                        // previous page depth.
                        double topSectionClientPosition = _logSetup.VerticalScale.MetersToLocalUnits(_contextSection.FinalDepth.TopDepth - _logSetup.PreviousPageDepthInClientUnits);
                        Pen penToDrawEndOfBoreholeLine = null;
                        // Pen choice: the last record's boundary style if it is known. Otherwise,
                        // the configured end line is used (the half dashed pen when none is set),
                        // but only if ShowEndOfBoreholeLine is on. Failing both, no line is drawn.
                        if (!string.IsNullOrEmpty(sortedData.DepthRelatedData?.LastOrDefault().Boundary))
                        {
                            if (sortedData.TemplateItem.DataReader.BoundaryLineReader.GeologyLineStyles.ContainsKey(sortedData.DepthRelatedData?.LastOrDefault().Boundary))
                            {
                                previousPen = sortedData.TemplateItem.DataReader.BoundaryLineReader.GeologyLineStyles[sortedData.DepthRelatedData?.LastOrDefault().Boundary]?.Pen;
                                penToDrawEndOfBoreholeLine = previousPen;
                            }
                        }
                        if (penToDrawEndOfBoreholeLine == null)
                        {
                            if (cell.AdditionalColumnLines.ShowEndOfBoreholeLine)
                            {
                                penToDrawEndOfBoreholeLine = cell.AdditionalColumnLines.EndOfBoreholeLine == null ? _halfDashPen : cell.AdditionalColumnLines.EndOfBoreholeLine.Pen;
                            }
                        }
                        // If the text ended above the final depth, a straight line is drawn at the
                        // final depth and the marker text sits there. Otherwise the bent line runs
                        // from the final depth at the edges down to the text end in the middle,
                        // and the marker text sits below the last text.
                        if (currentTextPositionVertical < topSectionClientPosition)
                        {
                            defaultHorizontalLinePosition = topSectionClientPosition;

                            if (penToDrawEndOfBoreholeLine != null)
                            {
                                dc.DrawLine(penToDrawEndOfBoreholeLine, new Point(0, defaultHorizontalLinePosition), new Point(width, defaultHorizontalLinePosition));
                            }
                        }
                        else
                        {
                            // A final depth above the sheet top is clamped to 0 so the edge points
                            // stay on the sheet.
                            pt1 = new Point(0, topSectionClientPosition > 0 ? topSectionClientPosition : 0);
                            pt4 = new Point(width, topSectionClientPosition > 0 ? topSectionClientPosition : 0);
                            defaultHorizontalLinePosition = currentTextPositionVertical;

                            if (penToDrawEndOfBoreholeLine != null)
                            {
                                dc.DrawLine(penToDrawEndOfBoreholeLine, pt1, pt2);
                                dc.DrawLine(penToDrawEndOfBoreholeLine, pt2, pt3);
                                dc.DrawLine(penToDrawEndOfBoreholeLine, pt3, pt4);
                            }
                            defaultHorizontalLinePosition = pt2.Y;
                        }

                        // FinalDepthAdded is set only once the marker text exists, so a null text
                        // leaves the marker eligible on later calls.
                        if (FftEgbText != null)
                        {
                            dc.DrawText(FftEgbText, new Point(0, defaultHorizontalLinePosition));
                            // avoid multiple drawing
                            _contextSection.FinalDepthAdded = true;
                        }
                    }
                }

            }

        }


        /// <summary>
        /// Draws each record on this sheet with its text ending at the record's top depth, stacking
        /// later texts below earlier ones when they would overlap. A record starting below the
        /// current page depth stops the loop and is kept for the next sheet.
        /// </summary>
        private void DrawTextColumnAboveTop(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width)
        {
            // Height limit used for the fit test; the cut itself uses the full vertical measure
            // area.
            double maxTextHeight = GetAvailableHeightForText(cell.HasMatchingColumnInNextCombinedTemplate);
            double xOffset = cell.TextPresentation.HorizontalTextPadding * _heightOnePrecentInLocalUnits;
            TextAlignment textAlignment = cell.TextPresentation.HorizontalTextAlignment;
            TextStyle textStyle = new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits);
            double textColumnWidth = width - 2 * xOffset;

            double currentTextPositionVertical = 0;

            string text = null;
            for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                if (sortedData.DepthRelatedData[i].TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                {
                    break;
                }

                // Record top relative to the sheet, in local units.
                double clientPosition = _logSetup.VerticalScale.MetersToLocalUnits(sortedData.DepthRelatedData[i].TopDepth - _logSetup.PreviousPageDepthInClientUnits);

                text = sortedData.DepthRelatedData[i].ToString();
                if (!string.IsNullOrWhiteSpace(text))
                {
                    // Resumes at NextStageToBeUsed, which is passed as the offset directly,
                    // without the minus-one shift used by the description column.
                    var textFortmaingData = GetText(ref text, textStyle, sortedData.NextStageToBeUsed);
                    FormattedText formattedText = textFortmaingData.FormattedText;
                    // A null formatted text skips the record and advances the cursor past it.
                    if (formattedText == null)
                    {
                        sortedData.NextToBeUsed = i + 1;
                        continue;
                    }
                    formattedText.MaxTextWidth = textColumnWidth;
                    formattedText.TextAlignment = textAlignment;

                    // Shifts the text up by its height so its bottom meets the top depth. For
                    // example, a top at 50 and a height of 12 place the text at 38, unless earlier
                    // text already ends lower.
                    clientPosition -= formattedText.Height;

                    if (currentTextPositionVertical < clientPosition)
                    {
                        currentTextPositionVertical = clientPosition;
                    }

                    // Overflow: draw the part that fits, record its length in the stage, and end
                    // the sheet with the cursor left on this record.
                    if (currentTextPositionVertical + formattedText.Height > maxTextHeight)
                    {
                        if (currentTextPositionVertical >= _logSetup.VerticalMeasureAreaInLocalUnits) break;
                        formattedText = GetIndexOfTheFinalFittingCharacter(textFortmaingData, textColumnWidth, _logSetup.VerticalMeasureAreaInLocalUnits - currentTextPositionVertical, textAlignment);
                        sortedData.NextStageToBeUsed += formattedText.Text.Length;
                        dc.DrawText(formattedText, new Point(xOffset, currentTextPositionVertical));
                        break;
                    }
                    else
                    {
                        dc.DrawText(formattedText, new Point(xOffset, currentTextPositionVertical));
                        currentTextPositionVertical += formattedText.Height;
                    }

                }

                // Records with blank text are passed over without drawing.
                sortedData.NextToBeUsed = i + 1;
            }
        }

        /// <summary>
        /// Draws each record's text starting at its top depth, pushed down below earlier text when
        /// they overlap. There is no current-page depth check, so the loop ends only when the
        /// measure area is full or the records run out.
        /// </summary>
        private void DrawTextColumnBelowTop(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width)
        {
            // Extra gap between stacked texts; zero keeps them touching.
            const double spacing = 0;
            double xOffset = cell.TextPresentation.HorizontalTextPadding * _heightOnePrecentInLocalUnits;
            TextAlignment textAlignment = cell.TextPresentation.HorizontalTextAlignment;
            TextStyle textStyle = new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits);
            double textColumnWidth = width - 2 * xOffset;

            double currentTextPositionVertical = 0;

            string text = null;
            for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                // Moves down to the record's top depth when that depth lies below the text drawn
                // so far.
                if (currentTextPositionVertical < _logSetup.VerticalScale.MetersToLocalUnits(sortedData.DepthRelatedData[i].TopDepth - _logSetup.PreviousPageDepthInClientUnits))
                {
                    currentTextPositionVertical = _logSetup.VerticalScale.MetersToLocalUnits(sortedData.DepthRelatedData[i].TopDepth - _logSetup.PreviousPageDepthInClientUnits);
                }

                text = sortedData.DepthRelatedData[i].ToString();
                if (!string.IsNullOrWhiteSpace(text))
                {
                    var textFortmaingData = GetText(ref text, textStyle, sortedData.NextStageToBeUsed);
                    FormattedText formattedText = textFortmaingData.FormattedText;
                    if (formattedText == null)
                    {
                        sortedData.NextToBeUsed = i + 1;
                        continue;
                    }
                    formattedText.MaxTextWidth = textColumnWidth;
                    formattedText.TextAlignment = textAlignment;

                    // Split behaviour matches the other columns: partial text is drawn, the stage
                    // advances, and the cursor stays on this record.
                    if (currentTextPositionVertical + formattedText.Height > _logSetup.VerticalMeasureAreaInLocalUnits)
                    {
                        if (currentTextPositionVertical >= _logSetup.VerticalMeasureAreaInLocalUnits) break;
                        formattedText = GetIndexOfTheFinalFittingCharacter(textFortmaingData, textColumnWidth, _logSetup.VerticalMeasureAreaInLocalUnits - currentTextPositionVertical, textAlignment);
                        sortedData.NextStageToBeUsed += formattedText.Text.Length;
                        dc.DrawText(formattedText, new Point(xOffset, currentTextPositionVertical));
                        break;
                    }
                    else
                    {
                        dc.DrawText(formattedText, new Point(xOffset, currentTextPositionVertical));
                        currentTextPositionVertical += formattedText.Height + spacing;
                    }
                }
                sortedData.NextToBeUsed = i + 1;
            }
        }

        /// <summary>
        /// Half the height of a one-character line, used to centre a text line vertically on a
        /// depth.
        /// </summary>
        private double GetTextLinesMidpoint(TextStyle textStyle)
        {
            FormattedText midPointText = GetText("l", textStyle);
            return midPointText.Height / 2;
        }

        /// <summary>
        /// Draws each record's text with its first line centred on the record's top depth. Texts
        /// stack downward when they overlap, and the loop stops at records below the current page
        /// depth.
        /// </summary>
        private void DrawTextColumnExact(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width)
        {
            double maxTextHeight = GetAvailableHeightForText(cell.HasMatchingColumnInNextCombinedTemplate);
            double xOffset = cell.TextPresentation.HorizontalTextPadding * _heightOnePrecentInLocalUnits;
            TextAlignment textAlignment = cell.TextPresentation.HorizontalTextAlignment;

            TextStyle textStyle = new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits);

            double textColumnWidth = width - 2 * xOffset;

            double currentTextPositionVertical = 0;

            double textMidPointHalf = GetTextLinesMidpoint(textStyle);

            bool firstProcessedValue = true;

            string text = null;
            for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                if (sortedData.DepthRelatedData[i].TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                {
                    break;
                }

                // Shifts the text up by half a line so the centre of the first line sits on the
                // depth.
                double clientPosition = _logSetup.VerticalScale.MetersToLocalUnits(sortedData.DepthRelatedData[i].TopDepth - _logSetup.PreviousPageDepthInClientUnits) - textMidPointHalf;

                // A record too close to the sheet top to be centred is pinned to 0. For example, a
                // half line of 5 and a depth position of 8 give 3, which is below 5, so the text
                // starts at 0. The flag is cleared only when a record is pinned, so the check
                // keeps applying to later records until one is.
                if (firstProcessedValue)
                {
                    if (clientPosition < textMidPointHalf)
                    {
                        clientPosition = 0;
                        firstProcessedValue = false;
                    }
                }


                if (currentTextPositionVertical < clientPosition)
                {
                    currentTextPositionVertical = clientPosition;
                }

                text = sortedData.DepthRelatedData[i].ToString();
                if (!string.IsNullOrWhiteSpace(text))
                {
                    var textFortmaingData = GetText(ref text, textStyle, sortedData.NextStageToBeUsed);
                    FormattedText formattedText = textFortmaingData.FormattedText;
                    if (formattedText == null)
                    {
                        sortedData.NextToBeUsed = i + 1;
                        continue;
                    }
                    formattedText.MaxTextWidth = textColumnWidth;
                    formattedText.TextAlignment = textAlignment;

                    // The fit is tested against the available height, but a split cuts the text to
                    // the remaining measure area.
                    if (currentTextPositionVertical + formattedText.Height > maxTextHeight)
                    {
                        if (currentTextPositionVertical >= _logSetup.VerticalMeasureAreaInLocalUnits) break;
                        formattedText = GetIndexOfTheFinalFittingCharacter(textFortmaingData, textColumnWidth, _logSetup.VerticalMeasureAreaInLocalUnits - currentTextPositionVertical, textAlignment);
                        sortedData.NextStageToBeUsed += formattedText.Text.Length;
                        dc.DrawText(formattedText, new Point(xOffset, currentTextPositionVertical));
                        break;
                    }
                    else
                    {
                        dc.DrawText(formattedText, new Point(xOffset, currentTextPositionVertical));
                        currentTextPositionVertical += formattedText.Height;
                    }
                }

                sortedData.NextToBeUsed = i + 1;
            }
        }

        /// <summary>
        /// Draws a row of several text columns for each grouped record, all starting at one common
        /// height centred on the record's top depth. Each row is drawn whole or deferred to the
        /// next sheet.
        /// </summary>
        private void DrawGroupedTextColumnExact(DrawingContext dc, TemplateContentGroup group)
        {
            var maxTextHeight = GetAvailableHeightForText(group.HasMatchingColumnInNextCombinedTemplate);

            // One slot per column; each column keeps its own running vertical position.
            int size = group.PositionAndWidth.Count;

            double[] textColumnWidthArray = new double[size];
            double[] currentTextPositionVerticalArray = new double[size];

            FormattedText[] formattedTextArray = new FormattedText[size];
            double[] xOffsetArray = new double[size];
            double[] xControllArray = new double[size];


            for (int i = 0; i < size; i++)
            {
                // Widths and positions are in width percent. For example, a column at 20% with a
                // width of 30% and padding of 2 gives a text width of 26% and an absolute x of
                // 22%, both scaled by _widthOnePrecentInLocalUnits.
                textColumnWidthArray[i] = (group.PositionAndWidth[i].Item2 - 2 * group.Cells[i].TextPresentation.HorizontalTextPadding) * _widthOnePrecentInLocalUnits;
                currentTextPositionVerticalArray[i] = 0;

                xOffsetArray[i] = group.Cells[i].TextPresentation.HorizontalTextPadding * _widthOnePrecentInLocalUnits;
                xControllArray[i] = (group.PositionAndWidth[i].Item1 + group.Cells[i].TextPresentation.HorizontalTextPadding) * _widthOnePrecentInLocalUnits;
            }

            // The first cell's style sets the common font size and the half-line offset for the
            // whole group.
            TextStyle textStyle = new TextStyle(group.Cells[0].TextPresentation, _textHeightOnePrecentInLocalUnits);
            FormattedText textForMidPoint = GetText("l", textStyle);
            double textMidPointHalf = textForMidPoint.Height / 2;


            bool firstProcessedValue = true;

            // The group builds its own sorted data from the log range rather than receiving it as
            // an argument.
            var sortedData = group.GetContent(_logSetup.Range);

            bool ifExceedsLimits = false;
            // isFirstTry lets the first row on the sheet skip the overflow test for columns that
            // DoesItemNeedsFullHeight reports as not needing full height. It is cleared once a row
            // is drawn.
            bool isFirstTry = true;

            for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                if (sortedData.DepthRelatedData[i].TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                {
                    break;
                }

                double clientPosition = _logSetup.VerticalScale.MetersToLocalUnits(sortedData.DepthRelatedData[i].TopDepth - _logSetup.PreviousPageDepthInClientUnits) - textMidPointHalf;

                if (firstProcessedValue)
                {
                    if (clientPosition < textMidPointHalf)
                    {
                        clientPosition = 0;
                        firstProcessedValue = false;
                    }
                }

                var item = sortedData.DepthRelatedData[i] as GroupedDepthDataItem;

                // Clear any previous formatted text from the last record
                for (int j = 0; j < formattedTextArray.Length; j++)
                {
                    formattedTextArray[j] = null;
                }

                // Prepare all text lines for each column to check for overrun
                for (int j = 0; j < item.DataItems.Length; j++)
                {
                    // Columns without data keep a null text and are excluded from the later height
                    // checks.
                    if (item.DataItems[j] != null)
                    {
                        if (currentTextPositionVerticalArray[j] < clientPosition)
                        {
                            currentTextPositionVerticalArray[j] = clientPosition;
                        }

                        // Render all text as a single and grouped field
                        TextStyle localTextStyle = new TextStyle(group.Cells[j].TextPresentation, _textHeightOnePrecentInLocalUnits);
                        // Each column uses its own style but is forced to the group font size so
                        // the line heights match.
                        formattedTextArray[j] = GetText(item.DataItems[j].ToString(), localTextStyle);
                        // Ensure they all have the group text height
                        formattedTextArray[j].SetFontSize(textStyle.FontSize);
                        formattedTextArray[j].MaxTextWidth = textColumnWidthArray[j];
                        formattedTextArray[j].TextAlignment = group.Cells[j].TextPresentation.HorizontalTextAlignment;

                        // Per-column pre-check at the column's own running position; any failing
                        // column defers the whole row.
                        if (currentTextPositionVerticalArray[j] + formattedTextArray[j].Height > maxTextHeight)
                        {
                            if (isFirstTry && !DoesItemNeedsFullHeight(ref formattedTextArray[j]))
                            {
                                continue;
                            }

                            ifExceedsLimits = true;
                            break;
                        }
                    }
                }

                // Check if we have gone over the limits for the page, delay render of the record
                if (ifExceedsLimits)
                {
                    break;
                }

                // The common start is the lowest running position among the columns with text,
                // seeded from column 0, so all texts in the row begin level.
                double commonClientPosition = currentTextPositionVerticalArray[0];

                // Acquire the highest point from all the text lines to ensure the starting point for each is the same
                for (int j = 1; j < currentTextPositionVerticalArray.Length; j++)
                {
                    if (formattedTextArray[j] != null && commonClientPosition < currentTextPositionVerticalArray[j])
                    {
                        commonClientPosition = currentTextPositionVerticalArray[j];
                    }
                }


                // Re-checks each text at the common start, which can be lower than a column's own
                // position.
                for (int j = 0; j < formattedTextArray.Length; j++)
                {
                    if (formattedTextArray[j] != null && commonClientPosition + formattedTextArray[j].Height > maxTextHeight)
                    {
                        if (!isFirstTry || DoesItemNeedsFullHeight(ref formattedTextArray[j]))
                        {
                            ifExceedsLimits = true;
                            break;
                        }

                        if (commonClientPosition + formattedTextArray[j].Height > maxTextHeight)
                        {
                            ifExceedsLimits = true;
                            break;
                        }
                    }
                }

                // We need to render content in this row together - if any of the text fields has run over the limit then we shall delay the render for the whole row
                if (ifExceedsLimits)
                {
                    // Deferring ends the loop with NextToBeUsed on this row, so the next sheet
                    // starts with it.
                    break;
                }
                else
                {
                    isFirstTry = false;
                }

                // Render all text columns
                for (int j = 0; j < formattedTextArray.Length; j++)
                {
                    // xControllArray gives each column's absolute x. Running positions then move
                    // to just below each drawn text.
                    dc.DrawText(formattedTextArray[j], new Point(xControllArray[j], commonClientPosition));

                    if (formattedTextArray[j] != null)
                    {
                        currentTextPositionVerticalArray[j] = commonClientPosition + formattedTextArray[j].Height;
                    }
                }

                sortedData.NextToBeUsed = i + 1;
            }

            // On the last sheet, any rows left undrawn request an extra page through
            // _needAdditionalPage.
            if (_logSetup.SheetIndex + 1 == _logSetup.SheetsNumber)
            {
                if (sortedData.NextToBeUsed < sortedData.Max)
                {
                    this._needAdditionalPage = true;
                }
            }
        }

        /// <summary>
        /// Draws each interval's legend centred vertically within the part of the interval visible
        /// on this sheet. The legend appears only on the sheet that holds the interval's midpoint.
        /// </summary>
        private void DrawTextColumnMiddle(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width)
        {
            TextStyle textStyle = new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits);

            // Font size before any shrinking, passed to ShrinkToFit.
            double startingFontSize = textStyle.FontSize;

            RangeDataItem item = null;

            for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                // Records that are not a RangeDataItem are passed over but still advance the
                // cursor.
                item = sortedData.DepthRelatedData[i] as RangeDataItem;

                if (item != null)
                {
                    if (item.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                    {
                        break;
                    }
                    // Midpoint depth: for example, a top of 4 m and a base of 10 m give 3 + 4 = 7
                    // m. An interval whose top or midpoint lies below the current page depth stops
                    // the loop and waits for a later sheet.
                    double itemMidpoint = (item.BaseDepth - item.TopDepth) / 2 + item.TopDepth;

                    if (itemMidpoint > _logSetup.CurrentPageDepthInClientUnits)
                    {
                        break;
                    }

                    // A midpoint at or above the previous page depth was already handled on an
                    // earlier sheet, so the record is only advanced past.
                    if (itemMidpoint > _logSetup.PreviousPageDepthInClientUnits && !string.IsNullOrEmpty(item.Legend))
                    { // draw legend only if middle of the section is on the current sheet
                        FormattedText legendText = GetText(item.Legend, textStyle);
                        if (legendText.Height > 0)
                        {
                            legendText.TextAlignment = cell.TextPresentation.HorizontalTextAlignment;
                            double lineHeight = legendText.Height;
                            legendText.MaxTextWidth = width;

                            // Visible span: the top is clamped to the sheet top and the base to
                            // the bottom of the measure area.
                            double itemTopClientPosition = Math.Max(_logSetup.VerticalScale.MetersToLocalUnits(item.TopDepth - _logSetup.PreviousPageDepthInClientUnits), 0);
                            double itemBaseClientPosition = Math.Min(_logSetup.VerticalScale.MetersToLocalUnits(item.BaseDepth - _logSetup.PreviousPageDepthInClientUnits), _logSetup.VerticalMeasureAreaInLocalUnits);

                            // Check if the text is too big to fit within the drawable area
                            double availableHeight = itemBaseClientPosition - itemTopClientPosition;
                            // When the legend is taller than the span, it is either shrunk or
                            // limited to the span with word ellipsis. It keeps at least the height
                            // it had before wrapping to the column width.
                            if (availableHeight < legendText.Height)
                            {
                                if (cell.TextPresentation.ShrinkToFit)
                                {
                                    ShrinkToFit(ref legendText, startingFontSize, availableHeight);
                                }
                                else
                                {
                                    legendText.MaxTextHeight = Math.Max(availableHeight, lineHeight);
                                    legendText.Trimming = TextTrimming.WordEllipsis;
                                }
                            }

                            // Centres the legend in the span: for example, a span from 20 to 80
                            // and a text height of 10 give y = 20 + 30 - 5 = 45.
                            dc.DrawText(legendText, new Point(0, itemTopClientPosition + (availableHeight / 2) - (legendText.Height / 2)));
                        }
                    }
                }

                // Every record reached by the loop advances the cursor, whether or not its legend
                // was drawn.
                sortedData.NextToBeUsed = i + 1;
            }
        }
    }
}
