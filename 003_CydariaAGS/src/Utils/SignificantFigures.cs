using System;
using System.Globalization;

namespace Cydaria.AGS.Utils
{
    /// <summary>
    /// A number written to a set count of significant figures in plain notation.
    /// For example 1234.5 to 3 figures is "1230", and 0.012345 is "0.0123".
    /// </summary>
    public static class SignificantFigures
    {
        /// <summary>
        /// Writes value to the given number of significant figures (at least one).
        /// </summary>
        public static string Format(double value, int precision)
        {
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
                return value.ToString(CultureInfo.InvariantCulture);

            int figures = Math.Max(precision, 1);
            int exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)));
            double mantissa = Math.Round(value / Math.Pow(10, exponent), figures - 1);
            // Rounding can carry the mantissa up to 10, e.g. 9.99 to two figures.
            if (Math.Abs(mantissa) >= 10)
            {
                mantissa /= 10;
                exponent++;
            }

            int decimals = figures - 1 - exponent;
            double rounded = mantissa * Math.Pow(10, exponent);
            return decimals > 0
                ? rounded.ToString("F" + decimals, CultureInfo.InvariantCulture)
                : Math.Round(rounded).ToString("F0", CultureInfo.InvariantCulture);
        }
    }
}
