using System;
using System.Globalization;

namespace Cydaria.AGS.Utils
{
    /// <summary>
    /// A number written to a set count of significant figures, in plain or scientific notation.
    /// For example 1234.5 to 3 figures is "1230" (or "1.23E3"), and 0.012345 is "0.0123".
    /// </summary>
    public class SignificantFigures
    {
        private readonly double _value;
        private int _figures = 15;

        public SignificantFigures(double value)
        {
            _value = value;
        }

        public bool UseScientificNotation { get; set; } = true;

        public void SetNumberSignificantFigures(int figures)
        {
            if (figures < 1)
                throw new ArgumentOutOfRangeException("figures");
            _figures = figures;
        }

        /// <summary>
        /// Writes value to the given number of significant figures in plain notation.
        /// </summary>
        public static string Format(double value, int precision)
        {
            SignificantFigures figures = new SignificantFigures(value);
            figures.SetNumberSignificantFigures(Math.Max(precision, 1));
            figures.UseScientificNotation = false;
            return figures.ToString();
        }

        public override string ToString()
        {
            if (_value == 0 || double.IsNaN(_value) || double.IsInfinity(_value))
                return _value.ToString(CultureInfo.InvariantCulture);

            int exponent = (int)Math.Floor(Math.Log10(Math.Abs(_value)));
            double mantissa = Math.Round(_value / Math.Pow(10, exponent), _figures - 1);
            // Rounding can carry the mantissa up to 10, e.g. 9.99 to two figures.
            if (Math.Abs(mantissa) >= 10)
            {
                mantissa /= 10;
                exponent++;
            }
            if (UseScientificNotation)
                return mantissa.ToString("F" + (_figures - 1), CultureInfo.InvariantCulture) + "E" + exponent;

            int decimals = _figures - 1 - exponent;
            double rounded = mantissa * Math.Pow(10, exponent);
            return decimals > 0
                ? rounded.ToString("F" + decimals, CultureInfo.InvariantCulture)
                : Math.Round(rounded).ToString("F0", CultureInfo.InvariantCulture);
        }
    }
}
