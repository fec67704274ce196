/*
 * Lays a template out as a tree of rows, where each row holds columns that carry content, a table
 * or further rows. Reset, page counting and cache clearing each walk this tree recursively from
 * ContentRows. The table references given at construction serve both for validation against the
 * current configuration and for adding table data in SetData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
    public class MultiContentTemplate : BaseTemplate
    {
        private Dictionary<int, TableLookup> _tableReferencies;

        public double Height { get; set; }
        public List<TemplateContentRow> ContentRows { get; set; }

        public Dictionary<int, TableLookup> TableReferencies { get { return _tableReferencies; } }

        #region Construction

        public MultiContentTemplate(Dictionary<string, EntityLookup> distinctReferences, Dictionary<int, TableLookup> tableReferences)
            : base(distinctReferences)
        {
            ContentRows = new List<TemplateContentRow>();
            _tableReferencies = tableReferences;
        }
        #endregion
        /// <summary>
        /// Starts the recursive reset at the top-level rows.
        /// </summary>
        public void ResetContent(LogMeasurableArea measurableArea, OnePrecent precentRatio)
        {
            ResetContent(ContentRows, measurableArea, precentRatio);
        }

        /// <summary>
        /// Each column is handled by its first non-null part in the order content, table, nested
        /// rows; a column with content never has its table or nested rows reset here.
        /// </summary>
        private void ResetContent(List<TemplateContentRow> contentRows, LogMeasurableArea measurableArea, OnePrecent precentRatio)
        {
            foreach (var contentRow in contentRows)
            {
                foreach (var column in contentRow.ContentColumns)
                {
                    if (column.Content != null)
                        column.Content.Reset(measurableArea, precentRatio);
                    else if (column.Table != null)
                        column.Table.Reset();
                    else if (column.ContentRows != null)
                        ResetContent(column.ContentRows, measurableArea, precentRatio);
                }
            }
        }

        /// <summary>
        /// An empty ContentRows gives 0.
        /// </summary>
        public override int GetPageCount()
        {
            int max = 0;
            return GetPageCount(max, ContentRows);

        }

        /// <summary>
        /// max is threaded through the recursion and only grows; for example, content of 3 pages at
        /// the top level and 5 pages inside nested rows gives 5.
        /// </summary>
        private int GetPageCount(int max, List<TemplateContentRow> contentRows)
        {
             
            foreach (var contentRow in contentRows)
            {
                foreach (var column in contentRow.ContentColumns)
                {
                    if (column.Content != null)
                    {
                        // Only content with a positive vertical measure area counts; the larger of
                        // its page count and max is kept.
                        if (column.Content.LogMeasurableArea.VerticalMeasureAreaInClientUnits > 0)
                        {
                            max = Math.Max(column.Content.GetPageCount(), max);
                        }

                    }
                    else if (column.ContentRows != null)
                    {
                        // Nested rows are reached only when the column has no content.
                        max = Math.Max(GetPageCount(max, column.ContentRows), max);
                    }
                }
            }
            return max;
        }

        /// <summary>
        /// The inherited caches are cleared first, then every content and table cache in the tree.
        /// </summary>
        protected override void ClearCachedDataContent()
        {
            base.ClearCachedDataContent();
            ClearCachedContentRows(ContentRows);
        }

        public override bool Valid(out string errors)
        {
            // Validation uses both the distinct references and this template's table references.
            return DataReader.ValidateAgainstCurrentConfiguration(DistinctReferences, _tableReferencies, out errors);
        }

        public override void SetData(DynamicModel entity)
        {
            base.SetData(entity);
            // Table data is added with a null third argument, unlike StandardTemplate, which
            // passes its distinct references.
            DataReader.AddTables(entity, _tableReferencies, null);
        }

        /// <summary>
        /// Unlike ResetContent, a column without nested rows clears both its content cells and its
        /// table cache; a column with nested rows only recurses.
        /// </summary>
        private void ClearCachedContentRows(List<TemplateContentRow> rows)
        {
            foreach (var contentRow in rows)
            {
                foreach (var column in contentRow.ContentColumns)
                {
                    if (column.ContentRows == null)
                    {
                        if (column.Content != null)
                            ClearCellsDataCache(column.Content.DataColumns);
                        if (column.Table != null)
                            column.Table.ClearTableCache();
                    }
                    else
                        ClearCachedContentRows(column.ContentRows);
                }
            }
        }

    }
}
