/*
 * Holds four page margins in the order left, top, right, bottom, built from one value, from four
 * values, or from a comma-separated template string. The string form parses each part with
 * GBCultureDoubleConverter and scales it by TemplateReader.TemplateToLocalUnitsRatio for the given
 * units, so the stored result is in local units. Any margin that is not set stays at 0.
 */
using System;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings
{
    public class PageMargin
    {
        #region Private Fields

        /// <summary>
        /// Index 0 is left, 1 top, 2 right and 3 bottom; the properties and every constructor
        /// follow this order.
        /// </summary>
        private double[] _margins = new double[4];

        /// <summary>
        /// Gets the left margin.
        /// </summary>
        public double Left { get { return _margins[0]; } }

        /// <summary>
        /// Gets the top margin.
        /// </summary>
        public double Top { get { return _margins[1]; } }

        /// <summary>
        /// Gets the right margin.
        /// </summary>
        public double Right { get { return _margins[2]; } }

        /// <summary>
        /// Gets the bottom margin.
        /// </summary>
        public double Bottom { get { return _margins[3]; } }

        #endregion

        #region Constructors

        public PageMargin(double margin)
        {
            for (int i = 0; i < 4; i++)
            {
                _margins[i] = margin;
            }
        }

        public PageMargin(double left, double top, double right, double bottom)
        {
            _margins[0] = left;
            _margins[1] = top;
            _margins[2] = right;
            _margins[3] = bottom;
        }

        public PageMargin(string marginsString, string units)
        {
            var resizeRatio = TemplateReader.TemplateToLocalUnitsRatio(units);
            if (marginsString != null)
            {
                var margins = marginsString.Split(',');
                double importedMargin = 0.0;

                switch (margins.Length)
                {
                    // One value sets all four sides: "10" with a ratio of 2 gives 20 on every
                    // side.
                    case 1:
                        if (GBCultureDoubleConverter.TryParse(margins[0], out importedMargin))
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                _margins[i] = importedMargin * resizeRatio;
                            }
                        }
                        break;
                    // Two values are read as left and top, and each is mirrored to the opposite
                    // side: "10,20" with a ratio of 2 gives left and right 20, top and bottom 40.
                    case 2:
                        for (int i = 0; i < 2; i++)
                        {
                            // A part that fails to parse leaves that pair of sides at 0.
                            if (GBCultureDoubleConverter.TryParse(margins[i], out importedMargin))
                            {
                                _margins[i] = importedMargin * resizeRatio;
                                _margins[i + 2] = _margins[i];
                            }
                        }
                        break;
                    case 4:
                        for (int i = 0; i < 4; i++)
                        {
                            if (GBCultureDoubleConverter.TryParse(margins[i], out importedMargin))
                                _margins[i] = importedMargin * resizeRatio;
                        }
                        break;
                    // Three parts, or more than four, leave all margins at 0 and write no log
                    // entry.
                    default:
                        break;
                }
            }
            else
            {
                // A null string leaves all margins at 0.
                Log.Debug("[Borehole Logs] Printing margins are not set");
            }
        }

        #endregion
    }
}
