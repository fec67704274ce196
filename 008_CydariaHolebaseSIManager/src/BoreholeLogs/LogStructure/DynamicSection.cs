/*
 * Models the depth-driven body of a borehole log template: a tree of data columns, optional
 * content groups, a flattened list of content cells, and metadata items that supply final depth,
 * ground level and inclination. Reset stores the percentage ratios, builds the measurable area
 * from DataHeight and then resets every group and content cell against that area's range. It must
 * therefore run before GetPageCount or anything else that reads LogMeasurableArea. Depth queries
 * combine the lazily fetched final depth with the deepest template item, and GetPageCount divides
 * the covered depth span by the page's vertical measure area. CloneTemplate copies the section
 * with cloned columns and metadata items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scale;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using static Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateContentCell;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public class DynamicSection : IDisposable
    {
        /// <summary>
        /// Set by Reset and handed to every content cell and vertical scale during resets and depth
        /// scans, so it is null until Reset has run.
        /// </summary>
        public OnePrecent PrecentRatios { get; set; }
        /// <summary>
        /// Built by SetLogMeasurableArea; it is null before the first Reset and again after
        /// Dispose.
        /// </summary>
        private LogMeasurableArea _logMeasurableArea;

        public LogMeasurableArea LogMeasurableArea
        {
            get { return _logMeasurableArea; }
        }

        public double Height { get; set; }
        public double HeaderHeight { get; set; }
        /// <summary>
        /// Multiplied by the one-percent height in SetLogMeasurableArea, so it must be set before
        /// Reset.
        /// </summary>
        public double DataHeight { get; set; }
        public double FooterHeight { get; set; }
        public bool HideBorder { get; set; }
        public CellBorders Borders { get; set; }
        public DividerLineStyle DividerLine { get; set; }
        private List<TemplateCell> _dataColumns;

        public List<TemplateCell> DataColumns
        {
            get { return _dataColumns; }
            set { _dataColumns = value; }
        }

        private Dictionary<int, TemplateContentGroup> _groups;

        public Dictionary<int, TemplateContentGroup> Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        /// <summary>
        /// Content cells of the column tree in flat order; CloneTemplate rebuilds this list from
        /// the cloned columns, so the copy refers to its own cells.
        /// </summary>
        public List<TemplateContentCell> FlattenedContentCells { get; set; }
        private TemplateItems.ITemplateListItem _inclinationDepthMetadaData;

        /// <summary>
        /// Write-only: assigning a new source clears the cached inclinations, so the next read of
        /// Inclinations fetches from it.
        /// </summary>
        public TemplateItems.ITemplateListItem InclinationDepthMetadaData
        {
            set
            {
                _inclinations = null;
                _inclinationDepthMetadaData = value;
            }
        }

        private IEnumerable<DepthRelatedItem> _inclinations;

        /// <summary>
        /// Fetches from the source once and caches the result; a null result is cached as an empty
        /// sequence, so GetData is not called again until the source is replaced or
        /// ClearFixedContentValues runs. Returns null when no source is set.
        /// </summary>
        internal IEnumerable<DepthRelatedItem> Inclinations
        {
            get
            {
                if (_inclinations == null && _inclinationDepthMetadaData != null)
                {
                    _inclinations = _inclinationDepthMetadaData.GetData() ?? Enumerable.Empty<DepthRelatedItem>();
                }

                return _inclinations;
            }
        }

        private TemplateItems.ITemplateListItem _finalDepthMetadaData;

        /// <summary>
        /// Write-only: assigning a new source drops the cached final depth.
        /// </summary>
        public TemplateItems.ITemplateListItem FinalDepthMetadaData
        {
            set
            {
                _finalDepth = null;
                _finalDepthMetadaData = value;
            }
        }

        private TemplateItems.ITemplateListItem _groundLevelMetadaData;
        private IRangeDataItem _finalDepth;

        /// <summary>
        /// Takes the first item from the source as the final depth. When GetData yields null or
        /// nothing, the cache stays null, so every later read queries the source again.
        /// </summary>
        internal IRangeDataItem FinalDepth
        {
            get
            {
                if (_finalDepth == null && _finalDepthMetadaData != null)
                {
                    var ids = _finalDepthMetadaData.GetData();
                    if (ids != null && ids.Count() > 0)
                    {
                        _finalDepth = ids.First();
                    }
                }

                return _finalDepth;
            }
        }

        private IRangeDataItem _groundLevel;

        /// <summary>
        /// Assigning a new source drops the cached ground level so it is fetched again on the next
        /// read.
        /// </summary>
        public TemplateItems.ITemplateListItem GroundLevelMetadaData
        {
            get { return _groundLevelMetadaData; }
            set
            {
                _groundLevel = null;
                _groundLevelMetadaData = value;
            }
        }

        /// <summary>
        /// Same caching rule as FinalDepth: the first item from the source, with a retry on every
        /// read while nothing has been found.
        /// </summary>
        internal IRangeDataItem GroundLevel
        {
            get
            {
                if (_groundLevel == null && _groundLevelMetadaData != null)
                {
                    var ids = _groundLevelMetadaData.GetData();
                    if (ids != null && ids.Count() > 0)
                    {
                        _groundLevel = ids.First();
                    }
                }

                return _groundLevel;
            }
        }

        /// <summary>
        /// Reset sets this back to false.
        /// </summary>
        public bool FinalDepthAdded { get; set; }
        public HorizontalScale HorizontalScale { get; set; }

        private TemplateItems.TemplateStratigraphicLegendItem _legend;

        public TemplateItems.TemplateStratigraphicLegendItem Legend
        {
            get { return _legend; }
            set { _legend = value; }
        }

        public ScaleOptions VerticalScaleOptions { get; set; }

        public DynamicSection()
        {
            FlattenedContentCells = new List<TemplateContentCell>();
        }

        /// <summary>
        /// Order matters: the ratios and the measurable area must be in place before
        /// ResetTemplateItems, because every group and content cell is reset with that area's Range
        /// and PrecentRatios.
        /// </summary>
        public void Reset(LogMeasurableArea measurableArea, OnePrecent precentRatio)
        {
            Log.Debug("[Log Template] Start resetting cells");
            FinalDepthAdded = false;
            PrecentRatios = precentRatio;

            SetLogMeasurableArea(measurableArea, precentRatio.HeightOnePrecentInLocalUnits);
            ResetTemplateItems();

            Log.Debug("[Log Template] End resetting cells");
        }

        /// <summary>
        /// Computes ceil((base - top) / page height), where top is the area's Range.Top (0 when
        /// there is no range) and base is the deepest depth, capped at Range.Base when that is
        /// smaller. Example: top 0, max depth 25, Range.Base 30, page height 10 gives ceil(2.5) =
        /// 3. Returns 0 when the page height is not positive.
        /// </summary>
        public int GetPageCount()
        {
            int pageCount = 0;

            if (_logMeasurableArea.VerticalMeasureAreaInClientUnits > 0)
            {
                double top = _logMeasurableArea.Range?.Top ?? 0.0;

                double thebase = GetMaxDepth();
                // With no range, the lifted comparison with null is false, so the uncapped maximum
                // depth is kept.
                thebase = _logMeasurableArea.Range?.Base < thebase ? _logMeasurableArea.Range?.Base ?? 0.0 : thebase;

                pageCount = (int)Math.Ceiling((decimal)(thebase - top) / (decimal)_logMeasurableArea.VerticalMeasureAreaInClientUnits);
            }

            return pageCount;
        }

        /// <summary>
        /// Returns the larger of the final depth's TopDepth and the deepest template item, never
        /// below 0. Reading FinalDepth fills _finalDepth, which is why the next line can use the
        /// field. The template scan also resets table items and vertical scales as it goes.
        /// </summary>
        public double GetMaxDepth()
        {
            double finalDepth = 0;
            if (FinalDepth != null)
            {
                finalDepth = _finalDepth.TopDepth;
                Log.Debug("[Log Template] Final depth: {0}", finalDepth);
            }
            else
            {
                Log.Debug("[Log Template] Final depth is not set");
            }

            return Math.Max(finalDepth, GetMaxDepthFromTheTemplateItems());
        }

        /// <summary>
        /// Returns the TopDepth of the first ground-level item, or 0 when no source is set or it
        /// returns nothing.
        /// </summary>
        public double GetGroundLevel()
        {
            double groundLevel = 0;
            if (GroundLevel != null)
            {
                groundLevel = _groundLevel.TopDepth;
                Log.Debug("[Log Template] Ground level: {0}", groundLevel);
            }
            else
            {
                Log.Debug("[Log Template] Ground level is not set");
            }

            return groundLevel;
        }

        /// <summary>
        /// Averages every Legend that parses as a double with the current culture and skips the
        /// rest. Falls back to 90 when there are no items or none of them parse. For example,
        /// legends "80", "70" and "n/a" give 75.
        /// </summary>
        public double GetInclination()
        {
            double inclination = 90;
            if (Inclinations != null
                && Inclinations.Count() > 0)
            {
                var inclinationList = new List<double>();
                // Reading Inclinations in the condition above filled _inclinations, so the field
                // is safe to iterate here.
                foreach (var inc in _inclinations)
                {
                    double resValue = 0;
                    if (double.TryParse(inc.Legend, out resValue))
                    {
                        inclinationList.Add(resValue);
                    }
                }

                if (inclinationList.Count > 0)
                {
                    inclination = inclinationList.Average();
                }

                Log.Debug("[Log Template] average inclination: {0}", inclination);
            }
            else
            {
                Log.Debug("[Log Template] Inclination is not set, use default value of 90 degrees");
            }

            return inclination;
        }

        /// <summary>
        /// Returns the sine of the average inclination, or 1 when the angle is a multiple of 90,
        /// including 0 and 180. The out value is in degrees in that case but in radians otherwise.
        /// Example: 60 degrees becomes 1.0472 rad and gives a ratio of about 0.866; -30 gives 0.5
        /// because of Math.Abs.
        /// </summary>
        public double GetInclinationRatio(out double inclination)
        {
            double inclinationRatio = 1;
            inclination = GetInclination();
            //inclination is in degrees
            //If the value is 90 then we don't need to calculate anything, otherwise we need to update depths 
            if ((inclination % 90) != 0)
            {
                //convert to radians that Math.Sin can understand
                inclination = (2 * Math.PI / 360) * (inclination);
                inclinationRatio = Math.Sin(Convert.ToDouble(Math.Abs(inclination)));
            }

            return inclinationRatio;
        }

        /// <summary>
        /// Groups the horizontally scaled items that use a dynamic fixed scale by that scale,
        /// looking only in cells that have at least one legacy or current scale-to-legend entry.
        /// Returns null, not an empty dictionary, when no such item exists.
        /// </summary>
        public Dictionary<IFixedScale, List<IHorizontallyScaledItem>> GetDynamicGraphScales()
        {
            Dictionary<IFixedScale, List<IHorizontallyScaledItem>> dynamicScales = null;

            foreach (var cell in FlattenedContentCells)
            {
                if (cell.ScaleToLegendsLegacy.Count > 0 || cell.ScaleToLegends.Count > 0)
                {
                    foreach (var item in cell.TemplateItems.OfType<IHorizontallyScaledItem>())
                    {
                        if (item.FixedScale.IsDynamic)
                        {
                            if (dynamicScales == null)
                            {
                                dynamicScales = new Dictionary<IFixedScale, List<IHorizontallyScaledItem>>();
                            }

                            if (!dynamicScales.ContainsKey(item.FixedScale))
                            {
                                dynamicScales[item.FixedScale] = new List<IHorizontallyScaledItem>();
                            }

                            var referenceObject = ((TemplateItems.ITemplateListItem)item).ReferenceObject;
                            var xPos = item.XPos;
                            dynamicScales[item.FixedScale].Add(item);
                            // An item that also implements IHorizontallyScaledItemX2 is appended
                            // again through that interface, so it fills two entries in its scale's
                            // list.
                            if ((item as IHorizontallyScaledItemX2) is IHorizontallyScaledItemX2 secondXItem)
                            {
                                dynamicScales[item.FixedScale].Add(secondXItem);
                            }
                        }
                    }
                }
            }

            return dynamicScales;
        }

        /// <summary>
        /// The second argument is the one-percent height times DataHeight. For example, 2.5 units
        /// per percent with a DataHeight of 80 gives 200.
        /// </summary>
        internal void SetLogMeasurableArea(LogMeasurableArea measurableArea, double onePrecentInLocalUnits)
        {
            _logMeasurableArea = new LogMeasurableArea(measurableArea, onePrecentInLocalUnits * DataHeight);
        }

        /// <summary>
        /// Drops the cached final depth, ground level and inclinations but keeps their sources, so
        /// the next reads fetch fresh data. It also clears the legend when one is set.
        /// </summary>
        internal void ClearFixedContentValues()
        {
            _finalDepth = null;
            _groundLevel = null;
            _inclinations = null;
            if (_legend != null)
            {
                _legend.ClearLegend();
            }
        }
        /// <summary>
        /// Clones each column through TemplateClone and rebuilds the flattened cells from those
        /// clones. Groups is a new dictionary holding the same group objects, and Borders and
        /// DividerLine are assigned as they are. PrecentRatios, the measurable area,
        /// HorizontalScale, Legend, VerticalScaleOptions and FinalDepthAdded are not carried over,
        /// so the clone needs Reset before use. DataColumns must be set.
        /// </summary>
        internal DynamicSection CloneTemplate()
        {
            var clonedCells = new List<TemplateCell>(_dataColumns.Count);
            foreach (var cell in _dataColumns)
            {
                clonedCells.Add(cell.TemplateClone());
            }

            var flattenedClones = RebuildFlattenedDataColumns(clonedCells);

            return new DynamicSection()
            {
                Height = Height,
                HeaderHeight = HeaderHeight,
                DataHeight = DataHeight,
                FooterHeight = FooterHeight,
                HideBorder = HideBorder,
                Borders = Borders,
                DividerLine = DividerLine,
                DataColumns = clonedCells,
                FlattenedContentCells = flattenedClones,
                Groups = _groups == null ? null : new Dictionary<int, TemplateContentGroup>(_groups),
                FinalDepthMetadaData = _finalDepthMetadaData == null ? null : _finalDepthMetadaData.TemplateClone(),
                GroundLevelMetadaData = _groundLevelMetadaData == null ? null : _groundLevelMetadaData.TemplateClone(),
                InclinationDepthMetadaData = _inclinationDepthMetadaData == null ? null : _inclinationDepthMetadaData.TemplateClone()
            };
        }

        /// <summary>
        /// Each column appends its content cells to the shared list through FlattenColumns, so the
        /// result follows column order. The current list's count is used only as the starting
        /// capacity.
        /// </summary>
        internal List<TemplateContentCell> RebuildFlattenedDataColumns(List<TemplateCell> dataColumns)
        {
            var flattended = new List<TemplateContentCell>(FlattenedContentCells.Count);
            foreach (var cell in dataColumns)
            {
                cell.FlattenColumns(ref flattended);
            }

            return flattended;
        }

        /// <summary>
        /// Takes the deepest grouped item and the deepest cell in the column tree, returning the
        /// larger, with a floor of 0.
        /// </summary>
        private double GetMaxDepthFromTheTemplateItems()
        {
            Log.Debug("[Log Template] Start looking for the deepest item among log elements");

            double maxDepth = 0;
            double columnMaxDepth = 0;
            if (_groups != null && _groups.Count > 0)
            {
                maxDepth = FindMaxGroupedDepth();
            }

            columnMaxDepth = FindMaxIndividualCellDepth(DataColumns);

            Log.Debug("[Log Template] End looking for the deepest item among log elements. Deepest item found at: {0}", Math.Max(columnMaxDepth, maxDepth));

            return Math.Max(columnMaxDepth, maxDepth);
        }

        /// <summary>
        /// Starts from 0, so groups reporting only negative depths do not lower the result.
        /// </summary>
        private double FindMaxGroupedDepth()
        {
            double maxDepth = 0;
            foreach (var group in _groups.Values)
            {
                double groupMaxDepth = group.GetMaxDepth();
                if (groupMaxDepth > maxDepth)
                {
                    maxDepth = groupMaxDepth;
                }
            }

            return maxDepth;
        }

        /// <summary>
        /// Recurses back into FindMaxIndividualCellDepth for each row's cells, which covers
        /// arbitrarily nested inner rows.
        /// </summary>
        private double FindMaxCellDepthForRows(IEnumerable<TemplateRow> rows)
        {
            double maxDepth = 0;
            double columnInternalMaxDepth = 0;

            foreach (TemplateRow row in rows)
            {
                columnInternalMaxDepth = FindMaxIndividualCellDepth(row.Cells);
                maxDepth = Math.Max(maxDepth, columnInternalMaxDepth);
            }

            return maxDepth;
        }

        /// <summary>
        /// Walks inner rows recursively and reads the maximum depth of each data row's content
        /// cells. The scan also resets each cell's table data item and vertical scale, so calling
        /// GetMaxDepth changes that state. Returns 0 for null or empty input.
        /// </summary>
        private double FindMaxIndividualCellDepth(IEnumerable<TemplateCell> cells)
        {
            double maxDepth = 0;
            double cellMaxDepth = 0;

            if (cells != null)
            {
                foreach (TemplateCell cell in cells)
                {
                    if (cell.HasInnerRows)
                    {
                        cellMaxDepth = FindMaxCellDepthForRows(cell.InnerRows);
                        maxDepth = Math.Max(maxDepth, cellMaxDepth);
                    }

                    if (cell.HasDataRows)
                    {
                        foreach (var row in cell.DataRows)
                        {
                            foreach (TemplateContentCell dataCell in row.ContentCells)
                            {
                                cellMaxDepth = dataCell.GetMaxDepth();
                                maxDepth = Math.Max(maxDepth, cellMaxDepth);

                                if (dataCell.TableTypeDataItem != null)
                                {
                                    dataCell.TableTypeDataItem.Reset();
                                }

                                if (dataCell.VerticalScale != null)
                                {
                                    dataCell.VerticalScale.ResetVerticalScale(PrecentRatios, 0);
                                }
                            }
                        }
                    }
                }
            }

            return maxDepth;
        }

        /// <summary>
        /// Groups are reset first, then the column tree; both use the current measurable area's
        /// range.
        /// </summary>
        private void ResetTemplateItems()
        {
            if (_groups != null && _groups.Count > 0)
            {
                ResetGroups();
            }

            ResetIndividualCells(DataColumns);
        }

        private void ResetGroups()
        {
            foreach (var group in _groups.Values)
            {
                group.Reset(_logMeasurableArea.Range);
            }
        }

        private void ResetRows(IEnumerable<TemplateRow> rows)
        {
            foreach (TemplateRow row in rows)
            {
                ResetIndividualCells(row.Cells);
            }
        }

        /// <summary>
        /// Follows the same tree walk as FindMaxIndividualCellDepth, resetting every content cell
        /// with the area's range and the stored ratios.
        /// </summary>
        private void ResetIndividualCells(IEnumerable<TemplateCell> cells)
        {
            if (cells != null)
            {
                foreach (TemplateCell cell in cells)
                {
                    if (cell.HasInnerRows)
                    {
                        ResetRows(cell.InnerRows);
                    }

                    if (cell.HasDataRows)
                    {
                        foreach (var row in cell.DataRows)
                        {
                            foreach (TemplateContentCell dataCell in row.ContentCells)
                            {
                                dataCell.Reset(_logMeasurableArea.Range, PrecentRatios);
                            }
                        }
                    }
                }
            }
        }


        #region IDisposable
        /// <summary>
        /// Only drops the measurable area; after this, GetPageCount and the resets need Reset to be
        /// called again.
        /// </summary>
        public void Dispose()
        {
            _logMeasurableArea = null;
        }

        #endregion IDisposable
    }
}
