/*
 * Describes a shift entry tied to a reference object, a depth, and either a reference property or
 * an expression. It adds no depth-related items to the column, because GetData returns an empty
 * sequence. Adjust passes the ratio on to the text presentation, and the clone copies every
 * setting. Two items are equal when their reference object, depth and presentation type match;
 * after that, their reference properties are compared when both items have one, and their
 * expression text is compared otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateShiftItem : ITemplateListItem, ITemplateReference
    {
        public string ReferenceObject { get; set; }
        public LogProperty Depth { get; set; }
        public int Order { get; set; }
        public string ReferenceProperty { get; set; }
        public DataReader DataReader { get; set; }
        public PresentationType PresentationType { get; set; }
        public TextPresentation TextPresentation { get; set; }
        public DrawingAlignment DrawingAlignment { get; set; }

        /// <summary>
        /// The explicit implementation yields an empty sequence rather than null, so callers can
        /// enumerate it without a null check.
        /// </summary>
        IEnumerable<DepthRelatedItem> ITemplateListItem.GetData() { return Enumerable.Empty<DepthRelatedItem>(); }

        /// <summary>
        /// InnerList and Links throw NotSupportedException on any get or set.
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

        public ITemplateListItem TemplateClone()
        {
            return new TemplateShiftItem
            {
                ReferenceObject = ReferenceObject,
                ReferenceProperty = ReferenceProperty,
                DataReader = DataReader,
                Depth = Depth,
                Order = Order,
                Expression = Expression,
                PresentationType = PresentationType,
                TextPresentation = TextPresentation,
                DrawingAlignment = DrawingAlignment
            };
        }

        public void Adjust(AdjustmentRatio ratio)
        {
            if (TextPresentation != null)
            {
                TextPresentation.Adjust(ratio);
            }
        }

        public override bool Equals(object obj)
        {
            bool isEquals = false;
            var that = obj as TemplateShiftItem;
            // Depth is compared with the static Equals, so two null depths match.
            if (that != null && ReferenceObject.Equals(that.ReferenceObject) && Equals(Depth, that.Depth))
            {
                if (PresentationType.Equals(that.PresentationType))
                {
                    // ReferenceProperty decides only when both items have one; if either item
                    // lacks it, the expression text alone decides, even when one side has a
                    // property.
                    if (ReferenceProperty != null && that.ReferenceProperty != null)
                    {
                        isEquals = ReferenceProperty.Equals(that.ReferenceProperty);
                    }
                    else
                    {
                        // Both Expressions must be set, so two items that lack a pair of
                        // ReferenceProperty values and also have no Expression compare unequal.
                        isEquals = Expression != null && that.Expression != null &&
                                   Expression.Expression == that.Expression.Expression;
                    }
                }
            }
            return isEquals;
        }

        public override int GetHashCode()
        {
            // Only the fields that Equals always compares are hashed; ReferenceProperty and Expression
            // are compared only conditionally.
            return new { ReferenceObject, Depth, PresentationType }.GetHashCode();
        }
    }
}
