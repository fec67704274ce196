namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using DataItems;
    using Expressions;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
    using LogProperties;
    using System.Collections.Generic;
    using TemplateItemStyles;

    /// <summary>
    /// Depth related template item - these are configurable from the templates
    /// </summary>
    public class TemplateDepthRelatedItem : ITemplateListItem, ITemplateReference, IDepthRelatedItemStyle, IDepthItemExpression
    {
        #region ITemplateReference

        /// <summary>
        ///  Gets or sets Reference Data Object
        /// </summary>
        public string ReferenceObject { get; set; }

        /// <summary>
        /// Gets or sets The top depth of the item
        /// </summary>
        public LogProperty TopDepth { get; set; }

        /// <summary>
        /// Gets or sets The base depth of the item
        /// </summary>
        public LogProperty BaseDepth { get; set; }
        
        /// <summary>
        /// Gets or sets Presentation Type
        /// </summary>
        public PresentationType PresentationType { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets The order
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Gets or sets The top depth of the item
        /// </summary>
        public Expressions.ExpressionContainer TopDepthExpression { get; set; }

        /// <summary>
        /// Gets or sets The base depth of the item
        /// </summary>
        public Expressions.ExpressionContainer BaseDepthExpression { get; set; }

        /// <summary>
        /// Gets a value indicating whether this item uses an expression for sampling position
        /// </summary>
        public bool IsDepthExpression
        {
            get
            {
                // Either depth expression alone switches the data read to the expression-based
                // path.
                return TopDepthExpression != null || BaseDepthExpression != null;
            }
        }

        /// <summary>
        /// Gets or sets Legend code
        /// </summary>
        public string LegendCode { get; set; }

        /// <summary>
        /// Gets or sets Overlay data
        /// </summary>
        public string Overlay { get; set; }

        /// <summary>
        /// Gets or sets The drawing alignment
        /// </summary>
        public Cells.DrawingAlignment DrawingAlignment { get; set; }

        /// <summary>
        /// Gets or sets The presentation of the item
        /// </summary>
        public TextPresentation TextPresentation { get; set; }
        
        /// <summary>
        /// Gets or sets The data reader
        /// </summary>
        public DataReader DataReader { get; set; }

        /// <summary>
        /// Gets or sets The style parameters
        /// </summary>
        public DepthRelatedItemStyle Style { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to merge matching items
        /// </summary>
        public bool Merge { get; set; }
        
        /// <summary>
        /// Returns the data for this template item
        /// </summary>
        /// <returns>The data</returns>
        IEnumerable<DepthRelatedItem> ITemplateListItem.GetData()
        {
            List<DepthRelatedItem> items = null;
            if (IsDepthExpression)
            {
                items = DataReader.GetDepthRelatedItems(this);
            }
            else
            {
                // Merge below relies on items being non-null for both paths.
                items = DataReader.GetDepthRelatedItems(Style, ReferenceObject, LegendCode, null, TopDepth, Order, InnerList, BaseDepth, null, this);
            }

            switch (PresentationType)
            {
                case PresentationType.Image:
                    DataReader.MapImages(ReferenceObject, LegendCode, items);

                    // Merging needs items sorted by depth and value, so sorting must come first.
                    if (Merge)
                    {
                        items.Sort(new SortByDepthAndValue());
                        DataReader.MergeSortedItems(ref items);
                    }

                    break;
                case PresentationType.Text:
                case PresentationType.TextBox:
                case PresentationType.RotatedText:
                case PresentationType.RotatedTextBox:
                    if (Merge)
                    {
                        items.Sort(new SortByDepthAndValue());
                        DataReader.MergeSortedItems(ref items);
                    }

                    // Rotated presentations never refresh the boundary line reader.
                    if (this.PresentationType == PresentationType.Text || this.PresentationType == PresentationType.TextBox)
                    {
                        if (Style?.Boundary != null)
                        {
                            DataReader.BoundaryLineReader.Refresh();
                        }
                    }

                    break;
            }

            if (InnerList != null)
            {
                // The index i is used for both InnerList and each item's InnerItems, so they must
                // stay in the same order and length.
                for (var i = 0; i < InnerList.Count; i++)
                {
                    if (InnerList[i].PresentationType == PresentationType.Image && InnerList[i] is TemplateDepthRelatedItem)
                    {
                        foreach (var item in items)
                        {
                            // Images for an inner image item are mapped per outer item using that
                            // inner item's own object and legend code.
                            DataReader.MapImages(InnerList[i].ReferenceObject, ((TemplateDepthRelatedItem)InnerList[i]).LegendCode, item.InnerItems[i]);
                        }
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Gets or sets the inner list of the template item
        /// </summary>
        public List<ITemplateListItem> InnerList { get; set; }

        /// <summary>
        /// Gets or sets the links
        /// </summary>
        public Dictionary<string, string> Links { get; set; }

        /// <summary>
        /// Gets or sets the expression to use for the item
        /// </summary>
        public ExpressionContainer Expression { get; set; }

        /// <summary>
        /// Gets or sets the aggregate expression to use for the item
        /// </summary>
        public ExpressionContainer AggregateExpression { get; set; }

        /// <summary>
        /// Clone the template item
        /// </summary>
        /// <returns>The cloned item</returns>
        public ITemplateListItem TemplateClone()
        {
            // The clone shares the inner list, links and style, so adjusting a clone also resizes
            // the original's style and inner items.
            return new TemplateDepthRelatedItem()
            {
                ReferenceObject = ReferenceObject, 
                TopDepth = TopDepth, 
                BaseDepth = BaseDepth, 
                Order = Order, 
                LegendCode = LegendCode, 
                Overlay = this.Overlay, 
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
                Merge = Merge
            };
        }

        /// <summary>
        /// Resize the item to fit the depth scale on the sheet
        /// </summary>
        /// <param name="ratio">The ratio to correct the item's size by</param>
        public void Adjust(AdjustmentRatio ratio)
        {
            if (this.TextPresentation != null)
            {
                this.TextPresentation.Adjust(ratio);
            }

            if (Style != null)
            {
                Style.Adjust(ratio);
            }

            if (InnerList != null)
            {
                foreach (var item in InnerList)
                {
                    item.Adjust(ratio);
                }
            }
        }

        /// <summary>
        /// Compare this items to another to see if they are the same
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>A value indicating whether or not they match</returns>
        public override bool Equals(object obj)
        {
            var matching = false;
            var targetItem = obj as TemplateDepthRelatedItem;

            // ReferenceObject must not be null on this item or the call throws.
            if (targetItem != null && this.ReferenceObject.Equals(targetItem.ReferenceObject) && object.Equals(this.TopDepth, targetItem.TopDepth) && object.Equals(this.BaseDepth, targetItem.BaseDepth))
            {
                if (PresentationType.Equals(targetItem.PresentationType))
                {
                    // A legend code on either side decides the match alone; two null codes fall
                    // back to the expressions.
                    if (LegendCode != null || targetItem.LegendCode != null)
                    {
                        matching = string.Equals(LegendCode, targetItem.LegendCode);
                    }
                    else if (Expression == null && targetItem.Expression == null)
                    {
                        matching = true;
                    }
                    else
                    {
                        matching = Expression != null && targetItem.Expression != null && Expression.Expression == targetItem.Expression.Expression;
                    }
                }
            }

            return matching;
        }

        /// <summary>
        /// Calculate the hashcode for the item
        /// </summary>
        /// <returns>The hash value for the item</returns>
        public override int GetHashCode()
        {
            // The hash includes LegendCode and, only when there is no legend code, the expression
            // text, matching how Equals compares items.
            return new { ReferenceObject, TopDepth, BaseDepth, PresentationType, LegendCode, ExpressionText = LegendCode == null ? Expression?.Expression : null }.GetHashCode();
        }
    }
}
