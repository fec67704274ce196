namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using DataItems;
    using Expressions;
    using System.Collections.Generic;
    using TemplateItemStyles;

    /// <summary>
    /// Depth related switch item
    /// </summary>
    public class TemplateDepthRelatedSwitchItem : ITemplateListItem, ITemplateReference, IDepthRelatedItemStyle
    {
        /// <summary>
        /// Gets or sets The reference object
        /// </summary>
        public string ReferenceObject { get; set; }

        /// <summary>
        /// Gets or sets The top depth
        /// </summary>
        public LogProperties.LogProperty TopDepth { get; set; }

        /// <summary>
        /// Gets or sets The base depth
        /// </summary>
        public LogProperties.LogProperty BaseDepth { get; set; }

        /// <summary>
        /// Gets or sets The switch value
        /// </summary>
        public string SwitchValue { get; set; }

        /// <summary>
        /// Gets or sets The splitter
        /// </summary>
        public string Splitter { get; set; }

        /// <summary>
        /// Gets or sets The data reader
        /// </summary>
        public DataReader DataReader { get; set; }

        /// <summary>
        /// Gets or sets The style to use while drawing
        /// </summary>
        public DepthRelatedItemStyle Style { get; set; }

        /// <summary>
        /// Get the item's data
        /// </summary>
        /// <returns>The data as depth related items</returns>
        IEnumerable<DepthRelatedItem> ITemplateListItem.GetData()
        {
            // int.MinValue is passed in the order position and no legend field is used;
            // SwitchValue is passed where other items pass a legend code.
            return DataReader.GetDepthRelatedItems(Style, ReferenceObject, SwitchValue, null, TopDepth, int.MinValue, InnerList, BaseDepth);
        }

        /// <summary>
        /// Gets or sets The inner list
        /// </summary>
        public List<ITemplateListItem> InnerList { get; set; }

        /// <summary>
        /// Clone the template list item
        /// </summary>
        /// <returns>The cloned object</returns>
        public ITemplateListItem TemplateClone()
        {
            // Each inner item is cloned into a new inner list; a null inner list stays null.
            return new TemplateDepthRelatedSwitchItem()
            {
                ReferenceObject = this.ReferenceObject,
                TopDepth = this.TopDepth,
                BaseDepth = this.BaseDepth,
                SwitchValue = this.SwitchValue,
                DataReader = this.DataReader,
                Splitter = this.Splitter,
                Style = this.Style,
                InnerList = this.InnerList?.ConvertAll(item => item.TemplateClone())
            };
        }

        /// <summary>
        /// Gets or sets The expression - Not supported
        /// </summary>
        public ExpressionContainer Expression { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }

        /// <summary>
        /// Resize the item to fit the depth scale on the sheet
        /// </summary>
        /// <param name="ratio">The ratio to correct the item's size by</param>
        public void Adjust(AdjustmentRatio ratio)
        {
            if (Style != null)
            {
                Style.Adjust(ratio);
            }

            // The inner list may be null; each inner item is resized with the same ratio.
            if (InnerList != null)
            {
                foreach(var item in InnerList)
                {
                    item.Adjust(ratio);
                }
            }
        }

        /// <summary>
        /// Gets or sets the links - Not supported
        /// </summary>
        public Dictionary<string, string> Links { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }

        /// <summary>
        /// Gets or sets the text presentation - Not supported
        /// </summary>
        public TextPresentation TextPresentation { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }

        /// <summary>
        /// Gets or sets the drawing alignment - Not supported
        /// </summary>
        public Cells.DrawingAlignment DrawingAlignment { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }

        /// <summary>
        /// Gets or sets the presentation type - Not supported
        /// </summary>
        public XmlEnums.PresentationType PresentationType { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }
    }
}
