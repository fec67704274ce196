/*
 * Describes a point-symbol entry that spans a depth range, taken either from TopDepth and
 * BaseDepth or from top and base depth expressions. GetData asks the DataReader for depth-related
 * items. It passes the item itself when either depth expression is set, and otherwise the
 * reference object, property, order and both depths as separate arguments. The reader then maps
 * point symbols onto the items, unless none came back or the item is a water strike. Adjust scales
 * the text presentation and the symbol style. Equality combines the reference object, both depths,
 * the presentation type and either the property or the expression text.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateLinearPointSymbolItem : ITemplateListItem, ITemplateReference, IDepthItemExpression
    {
        public string ReferenceObject { get; set; }
        public LogProperty TopDepth { get; set; }
        public LogProperty BaseDepth { get; set; }
        public int Order { get; set; }
        public CellBorders Borders { get; set; }
        public TextPresentation TextPresentation { get; set; }
        public ExpressionContainer TopDepthExpression { get; set; }
        public ExpressionContainer BaseDepthExpression { get; set; }
        /// <summary>
        /// True when either expression is set, for example only BaseDepthExpression, and GetData
        /// then takes the expression path.
        /// </summary>
        public bool IsDepthExpression => TopDepthExpression != null || BaseDepthExpression != null;
        public string Property { get; set; }
        public PresentationType PresentationType { get; set; }
        public DataReader DataReader { get; set; }
        public SymbolMode Mode { get; set; }
        public SymbolStyle Style { get; set; }
        public SymbolType Type { get; set; }

        public List<ITemplateListItem> InnerList
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// Unlike InnerList, Links is an ordinary property here and can be read and set.
        /// </summary>
        public Dictionary<string, string> Links { get; set; }

        public ExpressionContainer Expression { get; set; }
        public ExpressionContainer AggregateExpression { get; set; }
        public DrawingAlignment DrawingAlignment
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        IEnumerable<DepthRelatedItem> ITemplateListItem.GetData()
        {
            List<DepthRelatedItem> list = null;
            // On the expression path the reader gets only the item; on the other path it gets the
            // reference object, property, order, TopDepth and BaseDepth, with the item as the last
            // argument.
            if (IsDepthExpression)
            {
                list = DataReader.GetDepthRelatedItems(this);
            }
            else
            {
                list = DataReader.GetDepthRelatedItems(null, ReferenceObject, Property, null, TopDepth, Order, null,
                    BaseDepth, null, this);
            }
            // Water strikes keep their items as returned, with no symbol mapping, and a null or
            // empty list is returned unchanged.
            if (list != null && list.Count > 0 && PresentationType != PresentationType.WaterStrike)
            {
                DataReader.MapPointSymbols(ReferenceObject, Property, Type, list);
            }
            return list;
        }

        public ITemplateListItem TemplateClone()
        {
            return new TemplateLinearPointSymbolItem
            {
                ReferenceObject = ReferenceObject,
                TopDepth = TopDepth,
                BaseDepth = BaseDepth,
                Order = Order,
                Property = Property,
                PresentationType = PresentationType,
                DataReader = DataReader,
                Expression = Expression,
                AggregateExpression = AggregateExpression,
                Style = Style,
                Type = Type,
                Mode = Mode,
                TopDepthExpression = TopDepthExpression,
                BaseDepthExpression = BaseDepthExpression,
                Borders = Borders
            };
        }

        public void Adjust(AdjustmentRatio ratio)
        {
            if (TextPresentation != null)
            {
                TextPresentation.Adjust(ratio);
            }
            if (Style != null)
            {
                Style.Adjust(ratio);
            }
        }

        public override bool Equals(object obj)
        {
            bool isEquals = false;
            var that = obj as TemplateLinearPointSymbolItem;
            // The static Equals(object, object) is used for the depths, so a null depth on both
            // sides compares equal.
            if (that != null && ReferenceObject.Equals(that.ReferenceObject) && Equals(TopDepth, that.TopDepth) &&
                Equals(BaseDepth, that.BaseDepth))
            {
                if (PresentationType.Equals(that.PresentationType))
                {
                    // A Property on either side decides the result: Property "A" against a null
                    // Property is unequal, and the expressions are not looked at.
                    if (Property != null || that.Property != null)
                    {
                        isEquals = string.Equals(Property, that.Property);
                    }
                    else if (Expression == null && that.Expression == null)
                    {
                        isEquals = true;
                    }
                    else
                    {
                        // At this point both Properties are null and at least one Expression is
                        // set, so the items are equal only when both Expressions are set with the
                        // same expression text.
                        isEquals = Expression != null && that.Expression != null &&
                                   Expression.Expression == that.Expression.Expression;
                    }
                }
            }
            return isEquals;
        }

        public override int GetHashCode()
        {
            // Hashes the expression text only when there is no Property, as Equals does.
            var expressionText = Property == null && Expression != null ? Expression.Expression : null;
            // Hashing Property as well keeps the hash consistent with Equals, because equal items
            // either share a Property or both have none.
            return new { ReferenceObject, TopDepth, BaseDepth, PresentationType, Property, expressionText }.GetHashCode();
        }
    }
}
