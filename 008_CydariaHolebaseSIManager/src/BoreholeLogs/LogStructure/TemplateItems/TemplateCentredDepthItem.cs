/*
 * Describes a template column item whose depth-ranged data is turned into centred items by its
 * DataReader, optionally merging rows first. GetData drives the work: it passes the item's own
 * settings, including itself and its InnerList, to the reader and returns a list. Adjust pushes a
 * scaling ratio down through the text presentation, the style and the nested items. Equals and
 * GetHashCode identify two items as the same when they read the same reference object, depths and
 * presentation with the same legend code or expression.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using DrawingAlignment = Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.DrawingAlignment;
using PresentationType = Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.PresentationType;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateCentredDepthItem : ITemplateListItem, ITemplateReference, IDepthRelatedItemStyle, IDepthItemExpression
    {
        public string ReferenceObject { get; set; }
        public LogProperty TopDepth { get; set; }
        public LogProperty BaseDepth { get; set; }
        public int Order { get; set; }
        public ExpressionContainer TopDepthExpression { get; set; }
        public ExpressionContainer BaseDepthExpression { get; set; }

        /// <summary>
        /// True when at least one of the two depth expressions is set; with both null it is false.
        /// </summary>
        public bool IsDepthExpression
        {
            get { return TopDepthExpression != null || BaseDepthExpression != null; }
        }

        public string LegendCode { get; set; }
        public string Overlay { get; set; }
        public DrawingAlignment DrawingAlignment { get; set; }
        public TextPresentation TextPresentation { get; set; }
        public PresentationType PresentationType { get; set; }
        public DataReader DataReader { get; set; }
        public DepthRelatedItemStyle Style { get; set; }
        public bool Merge { get; set; }

        IEnumerable<DepthRelatedItem> ITemplateListItem.GetData()
        {
            List<DepthRelatedItem> data;

            // With Merge set, raw items are read, sorted by top depth, base depth and legend,
            // merged, and only then centred; the sort comes first so the list handed to
            // MergeSortedItems is already in that order.
            if (Merge)
            {
                data = DataReader.GetDepthRelatedItems(Style, ReferenceObject, LegendCode, null, TopDepth, Order, InnerList, BaseDepth, null, this);
                data.Sort(new SortByDepthAndValue());
                // MergeSortedItems takes the list by ref, so data may refer to a different list
                // after the call; the centring step works on whatever it leaves.
                DataReader.MergeSortedItems(ref data);

                data = DataReader.GetCentredDepthRelatedItems(data);
            }
            else
            {
                // Without Merge, the reader produces centred items in one call from the same
                // arguments.
                data = DataReader.GetCentredDepthRelatedItems(Style, ReferenceObject, LegendCode, null, TopDepth, Order, InnerList, BaseDepth, null, this);
            }

            return data;
        }

        public List<ITemplateListItem> InnerList { get; set; }
        public Dictionary<string, string> Links { get; set; }
        public ExpressionContainer Expression { get; set; }
        public ExpressionContainer AggregateExpression { get; set; }

        /// <summary>
        /// Builds a new item with every property assigned from this one; InnerList and Links are
        /// the same List and Dictionary objects, so changes to their contents show through both
        /// items.
        /// </summary>
        public ITemplateListItem TemplateClone()
        {
            return new TemplateCentredDepthItem
            {
                ReferenceObject = ReferenceObject,
                TopDepth = TopDepth,
                BaseDepth = BaseDepth,
                Order = Order,
                LegendCode = LegendCode,
                Overlay = Overlay,
                PresentationType = PresentationType,
                DataReader = DataReader,
                InnerList = InnerList,
                Links = Links,
                Expression = Expression,
                AggregateExpression = AggregateExpression,
                TextPresentation = TextPresentation,
                DrawingAlignment = DrawingAlignment,
                TopDepthExpression = TopDepthExpression,
                BaseDepthExpression = BaseDepthExpression,
                Style = Style,
                Merge = Merge,
            };
        }

        /// <summary>
        /// Each part is scaled only when present, and every nested item in InnerList receives the
        /// same ratio.
        /// </summary>
        public void Adjust(AdjustmentRatio ratio)
        {
            if (TextPresentation != null)
                TextPresentation.Adjust(ratio);
            if (Style != null)
                Style.Adjust(ratio);
            if (InnerList != null)
            {
                foreach (var item in InnerList)
                    item.Adjust(ratio);
            }
        }

        /// <summary>
        /// Items match only when the reference object, both depth properties and the presentation
        /// type match. After that, legend codes decide if either side has one; otherwise expression
        /// text decides, and two items with no legend code and no expression are equal. Example:
        /// legend codes "A" and null give false even when the expressions match.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool equal = false;
            var other = obj as TemplateCentredDepthItem;
            // ReferenceObject.Equals is called on this item's value, so that value must be
            // non-null here; the static Equals used for the depths accepts nulls on either side.
            if (other != null && ReferenceObject.Equals(other.ReferenceObject) && Equals(TopDepth, other.TopDepth) && Equals(BaseDepth, other.BaseDepth))
            {
                if (PresentationType.Equals(other.PresentationType))
                {
                    if (LegendCode != null || other.LegendCode != null)
                        equal = string.Equals(LegendCode, other.LegendCode);
                    else if (Expression == null && other.Expression == null)
                        equal = true;
                    else
                        equal = Expression != null && other.Expression != null && Expression.Expression == other.Expression.Expression;
                }
            }
            return equal;
        }

        /// <summary>
        /// The hash covers LegendCode when set, otherwise the expression text, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // The key mirrors Equals: the legend code when set, else the expression text, else
            // null; the anonymous type folds it with the other four members into one hash.
            object key = LegendCode != null ? (object)LegendCode : (Expression != null ? (object)Expression.Expression : null);
            return new { ReferenceObject, TopDepth, BaseDepth, PresentationType, key }.GetHashCode();
        }
    }
}
