/*
 * Holds a symbol legend entry: its text and presentation, a point vector value, a scaling
 * parameter, a data reader and a vector drawing. Assigning VectorSymbol scales the drawing with
 * Scale, when Scale is valid, and then freezes it. Scale must therefore be assigned before the
 * symbol if the drawing is to be scaled. LegendClone copies every setting except VectorSymbol.
 * Adjust rescales only the text presentation and the settings.
 */
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend
{
    public class FixedLegendSymbol : IFixedLegend
    {
        private DataReader _dataReader;
        private string _text;
        private DrawingGroup _vectorSymbol;

        public DataReader DataReader
        {
            get
            {
                return _dataReader;
            }
            set
            {
                _dataReader = value;
            }
        }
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
        public string PointVectorValue { get; set; }
        public ScalingParameter Scale { get; set; }
        public DrawingGroup VectorSymbol
        {
            get
            {
                return _vectorSymbol;
            }
            set
            {
                _vectorSymbol = value;
                // A null symbol is stored as given, without scaling or freezing.
                if (_vectorSymbol != null)
                {
                    if (Scale != null && Scale.IsValid())
                    {
                        // Scaling must come before Freeze, because a frozen DrawingGroup can no
                        // longer be modified.
                        Scale.ScaleDrawingGroup(_vectorSymbol);
                    }

                    // After this point the stored drawing is read-only.
                    _vectorSymbol.Freeze();
                }
            }
        }
        public LegendRecordSettings Settings { get; set; }

        /// <summary>
        /// VectorSymbol is not carried over, so the clone has no drawing until one is assigned.
        /// Scale, Settings, DataReader and TextPresentation are shared references.
        /// </summary>
        public IFixedLegend LegendClone()
        {
            return new FixedLegendSymbol()
            {
                Text = Text,
                TextPresentation = TextPresentation,
                PointVectorValue = PointVectorValue,
                ShowLegend = ShowLegend,
                Scale = Scale,
                Settings = Settings,
                DataReader = DataReader,
            };
        }

        /// <summary>
        /// This type has no width or height of its own, so only the presentation and the settings
        /// take the ratio.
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
        }
    }
}
