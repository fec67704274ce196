/*
 * Holds a plain table whose rows come from DataReader.GetTableData as string arrays, requested
 * with the third argument false, and tracks printing progress through NextToBeUsed and
 * HeightPrinted. GetData collects the TableTypeDataItem of each table cell, reads once and caches
 * the rows until ClearTableCache clears them. Finished needs every cached row used and
 * HeightPrinted at zero. SetMinValues takes over progress from an earlier TableSection that has
 * rows, Reset goes back to row 0, and TemplateClone copies the settings and clones each column.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables
{
    public class TableSection : ITableSection
    {
        private List<TemplateCell> _dataColumns;
        private List<TemplateTableCell> _tableTypeDataItems;

        /// <summary>
        /// Null until GetData runs or after ClearTableCache, and Finished treats that state as
        /// done.
        /// </summary>
        private List<String[]> DataRows { get; set; }

        public int TableIndex { get; set; }
        public string ReferenceObject { get; set; }

        public bool Finished
        {
            // For example, 6 cached rows need NextToBeUsed 6 and HeightPrinted 0. With
            // NextToBeUsed 6 and HeightPrinted 2.0, the table is not finished yet.
            get { return  DataRows == null || (NextToBeUsed == DataRows.Count && HeightPrinted == 0); }
        }


        public bool RepeatDataOnEachSheet { get; set; }
        public int NextToBeUsed { get; set; }
        public double HeightPrinted { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public double HeaderHeight { get; set; }
        public double DataHeight { get; set; }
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
        public DataReader DataReader { get; set; }
        public InnerGridSettings LegacyInnerGrid { get; set; }
        public InnerGridSettings InnerGrid { get; set; }
        public CellBorders Borders { get; set; }


        public TableSection()
        {

            // GetData can read with an empty item list. DataColumns has no default, so it must be
            // set before ClearTableCache or TemplateClone.
            _tableTypeDataItems = new List<TemplateTableCell>();
        }

        public List<string[]> GetData()
        {
            if (DataRows == null)
            {
                // Items go into the array in table cell order, so each array position matches its
                // column.
                TemplateListReferenceItem[] tableDataTypeDataItems = new TemplateListReferenceItem[_tableTypeDataItems.Count];

                for (int i = 0; i < _tableTypeDataItems.Count; i++)
                {
                    tableDataTypeDataItems[i] = _tableTypeDataItems[i].TableTypeDataItem;
                }

                // DataReader must be set. The false argument is where this differs from
                // SimpleShiftAwareTableSection, which passes true.
                DataRows = DataReader.GetTableData(TableIndex, tableDataTypeDataItems, false);
            }
            return DataRows;
        }



        /// <summary>
        /// Sets the min values.
        /// </summary>
        /// <param name="section">The section.</param>
        public void SetMinValues(ITableSection section)
        {
            // Null, another section type, or a section with no loaded rows leaves progress
            // untouched.
            if ((section as TableSection)?.DataRows?.Count > 0)
            {
                NextToBeUsed = section.NextToBeUsed;
                HeightPrinted = section.HeightPrinted;
            }
        }

        /// <summary>
        /// Clear the table cache.
        /// </summary>
        public void ClearTableCache()
        {
            // The next GetData call reads from DataReader again.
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
            // The clone shares TableTypeDataItems and gets its own cloned DataColumns.
            var tabelSection = new TableSection
            {
                TableIndex = TableIndex,
                DataHeight = DataHeight,
                Height = Height,
                HeaderHeight = HeaderHeight,
                DataReader = DataReader,
                TableTypeDataItems = TableTypeDataItems,
                Borders = Borders,
                LegacyInnerGrid = LegacyInnerGrid,
                InnerGrid = InnerGrid,
                ReferenceObject =  ReferenceObject
            };

            // Each column is cloned so the clone owns separate column objects, while
            // TableTypeDataItems stays shared.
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
            // Always restarts from the first row, since this section keeps no Min.
            NextToBeUsed = 0;
            HeightPrinted = 0;
        }
    }
}
