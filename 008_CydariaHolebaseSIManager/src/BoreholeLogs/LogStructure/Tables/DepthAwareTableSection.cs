/*
 * Holds one depth-aware table of a borehole log and tracks how far its rows have been printed.
 * GetData loads grouped depth rows through DataReader once, passing the depth template item and
 * the TableTypeDataItem of each table cell, and keeps them until ClearTableCache drops them.
 * Printing progress lives in NextToBeUsed and HeightPrinted. SetMinValues carries that progress
 * over from an earlier section of the same type, Reset returns it to Min, and Finished becomes
 * true once NextToBeUsed reaches Max with HeightPrinted back at zero. TemplateClone builds a new
 * section that shares the reader and settings but has its own column copies.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables
{
    public class DepthAwareTableSection : ITableSection
    {
        private int _min;
        private List<TemplateCell> _dataColumns;
        private List<TemplateTableCell> _tableTypeDataItems;

        /// <summary>
        /// Cached result of GetData. It is null before the first load and after ClearTableCache.
        /// </summary>
        private List<GroupedDepthDataItem> DataRows { get; set; }

        public int TableIndex { get; set; }
        public string ReferenceObject { get; set; }
        public bool Finished
        {
            // While nothing is cached, the section counts as finished, so GetData must run before
            // this means anything. Otherwise both conditions must hold. For example, Max 10 with
            // NextToBeUsed 10 is finished when HeightPrinted is 0, but not when HeightPrinted is
            // 3.5.
            get { return DataRows == null || (NextToBeUsed == Max && HeightPrinted == 0); }
        }

        public bool RepeatDataOnEachSheet { get; set; }
        public int Min
        {
            get { return _min; }
            set
            {
                // Setting Min also moves NextToBeUsed to it, so progress restarts at the new lower
                // bound. SetMinValues relies on this side effect.
                _min = value;
                NextToBeUsed = _min;
            }
        }

        public int Max { get; set; }
        public int NextToBeUsed { get; set; }
        public double HeightPrinted { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public double HeaderHeight { get; set; }
        public double DataHeight { get; set; }
        public TemplateDepthRelatedItem DepthTemplateItem { get; set; }
        public List<TemplateCell> DataColumns
        {
            get { return _dataColumns; }
            set { _dataColumns = value; }
        }
        public List<TemplateTableCell> TableTypeDataItems
        {
            get { return _tableTypeDataItems; }
            set { _tableTypeDataItems = value; }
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
        public InnerGridSettings LegacyInnerGrid { get; set; }
        public InnerGridSettings InnerGrid { get; set; }

        /// <summary>
        /// Gets or sets the borders.
        /// </summary>
        /// <value>The borders.</value>
        public CellBorders Borders { get; set; } 

        /// <summary>
        /// The empty data item list lets GetData run with zero items. DataColumns stays null until
        /// it is assigned, and ClearTableCache and TemplateClone both iterate it.
        /// </summary>
        public DepthAwareTableSection()
        {
            _tableTypeDataItems = new List<TemplateTableCell>();
        }

        public List<GroupedDepthDataItem> GetData()
        {
            if (DataRows == null)
            {
                // Gathers the template item of each table cell in list order, so the reader gets
                // them by column position.
                TemplateListReferenceItem[] tableDataTypeDataItems = new TemplateListReferenceItem[_tableTypeDataItems.Count];

                for (int i = 0; i < _tableTypeDataItems.Count; i++)
                {
                    tableDataTypeDataItems[i] = _tableTypeDataItems[i].TableTypeDataItem;
                }

                // DataReader must be set by now. With no data items, the reader is still called
                // with an empty array.
                DataRows = DataReader.GetDepthAwareTableData(TableIndex, DepthTemplateItem, tableDataTypeDataItems);
            }
            return DataRows;
        }

        /// <summary>
        /// Sets the min values.
        /// </summary>
        /// <param name="section">The section.</param>
        public void SetMinValues(ITableSection section)
        {
            // Progress is copied only from another DepthAwareTableSection that has loaded at least
            // one row. Null, another section type, unloaded data or zero rows leave this section
            // unchanged.
            if ((section as DepthAwareTableSection)?.DataRows?.Count > 0)
            {
                // Assigning Min here also sets NextToBeUsed through the Min setter.
                Min = section.NextToBeUsed;
                HeightPrinted = section.HeightPrinted;
            }
        }

        /// <summary>
        /// Clear the table cache.
        /// </summary>
        public void ClearTableCache()
        {
            // With the rows dropped, Finished reports true and the next GetData call reads from
            // DataReader again.
            DataRows = null;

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
            // The clone shares the template item and data item lists, clones DataColumns, and
            // keeps no Max.
            var tabelSection = new DepthAwareTableSection
            {
                TableIndex = TableIndex,
                DataHeight = DataHeight,
                Height = Height,
                HeaderHeight = HeaderHeight,
                DataReader = DataReader,
                DepthTemplateItem = DepthTemplateItem,
                TableTypeDataItems = TableTypeDataItems,
                Borders = Borders,
                LegacyInnerGrid = LegacyInnerGrid,
                InnerGrid = InnerGrid,
                ReferenceObject = ReferenceObject
            };

            // Each column is cloned so the copy holds its own column objects rather than this
            // section's.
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
            // Rewinds to Min rather than 0, so a section whose Min came from an earlier section
            // restarts where that one stopped.
            NextToBeUsed = _min;
            HeightPrinted = 0;
        }
    }
}
