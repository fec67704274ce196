namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using System;
    using System.Collections.Generic;
    using Cells;
    using DataItems;
    using Expressions;
    using Legend;
    using LogProperties;
    using Scales;
    using XmlEnums;

    /// <summary>
    /// Template object for data graphed onto Y axis against sampling position
    /// </summary>
    public class TemplateGraphLinearItem : ITemplateListItem, ITemplateReference, IHorizontallyScaledItem, IDepthItemExpression
    {
        /// <summary>
        /// Gets or sets The X axis data
        /// </summary>
        public string XPos { get; set; }

        /// <summary>
        /// Gets or sets The Y axis data
        /// </summary>
        public LogProperty YPos { get; set; }

        /// <summary>
        /// Gets or sets The vertical break
        /// </summary>
        public decimal VerticalBreak { get; set; }

        /// <summary>
        /// Gets or sets The grouping field
        /// </summary>
        public string GroupBy { get; set; }

        /// <summary>
        /// Gets or sets Drawing Alignment
        /// </summary>
        public DrawingAlignment DrawingAlignment { get; set; }

        #region ITemplateReference

        /// <summary>
        ///  Gets or sets The reference data object
        /// </summary>
        public string ReferenceObject { get; set; }

        /// <summary>
        /// Gets or sets The presentation type
        /// </summary>
        public PresentationType PresentationType { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets The data reader
        /// </summary>
        public DataReader DataReader { get; set; }

        /// <summary>
        /// Gets or sets The expression used to obtain valyes for the item
        /// </summary>
        public Expressions.ExpressionContainer Expression { get; set; }

        /// <summary>
        /// Gets or sets The aggregate expression
        /// </summary>
        public ExpressionContainer AggregateExpression { get; set; }

        /// <summary>
        /// Gets or sets The fixed legend for the graph 
        /// </summary>
        public IFixedLegend Legend { get; set; }

        /// <summary>
        /// Gets or sets The scale for the horizontal axis
        /// </summary>
        public IFixedScale FixedScale { get; set; }

        /// <summary>
        /// Gets or sets The presentation of the item
        /// </summary>
        public TextPresentation TextPresentation { get; set; }

        /// <summary>
        /// Gets the data to graph
        /// </summary>
        /// <returns>The depth related data structure as expected by the reader</returns>
        public IEnumerable<DepthRelatedItem> GetData()
        {
            // The item itself is passed so the reader can use its expressions.
            return DataReader.GetGraphItems(ReferenceObject, XPos, YPos, GroupBy, this);
        }

        /// <summary>
        /// Clone this instance of the template item
        /// </summary>
        /// <returns>The cloned template object</returns>
        public ITemplateListItem TemplateClone()
        {
            // Legend, scale and text presentation are shared with the source, so Adjust on the
            // clone also resizes the original.
            return new TemplateGraphLinearItem()
            {
                ReferenceObject = ReferenceObject,
                YPos = YPos,
                XPos = XPos,
                VerticalBreak = VerticalBreak,
                GroupBy = GroupBy,
                PresentationType = PresentationType,
                DataReader = DataReader,
                Expression = Expression,
                AggregateExpression = AggregateExpression,
                Legend = Legend,
                TextPresentation = TextPresentation,
                DrawingAlignment = DrawingAlignment,
                FixedScale = FixedScale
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

            if (this.FixedScale != null)
            {
                FixedScale.Adjust(ratio);
            }

            if (this.Legend != null)
            {
                this.Legend.Adjust(ratio);
            }
        }

        /// <summary>
        /// Gets or sets inner template list - Not supported
        /// </summary>
        public List<ITemplateListItem> InnerList { get => throw new NotSupportedException(); set =>  throw new NotSupportedException(); }

        /// <summary>
        /// Gets or sets dictionary of links - Not supported
        /// </summary>
        public Dictionary<string, string> Links { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    }
}
