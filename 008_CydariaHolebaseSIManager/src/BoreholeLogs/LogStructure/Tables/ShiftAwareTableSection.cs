using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables
{
    /// <summary>
    /// Table section whose rows are shift records, grouped by reference object and sorted; printing
    /// resumes across sheets from NextToBeUsed and HeightPrinted.
    /// </summary>
    public class ShiftAwareTableSection : ITableSection
    {
        private int _min;
        private int _max;
        private List<TemplateCell> _dataColumns;

        private SingleTypeData SingleTypeData { get; set; }

        private List<TemplateContentCell> _flattenedCells;

        public ShiftAwareTableSection()
        {
            _flattenedCells = new List<TemplateContentCell>();
        }

        public string ReferenceObject { get; set; }
        /// <summary>
        /// Gets a value indicating whether this <see cref="ShiftAwareTableSection"/> is finished.
        /// </summary>
        /// <value><c>true</c> if finished; otherwise, <c>false</c>.</value>
        public bool Finished
        {
            get
            {
                // Finished before any content is read, or once every row up to Max is used and no
                // row is partly printed.
                return SingleTypeData == null || (NextToBeUsed == Max && HeightPrinted == 0);
            }
        }


        /// <summary>
        /// Gets or sets the min.
        /// </summary>
        /// <value>The min.</value>
        public int Min
        {
            get { return _min; }
            set
            {
                _min = value;
                // Setting Min also moves the print position back to it, so a section continued
                // from an earlier sheet starts at the row where printing stopped.
                NextToBeUsed = _min;
            }
        }

        /// <summary>
        /// Gets or sets the max.
        /// </summary>
        /// <value>The max.</value>
        public int Max
        {
            get { return _max; }
            set { _max = value; }
        }

        /// <summary>
        /// Gets or sets the next to be used.
        /// </summary>
        /// <value>The next to be used.</value>
        public int NextToBeUsed { get; set; }

        /// <summary>
        /// Gets or sets the height printed already.
        /// </summary>
        /// <value>The height printed.</value>
        public double HeightPrinted { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the height of the header.
        /// </summary>
        /// <value>The height of the header.</value>
        public double HeaderHeight { get; set; }

        /// <summary>
        /// Gets or sets the height of the data.
        /// </summary>
        /// <value>The height of the data.</value>
        public double DataHeight { get; set; }
        /// <summary>
        /// Gets or sets the data columns.
        /// </summary>
        /// <value>The data columns.</value>
        public List<TemplateCell> DataColumns
        {
            get { return _dataColumns; }
            set { _dataColumns = value; }
        }


        public List<TemplateContentCell> FlattenedCells
        {
            get { return _flattenedCells; }
            set { _flattenedCells = value; }
        }

        /// <summary>
        /// Gets or sets the data reader.
        /// </summary>
        /// <value>The data reader.</value>
        public DataReader DataReader { get; set; }

        /// <summary>
        /// Gets or sets the inner grid.
        /// </summary>
        /// <value>The inner grid.</value>
        public InnerGridSettings InnerGrid { get; set; }

        /// <summary>
        /// Gets or sets the borders.
        /// </summary>
        /// <value>The borders.</value>
        public CellBorders Borders { get; set; }

        /// <summary>
        /// Gets or sets the index of the table.
        /// </summary>
        /// <value>The index of the table.</value>
        public int TableIndex { get; set; }

        private Dictionary<string, TemplateShiftGroupItem> TemplateGroupedItems
        {
            get { return _templateGroupedItems; }
        }

        /// <summary>
        /// Rows are read and grouped only once; later calls return the cached data until
        /// ClearTableCache.
        /// </summary>
        public SingleTypeData GetContent()
        {
            if (SingleTypeData == null)
            {
                SingleTypeData = new SingleTypeData();
                foreach(TemplateShiftGroupItem group in _templateGroupedItems.Values)
                {
                    IEnumerable<DataItems.DepthRelatedItem> data = group.GetData();
                    if(data != null)
                    SingleTypeData.DepthRelatedData.AddRange(data);
                }
                SingleTypeData.SortGroups();
                // Max is set here, so Finished compares against the real row count only after
                // content has been read.
                Max = SingleTypeData.DepthRelatedData.Count;
            }
            return SingleTypeData;
        }


        private Dictionary<string, TemplateShiftGroupItem> _templateGroupedItems = new Dictionary<string, TemplateShiftGroupItem>();



        /// <summary>
        /// Sets the min values.
        /// </summary>
        /// <param name="section">The section.</param>
        public void SetMinValues(ITableSection section)
        {
            // Progress is carried over only from a section of the same type that already holds
            // rows; otherwise this section starts from its own Min.
            if ((section as ShiftAwareTableSection)?.SingleTypeData?.DepthRelatedData?.Count > 0)
            {
                Min = section.NextToBeUsed;
                HeightPrinted = section.HeightPrinted;
            }
        }

        /// <summary>
        /// Clear the table cache.
        /// </summary>
        public void ClearTableCache()
        {
            // Dropping the cached data makes the next GetContent read the rows again.
            SingleTypeData = null;

            foreach (TemplateCell dataColumn in DataColumns)
            {
                dataColumn.ClearContentCache();
            }
        }

        /// <summary>
        /// Templates the clone.
        /// </summary>
        /// <returns>ITableSection</returns>
        public ITableSection TemplateClone()
        {
            // The clone shares FlattenedCells with this section and gets its own copies of the
            // DataColumns. The grouped items are not copied, so GroupData must run again on the clone.
            var tabelSection = new ShiftAwareTableSection
            {
                TableIndex = TableIndex,
                DataHeight = DataHeight,
                Height = Height,
                HeaderHeight = HeaderHeight,
                DataReader = DataReader,
                DataColumns = DataColumns,
                FlattenedCells = FlattenedCells,
                Borders = Borders,
                InnerGrid = InnerGrid,
                ReferenceObject = ReferenceObject
            };
           
            var columns = new List<TemplateCell>(DataColumns.Count);
            foreach (TemplateCell cell in DataColumns)
            {
                columns.Add(cell.TemplateClone());
            }
            tabelSection.DataColumns = columns;

            return tabelSection;
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Reset goes back to Min rather than to zero, so a continued section restarts at its
            // first row for this sheet.
            NextToBeUsed = _min;
            HeightPrinted = 0;
        }


        /// <summary>
        /// Builds one group per reference object. The first property found for an object is kept as
        /// a range; later properties for the same object are kept as single values.
        /// </summary>
        public void GroupData()
        {
            var refOrderDictionary = GetEntitiesOrder();

            //flattened ok, group it
            for (int i = 0; i < _flattenedCells.Count; i++ )
            {
                foreach (ITemplateListItem item in _flattenedCells[i].TemplateItems)
                {
                    if(item is TemplateShiftItem)
                    {
                        var shiftItem = item as TemplateShiftItem;
                        String ClassReference = shiftItem.ReferenceObject;


                        if (_templateGroupedItems.ContainsKey(ClassReference))
                        {
                            _templateGroupedItems[ClassReference].GroupedContent[i] = new GroupedProperty(shiftItem.ReferenceProperty, GroupedProperty.GroupedFormating.Single, null, shiftItem.Expression);
                        }
                        else
                        {
                            // The group's order is where its object first appears among the cells
                            // sorted by GroupOrder.
                            TemplateShiftGroupItem templateGroupedItem = new TemplateShiftGroupItem(_flattenedCells.Count) { ReferenceObject = ClassReference, Order = refOrderDictionary[ClassReference], DataReader = shiftItem.DataReader };
                            _templateGroupedItems.Add(ClassReference, templateGroupedItem);
                            _templateGroupedItems[ClassReference].GroupedContent[i] = new GroupedProperty(shiftItem.ReferenceProperty, GroupedProperty.GroupedFormating.Range, null, shiftItem.Expression);
                        }
                    }
                }
            }
        }

        private Dictionary<string, int> GetEntitiesOrder()
        {
            Dictionary<string, int> templateEntitiesOrder = new Dictionary<string, int>();
            int i = 0;
            // Objects are numbered 0, 1, 2 in the order they first appear, so an object met again
            // later keeps its earlier number.
            var orderedCellsList = _flattenedCells.OrderBy(x => x.GroupOrder);
            foreach (TemplateContentCell item in orderedCellsList)
            {
                foreach (ITemplateListItem reference in item.TemplateItems)
                {
                    if (!templateEntitiesOrder.ContainsKey(reference.ReferenceObject))
                    {
                        templateEntitiesOrder.Add(reference.ReferenceObject, i);
                        i++;
                    }
                }
            }

            return templateEntitiesOrder;
        }



        public bool RepeatDataOnEachSheet { get; set; }

        public List<TemplateTableCell> TableTypeDataItems { get; set; }
    }
}
