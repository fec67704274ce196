/*
 * Holds a bar chart label's placement, text styling, expression and reference, and Adjust scales
 * only the text styling.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using System.Windows;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    using Expressions;

    public class BarChartLabel
    {
        public TextAlignment LabelLocation { get; set; }
        public TextPresentation TextPresentation { get; set; }
        public ExpressionContainer Expression { get; set; }
        public string Reference { get; set; }

        internal void Adjust(AdjustmentRatio ratio)
        {
            // A label without a TextPresentation has nothing to scale, so Adjust then does
            // nothing.
            if (TextPresentation != null)
            {
                this.TextPresentation.Adjust(ratio);
            }
        }
    }
}
