/*
 * Describes one fixed legend entry: its text, colour, line thickness and optional dash pattern,
 * from which a frozen WPF Pen is built the first time Pen is read and then cached. The colour
 * string is read as a hex brush value, and both an unset and an unreadable colour give black.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend
{
    public class FixedLegend
    {
        private Pen _pen;
        private string _text;
        private string _colourString;
        private double _thickness;

        private string _pattern;
        private int _patternOffset;
        public TextPresentation TextPresentation { get; set; }
        public double LineLength { get; set; }

        public Pen Pen
        {
            get
            {
                // The pen is built only once; changing ColourString, Thickness, Pattern or
                // PatternOffset after the first read does not change the cached pen.
                if (_pen == null) BuildGraphBrush();
                return _pen;
            }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string ColourString
        {
            get { return _colourString; }
            set { _colourString = value; }
        }

        public double Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        } 
        
        public string Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }

        public int PatternOffset
        {
            get { return _patternOffset; }
            set { _patternOffset = value; }
        }

        private void BuildGraphBrush()
        {
            Pen pen = new Pen(GetColour(), _thickness);
            if (_pattern != null)
            {
                List<double> patterns = new List<double>();
                // Pattern is a comma-separated list of integer dash and gap lengths, which WPF
                // scales by the pen thickness, so "4,2" at thickness 1.5 draws 6-unit dashes with
                // 3-unit gaps.
                string[] pss = _pattern.Split(new char[] { ',' });
                for (int i = 0; i < pss.Length; i++)
                {
                    int p = 0;
                    if (int.TryParse(pss[i], out p))
                    {
                        patterns.Add(p);
                    }
                    else
                    {
                        Log.Error("Following pattern could not be resolved '{0}'. Plain line will be used", _pattern);
                        // Parsing stops at the first bad entry and discards the values read so
                        // far, so "4,x,2" keeps neither 4 nor 2.
                        patterns = null;
                        break;
                    }
                }
                pen.DashStyle = new DashStyle(patterns, _patternOffset);
                
            }
            // Freezing makes the pen immutable, so it can be reused across renders and threads.
            pen.Freeze();
            _pen = pen;
        }

        /// <summary>
        /// The cached pen is not copied, so the clone builds its own on first access to Pen.
        /// </summary>
        public FixedLegend LegendClone()
        {
            return new FixedLegend()
                       {
                           Text = this.Text,
                           ColourString = this.ColourString,
                           Pattern = this.Pattern,
                           PatternOffset = this.PatternOffset,
                           Thickness = this.Thickness,
                           TextPresentation = this.TextPresentation,
                           LineLength = this.LineLength
                       };
        }

        private Brush GetColour()
        {
            Brush brush;
            if (_colourString == null)
            {
                Log.Debug("Pen colour is not set, will use default colour");
                brush = Brushes.Black;
            }
            else
            {
                BrushConverter conv = new BrushConverter();

                try
                {
                    // A missing "#" is added, so "FF0000" and "#FF0000" both give the same red
                    // brush.
                    if (_colourString.StartsWith("#"))
                    {
                        brush = conv.ConvertFrom(_colourString) as Brush;
                    }
                    else
                    {
                        brush = conv.ConvertFrom("#" + _colourString) as Brush;
                    }
                }
                catch (FormatException)
                {
                    brush = null;
                }
                if (brush == null)
                {
                    Log.Error("Pen colour could not be converted from '{0}' value. Default pen colour will be used", this._colourString);
                    brush = Brushes.Black;
                }
            }
            return brush;
        }

    }   

}
