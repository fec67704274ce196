namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using Cells;
    using DataItems;
    using Expressions;
    using LogProperties;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Template object for depth related bar chart presentation
    /// </summary>
    public class TemplateDepthRelatedBarChartItem : ITemplateListItem, ITemplateReference, IDepthItemExpression
    {
        /// <summary>
        /// X offset
        /// </summary>
        private string _xOffset;

        /// <summary>
        /// X offset expression
        /// </summary>
        private ExpressionContainer _xOffsetExpression;

        /// <summary>
        /// Gets or sets The drawing alignment
        /// </summary>
        public DrawingAlignment DrawingAlignment { get; set; }

        /// <summary>
        /// Gets or sets The presentation type
        /// </summary>
        public XmlEnums.PresentationType PresentationType { get; set; }

        /// <summary>
        /// Gets or sets The presentation of the item
        /// </summary>
        public TextPresentation TextPresentation { get; set; }

        /// <summary>
        /// Gets or sets The graphics of the cell
        /// </summary>
        public CellGraphics CellGraphics { get; set; }

        /// <summary>
        /// Gets or sets The reference object
        /// </summary>
        public string ReferenceObject { get; set; }

        /// <summary>
        /// Gets or sets The top depth
        /// </summary>
        public LogProperty TopDepth { get; set; }

        /// <summary>
        /// Gets or sets The base depth
        /// </summary>
        public LogProperty BaseDepth { get; set; }

        /// <summary>
        /// Gets or sets The fixed bar height
        /// </summary>
        public double FixedBarHeight { get; set; }

        /// <summary>
        /// Gets or sets The labels on the chart
        /// </summary>
        public BarChartLabel[] Labels { get; set; }

        /// <summary>
        /// Gets or sets The maximum value on the graph
        /// </summary>
        public double? Max { get; set; }

        /// <summary>
        /// Gets or sets The minimum value on the graph
        /// </summary>
        public double? Min { get; set; }

        /// <summary>
        /// Gets or sets The value field to display
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets The classification used to color the bar
        /// </summary>
        public BarChartClassification Classification { get; set; }

        /// <summary>
        /// Gets or sets The horozontal offset - can not be negative
        /// </summary>
        public string xOffset
        {
            get
            {
                return _xOffset;
            }

            set
            {
                _xOffset = value;
                // The flag follows the text only while no offset expression is set, so an
                // expression keeps it true even when the text is cleared.
                if (_xOffsetExpression == null)
                {
                    // Whitespace-only text counts as no offset.
                    HasXOffset = !string.IsNullOrWhiteSpace(_xOffset);    
                }
            }
        }

        /// <summary>
        /// Gets or sets The data reader for this item
        /// </summary>
        public DataReader DataReader { get; set; }

        /// <summary>
        /// Gets or sets The expression to use for the cell value
        /// </summary>
        public ExpressionContainer Expression { get; set; }

        /// <summary>
        /// Gets or sets The aggregate expression
        /// </summary>
        public ExpressionContainer AggregateExpression { get; set; }

        /// <summary>
        /// Gets or sets The x offset expression
        /// </summary>
        public ExpressionContainer XOffsetExpression
        {
            get
            {
                return _xOffsetExpression;
            }

            set
            {
                _xOffsetExpression = value;
                // The flag follows the expression only while the offset text is blank, so text set
                // first keeps it true when the expression is later cleared.
                if (string.IsNullOrWhiteSpace(_xOffset))
                {
                    HasXOffset = _xOffsetExpression != null;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the bar chart has an xoffset value
        /// </summary>
        public bool HasXOffset { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we have to flip max and min
        /// </summary>
        public bool Invert { get; set; }
        
        /// <summary>
        /// Gets the background colour value for this item
        /// </summary>
        /// <returns>The assigned colour value (format - "rrggbb")</returns>
        public string GetBackgroundColour()
        {
            // Returns null when no background brush is set; CellGraphics itself must not be null.
            if (CellGraphics.BackgroundBrush != null)
            {
                return CellGraphics.BackgroundBrush.ToString();
            }

            return null;
        }

        /// <summary>
        /// Get the relevant data for this item
        /// </summary>
        /// <returns>The data that matches this template item</returns>
        public IEnumerable<DepthRelatedItem> GetData()
        {
            // The reader reports the smallest and largest data values alongside the items.
            decimal min, max;
            var items = DataReader.GetDepthRelatedBarChartItems(this, out min, out max);

            // Max and min should not override the values declared in the template
            if (!Max.HasValue)
            {
                // Decimal to double conversion may lose precision on very long values.
                Max = Convert.ToDouble(max);
            }

            if (!Min.HasValue)
            {
                Min = Convert.ToDouble(min);
            }

            return items;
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

            // Labels may be null or empty, in which case nothing is adjusted.
            if (Labels?.Length > 0)
            {
                foreach (var label in Labels)
                {
                    label.Adjust(ratio);
                }
            }
        }

        /// <summary>
        /// Clone the current template item
        /// </summary>
        /// <returns>The cloned template item</returns>
        public ITemplateListItem TemplateClone()
        {
            // Only CellGraphics is cloned; TextPresentation, Labels and the other references are
            // shared, so adjusting one copy's presentation or labels also resizes the original.
            return new TemplateDepthRelatedBarChartItem()
            {
                PresentationType = this.PresentationType,
                TextPresentation = this.TextPresentation,
                CellGraphics = CellGraphics.Clone(),
                ReferenceObject = ReferenceObject,
                TopDepth = TopDepth,
                BaseDepth = BaseDepth,
                FixedBarHeight = FixedBarHeight,
                Labels = Labels,
                Max = Max,
                Min = Min,
                Value = Value,
                Classification = Classification,
                DataReader = DataReader,
                Expression = Expression,
                AggregateExpression = AggregateExpression,
                xOffset = xOffset,
                XOffsetExpression = XOffsetExpression,
                DrawingAlignment = DrawingAlignment,
                Invert = Invert
            };
        }

        /// <summary>
        /// Compare this item with another to see if they match
        /// </summary>
        /// <param name="obj">The object to compare with this item</param>
        /// <returns>A value indication whether or not the objects match</returns>
        public override bool Equals(object obj)
        {
            var matching = false;
            var item = obj as TemplateDepthRelatedBarChartItem;
            // ReferenceObject must not be null on this item or the call throws.
            if (item != null && this.ReferenceObject.Equals(item.ReferenceObject) && object.Equals(this.TopDepth, item.TopDepth) && object.Equals(this.BaseDepth, item.BaseDepth))
            {
                if (this.PresentationType.Equals(item.PresentationType))
                {
                    // When either Value is null the items match only if both expressions exist
                    // with the same text; two items with no value and no expression never match.
                    if (this.Value != null && item.Value != null)
                    {
                        matching = this.Value.Equals(item.Value);
                    }
                    else
                    {
                        matching = Expression != null && item.Expression != null && Expression.Expression == item.Expression.Expression;
                    }
                }
            }

            return matching;
        }

        /// <summary>
        /// The hash code of the item
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // The hash uses only fields that Equals always compares, so equal items share a hash
            // code.
            return new { ReferenceObject, TopDepth, BaseDepth, PresentationType }.GetHashCode();
        }

        /// <summary>
        /// Gets or sets Not supported
        /// </summary>
        public List<ITemplateListItem> InnerList { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        /// <summary>
        /// Gets or sets Not supported
        /// </summary>
        public Dictionary<string, string> Links { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    }
}
