/*
 * Parses a comma-separated margin string into left, top, right and bottom values using
 * GBCultureDoubleConverter. One value sets all four margins, two values set left and right from
 * the first and top and bottom from the second, and four values are taken in order. A null string,
 * any other count or an entry that fails to parse leaves the affected margins at 0.
 */
using System;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid
{
    public class Margins
    {
        /// <summary>
        /// Index 0 is left, 1 top, 2 right and 3 bottom; every entry starts at 0.
        /// </summary>
        private double[] _margins = new double[4];

        public Margins(string marginsString)
        {
            if (marginsString != null)
            {
                string[] margins = marginsString.Split(new char[] { ',' });
                double d = 0;
                switch (margins.Length)
                {
                    case 1:
                        if (GBCultureDoubleConverter.TryParse(margins[0], out d))
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                _margins[i] = d;
                            }
                        }
                        break;
                    case 2:
                        // Example: "5,10" gives Left 5, Top 10, Right 5, Bottom 10.
                        for (int i = 0; i < 2; i++)
                        {
                            if (GBCultureDoubleConverter.TryParse(margins[i], out d))
                            {

                                _margins[i] = d;
                                _margins[i + 2] = _margins[i];
                            }
                        }
                        break;
                    case 4:
                        for (int i = 0; i < 4; i++)
                        {
                            if (GBCultureDoubleConverter.TryParse(margins[i], out d))
                            {
                                _margins[i] = d;
                            }
                        }
                        break;
                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    _margins[i] = 0;
                }
            }
        }

        public double Left
        {
            get { return _margins[0]; }
        }

        public double Top
        {
            get { return _margins[1]; }
        }

        public double Right
        {
            get { return _margins[2]; }
        }

        public double Bottom
        {
            get { return _margins[3]; }
        }
    }
}
