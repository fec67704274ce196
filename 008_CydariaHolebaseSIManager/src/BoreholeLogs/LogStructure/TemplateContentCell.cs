/*
 * Turns a column cell's template items into cached SingleTypeData lists, sorted by depth, and
 * keeps each list windowed to the current LogRange. GetContent builds the cache once through
 * GetContext, which splits themed bar charts into one entry per theme and nests child items
 * through AddChildItems. ApplyFilterOnRetrievedDataItems then sets each entry's Min and Max
 * indices for the range and widens dynamic graph scales over the values inside that window.
 * _singleTypeDataList, _dataList and _range hold state across calls, and ClearContentCache drops
 * the caches so the next GetContent rebuilds them. Reset, GetMaxDepth and SetMinValues all read
 * through GetContent, while TemplateClone copies the cell's settings and Adjust rescales them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    /// <summary>
    /// Holds one column cell's layout settings together with content derived from its template
    /// items. The derived content lives only in the private caches, which TemplateClone does not
    /// copy, so a clone builds its own content on first use.
    /// </summary>
    public class TemplateContentCell
    {
        /// <summary>
        /// Last range handed to ApplyFilterOnRetrievedDataItems, and it may be null. GetContent
        /// compares the next range against it so that unchanged windows are not recomputed.
        /// </summary>
        private LogRange _range;
        /// <summary>
        /// Backing list for TemplateItems. GetContext, Adjust and the clone helpers enumerate it
        /// without a null check, so it must be set before any of them runs.
        /// </summary>
        private IList<ITemplateListItem> _templateItems;
        private TemplateListReferenceItem _tableTypeDataItem;
        /// <summary>
        /// Content cache built by GetContext. It is null until the first GetContent and again after
        /// ClearContentCache. The public SetMinValues enumerates it directly, so GetContent must
        /// have run on this cell first.
        /// </summary>
        private List<SingleTypeData> _singleTypeDataList;
        /// <summary>
        /// Table rows fetched once by GetTableContent and kept until ClearContentCache.
        /// </summary>
        private List<string> _dataList;

        #region Public Members

        /// <summary>
        /// Read by SetMinValues to compare the depths of inner parent records with the top of this
        /// cell's current range, so a range must have been applied by then.
        /// </summary>
        private LogRange Range
        {
            get { return _range; }
        }

        public List<CustomVerticalScale> CustomVerticalScales { get; set; }

        public VerticalScale VerticalScale { get; set; }

        public TextPresentation TextPresentation { get; set; }

        /// <summary>
        /// Multiplies Width by ratio.Width and passes the ratio to every owned part that exists.
        /// WidthInLocalUnits is not changed here; Reset recomputes it from the new Width. For
        /// ScaleToLegends only the legend keys are adjusted, not the scales, and
        /// ScaleToLegendsLegacy is not touched.
        /// </summary>
        internal void Adjust(AdjustmentRatio ratio)
        {
            Width = Width * ratio.Width;
            if (TextPresentation != null)
            {
                TextPresentation.Adjust(ratio);
            }
            // Enumerated without a null check, so TemplateItems must be set before Adjust is
            // called.
            foreach (ITemplateListItem t in this._templateItems)
            {
                t.Adjust(ratio);
            }
            if (HeaderRows != null)
            {
                foreach(TemplateRow row in HeaderRows)
                {
                    row.Adjust(ratio);
                }
            }
            if (ScaleToLegends?.Count > 0)
            {
                foreach (KeyValuePair<IFixedScale, LegendKey> scaleToLegend in ScaleToLegends)
                {
                    scaleToLegend.Value.Adjust(ratio);
                }
            }
            if (CustomVerticalScales?.Count > 0)
            {
                foreach (CustomVerticalScale cvs in CustomVerticalScales)
                {
                    cvs.Adjust(ratio);
                }
            }
            if (ColumnFooter != null)
            {
                ColumnFooter.Adjust(ratio);
            }
        }

        public DataVerticalAlignment DataVerticalAlignment { get; set; }
        public bool HideBorder { get; set; }
        public PenBuilder BorderPen { get; set; }

        /// <summary>
        /// Multiplied in Reset by the width of one percent, so it counts percent units. For
        /// example, 12 with 2.5 local units per percent gives a WidthInLocalUnits of 30.
        /// </summary>
        public double Width { get; set; }
        /// <summary>
        /// Derived from Width in Reset only. Adjust and TemplateClone leave it alone.
        /// </summary>
        public double WidthInLocalUnits { get; set; }
        public bool Box { get; set; }
        public CellBorders BoxBorders { get; set; }
        public bool ShowDividerBorderForCombinedLog { get; set; }

        public bool HasMatchingColumnInNextCombinedTemplate { get; set; }

        public IList<ITemplateListItem> TemplateItems
        {
            get
            {
                return _templateItems;
            }
            set
            {
                _templateItems = value;
            }
        }

        public bool HaveLineStylesOverwrites { get; set; } 

        public TemplateListReferenceItem TableTypeDataItem
        {
            get
            {
                return _tableTypeDataItem;
            }
            set
            {
                _tableTypeDataItem = value;
            }
        }

        public TemplateColumnFooterCell ColumnFooter { get; set; }

        public IEnumerable<TemplateRow> HeaderRows { get; set; }

        // 0 = no group assigned
        public int Group { get; set; }

        public int GroupOrder { get; set; }

        public CellBorders ScaleToLegendCellBorders { get; set; }
        public List<KeyValuePair<IFixedScale, LegendKey>> ScaleToLegendsLegacy { get; set; }
        public List<KeyValuePair<IFixedScale, LegendKey>> ScaleToLegends { get; set; }
        public bool ScaleToLegendHeader { get; set; }
        public AdditionalColumnLines AdditionalColumnLines { get; set; }

        /// <summary>
        /// Both legend lists start empty because ResetDynamicScales and ScaleToLegendClone read
        /// their Count without a null check.
        /// </summary>
        public TemplateContentCell()
        {
            ScaleToLegendsLegacy = new List<KeyValuePair<IFixedScale, LegendKey>>();
            ScaleToLegends = new List<KeyValuePair<IFixedScale, LegendKey>>();
        }

        /// <summary>
        /// Read only while GetContext builds Text entries. In each run of equal consecutive
        /// records, every record after the first gets an empty Legend. Changing the flag after
        /// content is cached has no effect until ClearContentCache.
        /// </summary>
        public bool DistinctSequentialRecords { get; set; }
        public bool RepeatRecordOnNewPage { get; set; }


        /// <summary>
        /// Prepares the cell for a fresh layout pass over the given range. It recomputes the local
        /// width, applies the range window through GetContent and resets the per-entry counters. It
        /// also clears the vector symbol of scatter items and resets the table item and the
        /// vertical scales. Only top-level entries are reset, not those in InnerSingleTypeData.
        /// </summary>
        public void Reset(LogRange range, OnePrecent onePrecent)
        {
            // For example, 2.5 local units per percent and a Width of 12 give 30 local units.
            WidthInLocalUnits = onePrecent.WidthOnePrecentInLocalUnits * Width;

            // Going through GetContent builds the cache if needed and applies the range first, so
            // the counters are reset against the current Min and Max window.
            List<SingleTypeData> types = GetContent(range);
            for (int i = 0; i < types.Count; i++)
            {
                types[i].ResetCounters();
                // Entries of the ScatterGraph type are assumed to carry a
                // TemplateGraphScatterItem; any other item type would make the cast throw.
                if (types[i].TemplateItem.PresentationType == PresentationType.ScatterGraph)
                {
                    ((TemplateGraphScatterItem)types[i].TemplateItem).VectorSymbol = null;
                }
            }

            if (TableTypeDataItem != null)
            {
                TableTypeDataItem.Reset();
            }

            if (VerticalScale != null)
            {
                // The second argument, 0, is passed as given on every reset.
                VerticalScale.ResetVerticalScale(onePrecent, 0);
            }

            if (CustomVerticalScales != null)
            {
                foreach (CustomVerticalScale cvs in CustomVerticalScales)
                {
                    cvs.ResetVerticalScale();
                }
            }
        }

        /// <summary>
        /// Reads the content through the last applied range, so a first call builds the cache. The
        /// depth is taken over every record of each list, not only over the Min..Max window.
        /// </summary>
        public double GetMaxDepth()
        {
            List<SingleTypeData> types = GetContent(_range);
            return GetMaxDepth(types);
        }

        /// <summary>
        /// Returns the cached content after windowing it to range. A null range resets every window
        /// to its whole list, but only when forced; otherwise the windows stay as they were.
        /// </summary>
        public List<SingleTypeData> GetContent(LogRange range)
        {          
            // Forcing is needed in two cases. A null range after a non-null one must widen every
            // window back to the full list. A freshly built list must get windows even when range
            // equals _range, since equal ranges would otherwise skip the filter.
            bool forceRangeRefresh = range == null && _range != null;

            if (_singleTypeDataList == null)
            {
                // Only ungrouped cells read their own template items. A cell with a non-zero Group
                // gets an empty list here.
                if (Group == 0)
                {
                    _singleTypeDataList = GetContext(this._templateItems);
                    forceRangeRefresh = true;
                }
                else
                {
                    _singleTypeDataList = new List<SingleTypeData>();
                }
            }

            ApplyFilterOnRetrievedDataItems(range, forceRangeRefresh);

            return _singleTypeDataList;
        }

        /// <summary>
        /// Returns the cached table rows. It returns null when there is no table item. Once
        /// fetched, the rows are not re-read even if TableTypeDataItem changes, until
        /// ClearContentCache is called.
        /// </summary>
        public List<string> GetTableContent()
        {
            if (_tableTypeDataItem != null && _dataList == null)
            {
                _dataList = _tableTypeDataItem.GetData();
            }

            return _dataList;
        }

        /// <summary>
        /// The next GetContent rebuilds the entries from the template items and re-applies the
        /// range as forced. The next GetTableContent fetches the rows again.
        /// </summary>
        public void ClearContentCache()
        {
            this._singleTypeDataList = null;
            this._dataList = null;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Returns the deepest depth found in the entries, recursing into every inner list. It
        /// returns 0 when nothing has depth.
        /// </summary>
        private double GetMaxDepth(List<SingleTypeData> types)
        {
            double range, result = 0;
            for (int i = 0; i < types.Count; i++)
            {
                if (types[i].InnerSingleTypeData != null && types[i].InnerSingleTypeData.Count > 0)
                {
                    foreach (List<SingleTypeData> innerList in types[i].InnerSingleTypeData.Values.ToList())
                    {
                        range = GetMaxDepth(innerList);
                        if (range > result)
                        {
                            result = range;
                        }
                    }
                }

                // Only the last record is checked, so the result assumes the deepest record comes
                // last. That holds where GetContext sorted the list; graph-type lists keep the
                // order GetData returned them in. NoneDepthDataItem records carry no usable depth
                // and are skipped.
                IRangeDataItem item = types[i].DepthRelatedData.LastOrDefault();
                if (item != null && !(item is NoneDepthDataItem))
                {
                    // The larger of top and base is taken, so a record with top 12.5 and base 10
                    // counts as 12.5.
                    range = Math.Max(item.TopDepth, item.BaseDepth);
                    if (range > result)
                    {
                        result = range;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Clears DynamicScale on every key of both legend lists. ApplyFilterOnRetrievedDataItems
        /// calls it before rebuilding the dynamic scales for a new window.
        /// </summary>
        private void ResetDynamicScales()
        {
            if (this.ScaleToLegendsLegacy.Count > 0 || this.ScaleToLegends.Count > 0)
            {
                for (int i = 0; i < this.ScaleToLegendsLegacy.Count; i++)
                {
                    this.ScaleToLegendsLegacy[i].Key.DynamicScale = null;
                }
                
                if(this.ScaleToLegends.Count > 0)
                {
                    for(int i = 0; i < this.ScaleToLegends.Count; i++)
                    {
                        this.ScaleToLegends[i].Key.DynamicScale = null;
                    }
                }
            }

        }

        /// <summary>
        /// Applies the per-entry overload only to graph, scatter graph and connector bar graph
        /// entries.
        /// </summary>
        private void BuildDynamicScale(List<SingleTypeData> types)
        {
            foreach (SingleTypeData type in types)
            {
                if (type.PresentationType == PresentationType.Graph || type.PresentationType == PresentationType.ScatterGraph || type.PresentationType == PresentationType.ConnectorBarGraph)
                {
                   BuildDynamicScale(type);
                }
            }
        }

        /// <summary>
        /// Widens a dynamic fixed scale so it covers the values in the entry's current window. It
        /// acts only when the template item is horizontally scaled, its scale is dynamic and the
        /// entry has records.
        /// </summary>
        private void BuildDynamicScale(SingleTypeData data)
        {
            IHorizontallyScaledItem item = data.TemplateItem as IHorizontallyScaledItem;
            if (item != null && item.FixedScale != null && item.FixedScale.IsDynamic && data.DepthRelatedData.Count > 0)
            {
                FixedScaleMetadata scaleInfo = item.FixedScale.Metadata;
                double[] pre = item.FixedScale.GetScale().Values;
                // The scale values run in the direction of Increment. For example, values 0, 10,
                // 20 with Increment 10 give min 0 and max 20, while 20, 10, 0 with Increment -10
                // give the same min 0 and max 20.
                bool correctDirection = scaleInfo.Increment > 0;

                double min = correctDirection ? pre.First() : pre.Last();
                double max = correctDirection ? pre.Last() : pre.First();

                if (data.PresentationType == PresentationType.ConnectorBarGraph)
                {
                    UpdateConnectorDynamicScale(data, item, min, max);
                }
                else
                {
                    UpdateGraphDynamicScale(data, item, min, max);
                }
            }
        }

        /// <summary>
        /// Starts from the scale's own bounds and widens them to every XPos in the window [Min,
        /// Max), then calls Update on the scale. The scale never shrinks below its configured
        /// range.
        /// </summary>
        private void UpdateGraphDynamicScale(SingleTypeData data, IHorizontallyScaledItem scale, double min, double max)
        {
            double tempMin = min, tempMax = max;
            // On a logarithmic scale, values of zero or less cannot lower the minimum but can
            // still raise the maximum. For example, with bounds 1..100 and values 0.5, -3 and 250,
            // the result is 0.5..250.
            if (scale.FixedScale is LogarithmicFixedScale)
            {
                for (int i = data.Min; i < data.Max; i++)
                {
                    // Every record in the window is assumed to be a GraphDataItem; any other type
                    // gives null here.
                    GraphDataItem item = data.DepthRelatedData[i] as GraphDataItem;
                    if (item.XPos > 0 && item.XPos < tempMin)
                    {
                        tempMin = item.XPos;
                    } 
                    if (item.XPos > tempMax) 
                    {
                        tempMax = item.XPos;
                    }
                }
                scale.FixedScale.Update(tempMin, tempMax);
                return;
            }
            
            // On a linear scale every value counts, so the same values 0.5, -3 and 250 give
            // -3..250.
            for (int i = data.Min; i < data.Max; i++)
            {
                GraphDataItem item = data.DepthRelatedData[i] as GraphDataItem;
                if (item.XPos < tempMin) tempMin = item.XPos;
                if (item.XPos > tempMax) tempMax = item.XPos;
            }
            scale.FixedScale.Update(tempMin, tempMax);
        }

        /// <summary>
        /// Works like UpdateGraphDynamicScale, but each record contributes both end positions, X1
        /// and X2, of a connector.
        /// </summary>
        private void UpdateConnectorDynamicScale(SingleTypeData data, IHorizontallyScaledItem scale, double min, double max)
        {
            double tempMin = min, tempMax = max;

            if (scale.FixedScale is LogarithmicFixedScale)
            {
                for (int i = data.Min; i < data.Max; i++)
                {
                    // Every record in the window is assumed to be a GraphConnectorDataItem.
                    GraphConnectorDataItem item = data.DepthRelatedData[i] as GraphConnectorDataItem;
                    LogMin(ref tempMin, item.X1Position);
                    LogMin(ref tempMin, item.X2Position);
                    
                    tempMax = Math.Max(tempMax, item.X1Position.XPos);
                    tempMax = Math.Max(tempMax, item.X2Position.XPos);
                }
                scale.FixedScale.Update(tempMin, tempMax);
                return;
            }

            for (int i = data.Min; i < data.Max; i++)
            {
                GraphConnectorDataItem item = data.DepthRelatedData[i] as GraphConnectorDataItem;
      
                tempMin = Math.Min(tempMin, item.X1Position.XPos);
                tempMin = Math.Min(tempMin, item.X2Position.XPos);

                tempMax = Math.Max(tempMax, item.X1Position.XPos);
                tempMax = Math.Max(tempMax, item.X2Position.XPos);
            }
            scale.FixedScale.Update(tempMin, tempMax);
        }

        /// <summary>
        /// Lowers tempMin to the position only when the position is positive, keeping the
        /// logarithmic minimum above zero.
        /// </summary>
        private void LogMin(ref double tempMin, GraphXPosition graphItem)
        {
            if (graphItem.XPos > 0 && graphItem.XPos < tempMin)
            {
                tempMin = graphItem.XPos;
            }
        }

        /// <summary>
        /// Builds one SingleTypeData per drawable group of records and then sorts each group. Graph
        /// types get one entry per non-empty inner list, bar charts get one entry per theme, and
        /// symbols and images get one entry per template item. Any other type is merged into the
        /// first entry of the same presentation type.
        /// </summary>
        private List<SingleTypeData> GetContext(IList<ITemplateListItem> templateItems)
        {
            List<SingleTypeData> types = new List<SingleTypeData>();
            SingleTypeData type = null;
            bool  addToCollection;
            for (int i = 0; i < templateItems.Count; i++)
            {
                addToCollection = false;
                switch (templateItems[i].PresentationType)
                {
                    case PresentationType.Graph:
                    case PresentationType.ScatterGraph:
                    case PresentationType.ConnectorBarGraph:
                        // Each inner list of a parent record becomes its own entry that shares the
                        // same template item, so a graph template can produce several series.
                        foreach (DepthRelatedItem parentItem in templateItems[i].GetData())
                        {
                            foreach (List<DepthRelatedItem> innerItem in parentItem.InnerItems)
                            {
                                type = new SingleTypeData
                                {
                                    TemplateItem = templateItems[i],
                                    PresentationType = templateItems[i].PresentationType,
                                };
                                // Empty series are dropped, so every graph entry that is kept has
                                // records and can drive its dynamic scale.
                                if (innerItem.Count > 0)
                                {
                                    type.DepthRelatedData.AddRange(innerItem);
                                    types.Add(type);
                                }
                            }
                        }
                        break;
                    case PresentationType.BarChart:
                        TemplateDepthRelatedBarChartItem barTemplate = templateItems[i] as TemplateDepthRelatedBarChartItem;
                        // Without a classification, the whole data set is drawn with the
                        // template's own graphics in a single entry.
                        if (barTemplate == null || barTemplate.Classification == null)
                        {
                            //Cell theme not defined
                            type = new SingleTypeData();
                            type.TemplateItem = templateItems[i];
                            type.PresentationType = templateItems[i].PresentationType;
                            type.DepthRelatedData.AddRange(templateItems[i].GetData());
                            types.Add(type);
                        }
                        else
                        {
                            // Each theme gets a clone of the template with the theme's
                            // CellGraphics and only the records whose ThemeValue falls in (Min,
                            // Max]. The lower bound is excluded: with Min 10 and Max 20, a value
                            // of 10 is left out and 20 is kept. Records without a ThemeValue are
                            // left out entirely.
                            if (barTemplate.Classification.ThemeBy == ThemeBy.Value ||
                                barTemplate.Classification.ThemeBy == ThemeBy.NumericProperty)
                            {
                                // This is a deferred query, so GetData is enumerated afresh for
                                // each theme.
                                IEnumerable<BarChartDataItem> data = templateItems[i].GetData().OfType<BarChartDataItem>()
                                .Where(x => x.ThemeValue.HasValue);
                                foreach (BarChartTheme theme in barTemplate.Classification.Themes.OfType<BarChartTheme>().OrderByDescending(x=>x.Min))
                                {
                                    type = new SingleTypeData();
                                    type.TemplateItem = templateItems[i].TemplateClone();
                                    ((TemplateDepthRelatedBarChartItem)type.TemplateItem).CellGraphics = theme.CellGraphics;
                                    type.PresentationType = templateItems[i].PresentationType;
                                    type.DepthRelatedData.AddRange(data.Where(x => x.ThemeValue > theme.Min && x.ThemeValue <= theme.Max));
                                    types.Add(type);
                                }
                            }
                            else if (barTemplate.Classification.ThemeBy == ThemeBy.TextProperty)
                            {
                                var data = templateItems[i].GetData().OfType<BarChartDataItem>()
                                    .Where(x => !string.IsNullOrEmpty(x.ThemeTextValue));
                                // Themes are matched by exact text equality, in descending order
                                // of ThemeValue. Any ThemeBy other than value, numeric property or
                                // text property produces no entry for this template item.
                                foreach (BarChartThemeByText theme in barTemplate.Classification.Themes.OfType<BarChartThemeByText>().OrderByDescending(x => x.ThemeValue))
                                {
                                    type = new SingleTypeData();
                                    type.TemplateItem = templateItems[i].TemplateClone();
                                    ((TemplateDepthRelatedBarChartItem)type.TemplateItem).CellGraphics = theme.CellGraphics;
                                    type.PresentationType = templateItems[i].PresentationType;
                                    if (string.IsNullOrEmpty(theme.ThemeValue))
                                    {
                                        //If theme defined with null or empty value then show items with null or empty theme text
                                        type.DepthRelatedData.AddRange(templateItems[i].GetData().OfType<BarChartDataItem>()
                                            .Where(x => string.IsNullOrEmpty(x.ThemeTextValue)));
                                    }
                                    else
                                    {
                                        type.DepthRelatedData.AddRange(data.Where(x => x.ThemeTextValue == theme.ThemeValue));
                                    }
                                    types.Add(type);
                                }
                            }

                        }
                        break;
                    // These types always get their own entry, even with no records, and are never
                    // merged or given child items.
                    case PresentationType.HorizontalLine:
                    case PresentationType.PointSymbol:
                    case PresentationType.CoverSymbol:
                    case PresentationType.CapSymbol:
                    case PresentationType.Image:
                        //Add the items using a new SingleTypeData 
                        type = new SingleTypeData();
                        type.TemplateItem = templateItems[i];
                        type.PresentationType = templateItems[i].PresentationType;
                        type.DepthRelatedData.AddRange(templateItems[i].GetData());
                        types.Add(type);
                        break;
                    // The first entry of the same presentation type receives this item's records
                    // and keeps its own template item. Only a new entry takes this template item.
                    default:
                        //Compare the types to find duplicate and merge
                        type = new SingleTypeData();
                        foreach (SingleTypeData item in types)
                        {
                            if (item.PresentationType == templateItems[i].PresentationType)
                            {
                                type = item;
                                addToCollection = true;
                                break;
                            }
                        }
                        if (!addToCollection)
                        {
                            type.PresentationType = templateItems[i].PresentationType;
                            type.TemplateItem = templateItems[i];
                        }
                        type.DepthRelatedData.AddRange(templateItems[i].GetData());
                        // Types excluded by this check never get child items. This includes
                        // WaterStrike, which otherwise falls into this branch.
                        if (type.PresentationType != PresentationType.Graph &&
                            type.PresentationType != PresentationType.ConnectorBarGraph &&
                            type.PresentationType != PresentationType.HorizontalLine &&
                            type.PresentationType != PresentationType.PointSymbol &&
                            type.PresentationType != PresentationType.CoverSymbol &&
                            type.PresentationType != PresentationType.CapSymbol &&
                            type.PresentationType != PresentationType.WaterStrike &&
                            templateItems[i].InnerList != null && templateItems[i].InnerList.Count > 0)
                        {
                            AddChildItems(type, templateItems[i].InnerList);
                        }
                        // A merged entry is already in the list. A new entry is added only when it
                        // has records.
                        if (!addToCollection && type.DepthRelatedData.Count > 0)
                        {
                            types.Add(type);
                        }
                        break;
                }
            }
            // The sort pass runs after every item has been merged, so records merged from several
            // template items are sorted together. Graph types are left in data order.
            for (int i = 0; i < types.Count; i++)
            {
                switch (types[i].PresentationType)
                {
                    case PresentationType.ConnectorBarGraph:
                    case PresentationType.Graph:
                    case PresentationType.ScatterGraph:
                        break;
                    case PresentationType.Installation:
                        // Installations are sorted before duplicates are removed.
                        types[i].SortInstallations();
                        types[i].RemoveDuplicatedInstallations();
                        break;
                    case PresentationType.WaterStrike:
                        types[i].SortWaterStrikes();
                        break;
                    
                    case PresentationType.Text:
                        types[i].SortDepthRelatedItemsByDepthValue();
                        // Each record is compared with the first record of the current run, not
                        // with its neighbour. For example, legends A, A, B, A stay A, empty, B, A:
                        // the second A matches the run start, B starts a new run, and the last A
                        // differs from B.
                        if (DistinctSequentialRecords && types[i].DepthRelatedData != null && types[i].DepthRelatedData.Count > 1)
                        {
                            var first = 0;
                            var depthRelatedData = types[i].DepthRelatedData;
                            for (var dri = 1; dri < depthRelatedData.Count; dri++)
                            {
                                if (depthRelatedData[dri].DistinctEqual(depthRelatedData[first]))
                                {
                                    depthRelatedData[dri].Legend = string.Empty;
                                }
                                else
                                {
                                    first = dri;
                                }
                            }
                        }
                        break;
                    default:
                        types[i].SortDepthRelatedItems();
                        break;
                }
            }
            return types;
        }

        /// <summary>
        /// For each parent record, pairs its j-th inner record list with the j-th child template by
        /// position and stores the result under that parent in InnerSingleTypeData. Each parent's
        /// InnerItems therefore must not be longer than the child template list.
        /// </summary>
        private void AddChildItems(SingleTypeData singleTypeData, List<ITemplateListItem> templateItems)
        {
            for (int i = 0; i < singleTypeData.DepthRelatedData.Count; i++)
            {
                if (singleTypeData.DepthRelatedData[i].InnerItems != null)
                {
                    for (int j = 0; j < singleTypeData.DepthRelatedData[i].InnerItems.Count; j++)
                    {
                        // Each child list is used directly, not copied, and is sorted in place
                        // below.
                        SingleTypeData newType = new SingleTypeData();
                        newType.TemplateItem = templateItems[j];
                        newType.PresentationType = templateItems[j].PresentationType;
                        newType.DepthRelatedData = singleTypeData.DepthRelatedData[i].InnerItems[j];
                        newType.TextPresentation = templateItems[j].TextPresentation;

                        // The dictionary is created only when a parent has inner items, so it
                        // stays null for entries without children; readers check for null.
                        if (singleTypeData.InnerSingleTypeData == null)
                        {
                            singleTypeData.InnerSingleTypeData = new Dictionary<DepthRelatedItem,List<SingleTypeData>>();
                        }
                        if (newType.PresentationType == PresentationType.Text)
                        {
                            newType.SortDepthRelatedItemsByDepthValue();
                        }
                        else
                        {
                            newType.SortDepthRelatedItems();
                        }
                        // Keyed by the parent record itself. Several child lists of one parent
                        // collect in one list, in template order.
                        if (!singleTypeData.InnerSingleTypeData.ContainsKey(singleTypeData.DepthRelatedData[i]))
                        {
                            singleTypeData.InnerSingleTypeData[singleTypeData.DepthRelatedData[i]] = new List<SingleTypeData>();
                        }
                        singleTypeData.InnerSingleTypeData[singleTypeData.DepthRelatedData[i]].Add(newType);
                    }
                }
                // Runs for every parent, including those without inner items.
                singleTypeData.DepthRelatedData[i].CalculateDeepestChildsValue();
            }
        }

        /// <summary>
        /// Continues this cell's content from where sourceCell has got to. Each matching entry here
        /// starts at the source's next unused record and stage. This cell's content must already be
        /// built and its range applied.
        /// </summary>
        internal void SetMinValues(TemplateContentCell sourceCell)
        {
            List<SingleTypeData> sourceData = sourceCell.GetContent(sourceCell.Range);
            SetMinValues(ref sourceData , ref _singleTypeDataList);
        }

        /// <summary>
        /// Copies the source's next-to-use positions onto every non-empty target entry whose
        /// template item equals a source entry's. It then carries the positions into the inner
        /// lists under the parent at that index.
        /// </summary>
        private void SetMinValues(ref List<SingleTypeData> sourceData, ref List<SingleTypeData> targetData)
        {
            foreach (SingleTypeData data in targetData)
            {
                if (data.DepthRelatedData != null && data.DepthRelatedData.Count > 0)
                {
                    // Entries are matched through Equals on their template items. Entries with no
                    // match keep their indices.
                    SingleTypeData sourceTemplateItem = sourceData.FirstOrDefault(x => x.TemplateItem.Equals(data.TemplateItem));
                    if (sourceTemplateItem != null && sourceTemplateItem.DepthRelatedData.Count > 0)
                    {
                        // The next index serves both as the new window start and as the next
                        // record to draw.
                        var sourceIndex = sourceTemplateItem.GetNextToBeUsedForNewContent();
                        data.Min = sourceIndex;
                        data.NextToBeUsed = sourceIndex;
                        data.NextStageToBeUsed = sourceTemplateItem.GetNextStageToBeUsedForNewContent();

                        // The same index is used in both lists. The source parent at sourceIndex
                        // has to have children, and the target list is assumed to have the same
                        // order so that the index names the matching parent.
                        if (sourceTemplateItem.InnerSingleTypeData != null && sourceTemplateItem.DepthRelatedData.Count > sourceIndex 
                            && sourceTemplateItem.InnerSingleTypeData.ContainsKey(sourceTemplateItem.DepthRelatedData[sourceIndex])
                            && data.InnerSingleTypeData != null && data.DepthRelatedData.Count > sourceIndex
                            && data.InnerSingleTypeData.ContainsKey(data.DepthRelatedData[sourceIndex]))
                        {
                            List<SingleTypeData> sourceInner = sourceTemplateItem.InnerSingleTypeData[sourceTemplateItem.DepthRelatedData[sourceIndex]];
                            // The depth test is reversed for installations. Inner lists are
                            // continued for installation parents that start below this cell's
                            // range top, and for other parents that start above it.
                            if (data.TemplateItem.PresentationType == PresentationType.Installation)
                            {
                                foreach (KeyValuePair<DepthRelatedItem, List<SingleTypeData>> targetData2 in data.InnerSingleTypeData)
                                {
                                    if (targetData2.Key.TopDepth > this.Range.Top)
                                    {
                                        SetMinValues(sourceInner, targetData2);
                                    }
                                }
                            }
                            else
                            {
                                foreach (KeyValuePair<DepthRelatedItem, List<SingleTypeData>> targetData2 in data.InnerSingleTypeData)
                                {
                                    if (targetData2.Key.TopDepth < this.Range.Top)
                                    {
                                        SetMinValues(sourceInner, targetData2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the next-to-use positions from the source child lists to the target child lists
        /// whose template items are equal. Target children with no match keep their indices.
        /// </summary>
        private void SetMinValues(List<SingleTypeData> sourceInner, KeyValuePair<DepthRelatedItem, List<SingleTypeData>> targetInner)
        {
            foreach (SingleTypeData childTargetData in targetInner.Value)
            {
                SingleTypeData childSourceTemplateItem = sourceInner.FirstOrDefault(x => x.TemplateItem.Equals(childTargetData.TemplateItem));
                if (childSourceTemplateItem != null && childSourceTemplateItem.DepthRelatedData.Count > 0)
                {
                    var sourceChildIndex = childSourceTemplateItem.GetNextToBeUsedForNewContent();
                    childTargetData.Min = sourceChildIndex;
                    childTargetData.NextToBeUsed = sourceChildIndex;
                    childTargetData.NextStageToBeUsed = childSourceTemplateItem.GetNextStageToBeUsedForNewContent();
                }
            }
        }

        /// <summary>
        /// Builds a new cell with the same settings. TemplateItems, HeaderRows, TableTypeDataItem,
        /// ColumnFooter, the legend lists and ScaleToLegendCellBorders are cloned; the remaining
        /// settings are assigned by reference. Caches, the applied range and WidthInLocalUnits are
        /// not copied. Properties not assigned here, such as GroupOrder, DistinctSequentialRecords
        /// and RepeatRecordOnNewPage, keep their defaults on the clone.
        /// </summary>
        internal TemplateContentCell TemplateClone()
        {
            TemplateContentCell result = new TemplateContentCell();
            result.TextPresentation = this.TextPresentation;
            result.DataVerticalAlignment = this.DataVerticalAlignment;
            result.AdditionalColumnLines = this.AdditionalColumnLines;
            result.Width = Width;
            result.Group = Group;
            result.ScaleToLegendHeader = ScaleToLegendHeader;
            result.HideBorder = HideBorder;
            result.VerticalScale = VerticalScale;
            result.CustomVerticalScales = CustomVerticalScales;
            result.ScaleToLegendCellBorders = ScaleToLegendCellBorders?.Clone();
            // The legend lists are cloned before the template items because ScaleToLegendClone
            // repoints the FixedScale of this cell's own graph items to the cloned scales.
            // TemplateItemsClone then clones items that already point at the new scales.
            result.ScaleToLegendsLegacy = ScaleToLegendClone(ScaleToLegendsLegacy);
            result.ScaleToLegends = ScaleToLegendClone(ScaleToLegends);
            result.TemplateItems = TemplateItemsClone();
            // A null HeaderRows stays null rather than becoming an empty list.
            result.HeaderRows = HeaderRows == null ? null : HeaderRowsClone();
            result.TableTypeDataItem = TableTypeDataItem == null ? null : TableTypeDataItem.TemplateClone();
            result.ColumnFooter = this.ColumnFooter != null ? this.ColumnFooter.TemplateClone() : null;
            result.BorderPen = BorderPen;
            result.BoxBorders = BoxBorders;
            result.Box = Box;
            return result;
        }

        /// <summary>
        /// Clones each template item through its own TemplateClone, keeping the order and count.
        /// </summary>
        private List<ITemplateListItem> TemplateItemsClone()
        {
            List<ITemplateListItem> templateItemsClone = new List<ITemplateListItem>(this.TemplateItems.Count);

            foreach (ITemplateListItem templateItem in TemplateItems)
            {
                templateItemsClone.Add(templateItem.TemplateClone());
            }

            return templateItemsClone;
        }

        /// <summary>
        /// Clones each header row in order; it is called only when HeaderRows is not null.
        /// </summary>
        private List<TemplateRow> HeaderRowsClone()
        {
            List<TemplateRow> cloneRows = new List<TemplateRow>(HeaderRows.Count());
            foreach (TemplateRow hr in HeaderRows)
            {
                cloneRows.Add(hr.TemplateClone());
            }
            return cloneRows;
        }


        /// <summary>
        /// Clones each scale and legend pair in order. Every graph-type item of this cell whose
        /// FixedScale equals the original scale is repointed to the cloned scale. This changes the
        /// items of the cell being cloned, not those of the clone.
        /// </summary>
        private List<KeyValuePair<IFixedScale, LegendKey>> ScaleToLegendClone(List<KeyValuePair<IFixedScale, LegendKey>> scaleToLegend)
        {
            List<KeyValuePair<IFixedScale, LegendKey>> scaleToLegendClone = new List<KeyValuePair<IFixedScale, LegendKey>>(scaleToLegend.Count);

            // keep the clones in the same order as the originals
            foreach (KeyValuePair<IFixedScale, LegendKey> scaleToLegendPair in scaleToLegend)
            {
                KeyValuePair<IFixedScale, LegendKey> clone = new KeyValuePair<IFixedScale, LegendKey>(scaleToLegendPair.Key.ScaleClone(),
                    (scaleToLegendPair.Value).LegendClone());
                scaleToLegendClone.Add(clone);
                
                foreach (ITemplateListItem templateListItem in this.TemplateItems)
                {
                    if(templateListItem.PresentationType == PresentationType.ScatterGraph
                        || templateListItem.PresentationType == PresentationType.Graph
                        || templateListItem.PresentationType == PresentationType.ConnectorBarGraph)
                    {
                        // Every graph-type item is assumed to implement IHorizontallyScaledItem;
                        // otherwise item is null and FixedScale throws.
                        IHorizontallyScaledItem item = templateListItem as IHorizontallyScaledItem;

                        if(item.FixedScale != null  && item.FixedScale.Equals(scaleToLegendPair.Key))
                        {
                            item.FixedScale = clone.Key;
                        }
                    }
                }
            }
            return scaleToLegendClone;
        }

        /// <summary>
        /// Sets each entry's [Min, Max) window, and the windows of its inner lists, to the records
        /// inside newRange. It then rebuilds that entry's dynamic scale from the window. It stores
        /// newRange as the range last applied.
        /// </summary>
        private void ApplyFilterOnRetrievedDataItems(LogRange newRange, bool forceRangeRefresh)
        {

            // A non-null range is applied when it differs from the last one or when forced.
            if (newRange != null && (!newRange.Equals(_range) || forceRangeRefresh))
            {
                ResetDynamicScales();
                foreach (SingleTypeData data in _singleTypeDataList)
                {
                    int min = 0;
                    int max = data.DepthRelatedData.Count;

                    // The out values from FindMinAndMaxIndices replace the defaults set just
                    // above.
                    newRange.FindMinAndMaxIndices(data.DepthRelatedData, out min, out max);

                    data.Min = min;
                    data.Max = max;

                    if (data.InnerSingleTypeData != null && data.InnerSingleTypeData.Count > 0)
                    {
                        foreach (List<SingleTypeData> innerTypeDataList in data.InnerSingleTypeData.Values)
                        {
                            foreach (SingleTypeData innerTypeData in innerTypeDataList)
                            {
                                newRange.FindMinAndMaxIndices(innerTypeData.DepthRelatedData, out min, out max);
                                innerTypeData.Min = min;
                                innerTypeData.Max = max;
                            }
                        }
                    }

                    // Dynamic scales are rebuilt only after the entry's window is set, because
                    // they read the records between Min and Max.
                    BuildDynamicScale(data);     
                }

            }
            else if (forceRangeRefresh)
            {
                // Reached only for a null range, since a non-null forced range takes the branch
                // above. Every window then covers its whole list, for example Min 0 and Max 5 for
                // five records.
                ResetDynamicScales();
                foreach(var singleTypeData in _singleTypeDataList)
                {
                    singleTypeData.Min = 0;
                    singleTypeData.Max = singleTypeData.DepthRelatedData.Count;

                    if (singleTypeData.InnerSingleTypeData != null && singleTypeData.InnerSingleTypeData.Count > 0)
                    {
                        foreach (List<SingleTypeData> innerTypeDataList in singleTypeData.InnerSingleTypeData.Values)
                        {
                            foreach (SingleTypeData innerTypeData in innerTypeDataList)
                            {
                                innerTypeData.Min = 0;
                                innerTypeData.Max = innerTypeData.DepthRelatedData.Count;
                            }
                        }
                    }

                    BuildDynamicScale(singleTypeData);
                }
            }

            // Stored even when null, so the next non-null range never equals it and is always
            // applied.
            _range = newRange;
        }
        #endregion
    }
}
