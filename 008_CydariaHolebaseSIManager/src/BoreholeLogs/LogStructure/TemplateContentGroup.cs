namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using Cydaria.HolebaseSI.Model;

    /// <summary>
    /// Contains grouped template column data properties
    /// </summary>
    /// <remarks> Grouping Contains all items will be saved within class, while data (only the results returned by filters) will be stored within instance, to make sure filters match correctly for each group, hence gorup might shared across multiple columns </remarks>
    public class TemplateContentGroup
    {
        /// <summary>
        /// Last applied range
        /// </summary>
        private LogRange _range;

        /// <summary>
        /// Cached grouped data
        /// </summary>
        private SingleTypeData _singleTypeData;

        /// <summary>
        /// Contains template grouped object per combined entity and reference object
        /// </summary>
        private Dictionary<string, TemplateGroupItem> _templateGroupedItems = new Dictionary<string, TemplateGroupItem>();

        /// <summary>
        /// Contains Item with the associative position and width
        /// </summary>
        private List<Tuple<double, double>> _positionAndWidth = new List<Tuple<double, double>>();

        /// <summary>
        /// Used cells content, this will be used when there is matching group 
        /// </summary>
        private List<TemplateContentCell> _cells = new List<TemplateContentCell>();

        /// <summary>
        /// Distinct data column indices
        /// </summary>
        private List<int> _distinctDataColumnIndices = new List<int>();

        /// <summary>
        /// Initializes a new instance of the TemplateContentGroup class.
        /// </summary>
        public TemplateContentGroup()
        {
        }

        public void Reset(LogRange range)
        {
            // Going through GetContent builds the merged data first if it is missing, so the
            // counters reset on filtered data for this range.
            this.GetContent(range).ResetCounters();
        }

        /// <summary>
        /// Gets a value indicating whether group has matching column in the next combined template
        /// </summary>
        /// <remarks> This is calculated at the point of page area estimation, and if value is true, we shouldn't print column header for the current group</remarks>
        public bool HasMatchingColumnInNextCombinedTemplate { get; set; }

        private Dictionary<string, TemplateGroupItem> TemplateGroupedItems
        {
            get
            {
                return this._templateGroupedItems;
            }
        }

        /// <summary>
        /// Gets or sets current group index
        /// </summary>
        /// <remarks>
        /// This will be used to make sure we do not use content matching with the first group
        /// </remarks>
        public int GroupIndex { get; set; }

        public List<Tuple<double,double>> PositionAndWidth
        {
            get
            {
                return this._positionAndWidth;
            }
        }

        /// <summary>
        /// Gets or sets template content cell- this will be used to find distinct column indice
        /// </summary>
        public List<TemplateContentCell> Cells
        {
            get
            {
                return this._cells;
            }
            set
            {
                this._cells = value;
            }
        }

        /// <summary>
        /// Gets the distinct data column indices
        /// </summary>
        public List<int> DistinctDataColumnIndices
        {
            get
            {
                return this._distinctDataColumnIndices;
            }
        }

        /// <summary>
        /// Gets max depth from saved data
        /// </summary>
        /// <returns>max depth to be used on log</returns>
        public double GetMaxDepth()
        {
            // An empty or missing data set gives a maximum depth of 0.
            var depth = 0.0;
            var data = this.GetContent(this._range);

            if (data.DepthRelatedData != null && data.DepthRelatedData.Count > 0)
            {
                // The last item after sorting is taken, and the larger of its top and base depth
                // is used, so items where top is below base still give the deeper value.
                var item = data.DepthRelatedData.Last();
                depth = Math.Max(item.TopDepth, item.BaseDepth);
            }

            return depth;
        }

        /// <summary>
        /// Merges items from every cell row that refer to the same ReferenceObject into one group
        /// item, with one GroupedContent slot per row index.
        /// </summary>
        public void GroupData()
        {
            // Every ReferenceObject in the cells gets an order value here, so the
            // order[itemReference] lookups below always find a key.
            var order = this.GetEntitiesOrder();

            // group depth related items
            for (int rowIndex = 0; rowIndex < this._cells.Count; rowIndex++)
            {
                foreach (var templateItem in this._cells[rowIndex].TemplateItems)
                {
                    // The centred check must come first; if TemplateCentredDepthItem derives from
                    // TemplateDepthRelatedItem, it would otherwise fall into the next branch and
                    // lose Centred.
                    if (templateItem is TemplateCentredDepthItem)
                    {
                        var centredItem = templateItem as TemplateCentredDepthItem;
                        var itemReference = centredItem.ReferenceObject;

                        if (this._templateGroupedItems.ContainsKey(itemReference))
                        {
                            // An item joins a group only when its top depth equals the group's;
                            // otherwise it is logged and left out, and the group keeps the first
                            // item's depths.
                            if (this._templateGroupedItems[itemReference].TopDepth.Equals(centredItem.TopDepth))
                            {
                                // A group started by a single depth item has no base depth, so the
                                // first ranged item to join supplies it.
                                if (this._templateGroupedItems[itemReference].BaseDepth == null)
                                {
                                    this._templateGroupedItems[itemReference].BaseDepth = centredItem.BaseDepth;
                                }

                                if (this._templateGroupedItems[itemReference].BaseDepth.Equals(centredItem.BaseDepth))
                                {
                                    // A later item for the same row index overwrites the earlier
                                    // entry in that slot.
                                    this._templateGroupedItems[itemReference].GroupedContent[rowIndex] = new GroupedProperty(centredItem.LegendCode, GroupedProperty.GroupedFormating.Range, null, centredItem.Expression);
                                }
                                else
                                {
                                    Log.Error("[Quick Logs] Column Grouping error [Group {3}]: [{0}] Base Depth did not match to the Base Depth of the previously grouped item. The [{0}] with Top Depth set to [{1}] and Base Depth set to [{2}] will be ommited from the group and will not be displayed in the log", itemReference, centredItem.TopDepth, centredItem.BaseDepth, this.GroupIndex);
                                }
                            }
                            else
                            {
                                Log.Error("[Quick Logs] Column Grouping error [Group {3}]: [{0}] Top Depth did not match to the Top Depth of the previously grouped item. The [{0}] with Top Depth set to [{1}] and Base Depth set to [{2}] will be ommited from the group and will not be displayed in the log", itemReference, centredItem.TopDepth, centredItem.BaseDepth, this.GroupIndex);
                            }
                        }
                        else
                        {
                            // GroupedContent is sized by the cell count, so rowIndex is always in
                            // range; Add cannot throw, since the key was checked just above.
                            this._templateGroupedItems.Add(itemReference, new TemplateGroupItem(this._cells.Count) { ReferenceObject = itemReference, TopDepth = centredItem.TopDepth, BaseDepth = centredItem.BaseDepth, Order = order[itemReference], DataReader = centredItem.DataReader, Centred = true });
                            this._templateGroupedItems[itemReference].GroupedContent[rowIndex] = new GroupedProperty(centredItem.LegendCode, GroupedProperty.GroupedFormating.Range, null, centredItem.Expression);
                        }
                    }
                    else if (templateItem is TemplateDepthRelatedItem)
                    {
                        var depthItem = templateItem as TemplateDepthRelatedItem;
                        var itemReference = depthItem.ReferenceObject;

                        if (this._templateGroupedItems.ContainsKey(itemReference))
                        {
                            if (this._templateGroupedItems[itemReference].TopDepth.Equals(depthItem.TopDepth))
                            {
                                if (this._templateGroupedItems[itemReference].BaseDepth == null)
                                {
                                    this._templateGroupedItems[itemReference].BaseDepth = depthItem.BaseDepth;
                                }

                                if (this._templateGroupedItems[itemReference].BaseDepth.Equals(depthItem.BaseDepth))
                                {
                                    this._templateGroupedItems[itemReference].GroupedContent[rowIndex] = new GroupedProperty(depthItem.LegendCode, GroupedProperty.GroupedFormating.Range, null, depthItem.Expression);
                                }
                                else
                                {
                                    Log.Error("[Quick Logs] Column Grouping error [Group {3}]: [{0}] Base Depth did not match to the Base Depth of the previously grouped item. The [{0}] with Top Depth set to [{1}] and Base Depth set to [{2}] will be ommited from the group and will not be displayed in the log", itemReference, depthItem.TopDepth, depthItem.BaseDepth, this.GroupIndex);
                                }
                            }
                            else
                            {
                                Log.Error("[Quick Logs] Column Grouping error [Group {3}]: [{0}] Top Depth did not match to the Top Depth of the previously grouped item. The [{0}] with Top Depth set to [{1}] and Base Depth set to [{2}] will be ommited from the group and will not be displayed in the log", itemReference, depthItem.TopDepth, depthItem.BaseDepth, this.GroupIndex);
                            }
                        }
                        else
                        {
                            this._templateGroupedItems.Add(itemReference, new TemplateGroupItem(this._cells.Count) { ReferenceObject = itemReference, TopDepth = depthItem.TopDepth, BaseDepth = depthItem.BaseDepth, Order = order[itemReference], DataReader = depthItem.DataReader});
                            this._templateGroupedItems[itemReference].GroupedContent[rowIndex] = new GroupedProperty(depthItem.LegendCode, GroupedProperty.GroupedFormating.Range, null, depthItem.Expression);
                        }
                    }
                    else if (templateItem is TemplateSingleDepthRelatedItem)
                    {
                        var sDepthItem = templateItem as TemplateSingleDepthRelatedItem;
                        var itemReference = sDepthItem.ReferenceObject;

                        if (this._templateGroupedItems.ContainsKey(itemReference))
                        {
                            // A single depth item is matched against the group's top depth only;
                            // base depth is not compared.
                            if (this._templateGroupedItems[itemReference].TopDepth.Equals(sDepthItem.Depth))
                            {
                                this._templateGroupedItems[itemReference].GroupedContent[rowIndex] = new GroupedProperty(sDepthItem.ReferenceProperty, GroupedProperty.GroupedFormating.Single, sDepthItem.Splitters, sDepthItem.Expression);
                            }
                            else
                            {
                                Log.Error("[Quick Logs] Column Grouping error [Group {2}]: [{0}] Top Depth did not match to the Top Depth of the previously grouped item. The [{0}] with Top Depth set to [{1}] will be ommited from the group and will not be displayed in the log", itemReference, sDepthItem.Depth, this.GroupIndex);
                            }
                        }
                        else
                        {
                            this._templateGroupedItems.Add(itemReference, new TemplateGroupItem(this._cells.Count) { ReferenceObject = itemReference, TopDepth = sDepthItem.Depth, Order = order[itemReference], DataReader = sDepthItem.DataReader});
                            this._templateGroupedItems[itemReference].GroupedContent[rowIndex] = new GroupedProperty(sDepthItem.ReferenceProperty, GroupedProperty.GroupedFormating.Single, sDepthItem.Splitters, sDepthItem.Expression);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets content from saved contents using new range, if no new range specified returns previous content
        /// </summary>
        /// <param name="range">Active range</param>
        /// <returns>Grouped Data</returns>
        public SingleTypeData GetContent(LogRange range)
        {
            // A null range after a range was used means the full data set must be restored, even
            // when the cache is kept.
            var forceRangeRefresh = range == null && this._range != null;
            if (this._singleTypeData == null)
            {
                // load single type data from each template grouped item and merge multiple datasets into one
                this._singleTypeData = new SingleTypeData();
                foreach (var templateItem in this._templateGroupedItems.Values)
                {
                    var items = templateItem.GetData();
                    if (items != null)
                    {
                        this._singleTypeData.DepthRelatedData.AddRange(items);
                    }
                }

                // Grouped data from all items is sorted before the repeat blanking below, which
                // depends on neighbours being in depth order.
                this._singleTypeData.SortGroups();

                // set empty strings in excess of one when groups has indentical distinct values for distinict columns configered as NOTE or FIELD
                if (this._distinctDataColumnIndices != null && this._distinctDataColumnIndices.Count > 0)
                {
                    for (int cIndex = 0; cIndex < this._distinctDataColumnIndices.Count; cIndex++)
                    {
                        // With one item or none there is nothing to compare, so no value is
                        // blanked.
                        if (this._singleTypeData.DepthRelatedData.Count > 1)
                        {
                            int equalSeriesStartIndex = 0;
                            for (int i = 1; i < this._singleTypeData.DepthRelatedData.Count; i++)
                            {
                                // This assumes every merged item is a GroupedDepthDataItem; any
                                // other type gives null and fails on the next line.
                                GroupedDepthDataItem item = this._singleTypeData.DepthRelatedData[i] as GroupedDepthDataItem;
                                // Each item is compared with the first item of the current run,
                                // not with its neighbour. Values equal to it become empty, for
                                // example A, A, A, B gives A, "", "", B.
                                if (item.DistinctEqual(this._singleTypeData.DepthRelatedData[equalSeriesStartIndex], this._distinctDataColumnIndices[cIndex]))
                                {
                                    item.DataItems[this._distinctDataColumnIndices[cIndex]] = string.Empty;
                                }
                                else
                                {
                                    equalSeriesStartIndex = i;
                                }
                            }
                        }
                    }
                }

                // Fresh data always needs its Min and Max indices recomputed, whatever range was
                // applied before.
                forceRangeRefresh = true;
            }

            this.ApplyFilterOnRetrievedDataItems(range, forceRangeRefresh);

            return this._singleTypeData;
        }

        public void ClearContentCache()
        {
            // The next GetContent rebuilds, sorts and blanks the data and then applies the range
            // again.
            this._singleTypeData = null;
        }

        public bool IsGroupedByTheSameTemplateItems(TemplateContentGroup previousGroup)
        {
            // Groups with different item counts cannot match, so the item-by-item check is
            // skipped.
            bool result = this._templateGroupedItems.Count == previousGroup.TemplateGroupedItems.Count;

            if (result)
            {
                foreach (var item in this._templateGroupedItems)
                {
                    if (previousGroup.TemplateGroupedItems.ContainsKey(item.Key))
                    {
                        // Equality uses ReferenceObject, TopDepth and BaseDepth only; grouped row
                        // content is not compared.
                        if (item.Value.Equals(previousGroup.TemplateGroupedItems[item.Key]))
                        {
                            continue;
                        }
                        else
                        {
                            result = false;
                            break;
                        }
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        internal void SetMinValues(TemplateContentGroup sourceGroup)
        {
            // This fetches the source's content with its last range, so no filter is changed on
            // the source.
            var sourceContent = sourceGroup.GetContent(sourceGroup._range);

            // This needs GetContent to have been called on this group first; _singleTypeData is
            // not built here. Counters carry over only when both groups have the same number of
            // items.
            if (this._singleTypeData.DepthRelatedData != null && sourceContent.DepthRelatedData != null && this._singleTypeData.DepthRelatedData.Count == sourceContent.DepthRelatedData.Count)
            {
                var nextToBeUsed = sourceContent.GetNextToBeUsedForNewContent();
                this._singleTypeData.Min = nextToBeUsed;
                this._singleTypeData.NextToBeUsed = nextToBeUsed;
                this._singleTypeData.NextStageToBeUsed = sourceContent.GetNextStageToBeUsedForNewContent();
            }
        }

        public void Adjust(AdjustmentRatio ratio)
        {
            List<Tuple<double, double>> newPositionAndWidth = new List<Tuple<double, double>>();
            foreach (var item in this._positionAndWidth)
            {
                // Position and width are both scaled by the width ratio only, for example (10, 20)
                // at ratio 0.5 becomes (5, 10).
                newPositionAndWidth.Add(new Tuple<double, double>(item.Item1 * ratio.Width, item.Item2 * ratio.Width));
            }
            this._positionAndWidth = newPositionAndWidth;
        }

        /// <summary>
        /// Gets entities order while it consideres groups order and order of items within rows to ensure items are grouped within rows using proper order
        /// </summary>
        /// <returns>Groups dictionary where Key is the Entity Display Name and value is the order within current group</returns>
        private Dictionary<string, int> GetEntitiesOrder()
        {
            Dictionary<string, int> order = new Dictionary<string, int>();
            int orderValue = 0;
            // Cells are walked in GroupOrder, so a ReferenceObject takes its order from the first
            // cell it appears in. Later repeats keep that first value.
            foreach (TemplateContentCell cell in this._cells.OrderBy(x => x.GroupOrder))
            {
                foreach (var item in cell.TemplateItems)
                {
                    if (!order.ContainsKey(item.ReferenceObject))
                    {
                        order.Add(item.ReferenceObject, orderValue);
                        orderValue++;
                    }
                }
            }

            return order;
        }

        /// <summary>
        /// Checks if range is changed, and reapplies filters to retrieved items to return new data
        /// </summary>
        /// <param name="newRange">New range, if null force refresh is refering to entire set</param>
        /// <param name="forceRangeRefresh">Force range refresh, if true the new range will be applied regardless of changes having been made irrespective</param>
        private void ApplyFilterOnRetrievedDataItems(LogRange newRange, bool forceRangeRefresh)
        {
            // & binds tighter than | here, so this reads newRange != null & (changed | forced); a
            // null newRange never reaches FindMinAndMaxIndices.
            if (newRange != null && !newRange.Equals(this._range) | forceRangeRefresh)
            {
                var min = 0;
                // These starting values are overwritten by the out parameters.
                var max = this._singleTypeData.DepthRelatedData.Count;

                newRange.FindMinAndMaxIndices(this._singleTypeData.DepthRelatedData, out min, out max);
                this._singleTypeData.Min = min;
                this._singleTypeData.Max = max;
            }
            else if (forceRangeRefresh)
            {
                // With no range, the full set is used: Min is 0 and Max is the item count.
                this._singleTypeData.Min = 0;
                this._singleTypeData.Max = this._singleTypeData.DepthRelatedData.Count;
            }

            // The range is stored even when it is null, so the next non-null range counts as a
            // change.
            this._range = newRange;
        }

        /// <summary>
        /// Template grouped item
        /// </summary>
        private class TemplateGroupItem : ITemplateListItem, ITemplateReference
        {
            /// <summary>
            /// Gets or sets a value indicating whether current group should be centred
            /// </summary>
            public bool Centred { get; set; }

            #region ITemplateItem Members

            /// <summary>
            /// Gets or sets view model setting name- eg. Sample.Ref_Number
            /// </summary>
            public string ReferenceObject { get; set; }

            /// <summary>
            /// Gets or sets presentation type- Text or Graphic
            /// </summary>
            public PresentationType PresentationType { get; set; }

            #endregion

            /// <summary>
            /// Gets or sets text presentation settings
            /// </summary>
            public TextPresentation TextPresentation { get; set; }

            /// <summary>
            /// Gets or sets drawing alignement
            /// </summary>
            public DrawingAlignment DrawingAlignment { get; set; }

            /// <summary>
            /// Gets or sets data reader which will be used to provide actual data. In case nothing provided, the default data reader will be used which uses the span set as the source of the data
            /// </summary>
            public DataReader DataReader { get; set; }

            #region ITemplateDepthRelatedListItem Members

            /// <summary>
            /// Gets or sets top depth
            /// </summary>
            public LogProperty TopDepth { get; set; }

            /// <summary>
            /// Gets or sets base depth
            /// </summary>
            /// <remarks> This could be null if item doesn't contain base depth </remarks>
            public LogProperty BaseDepth { get; set; }

            /// <summary>
            /// Gets or sets group order
            /// </summary>
            public int Order { get; set; }

            /// <summary>
            /// Gets or sets grouped content with row index- key
            /// </summary>
            public GroupedProperty[] GroupedContent { get; set; }

            #endregion

            /// <summary>
            /// Initializes a new instance of the TemplateGroupItem class.
            /// </summary>
            /// <param name="cellsCount">Cells count which will be used to create the array to hold property and formating correect</param>
            public TemplateGroupItem(int cellsCount)
            {
                this.GroupedContent = new GroupedProperty[cellsCount];
            }

            /// <summary>
            /// Gets data from info source using saved properties
            /// </summary>
            /// <returns>Data Items</returns>
            public IEnumerable<DepthRelatedItem> GetData()
            {
                // DataReader must be set; every group item is built in GroupData with the source
                // item's reader.
                return this.DataReader.GetDepthRelatedItems(this.ReferenceObject, this.GroupedContent, this.TopDepth, this.BaseDepth, this.Order, this.Centred);
            }

            public void Adjust(AdjustmentRatio ratio)
            {
                if (this.TextPresentation != null)
                {
                    this.TextPresentation.Adjust(ratio);
                }
            }

            /// <summary>
            /// Checks equality comparing string object reference and TopDepth LogProperty
            /// </summary>
            /// <param name="obj">Object to check</param>
            /// <returns>True in case the level of detail of what we are trying to draw matches, as well as the same Reference Object</returns>
            public override bool Equals(object obj)
            {
                var item = obj as TemplateGroupItem;
                // BaseDepth may be null, so object.Equals is used for it, while ReferenceObject
                // and TopDepth are assumed non-null.
                if (item != null && item.ReferenceObject.Equals(this.ReferenceObject) && item.TopDepth.Equals(this.TopDepth) && object.Equals(item.BaseDepth, this.BaseDepth))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Gets hash code by using reference object, top depth and base depth properties
            /// </summary>
            /// <returns>hash code</returns>
            public override int GetHashCode()
            {
                // The hash uses the same three fields as Equals, so equal items hash alike.
                return Tuple.Create<string, LogProperty, LogProperty>(this.ReferenceObject, this.TopDepth, this.BaseDepth).GetHashCode();
            }

            /// <summary>
            /// Gets or sets inner list of template items
            /// </summary>
            public List<ITemplateListItem> InnerList
            {
                get
                {
                    throw new NotSupportedException();
                }

                set
                {
                    throw new NotSupportedException();
                }
            }

            /// <summary>
            /// Key/Value pair of links where Key is the target converted with ToUpper method and Value is the title. This is because we have a number of Links of 3 (NOTE, FULLEXPORT and RTF_GRAPHIC) while Links works with 2 string values
            /// </summary>
            public Dictionary<string, string> Links
            {
                get
                {
                    throw new NotSupportedException();
                }

                set
                {
                    throw new NotSupportedException();
                }
            }

            public ExpressionContainer Expression
            {
                get
                {
                    throw new NotSupportedException();
                }

                set
                {
                    throw new NotSupportedException();
                }
            }


            /// <summary>
            /// Gets a clone of current object
            /// </summary>
            /// <returns>Cloned object</returns>
            public ITemplateListItem TemplateClone()
            {
                // A new array is made, but the GroupedProperty entries are shared with the source.
                var groupedContent = new GroupedProperty[this.GroupedContent.Length];
                for (int i = 0; i < this.GroupedContent.Length; i++)
                {
                    groupedContent[i] = this.GroupedContent[i];
                }

                // Centred is not among the copied properties, so a clone of a centred item has
                // Centred false.
                return new TemplateGroupItem(this.GroupedContent.Length) { BaseDepth = this.BaseDepth, TopDepth = this.TopDepth, Order = this.Order, ReferenceObject = this.ReferenceObject, PresentationType = this.PresentationType, DataReader = this.DataReader, GroupedContent = groupedContent, TextPresentation= this.TextPresentation, DrawingAlignment = this.DrawingAlignment };
            }
        }
    }

    public class GroupedProperty
    {
        private string _property;
        private GroupedFormating _format;
        private List<ISplitter> _splitters;
        private ExpressionContainer _expression;

        public string Property 
        { 
            get
            {
                return this._property;
            }
        }

        public GroupedFormating Format
        {
            get
            {
                return this._format;
            }
        }

        public List<ISplitter> Splitters
        {
            get
            {
                return this._splitters;
            }
        }

        public ExpressionContainer Expression
        {
            get
            {
                return this._expression;
            }
            set
            {
                this._expression = value;
            }
        }

        /// <summary>
        /// Splitters are passed only for single depth items; range items pass null.
        /// </summary>
        public GroupedProperty(string property, GroupedFormating format, List<ISplitter> splitters, ExpressionContainer expression)
        {
            this._property = property;
            this._format = format;
            this._splitters = splitters;
            this._expression = expression;
        }

        public enum GroupedFormating
        {
            Single,
            Range
        }
    }
}
