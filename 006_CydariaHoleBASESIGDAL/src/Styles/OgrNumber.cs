/*
 * Decimal style value parsed with invariant culture, with implicit conversions to double and
 * float.
 */
using System;
using System.Globalization;
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public sealed class OgrNumber : OgrValue<decimal>
    {
        #region Construct

        /// <summary>
        /// Represents an <see cref="OgrValue{T}"/> that is a <see cref="decimal"/> or <see cref="int"/>.
        /// </summary>
        public OgrNumber()
        {
        }

        #endregion Construct

        #region Method

        public static implicit operator double(OgrNumber ogrNumber)
        {
            // A null number converts to 0 rather than throwing.
            return ogrNumber == null ? 0.0 : (double)ogrNumber.Value;
        }

        public static implicit operator float(OgrNumber ogrNumber)
        {
            return ogrNumber == null ? 0.0f : (float)ogrNumber.Value;
        }

        public override void FromString(string value)
        {
            decimal number;
            // NumberStyles.Any accepts signs, exponents and ',' as a thousands separator, so "1e3"
            // gives 1000 and "1,5" gives 15; unparseable text throws a plain Exception.
            if (!decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                throw new Exception();
            }
            this.Value = number;
        }

        public override string ToString()
        {
            // Invariant formatting keeps the decimal's scale, so a value parsed from "1.50" prints
            // as "1.50".
            return string.Format(CultureInfo.InvariantCulture, "{0}", this.Value);
        }

        #endregion Method
    }
}
