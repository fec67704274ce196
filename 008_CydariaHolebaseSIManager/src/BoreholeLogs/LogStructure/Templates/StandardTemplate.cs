/*
 * Extends the base template with table sections, photo grid cells, table references and a master
 * template. SetData feeds the entity to the base, adds table data and forwards the same entity to
 * each strip template of the master. ResetDynamicContent resets each table section after the base
 * reset, then narrows depth-aware tables to the index window that falls within the area's range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
    public class StandardTemplate : BaseTemplate
    {
        private List<PhotoGridCell> _photoGridCell;
        private Dictionary<int, ITableSection> _tableSections;
        private Dictionary<int, TableLookup> _tableReferencies;

        public MasterTemplate MasterTemplate { get; set; }

        public List<PhotoGridCell> PhotoGridCell
        {
            get
            {
                return _photoGridCell;
            }

            set
            {
                _photoGridCell = value;
            }
        }

        public Dictionary<int, ITableSection> TableSections
        {
            get
            {
                return _tableSections;
            }
            set
            {
                _tableSections = value;
            }
        }

        public Dictionary<int, TableLookup> TableReferencies
        {
            get { return _tableReferencies; }
        }

        #region Construction
        public StandardTemplate(Dictionary<string, EntityLookup> distinctReferences, Dictionary<int, TableLookup> tableReferences)
            : base(distinctReferences)
        {
            _tableReferencies = tableReferences;
        }
        #endregion

        /// <summary>
        /// Each table section is reset before its index window is worked out; with no table
        /// sections, only the base reset runs.
        /// </summary>
        public override void ResetDynamicContent(LogMeasurableArea measurableArea, OnePrecent precentRatio)
        {
            base.ResetDynamicContent(measurableArea, precentRatio);

            if (_tableSections != null)
            {
                foreach (var tableSection in _tableSections.Values)
                {
                    tableSection.Reset();

                    if (tableSection is DepthAwareTableSection)
                    {
                        var depthTable = tableSection as DepthAwareTableSection;

                        // Combined templates filter by a range built from the top depth alone;
                        // when Range or its Top is missing, the range is null and the whole list
                        // is kept.
                        if (measurableArea.IsCombinedTemplate)
                        {
                            var range = measurableArea.Range?.Top != null ? new LogRange(measurableArea.Range.Top.Value) : null;
                            ApplyFilterOnRetrievedDataItems(range, depthTable);
                        }
                        else
                        {
                            ApplyFilterOnRetrievedDataItems(measurableArea.Range, depthTable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds nothing to the base count.
        /// </summary>
        public override int GetPageCount()
        {
            return base.GetPageCount();
        }

        /// <summary>
        /// Table caches are cleared after the base caches, and a null section map is skipped.
        /// </summary>
        protected override void ClearCachedDataContent()
        {
            base.ClearCachedDataContent();

            if (_tableSections != null)
            {
                foreach (var tableSection in _tableSections.Values)
                    tableSection.ClearTableCache();
            }
        }

        public override bool Valid(out string errors)
        {
            return DataReader.ValidateAgainstCurrentConfiguration(DistinctReferences, _tableReferencies, out errors);
        }

        /// <summary>
        /// Strip templates are visited only when the master has at least one; a null master or a
        /// null strip list is passed over by the null-conditional chain.
        /// </summary>
        public override void SetData(DynamicModel entity)
        {
            base.SetData(entity);

            DataReader.AddTables(entity, _tableReferencies, DistinctReferences);
            if (MasterTemplate?.StripTemplates?.Count > 0)
            {
                foreach (var stripTemplate in MasterTemplate.StripTemplates)
                {
                    stripTemplate.SetData(entity);
                }
            }
        }

        /// <summary>
        /// Without a range, the window runs from 0 to Count and covers every item; with a range,
        /// FindMinAndMaxIndices supplies both bounds.
        /// </summary>
        private void ApplyFilterOnRetrievedDataItems(LogRange newRange, DepthAwareTableSection depthTable)
        {
            // The section's data is copied into a list so that the range search can index it.
            var depthRelatedItems = depthTable.GetData().Cast<DepthRelatedItem>().ToList();

            int minIndex = 0, maxIndex = depthRelatedItems.Count();
            if (newRange != null)
            {
                newRange.FindMinAndMaxIndices(depthRelatedItems, out minIndex, out maxIndex);
            }

            depthTable.Min = minIndex;
            depthTable.Max = maxIndex;
        }
    }
}
