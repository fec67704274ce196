/*
 * Defines the base for borehole log templates, which hold fixed header and footer sections, one
 * dynamic content section, an optional watermark, and a data reader created once per template.
 * Loading data with SetData first clears every cached value in the header, footer, content
 * columns, content groups and watermark, then hands the entity and the shared reference dictionary
 * to the reader. Validation reuses that same dictionary. Page counting and resetting go straight
 * to the content section, so Content must be assigned before either is called.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
    public abstract class BaseTemplate : ILogTemplate
    {
        /// <summary>
        /// Written only by SetTextHeightRatio and read through TextRatio.
        /// </summary>
        private double _textRatio;
        private FixedSection _header;
        private DynamicSection _content;
        private FixedSection _footer;
        /// <summary>
        /// The dictionary given to the constructor; it has no setter and is passed to the data
        /// reader both when loading and when validating.
        /// </summary>
        private Dictionary<string, EntityLookup> _distinctReferences;

        private DataReader _dataReader;

        public double HeightRatio { get; set; }

        public double WidthRatio { get; set; }

        public FontUnitsConversion FontUnits { get; set; }

        public double TextRatio
        {
            get { return _textRatio; }
        }

        public WatermarkCell Watermark { get; set; }

        public string Name { get; set; }

        public FixedSection Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// Content has only one container - dynamic table that scales and breaks on pages
        /// </summary>
        public DynamicSection Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public FixedSection Footer
        {
            get { return _footer; }
            set { _footer = value; }
        }

        public Dictionary<string, EntityLookup> DistinctReferences
        {
            get { return _distinctReferences; }
        }

        public DataReader DataReader
        {
            get { return _dataReader; }
        }

        public DefaultTemplateSettings DefaultTemplateSettings { get; set; }

        public double Version { get; set; }

        public bool GraphTemplate { get; set; }

        public PageMargin PageMargins { get; set; }

        public CellBorders Borders { get; set; }

        /// <summary>
        /// FontUnits starts as Legacy, so SetTextHeightRatio uses the measured height unless a
        /// caller changes FontUnits first.
        /// </summary>
        public BaseTemplate(Dictionary<string, EntityLookup> distinctReferences)
        {
            FontUnits = FontUnitsConversion.Legacy;
            _dataReader = new DataReader();
            _distinctReferences = distinctReferences;
        }

        public virtual int GetPageCount()
        {
            return Content.GetPageCount();
        }

        public virtual void ResetDynamicContent(LogMeasurableArea measurableArea, OnePrecent precentRatio)
        {
            Content.Reset(measurableArea, precentRatio);
        }

        /// <summary>
        /// Cached cell content is cleared before the new entity is read, so values from the
        /// previous entity are not mixed with the new data.
        /// </summary>
        public virtual void SetData(DynamicModel entity)
        {
            ClearCachedDataContent();
            _dataReader.AddEntities(entity, _distinctReferences);
        }

        /// <summary>
        /// Checks the loaded data against the same reference dictionary used by SetData, with null
        /// for the second argument; any messages come back through errors.
        /// </summary>
        public virtual bool Valid(out string errors)
        {
            return _dataReader.ValidateAgainstCurrentConfiguration(_distinctReferences, null, out errors);
        }

        internal void SetTextHeightRatio(double heightOnePrecentInLocalUnits)
        {
            // With Legacy units, a measured value such as 3.5 becomes the ratio; with any other
            // units it is fixed at 12, whatever was measured.
            _textRatio = (int)FontUnits == (int)FontUnitsConversion.Legacy ? heightOnePrecentInLocalUnits: 12d;
        }

        /// <summary>
        /// Each part is checked for null first, so a template with no header, footer, watermark or
        /// content can still be cleared.
        /// </summary>
        protected virtual void ClearCachedDataContent()
        {
            if (Watermark != null)
            {
                Watermark.ClearContentCache();
            }
            if (_header != null && _header.Rows != null)
            {
                ClearDataCache(_header.Rows);
            }
            if (_footer != null && _footer.Rows != null)
            {
                ClearDataCache(_footer.Rows);
            }
            if (_content != null)
            {
                if (_content.DataColumns != null)
                {
                    ClearCellsDataCache(_content.DataColumns);
                }
                if (_content.Groups != null && _content.Groups.Count > 0)
                {
                    ClearGroupedDataCache();
                }
                // Runs whenever content exists, even when it has no data columns or groups.
                _content.ClearFixedContentValues();
            }
        }

        private void ClearGroupedDataCache()
        {
            foreach (TemplateContentGroup group in Content.Groups.Values)
            {
                group.ClearContentCache();
            }
        }

        private void ClearDataCache(IEnumerable<TemplateRow> rows)
        {
            foreach (TemplateRow row in rows)
            {
                ClearCellsDataCache(row.Cells);
            }
        }

        /// <summary>
        /// Recurses through nested rows by way of ClearDataCache, so inner rows at any depth are
        /// cleared. The content cells of each data row are cleared before the cell's own cache.
        /// </summary>
        protected void ClearCellsDataCache(IEnumerable<TemplateCell> cells)
        {
            foreach (TemplateCell cell in cells)
            {
                if (cell.HasInnerRows)
                {
                    ClearDataCache(cell.InnerRows);
                }
                if (cell.HasDataRows)
                {
                    foreach (var dataRow in cell.DataRows)
                    {
                        foreach(TemplateContentCell c in dataRow.ContentCells)
                        {
                            c.ClearContentCache();
                        }
                    }
                }
                cell.ClearContentCache();
            }
        }

        /// <summary>
        /// Expects Header and Footer to be assigned, since only their Rows are checked for null.
        /// Unlike ClearCachedDataContent, it ignores the content section and the watermark.
        /// </summary>
        public void ClearSpecialCellsOnly()
        {
            if (_header.Rows != null)
            {
                ClearSpecialCellsCache(_header.Rows);
            }
            if (_footer.Rows != null)
            {
                ClearSpecialCellsCache(_footer.Rows);
            }
        }

        private void ClearSpecialCellsCache(IEnumerable<TemplateRow> rows)
        {
            foreach (TemplateRow row in rows)
            {
                ClearSpecialCells(row.Cells);
            }
        }

        /// <summary>
        /// Only the SpecialCell cache is cleared, at every level of inner rows, while the cell's
        /// own cache is kept.
        /// </summary>
        private void ClearSpecialCells(IEnumerable<TemplateCell> cells)
        {
            foreach (TemplateCell cell in cells)
            {
                if (cell.HasInnerRows)
                {
                    ClearSpecialCellsCache(cell.InnerRows);
                }
                if (cell.SpecialCell != null)
                {
                    cell.SpecialCell.ClearContentCache();
                }
            }
        }
    }
}
