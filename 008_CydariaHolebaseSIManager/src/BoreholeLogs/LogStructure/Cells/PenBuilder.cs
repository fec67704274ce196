/*
 * Describes a stroke by colour string, dash pattern, pattern offset and thickness, and turns it
 * into a frozen WPF Pen the first time Pen is read. Equality and the hash code cover those same
 * four values, so builders can be deduplicated in hash sets. Static helpers convert colour strings
 * to frozen brushes, with or without a black fallback, and map hatch patterns to brushes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public class PenBuilder
    {
        #region Private Members

        private string _colourString;
        private string _pattern;
        private int _patternOffset;
        private double _thickness;
        /// <summary>
        /// Cache filled once by BuildGraphBrush; later changes to ColourString, Pattern or
        /// PatternOffset do not rebuild it.
        /// </summary>
        private Pen _pen;
        #endregion

        #region Public Properties

        public string ColourString { get { return _colourString; } set { _colourString = value; } }
        public string Pattern { get { return _pattern; } set { _pattern = value; } }
        public int PatternOffset { get { return _patternOffset; } set { _patternOffset = value; } }
        public double Thickness { get { return _thickness; } }
        public Pen Pen
        {
            get
            {
                if (_pen == null)
                    BuildGraphBrush();
                return _pen;
            }
        }

        #endregion

        #region Public Methods

        public PenBuilder(double thickness)
        {
            _thickness = thickness;
        }

        private void BuildGraphBrush()
        {
            // The pattern is a comma-separated list of whole numbers; for example "4,2" with an
            // offset of 1 gives dashes of 4 and 2 starting at offset 1.
            Pen result = new Pen(GetColourOrDefault(_colourString), _thickness);
            if (_pattern != null)
            {
                List<double> dash = new List<double>();
                string[] dashes = _pattern.Split(',');
                // A pattern with no comma yields a single element, so the line stays solid.
                if (dashes != null && dashes.Length > 1)
                {
                    // The exact pattern "1,1" is also kept as a solid line, with no DashStyle
                    // assigned.
                    if (dashes.Length != 2 || dashes[0] != "1" || dashes[1] != "1")
                    {
                        for (int i = 0; i < dashes.Length; i++)
                        {
                            int d = 0;
                            // Any part that is not a whole number, such as "1.5", logs an error
                            // and ends the loop.
                            if (Int32.TryParse(dashes[i], out d))
                            {
                                dash.Add(Convert.ToDouble(d));
                            }
                            else
                            {
                                Log.Error("Following pattern could not be resolved '{0}'. Plain line will be used", _pattern);
                                dash = null;
                                break;
                            }
                        }
                        result.DashStyle = new DashStyle(dash, _patternOffset);
                    }
                }
            }
            // Freezing makes the cached pen read-only, so it cannot be altered after caching and
            // can be used from other threads.
            result.Freeze();
            _pen = result;
        }

        /// <summary>
        /// A colour without a leading "#" gets one added, so "FF0000" and "#FF0000" convert alike.
        /// Blank input, a FormatException or a null conversion result each give black, with a log
        /// entry.
        /// </summary>
        public static Brush GetColourOrDefault(string colourString)
        {
            Brush brush;
            if (string.IsNullOrWhiteSpace(colourString))
            {
                Log.Debug("Pen colour is not set, will use default colour");
                brush = Brushes.Black;
            }
            else
            {
                BrushConverter converter = new BrushConverter();
                try
                {
                    if (colourString.StartsWith("#"))
                    {
                        brush = (converter.ConvertFrom(colourString)) as Brush;
                    }
                    else
                    {
                        brush = (converter.ConvertFrom("#" + colourString)) as Brush;
                    }
                }
                catch (FormatException)
                {
                    brush = null;
                }
                if (brush == null)
                {
                    Log.Error("Pen colour could not be converted from '{0}' value. Default pen colour will be used", colourString);
                    brush = Brushes.Black;
                }
            }
            // Every path reaches this point with a non-null brush, so the returned brush is always
            // frozen.
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// If color is not set that will be an alias for no color or full transparency, 
        /// so that we could put some background image there (hatch)
        /// </summary>
        /// <param name="colourString"></param>
        /// <returns></returns>
        public static Brush GetColour(string colourString)
        {
            // Only null skips conversion. The same "#" prefix rule as in GetColourOrDefault
            // applies, and conversion exceptions are not caught here.
            Brush result = null;
            if (colourString != null)
            {
                BrushConverter converter = new BrushConverter();
                if (colourString.StartsWith("#"))
                {
                    result = (converter.ConvertFrom(colourString)) as Brush;
                }
                else
                {
                    result = (converter.ConvertFrom("#" + colourString)) as Brush;
                }
            }
            if (result != null)
            {
                result.Freeze();
            }
            return result;
        }

        public static Brush GetHatch(HatchPattern hatchPattern)
        {
            Brush result = null;
            switch (hatchPattern)
            {
                case HatchPattern.Diagonal:
                    result = DrawingBrushes.GetDiagonalHatchBrush();
                    break;
                case HatchPattern.Diagonal2:
                    result = DrawingBrushes.GetDiagonal2HatchBrush();
                    break;
                // Else there is no brush
            }
            return result;
        }
        public override int GetHashCode()
        {
            // The hash combines the same four values that Equals compares, using an anonymous
            // type, so equal builders hash equally as HashSet lookups require.
            return new { ColourString, Pattern, PatternOffset, Thickness }.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (obj is PenBuilder)
            {
                PenBuilder pb = obj as PenBuilder;
                // Colour and pattern compare as ordinal strings, so "ff0000" and "FF0000" are
                // different builders even though they draw the same. Thickness uses exact double
                // equality.
                if (this.ColourString == pb.ColourString && this.Pattern == pb.Pattern && this.PatternOffset == pb.PatternOffset && this.Thickness == pb.Thickness)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
