/*
 * Describes a horizontal line drawn in a log column at the depth given by Depth for
 * ReferenceObject. GetData asks the DataReader for depth-related items using only the style, the
 * reference object and the depth. When the style carries a boundary, it then refreshes the
 * boundary line reader. Equality and hashing rest on ReferenceObject, Depth and PresentationType,
 * so items that differ only in pen, style or reader count as equal.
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
    public class TemplateHorizontalLineItem : ITemplateListItem, ITemplateReference, IDepthRelatedItemStyle
    {
        /// <summary>
        /// Defaults to HorizontalLine; the public setter can replace it.
        /// </summary>
        private PresentationType _presentationType = PresentationType.HorizontalLine;

        /// <summary>
        /// InnerList, Links, DrawingAlignment, Expression and TextPresentation have no use in this
        /// item, and any get or set of them throws NotSupportedException.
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

        public DrawingAlignment DrawingAlignment
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public ExpressionContainer Expression
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public TextPresentation TextPresentation
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }
        public string ReferenceObject { get; set; }
        public LogProperty Depth { get; set; }

        public PresentationType PresentationType
        {
            get { return _presentationType; }
            set { _presentationType = value; }
        }

        public DataReader DataReader { get; set; }
        public PenBuilder Pen { get; set; }
        public DepthRelatedItemStyle Style { get; set; }

        public IEnumerable<DepthRelatedItem> GetData()
        {
            // The property is passed as null and the order as 0, so the reader gets no property
            // name and no ordering for these items.
            string property = null;
            var list = DataReader.GetDepthRelatedItems(Style, ReferenceObject, property, null, Depth, 0, null, null,
                null, null);

            // The refresh runs after the items are read, and only when both Style and its Boundary
            // are set.
            if (Style != null && Style.Boundary != null)
            {
                DataReader.BoundaryLineReader.Refresh();
            }

            return list;
        }

        /// <summary>
        /// Copies the reference object, depth, presentation type, reader, pen and style; the
        /// throwing members have nothing to copy.
        /// </summary>
        public ITemplateListItem TemplateClone()
        {
            return new TemplateHorizontalLineItem
            {
                ReferenceObject = ReferenceObject,
                Depth = Depth,
                PresentationType = PresentationType,
                DataReader = DataReader,
                Pen = Pen,
                Style = Style
            };
        }

        /// <summary>
        /// Adjust leaves the item unchanged for any ratio.
        /// </summary>
        public void Adjust(AdjustmentRatio ratio) { }

        public override bool Equals(object obj)
        {
            bool isEquals = false;
            var that = obj as TemplateHorizontalLineItem;
            if (that != null)
            {
                // Pen, Style and DataReader take no part in equality.
                isEquals = ReferenceObject.Equals(that.ReferenceObject) && Depth.Equals(that.Depth) &&
                           PresentationType.Equals(that.PresentationType);
            }
            return isEquals;
        }

        public override int GetHashCode()
        {
            // The anonymous type hashes the same three members that Equals compares, so equal
            // items hash alike.
            return new { ReferenceObject, Depth, PresentationType }.GetHashCode();
        }
    }
}
