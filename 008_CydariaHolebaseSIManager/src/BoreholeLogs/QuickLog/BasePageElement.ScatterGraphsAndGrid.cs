/*
 * Draws the scatter-plot, grid and data-table parts of a borehole log page, and builds the point
 * lists that graph drawing uses for the current page. The point builders walk a SingleTypeData
 * from its NextToBeUsed counter towards Max. They map XPos to X either linearly through a ratio or
 * through a log10 mapping, and map TopDepth to Y relative to the previous page's depth. They
 * advance NextToBeUsed as they go, so the next page resumes at the first item they did not
 * consume. The page depths in _logSetup must be set for the page being drawn, and DrawDataTable
 * keeps its progress in LinesDrawn and Finished on the reference item between pages.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public abstract partial class BasePageElement : FrameworkElement
    {
        #region scatter plot graph

        /// <summary>
        /// Draws one vector symbol per visible data item. It picks a linear or logarithmic X
        /// mapping from the template's fixed scale and shifts or mirrors the drawing context so
        /// that the scale's first value sits at the left edge.
        /// </summary>
        private void DrawScatterGraph(DrawingContext dc, SingleTypeData sortedData, double width)
        {
            TemplateGraphScatterItem currentTemplateItem = sortedData.TemplateItem as TemplateGraphScatterItem;

            // The symbol is looked up by name once, cloned from the library's DrawingGroup and
            // cached on the template item, so later pages reuse the same copy.
            if (currentTemplateItem.VectorSymbol == null)
            {
                if (currentTemplateItem.DataReader.PointVectorReader.PointVectors.ContainsKey(currentTemplateItem.PointVectorValue))
                    currentTemplateItem.VectorSymbol = currentTemplateItem.DataReader.PointVectorReader.PointVectors[currentTemplateItem.PointVectorValue].DrawingGroup.Clone();
                else
                {
                    sortedData.SetCounterToMaxForLimitedRangeData();
                    Log.Error("[Borehole Log] Vector symbol named as '{0}' is not found in the symbols library", currentTemplateItem.PointVectorValue);
                }
            }

            // Nothing is drawn when Max is zero or every item up to Max has already been consumed
            // on earlier pages.
            if (sortedData.Max > 0 && sortedData.Max > sortedData.NextToBeUsed)
            {
                double depthOfThePreviousPage = _logSetup.PreviousPageDepthInClientUnits;
                IFixedScale fixedScale = currentTemplateItem.FixedScale.GetScale();
                double xAxisMinValue = fixedScale.Values[0];
                double xAxisMaxValue = fixedScale.Values.Last();

                // The span is the distance between the scale ends. Example: min -10 and max 30
                // have different signs, so the span is 10 + 30 = 40, and a width of 200 gives a
                // ratio of 5. For min 10 and max 50 the signs match and the span is |50 - 10| =
                // 40. Math.Sign(0) is 0, so a zero end takes the second branch, which gives the
                // same distance.
                double xRatio = width / (Math.Sign(xAxisMaxValue) == Math.Sign(xAxisMinValue) ?
                                            Math.Abs(xAxisMaxValue - xAxisMinValue) :
                                            Math.Abs(xAxisMaxValue) + Math.Abs(xAxisMinValue));

                FixedScaleType scaleType = FixedScaleType.Linear;
                PointCollection calculatedPoints;
                // Logarithmic scales take their X mapping from the scale metadata and the width,
                // so the linear xRatio is not used for them.
                if (fixedScale is LogarithmicFixedScale)
                {
                    calculatedPoints = GetOnlyVisibleLogarithmicPoints(sortedData, depthOfThePreviousPage, width, fixedScale.Metadata);
                    scaleType = FixedScaleType.Logarithmic;
                }
                else
                    calculatedPoints = GetOnlyVisiblePoints(sortedData, xRatio, depthOfThePreviousPage);

                if (calculatedPoints.Count > 0)
                {
                    if (scaleType == FixedScaleType.Linear)
                    {
                        bool isPushedASecondTime = false;
                        double xOffset = xAxisMinValue * xRatio;
                        // A scale whose last value is smaller than its first is drawn mirrored
                        // about the middle of the cell. The offset then comes from the smaller,
                        // last value. The mirror is pushed first, so the translate below acts
                        // inside the mirrored space, and the two pops undo them in reverse order.
                        if (xAxisMaxValue < xAxisMinValue)
                        {
                            dc.PushTransform(new ScaleTransform(-1, 1, width / 2, 0));
                            xOffset = xAxisMaxValue * xRatio;
                            isPushedASecondTime = true;
                        }
                        dc.PushTransform(new TranslateTransform(-xOffset, 0));
                        // Points keep their unshifted X = XPos * xRatio, so the accepted range
                        // becomes xOffset..width + xOffset. Example: min 10, max 50, width 200
                        // give ratio 5 and offset 50. XPos 30 maps to X 150, which lies in
                        // 50..250, and after the translate it lands at 100.
                        width += xOffset;
                        AddScatterPlotPoints(dc, width, currentTemplateItem, calculatedPoints, xOffset);
                        dc.Pop();
                        if (isPushedASecondTime)
                            dc.Pop();
                    }
                    else if (scaleType == FixedScaleType.Logarithmic)
                    {
                        // Log points already lie in 0..width from the scale start, with the sign of
                        // the ratio carrying a reversed scale, as line graphs draw them; so they are
                        // drawn with no mirror and no offset.
                        AddScatterPlotPoints(dc, width, currentTemplateItem, calculatedPoints, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Stamps the cached symbol at each point whose X lies in xOffset..width, which are bounds
        /// in the same unshifted coordinates as the points. Points outside the scale range are left
        /// out rather than drawn outside the cell.
        /// </summary>
        private void AddScatterPlotPoints(DrawingContext dc, double width, TemplateGraphScatterItem scatterGraphTemplateItem, PointCollection visiblePoints, double xOffset)
        {
            foreach (var point in visiblePoints)
            {
                if (xOffset <= point.X && point.X <= width)
                {
                    // The symbol is shifted by half its bounds so that its centre, not its
                    // top-left corner, sits on the data position.
                    dc.PushTransform(new TranslateTransform(point.X - scatterGraphTemplateItem.VectorSymbol.Bounds.Width / 2, point.Y - scatterGraphTemplateItem.VectorSymbol.Bounds.Height / 2));
                    dc.DrawDrawing(scatterGraphTemplateItem.VectorSymbol);
                    dc.Pop();
                }
            }
        }

        /// <summary>
        /// Returns how far down the current page, in local units, the remaining range or point data
        /// reaches. It returns 0 when no remaining item ends below the previous page's depth, and
        /// the full limited-by-range area when any item ends below the current page.
        /// </summary>
        private double FindDeepestPosition(SingleTypeData sortedData)
        {
            double toDepthInLocalUnits = 0;
            double depthLimit = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
            _logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();
            double depthOfThePreviousPage = _logSetup.PreviousPageDepthInClientUnits;
            RangeDataItem dataRecord = null;
            // The scan runs to the end of DepthRelatedData rather than to Max, and it does not
            // move NextToBeUsed, so calling it has no effect on the point builders.
            for (int viewIndex = sortedData.NextToBeUsed; viewIndex < sortedData.DepthRelatedData.Count; viewIndex++)
            {
                double? baseOfData = null;
                // Items whose top equals their base count as points at their top depth. Otherwise
                // only RangeDataItem entries have a base. Any other item type leaves baseOfData
                // null and is ignored.
                if (sortedData.DepthRelatedData[viewIndex].IsTopEqualToBase())
                    baseOfData = sortedData.DepthRelatedData[viewIndex].TopDepth;
                else if ((dataRecord = sortedData.DepthRelatedData[viewIndex] as RangeDataItem) != null)
                    baseOfData = dataRecord.BaseDepth;

                if (baseOfData.HasValue)
                {
                    // One item running past the page bottom is enough to fill the page, so the
                    // scan stops with the full limit.
                    if (baseOfData > _logSetup.CurrentPageDepthInClientUnits)
                    {
                        toDepthInLocalUnits = depthLimit;
                        break;
                    }
                    // Depths are measured from the previous page's depth before conversion.
                    // Example: previous page 10, current page 20, and an item base of 14 give
                    // MetersToLocalUnits(4). The deepest such value is kept.
                    if (baseOfData > _logSetup.PreviousPageDepthInClientUnits)
                        toDepthInLocalUnits = Math.Max(toDepthInLocalUnits, _logSetup.VerticalScale.MetersToLocalUnits(baseOfData.Value - depthOfThePreviousPage));
                }
            }

            return toDepthInLocalUnits;
        }

        #endregion

        #region row data

        /// <summary>
        /// Builds polylines for a line graph, split wherever consecutive items are further apart in
        /// OriginalYPos than gap. The first line starts at the item carried from the previous page.
        /// Items past the page bottom either extend the open line by one point and stop, when
        /// within the gap, or simply stop.
        /// </summary>
        private List<PointCollection> GetPointsWithGaps(SingleTypeData sortedData, double xRatio, double depthOfThePreviousPage, decimal gap)
        {
            List<PointCollection> dataInPages = new List<PointCollection>();
            PointCollection visiblePoints = InitialisePointCollectionForGraphData(sortedData, xRatio, depthOfThePreviousPage);
            // The gap is measured from the point carried from the previous page, or else from the
            // item at the counter, so a gap at the page break still closes the line.
            GraphDataItem previousItem = (sortedData.NextToBeUsed > 0 ? sortedData.DepthRelatedData[sortedData.NextToBeUsed - 1] as GraphDataItem : null) ?? sortedData.DepthRelatedData[sortedData.NextToBeUsed] as GraphDataItem;
            // NextToBeUsed is set only after an item is handled. An item that triggers a break is
            // therefore not consumed, and the next page begins with it, preceded by the last
            // consumed item.
            for (int viewIndex = sortedData.NextToBeUsed; viewIndex < sortedData.Max; viewIndex++)
            {
                GraphDataItem graphDataItem = sortedData.DepthRelatedData[viewIndex] as GraphDataItem;
                if (graphDataItem != null)
                {
                    // Example: gap 1.5, previous OriginalYPos 3.0, current 5.0. The difference of
                    // 2.0 exceeds the gap, so the else branch closes the current line. A
                    // difference of 1.0 keeps the line going.
                    if (graphDataItem.OriginalYPos - previousItem.OriginalYPos <= gap)
                    {
                        // The first point below the page is still added so the line runs to, and
                        // beyond, the bottom edge instead of ending at the last point on the page.
                        if (graphDataItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                        {
                            visiblePoints.Add(new Point(graphDataItem.XPos * xRatio, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                            break;
                        }
                        else
                            visiblePoints.Add(new Point(graphDataItem.XPos * xRatio, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                    }
                    else
                    {
                        // Across a gap there is nothing to connect, so an item past the page
                        // bottom ends the walk without adding a point.
                        if (graphDataItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                            break;
                        if (visiblePoints.Count > 0)
                        {
                            dataInPages.Add(visiblePoints);
                            visiblePoints = new PointCollection();
                            visiblePoints.Add(new Point(graphDataItem.XPos * xRatio, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                        }
                    }
                    previousItem = graphDataItem;
                }
                // Items that are not GraphDataItem are skipped, but they still move the counter
                // past themselves.
                sortedData.NextToBeUsed = viewIndex + 1;
            }
            if (visiblePoints.Count > 0)
                dataInPages.Add(visiblePoints);

            return dataInPages;
        }

        /// <summary>
        /// Same gap splitting as GetPointsWithGaps, but X is placed on a logarithmic axis. Items
        /// whose log position is not a finite number are neither drawn nor used as the previous
        /// item for the gap test.
        /// </summary>
        private List<PointCollection> GetPointsWithGapsLogarithmic(SingleTypeData sortedData, double depthOfThePreviousPage, double width, FixedScaleMetadata fixedScale, decimal gap)
        {
            // x0 is the scale start and xN is the start times Increment to the power of Count, so
            // xRatio is width divided by the number of decades the axis covers. Example: StartAt
            // 0.1, Increment 10, Count 4 give xN 1000 and log10(10000) = 4, so a width of 200
            // gives a ratio of 50. An Increment below 1 makes the ratio negative, which reverses
            // the axis.
            double xN = Math.Abs(Convert.ToDouble(fixedScale.StartAt) * (Math.Pow(Convert.ToDouble(fixedScale.Increment), fixedScale.Count)));
            double x0 = Math.Abs(Convert.ToDouble(fixedScale.StartAt));
            double xRatio = width / Math.Log10(xN / x0);

            List<PointCollection> dataInPages = new List<PointCollection>();
            PointCollection visiblePoints = InitialisePointCollectionForGraphDataLogarithmic(sortedData, xRatio, x0, depthOfThePreviousPage);
            GraphDataItem previousItem = (sortedData.NextToBeUsed > 0 ? sortedData.DepthRelatedData[sortedData.NextToBeUsed - 1] as GraphDataItem : null) ?? sortedData.DepthRelatedData[sortedData.NextToBeUsed] as GraphDataItem;
            for (int viewIndex = sortedData.NextToBeUsed; viewIndex < sortedData.Max; viewIndex++)
            {
                GraphDataItem graphDataItem = sortedData.DepthRelatedData[viewIndex] as GraphDataItem;
                if (graphDataItem != null)
                {
                    //https://stackoverflow.com/questions/36312985/pull-x-value-from-log-y-instead-of-just-y-equation
                    double x = xRatio * Math.Log10(graphDataItem.XPos / x0);

                    // Log10 of zero is negative infinity and of a negative value is NaN, so items
                    // with XPos at or below zero, relative to x0, are dropped. Example with the
                    // numbers above: XPos 10 gives 50 * log10(100) = 100.
                    if (!(Double.IsNaN(x) || Double.IsInfinity(x)))
                    {
                        if (graphDataItem.OriginalYPos - previousItem.OriginalYPos <= gap)
                        {
                            if (graphDataItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                            {
                                visiblePoints.Add(new Point(x, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                                break;
                            }
                            else
                                visiblePoints.Add(new Point(x, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                        }
                        else
                        {
                            if (graphDataItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                                break;
                            if (visiblePoints.Count > 0)
                            {
                                dataInPages.Add(visiblePoints);
                                visiblePoints = new PointCollection();
                                visiblePoints.Add(new Point(x, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                            }
                        }
                        previousItem = graphDataItem;
                    }
                }
                sortedData.NextToBeUsed = viewIndex + 1;
            }
            if (visiblePoints.Count > 0)
                dataInPages.Add(visiblePoints);

            return dataInPages;
        }

        /// <summary>
        /// Builds a single logarithmic polyline without gap splitting. It starts from the
        /// carried-over item and adds one point past the page bottom so the line reaches the edge.
        /// </summary>
        private PointCollection GetPointsLogarithmic(SingleTypeData sortedData, double depthOfThePreviousPage, double width, FixedScaleMetadata fixedScale)
        {
            double xN = Math.Abs(Convert.ToDouble(fixedScale.StartAt) * (Math.Pow(Convert.ToDouble(fixedScale.Increment), fixedScale.Count)));
            double x0 = Math.Abs(Convert.ToDouble(fixedScale.StartAt));
            double xRatio = width / Math.Log10(xN / x0);

            PointCollection visiblePoints = InitialisePointCollectionForGraphDataLogarithmic(sortedData, xRatio, x0, depthOfThePreviousPage);

            for (int viewIndex = sortedData.NextToBeUsed; viewIndex < sortedData.Max; viewIndex++)
            {
                GraphDataItem graphDataItem = sortedData.DepthRelatedData[viewIndex] as GraphDataItem;
                if (graphDataItem != null)
                {
                    //https://stackoverflow.com/questions/36312985/pull-x-value-from-log-y-instead-of-just-y-equation
                    double x =  xRatio * Math.Log10(graphDataItem.XPos / x0);

                    if (!(Double.IsNaN(x) || Double.IsInfinity(x)))
                    {
                        // As in the linear version, the breaking item is added but not consumed,
                        // so it is drawn again as part of the next page's line.
                        if (graphDataItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                        {
                            visiblePoints.Add(new Point(x, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                            break;
                        }
                        else
                            visiblePoints.Add(new Point(x, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                    }
                }
                sortedData.NextToBeUsed = viewIndex + 1;
            }

            return visiblePoints;
        }

        /// <summary>
        /// Linear single polyline: the carried-over point, every graph item on the page, and the
        /// first item below it. X is XPos * xRatio with no offset applied here.
        /// </summary>
        private PointCollection GetPoints(SingleTypeData sortedData, double xRatio, double depthOfThePreviousPage)
        {
            PointCollection visiblePoints = InitialisePointCollectionForGraphData(sortedData, xRatio, depthOfThePreviousPage);

            for (int viewIndex = sortedData.NextToBeUsed; viewIndex < sortedData.Max; viewIndex++)
            {
                GraphDataItem graphDataItem = sortedData.DepthRelatedData[viewIndex] as GraphDataItem;
                if (graphDataItem != null)
                {
                    if (graphDataItem.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                    {
                        visiblePoints.Add(new Point(graphDataItem.XPos * xRatio, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                        break;
                    }
                    else
                        visiblePoints.Add(new Point(graphDataItem.XPos * xRatio, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));

                }
                sortedData.NextToBeUsed = viewIndex + 1;
            }
            return visiblePoints;
        }

        /// <summary>
        /// For scatter plots: only items at or above the page bottom are returned, with no
        /// carried-over point and no overflow point, because symbols are not joined. The walk stops
        /// at the first item below the page, leaving it unconsumed for the next page.
        /// </summary>
        private PointCollection GetOnlyVisiblePoints(SingleTypeData sortedData, double xRatio, double depthOfThePreviousPage)
        {
            PointCollection visiblePoints = new PointCollection();

            for (int viewIndex = sortedData.NextToBeUsed; viewIndex < sortedData.Max; viewIndex++)
            {
                GraphDataItem graphDataItem = sortedData.DepthRelatedData[viewIndex] as GraphDataItem;
                if (graphDataItem != null)
                {
                    if (graphDataItem.TopDepth <= _logSetup.CurrentPageDepthInClientUnits)
                        visiblePoints.Add(new Point(graphDataItem.XPos * xRatio, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                    else
                        break;
                }

                sortedData.NextToBeUsed = viewIndex + 1;
            }
            return visiblePoints;
        }

        /// <summary>
        /// Logarithmic counterpart of GetOnlyVisiblePointsDoubleX. An item is kept only if both of
        /// its X positions map to finite values. The x0 and xRatio derivation matches
        /// GetPointsWithGapsLogarithmic.
        /// </summary>
        private List<Tuple<Point, Point>> GetOnlyVisibleLogarithmicPointsDoubleX(SingleTypeData sortedData, double depthOfThePreviousPage, double width, FixedScaleMetadata fixedScale)
        {
            double xN = Math.Abs(Convert.ToDouble(fixedScale.StartAt) * (Math.Pow(Convert.ToDouble(fixedScale.Increment), fixedScale.Count)));
            double x0 = Math.Abs(Convert.ToDouble(fixedScale.StartAt));
            double xRatio = width / Math.Log10(xN / x0);

            List<Tuple<Point, Point>> visiblePoints = new List<Tuple<Point, Point>>();

            for (int viewIndex = sortedData.NextToBeUsed; viewIndex < sortedData.Max; viewIndex++)
            {
                GraphConnectorDataItem graphDataItem = sortedData.DepthRelatedData[viewIndex] as GraphConnectorDataItem;
                if (graphDataItem != null)
                {
                    double x1 = xRatio * Math.Log10(graphDataItem.X1Position.XPos / x0);
                    double x2 = xRatio * Math.Log10(graphDataItem.X2Position.XPos / x0);

                    // When either X is not finite the pair is skipped, and no depth test is made
                    // for that item.
                    if (!(double.IsNaN(x1) || double.IsInfinity(x1) || double.IsNaN(x2) || double.IsInfinity(x2)))
                    {
                        if (graphDataItem.TopDepth <= _logSetup.CurrentPageDepthInClientUnits)
                        {
                            Point point1 = new Point(x1, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage));
                            Point point2 = new Point(x2, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage));
                            visiblePoints.Add(new Tuple<Point, Point>(point1, point2));
                        }
                            
                        else
                            break;
                    }
                }

                sortedData.NextToBeUsed = viewIndex + 1;
            }
            return visiblePoints;
        }

        /// <summary>
        /// Returns, for each GraphConnectorDataItem on the page, two points at the same depth, one
        /// for each X position. Items below the page end the walk without being consumed.
        /// </summary>
        private List<Tuple<Point, Point>> GetOnlyVisiblePointsDoubleX(SingleTypeData sortedData, double xRatio, double depthOfThePreviousPage)
        {
            List<Tuple<Point, Point>> visiblePoints = new List<Tuple<Point, Point>>();

            for (int viewIndex = sortedData.NextToBeUsed; viewIndex < sortedData.Max; viewIndex++)
            {
                GraphConnectorDataItem graphDataItem = sortedData.DepthRelatedData[viewIndex] as GraphConnectorDataItem;
                if (graphDataItem != null)
                {
                    if (graphDataItem.TopDepth <= _logSetup.CurrentPageDepthInClientUnits)
                    {
                        Point point1 = new Point(graphDataItem.X1Position.XPos * xRatio, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage));
                        Point point2 = new Point(graphDataItem.X2Position.XPos * xRatio, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage));
                        visiblePoints.Add(new Tuple<Point, Point>(point1, point2));
                    }
                    else
                        break;
                }

                sortedData.NextToBeUsed = viewIndex + 1;
            }
            return visiblePoints;
        }

        /// <summary>
        /// Logarithmic version of GetOnlyVisiblePoints. Items with a non-finite log X are consumed
        /// without being drawn.
        /// </summary>
        private PointCollection GetOnlyVisibleLogarithmicPoints(SingleTypeData sortedData, double depthOfThePreviousPage, double width, FixedScaleMetadata fixedScale)
        {
            double xN = Math.Abs(Convert.ToDouble(fixedScale.StartAt) * (Math.Pow(Convert.ToDouble(fixedScale.Increment), fixedScale.Count)));
            double x0 = Math.Abs(Convert.ToDouble(fixedScale.StartAt));
            double xRatio = width / Math.Log10(xN / x0);

            PointCollection visiblePoints = new PointCollection();

            for (int viewIndex = sortedData.NextToBeUsed; viewIndex < sortedData.Max; viewIndex++)
            {
                GraphDataItem graphDataItem = sortedData.DepthRelatedData[viewIndex] as GraphDataItem;
                if (graphDataItem != null)
                {
                    double x = xRatio * Math.Log10(graphDataItem.XPos / x0);

                    if (!(Double.IsNaN(x) || Double.IsInfinity(x)))
                    {
                        if (graphDataItem.TopDepth <= _logSetup.CurrentPageDepthInClientUnits)
                            visiblePoints.Add(new Point(x, _logSetup.VerticalScale.MetersToLocalUnits(graphDataItem.TopDepth - depthOfThePreviousPage)));
                        else
                            break;
                    }
                }

                sortedData.NextToBeUsed = viewIndex + 1;
            }
            return visiblePoints;
        }

        // To include points from previous graph data
        private PointCollection InitialisePointCollectionForGraphData(SingleTypeData sortedData, double xRatio, double depthOfThePreviousPage)
        {
            // The point comes from the item just before NextToBeUsed, the last one consumed by the
            // previous page. Its Y is measured from the previous page's depth like all other
            // points, so the new line continues from where the last one stopped. When the counter
            // is 0, or that item is not a GraphDataItem, the collection starts empty.
            PointCollection visiblePoints = new PointCollection();
            if (sortedData.NextToBeUsed > 0)
            {
                GraphDataItem previousItem = sortedData.DepthRelatedData[sortedData.NextToBeUsed - 1] as GraphDataItem;
                if (previousItem != null)
                {
                    visiblePoints.Add(new Point(previousItem.XPos * xRatio, _logSetup.VerticalScale.MetersToLocalUnits(previousItem.TopDepth - depthOfThePreviousPage)));
                }
            }
            return visiblePoints;
        }

        /// <summary>
        /// Uses the same log mapping as the logarithmic builders, so the carried point lines up
        /// with them. x0 and xRatio must come from the same scale metadata.
        /// </summary>
        private PointCollection InitialisePointCollectionForGraphDataLogarithmic(SingleTypeData sortedData, double xRatio, double x0, double depthOfThePreviousPage)
        {
            PointCollection visiblePoints = new PointCollection();
            if (sortedData.NextToBeUsed > 0)
            {
                GraphDataItem previousItem = sortedData.DepthRelatedData[sortedData.NextToBeUsed - 1] as GraphDataItem;
                if (previousItem != null)
                {
                    double x = xRatio * Math.Log10(previousItem.XPos / x0);
                    visiblePoints.Add(new Point(x, _logSetup.VerticalScale.MetersToLocalUnits(previousItem.TopDepth - depthOfThePreviousPage)));
                }
            }
            return visiblePoints;
        }

        #endregion

        private void DrawGrid(DrawingContext dc, IFixedScale fixedScale, double width, bool padded)
        {
            // scaleSize is the number of intervals between scale values. Example: five values give
            // four intervals, and valueUnit = width / 4.
            int scaleSize = fixedScale.Values.Length - 1;

            Point originVertical = new Point(0, 0);

            // The grid's bottom is the full measure area unless _gridDepthOverride, a depth, is
            // set. In that case the override depth itself is converted to local units.
            Point bottomOrgVertical = new Point(0, _gridDepthOverride == null
                                                        ? _logSetup.VerticalMeasureAreaInLocalUnits
                                                        : _logSetup.VerticalScale.MetersToLocalUnits((double)_gridDepthOverride));

            Point rightOrigVertical = new Point(width, 0);

            double valueUnit = width / scaleSize;

            Pen horizontalPen = null, innerHorizontalPen = null, verticalPen = null, innerVerticalPen = null;
            // Without grid settings all four pens fall back to _halfBlackPen and both intervals
            // default to 1. With settings, a missing pen turns off its set of lines.
            if (fixedScale.GridSettings != null)
            {
                if (fixedScale.GridSettings.VerticalPen != null)
                    verticalPen = fixedScale.GridSettings.VerticalPen.Pen;

                if (fixedScale.GridSettings.InnerVerticalPen != null)
                    innerVerticalPen = fixedScale.GridSettings.InnerVerticalPen.Pen;

                if (fixedScale.GridSettings.HorizontalPen != null)
                    horizontalPen = fixedScale.GridSettings.HorizontalPen.Pen;

                if (fixedScale.GridSettings.InnerHorizontalPen != null)
                    innerHorizontalPen = fixedScale.GridSettings.InnerHorizontalPen.Pen;
            }
            else
            {
                horizontalPen = _halfBlackPen;
                innerHorizontalPen = _halfBlackPen;
                verticalPen = _halfBlackPen;
                innerVerticalPen = _halfBlackPen;
            }

            // interval counts scale intervals between major vertical lines. Example: four
            // intervals, interval 1, width 200 give lines every 50 units.
            double interval = fixedScale.GridSettings == null ? 1 : fixedScale.GridSettings.VerticalLinesInterval;
            // test if the vertical pen is not null
            if (verticalPen != null && interval > 0 && scaleSize > 1)
            {
                // Padded grids include both outer edges. Example with scaleSize 4: padded draws at
                // 0, 50, 100, 150 and 200, and unpadded draws only at 50, 100 and 150.
                double startIndex = padded ? 0 : interval;
                int scaleEnd = padded ? scaleSize + 1 : scaleSize;

                //vertical lines
                for (double viewIndex = startIndex; viewIndex < scaleEnd; viewIndex += interval)
                {
                    dc.PushTransform(new TranslateTransform(viewIndex * valueUnit, 0));
                    dc.DrawLine(verticalPen, originVertical, bottomOrgVertical);
                    dc.Pop();
                }
            }

            if (interval > 0 && innerVerticalPen != null && fixedScale.GridSettings != null && fixedScale.GridSettings.InnerVerticalLinesCount > 0)
            {
                double innerValuesUnit = valueUnit * interval / (fixedScale.GridSettings.InnerVerticalLinesCount + 1);
                for (double viewIndex = 0; viewIndex < scaleSize; viewIndex += interval)
                {
                    for (int innerIndex = 1; innerIndex < fixedScale.GridSettings.InnerVerticalLinesCount + 1; innerIndex++)
                    {
                        if (viewIndex * valueUnit + innerIndex * innerValuesUnit > width)
                            break;
                        dc.PushTransform(new TranslateTransform(viewIndex * valueUnit + innerIndex * innerValuesUnit, 0));
                        dc.DrawLine(innerVerticalPen, originVertical, bottomOrgVertical);
                        dc.Pop();
                    }
                }
            }
            
            // interval is reused here for the horizontal spacing in depth. The inner-horizontal
            // block further down also tests this value.
            interval = fixedScale.GridSettings == null ? 1 : fixedScale.GridSettings.HorizontalLinesInterval;
            if (horizontalPen != null && interval > 0)
            {
                // horizontal lines- Depth
                var firstDepthToRenderGridLine = Math.Ceiling(_logSetup.PreviousPageDepthInClientUnits);
                // For intervals above 1 the first line depth is rounded down to a multiple of the
                // interval. Example: previous page 7.3 and interval 5 give ceil 8, then (int)(8 /
                // 5) * 5 = 5. That line lies above the page and is rejected by the height test
                // below, so the first drawn line is at 10.
                if (interval > 1 && firstDepthToRenderGridLine != 0)
                {
                    firstDepthToRenderGridLine = (int)(firstDepthToRenderGridLine / interval);
                    firstDepthToRenderGridLine = firstDepthToRenderGridLine * interval;
                }

                for (double depthViewIndex = firstDepthToRenderGridLine;
                    depthViewIndex < (_gridDepthOverride == null ? _logSetup.CurrentPageDepthInClientUnits : (double)_gridDepthOverride);
                    depthViewIndex += interval)
                {
                    // Only lines strictly inside the page are drawn, so no line sits on the top or
                    // bottom border.
                    double heightOfTheClient = _logSetup.VerticalScale.MetersToLocalUnits(depthViewIndex - _logSetup.PreviousPageDepthInClientUnits);
                    if (heightOfTheClient > 0 && heightOfTheClient < _logSetup.VerticalMeasureAreaInLocalUnits)
                    {
                        dc.PushTransform(new TranslateTransform(0, heightOfTheClient));
                        dc.DrawLine(horizontalPen, originVertical, rightOrigVertical);
                        dc.Pop();
                    }
                }
            }

            if (interval > 0 && innerHorizontalPen != null && fixedScale.GridSettings != null && fixedScale.GridSettings.InnerHorizontalLinesCount > 0)
            {
                double lineInterval = fixedScale.GridSettings.HorizontalLinesInterval;

                double depthValueUnit = _logSetup.VerticalScale.OneMeterInLocalUnits * lineInterval / (fixedScale.GridSettings.InnerHorizontalLinesCount + 1);
                var firstDepthToRenderGridLine = Math.Ceiling(_logSetup.PreviousPageDepthInClientUnits);
                // Here the start is always rounded down to a multiple of the interval. A major
                // line just above the page can then still place inner lines on it, which is why
                // only the inner heights are checked against 0.
                if (firstDepthToRenderGridLine != 0)
                {
                    firstDepthToRenderGridLine = (int)(firstDepthToRenderGridLine / lineInterval);
                    firstDepthToRenderGridLine = firstDepthToRenderGridLine * lineInterval;
                }
                for (double depthViewIndex = firstDepthToRenderGridLine;
                    depthViewIndex < (_gridDepthOverride == null ? _logSetup.CurrentPageDepthInClientUnits : (double)_gridDepthOverride);
                    depthViewIndex += lineInterval)
                {
                    double heightOfTheClient = _logSetup.VerticalScale.MetersToLocalUnits(depthViewIndex - _logSetup.PreviousPageDepthInClientUnits);
                    if (heightOfTheClient < _logSetup.VerticalMeasureAreaInLocalUnits)
                    {
                        for (int innerIndex = 1; innerIndex < fixedScale.GridSettings.InnerHorizontalLinesCount + 1; innerIndex++)
                        {
                            double newHeight = heightOfTheClient + depthValueUnit * innerIndex;
                            if (newHeight > 0)
                            {
                                // Inner lines stop at the grid bottom, which honours
                                // _gridDepthOverride, rather than at the full measure area.
                                if (newHeight >= bottomOrgVertical.Y)
                                    break;
                                dc.PushTransform(new TranslateTransform(0, newHeight));
                                dc.DrawLine(innerHorizontalPen, originVertical, rightOrigVertical);
                                dc.Pop();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints a reference list as wrapped text in a cell, spreading it over as many pages as
        /// needed. tableData.LinesDrawn stores how many whole lines earlier pages printed, and
        /// Finished is set once the rest fits.
        /// </summary>
        private void DrawDataTable(DrawingContext dc, TemplateListReferenceItem tableData, TemplateContentCell cell, double width)
        {
            bool isLinePushed = false;
            double offset = 0;
            // The available height is the footer height plus the scale area. The text is drawn
            // from the top of the cell without a vertical offset.
            double height = HeightInLocalUnits(_contextSection.FooterHeight) + _logSetup.TOTAL_SCALE_AREA_AVAILABLE;
            double padding = cell.TextPresentation.HorizontalTextPadding * _heightOnePrecentInLocalUnits;
            TextAlignment horizontalAlign = cell.TextPresentation.HorizontalTextAlignment;
            TextStyle textStyle = new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits);

            double textWidth = width - 2 * padding;
            dc.PushTransform(new TranslateTransform(padding, 0));
            // A one-character string, laid out with the same style and width, measures the height
            // of a single line. That height is used to convert between lines and local units.
            FormattedText formatedSingleLine = GetText("l", textStyle);
            formatedSingleLine.MaxTextWidth = textWidth;

            string textToPrint = null;
            // Each item ends with a line break, so a list of n items forms n lines before
            // wrapping. With no items the text stays null.
            foreach (var item in tableData.GetData())
            {
                textToPrint += item + Environment.NewLine; 
            }

            // if some lines were drawn previously
            if (tableData.LinesDrawn > 0)
            {
                // Lines already printed are moved above the cell top, so this page starts at the
                // first unprinted line.
                offset = tableData.LinesDrawn * formatedSingleLine.Height;
                dc.PushTransform(new TranslateTransform(0, -offset));
                isLinePushed = true;
            }

            // Form text to draw
            FormattedText formatedMultiText = GetText(textToPrint, textStyle);
            formatedMultiText.TextAlignment = horizontalAlign;
            formatedMultiText.MaxTextWidth = textWidth;
            

            RectangleGeometry clipingRectangle;
           
            // If we cannot draw the whole text in the available area
            if (height < formatedMultiText.Height - offset)
            {
                // figure out how many lines we can draw
                int lines = (int)Math.Floor(height / formatedSingleLine.Height);
                // Only whole lines are shown, so no half-cut line appears at the bottom. Example:
                // line height 12, available 100, text 300 tall. The first page shows 8 lines and
                // clips to 0..96. The next page is offset by 96 and shows the next 8, and so on
                // until the remainder fits.
                tableData.LinesDrawn += lines;
                // The clip starts at offset because it is pushed after the upward shift, so in
                // page coordinates it begins at the cell top.
                clipingRectangle = new RectangleGeometry(new Rect(0, offset, textWidth, lines * formatedSingleLine.Height));
            }
            else
            {
                // LinesDrawn is reset so a later use of the same reference starts from its first
                // line.
                tableData.LinesDrawn = 0;
                tableData.Finished = true; // the particular reference is finished so we can go onto the next reference
                clipingRectangle = new RectangleGeometry(new Rect(0, offset, textWidth, height));
            }
            
            //Clip the area
            dc.PushClip(clipingRectangle);

            //Print the text
            dc.DrawText(formatedMultiText, ZERO_POINT);

            // Pops undo the clip, the optional line offset and then the padding, in reverse order
            // of the pushes.
            dc.Pop();
            if (isLinePushed)
                dc.Pop();
            dc.Pop();
        }
    }
}
