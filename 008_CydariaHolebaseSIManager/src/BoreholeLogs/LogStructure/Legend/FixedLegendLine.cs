/*
 * A legend entry that draws a line sample with optional text. It can be cloned, and it can be
 * scaled by a size ratio along with its text presentation and record settings.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend
{
    public class FixedLegendLine : IFixedLegend
    {
        public TextPresentation TextPresentation { get; set; }
        public bool ShowLegend { get; set; }
        private string _text;
        public string Text
        {
            get => _text;
            set => _text = value;
        }
        public double LineLength { get; set; }
        public PenBuilder Line { get; set; }
        public LegendRecordSettings Settings { get; set; }

        /// <summary>
        /// TextPresentation, Line and Settings are assigned, not cloned, so the copy uses the same
        /// Settings object as this line.
        /// </summary>
        public IFixedLegend LegendClone()
        {
            return new FixedLegendLine
            {
                Text = Text,
                TextPresentation = TextPresentation, 
                LineLength =  LineLength,
                Line = Line,
                ShowLegend = ShowLegend,
                Settings = Settings
            };
        }

        public void Adjust(TemplateItems.AdjustmentRatio ratio)
        {
            if (TextPresentation != null)
            {
                TextPresentation.Adjust(ratio);
            }
            if (Settings != null)
            {
                Settings.Adjust(ratio);
            }
            // The length is scaled by the width ratio, so 40 with a ratio of 0.5 becomes 20. Each
            // call scales again from the current value.
            LineLength = LineLength * ratio.FixedRatioWidth;
        }
    }
}
