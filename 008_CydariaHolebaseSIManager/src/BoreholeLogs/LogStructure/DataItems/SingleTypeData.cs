/*
 * Holds the depth items for one template item and the cursor that marks which item to draw next.
 * Min and Max bound that cursor. Setting NextToBeUsed always resets NextStageToBeUsed to 0.
 * SetCounterToMaxForLimitedRangeData saves the current position and jumps to Max. The
 * GetNext…ForNewContent methods then return the saved position until ResetCounters or
 * ResetPreviousCutOff clears it. Several sort orders are provided for different item kinds. Inner
 * data hangs off individual items and is reset along with the owner.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems
{
    public class SingleTypeData
    {
        private List<DepthRelatedItem> _depthRelatedData = new List<DepthRelatedItem>();
        /// <summary>
        /// Written through NextToBeUsed so that the stage counter is reset whenever the item cursor
        /// moves.
        /// </summary>
        private int _nextToBeUsed;

        /// <summary>
        /// Both are null unless a cut-off jump has saved the position it jumped from.
        /// </summary>
        private int? _nextToBeUsedBeforeCutOff;
        private int? _nextStageToBeUsedBeforeCutOff;

        public LogStructure.TemplateItems.ITemplateListItem TemplateItem { get; set; }
        /// <summary>
        /// Maps an item to the data of its nested template items. ResetCounters walks it
        /// recursively.
        /// </summary>
        public Dictionary<DepthRelatedItem, List<SingleTypeData>> InnerSingleTypeData { get; set; }
        public List<DepthRelatedItem> DepthRelatedData
        {
            get => _depthRelatedData;
            set => _depthRelatedData = value;
        }
        public int Min { get; set; }
        public int Max { get; set; }

        public int NextToBeUsed
        {
            get => _nextToBeUsed;
            set
            {
                _nextToBeUsed = value;
                // Moving to another item starts that item again from stage 0.
                NextStageToBeUsed = 0;
            }
        }
        public int NextStageToBeUsed { get; set; }

        public PresentationType PresentationType { get; set; }
        public TextPresentation TextPresentation { get; set; }

        public void SortDepthRelatedItems()
        {
            // The comparer is written for IRangeDataItem, and it works on this list because
            // IComparer is contravariant.
            DepthRelatedData.Sort(new SortByDepth());
        }

        public void SortDepthRelatedItemsByDepthValue()
        {
            DepthRelatedData.Sort(new SortByDepthOrderValue());
        }

        public void SortInstallations()
        {
            DepthRelatedData.Sort(new SortInstallationsByDepth());
        }

        public void SortWaterStrikes()
        {
            DepthRelatedData.Sort(new SortWaterStrikesByDepth());
        }

        public void SortGroups()
        {
            // Cast throws if any item is not a GroupedDepthDataItem. The list is then replaced
            // with a new instance, so a reference taken earlier still holds the old order.
            var groupedDepthDataItems = DepthRelatedData.Cast<GroupedDepthDataItem>().ToList();
            groupedDepthDataItems.Sort(new SortGroupsByDepthAndValues());
            DepthRelatedData = new List<DepthRelatedItem>(groupedDepthDataItems);
        }

        /// <summary>
        /// Only neighbouring items with the same non-blank legend are removed, so the list must
        /// already be sorted for duplicates to sit together. For example, the legends A,A,B,A
        /// become A,B,A.
        /// </summary>
        public void RemoveDuplicatedInstallations()
        {
            if (DepthRelatedData != null && DepthRelatedData.Count > 1)
            {
                // Walking backwards keeps the indexes of the items not yet checked valid after
                // each RemoveAt.
                for (var i = DepthRelatedData.Count - 1; i >= 0; i--)
                {
                    if (i > 0 && DepthRelatedData[i].Legend == DepthRelatedData[i - 1].Legend &&
                        !string.IsNullOrWhiteSpace(DepthRelatedData[i].Legend))
                    {
                        DepthRelatedData.RemoveAt(i);
                    };
                }
            }
        }

        public void ResetCounters()
        {
            // The saved cut-off is cleared first, so the new-content getters go back to following
            // the live cursor.
            ResetPreviousCutOff();

            // This goes through the setter, so NextStageToBeUsed also becomes 0.
            NextToBeUsed = Min;
            if (InnerSingleTypeData != null && InnerSingleTypeData.Count > 0)
            {
                foreach (var key in InnerSingleTypeData.Keys)
                {
                    foreach (var innerData in InnerSingleTypeData[key])
                    {
                        innerData.ResetCounters();
                    }
                }
            }
        }

        public void SetCounterToMaxForLimitedRangeData()
        {
            // The position before the jump is saved so that new content can resume from there,
            // while NextToBeUsed reports Max. Calling this twice overwrites the saved position
            // with Max.
            _nextToBeUsedBeforeCutOff = NextToBeUsed;
            _nextStageToBeUsedBeforeCutOff = NextStageToBeUsed;
            NextToBeUsed = Max;
        }

        public void ResetPreviousCutOff()
        {
            _nextToBeUsedBeforeCutOff = null;
            _nextStageToBeUsedBeforeCutOff = null;
        }

        public int GetNextToBeUsedForNewContent()
        {
            // For example, a cursor at 3 with Max 10 reads 10 after the jump, but this still
            // returns 3 until the cut-off is cleared.
            return _nextToBeUsedBeforeCutOff ?? _nextToBeUsed;
        }

        public int GetNextStageToBeUsedForNewContent()
        {
            return _nextStageToBeUsedBeforeCutOff ?? NextStageToBeUsed;
        }

        /// <summary>
        /// Sorts by top, then by base, then by Order, so at the same depths a range with a lower
        /// Order comes first.
        /// </summary>
        private sealed class SortByDepth : IComparer<IRangeDataItem>
        {
            public int Compare(IRangeDataItem x, IRangeDataItem y)
            {
                var result = x.TopDepth.CompareTo(y.TopDepth);
                if (result == 0)
                {
                    result = x.BaseDepth.CompareTo(y.BaseDepth);
                    if (result == 0)
                    {
                        result = x.Order.CompareTo(y.Order);
                    }
                }
                return result;
            }
        }

        private sealed class SortGroupsByDepthAndValues : IComparer<GroupedDepthDataItem>
        {
            public int Compare(GroupedDepthDataItem x, GroupedDepthDataItem y)
            {
                var result = x.TopDepth.CompareTo(y.TopDepth);
                if (result == 0)
                {
                    result = x.BaseDepth.CompareTo(y.BaseDepth);
                    if (result == 0)
                    {
                        result = x.Order.CompareTo(y.Order);
                        if (result == 0)
                        {
                            // The loop runs over x's values, so y needs at least as many
                            // DataItems. Ordinal comparison puts a null value before any string.
                            for (var i = 0; i < x.DataItems.Length; i++)
                            {
                                result = string.CompareOrdinal(x.DataItems[i], y.DataItems[i]);
                                if (result != 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                return result;
            }
        }
        
        private sealed class SortByDepthOrderValue : IComparer<IRangeDataItem>
        {
            public int Compare(IRangeDataItem x, IRangeDataItem y)
            {
                var result = x.TopDepth.CompareTo(y.TopDepth);
                if (result == 0)
                {
                    result = x.BaseDepth.CompareTo(y.BaseDepth);
                    if (result == 0)
                    {
                        result = x.Order.CompareTo(y.Order);
                        if (result == 0)
                        {
                            // The final tie-break is an ordinal comparison of the legends, so "B"
                            // sorts before "a".
                            result = string.CompareOrdinal(x.Legend, y.Legend);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Sorts by the deeper of the item's own top and its deepest child. For example, top 2.0
        /// with a child ending at 6.0 sorts after an item at 4.0 that has no children.
        /// DeepestChildAt must already be calculated.
        /// </summary>
        private sealed class SortInstallationsByDepth : IComparer<DepthRelatedItem>
        {
            public int Compare(DepthRelatedItem x, DepthRelatedItem y)
            {
                var thisItem = x.TopDepth;
                if (x.DeepestChildAt != null)
                {
                    thisItem = System.Math.Max(thisItem, x.DeepestChildAt.Value);
                }
                var comparisonItem = y.TopDepth;
                if (y.DeepestChildAt != null)
                {
                    comparisonItem = System.Math.Max(comparisonItem, y.DeepestChildAt.Value);
                }
                return thisItem.CompareTo(comparisonItem);
            }
        }
        
        /// <summary>
        /// Sorts by the shallower of top and base, so an item whose base is above its top is still
        /// placed by its upper end. Equal depths have no tie-break.
        /// </summary>
        private sealed class SortWaterStrikesByDepth : IComparer<IRangeDataItem>
        {
            public int Compare(IRangeDataItem x, IRangeDataItem y)
            {
                var thisDepth = System.Math.Min(x.TopDepth, x.BaseDepth);
                var thatDepth = System.Math.Min(y.TopDepth, y.BaseDepth);

                return thisDepth.CompareTo(thatDepth);
            }
        }
    }
}
