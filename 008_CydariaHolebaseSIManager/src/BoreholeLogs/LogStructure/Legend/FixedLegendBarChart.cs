/*
 * Holds the settings of a bar-chart legend entry: its text and text presentation, cell graphics,
 * size, a show flag and record settings. LegendClone makes a copy with cloned graphics. Adjust
 * rescales the text presentation, the settings and the size by an adjustment ratio.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend
{
    public class FixedLegendBarChart : IFixedLegend
    {
        private string _text;
        public TextPresentation TextPresentation { get; set; }
        public bool ShowLegend { get; set; }
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }
        public double Width { get; set; }
        public double Height { get; set; }
        public CellGraphics Graphics { get; set; }
        public LegendRecordSettings Settings { get; set; }
        /// <summary>
        /// Graphics is dereferenced for its Clone, so it must be set before cloning.
        /// TextPresentation and Settings are passed as references, so the copy and the source share
        /// those objects.
        /// </summary>
        public IFixedLegend LegendClone()
        {
            return new FixedLegendBarChart()
            {
                Text = Text,
                TextPresentation = TextPresentation,
                Graphics = Graphics.Clone(),
                ShowLegend = ShowLegend,
                Width = Width,
                Height = Height,
                Settings = Settings,
            };
        }

        /// <summary>
        /// Null presentation or settings are skipped. Width and Height are multiplied on every
        /// call: a width of 40 with FixedRatioWidth 0.5 becomes 20, and a second call makes it 10.
        /// </summary>
        public void Adjust(AdjustmentRatio ratio)
        {
            if (TextPresentation != null)
            {
                TextPresentation.Adjust(ratio);
            }
            if(Settings != null)
            {
                Settings.Adjust(ratio);
            }
            Width *= ratio.FixedRatioWidth;
            Height *= ratio.FixedRatioHeight;
        }
    }
}
