/*
 * Holds a double-quoted, space-separated list of style parameter values, and each element is
 * parsed and printed by its own IParamValue type.
 */
using System;
using System.Globalization;
using System.Linq;
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public sealed class OgrArray<T> : OgrValue<T[]> where T : IParamValue, new()
    {
        #region Construct

        /// <summary>
        /// Represents an <see cref="OgrValue{T}"/> that is an array of <see cref="IParamValue" />.
        /// </summary>
        public OgrArray()
        {
        }

        #endregion Construct

        #region Method

        public override void FromString(string value)
        {
            // Strips the first and last characters, the quotes ToString writes; "\"2px 5px\""
            // becomes "2px 5px", which splits into two T items. Input shorter than two characters
            // throws ArgumentOutOfRangeException.
            value = value.Substring(1, value.Length - 2);
            var strings = value.Split(SEPARATOR);
            var values = new T[strings.Length];
            for (var i = 0; i < strings.Length; i++)
            {
                var item = new T();
                item.FromString(strings[i]);
                values[i] = item;
            }
            this.Value = values;
        }

        public override string ToString()
        {
            // Joins each element's ToString with the separator and adds the quotes back, mirroring
            // FromString.
            return string.Format(CultureInfo.InvariantCulture, "\"{0}\"", string.Join(SEPARATOR.ToString(), this.Value));
        }

        #endregion Method

        #region Field

        private static char SEPARATOR;

        #endregion Field

        static OgrArray()
        {
            SEPARATOR = ' ';
        }
    }
}
