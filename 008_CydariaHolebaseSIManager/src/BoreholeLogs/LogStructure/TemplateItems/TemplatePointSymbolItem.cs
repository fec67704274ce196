/*
 * Describes a point symbol placed at a single depth within a log column. GetData always asks the
 * DataReader for depth-related items by reference object, property, depth and order, passing the
 * item itself as well. It then has the reader map point symbols of the item's symbol type onto any
 * items returned. Adjust scales the text presentation and the symbol style. Two items are equal
 * when their reference object, depth, symbol type, presentation type and symbol alignments match,
 * and then either their property matches or, when neither item has a property, their expression
 * text matches.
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
    public class TemplatePointSymbolItem : ITemplateListItem, ITemplateReference, IDepthItemExpression
    {
        public string ReferenceObject { get; set; }
        public LogProperty Depth { get; set; }
        public int Order { get; set; }
        public CellBorders Borders { get; set; }
        public TextPresentation TextPresentation { get; set; }
        public ExpressionContainer TopDepthExpression { get; set; }
        public ExpressionContainer BaseDepthExpression { get; set; }
        public bool IsDepthExpression => TopDepthExpression != null || BaseDepthExpression != null;
        public string Property { get; set; }
        public PresentationType PresentationType { get; set; }
        public DataReader DataReader { get; set; }
        public SymbolStyle Style { get; set; }
        public SymbolType Type { get; set; }

        /// <summary>
        /// InnerList, Links and DrawingAlignment throw NotSupportedException on any get or set.
        /// </summary>
        public List<ITemplateListItem> InnerList
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public Dictionary<string, string> Links
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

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
            // No base depth is passed, unlike in the linear item, so Depth alone places each item.
            list = DataReader.GetDepthRelatedItems(null, ReferenceObject, Property, null, Depth, Order, null, null,
                null, this);

            // Unlike the linear item there is no water-strike exception, so any non-empty list is
            // mapped.
            if (list != null && list.Count > 0)
            {
                DataReader.MapPointSymbols(ReferenceObject, Property, Type, list);
            }

            return list;
        }

        public ITemplateListItem TemplateClone()
        {
            return new TemplatePointSymbolItem
            {
                ReferenceObject = ReferenceObject,
                Depth = Depth,
                Order = Order,
                Property = Property,
                PresentationType = PresentationType,
                DataReader = DataReader,
                Expression = Expression,
                AggregateExpression = AggregateExpression,
                Style = Style,
                Type = Type,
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
            var that = obj as TemplatePointSymbolItem;
            if (that != null && ReferenceObject.Equals(that.ReferenceObject) && Equals(Depth, that.Depth) &&
                Type == that.Type)
            {
                // Style is read on both items, so both need a Style once the earlier checks pass;
                // only its vertical and horizontal alignment take part in the comparison.
                if (PresentationType.Equals(that.PresentationType) &&
                    Style.VerticalAlignment == that.Style.VerticalAlignment &&
                    Style.HorizontalAlignment == that.Style.HorizontalAlignment)
                {
                    // As in the linear item, a Property on either side decides the result, and
                    // when neither side has a Property, two null Expressions count as equal.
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
                        isEquals = Expression != null && that.Expression != null &&
                                   Expression.Expression == that.Expression.Expression;
                    }
                }
            }
            return isEquals;
        }

        public override int GetHashCode()
        {
            // Style alignments are left out of the hash, which is allowed because equal items
            // still hash alike; the expression text counts only when there is no Property.
            return new
            {
                ReferenceObject, Depth, PresentationType, Type, Property,
                ExpressionText = Property == null ? Expression?.Expression : null
            }.GetHashCode();
        }
    }
}
