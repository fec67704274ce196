/*
 * Parses a measurement such as 2px into a number and a trailing unit type, and writes the two back
 * together in invariant culture.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    using System;

    public sealed class OgrUnit : IParamValue
    {
        private OgrNumber _value;
        private OgrUnitTypeEnum _type;

        public OgrUnit()
        {
        }

        public OgrNumber Value { get { return _value; } }
        public OgrUnitTypeEnum Type { get { return _type; } }

        #region IParamValue Members

        /// <summary>
        /// Scans backward for the last digit so that what follows it is the unit: for "2px" index
        /// ends at 1, giving "2" and "px". With no suffix ("12") or no digit, the whole string goes
        /// to OgrNumber and _type is left as it was. An empty value throws on value[-1].
        /// </summary>
        public void FromString(string value)
        {
            int index = value.Length;

            do
            {
                index--;

                if (char.IsDigit(value[index]))
                {
                    index++;
                    break;
                }

            }
            while (index > 0);

            string valueStr = null;

            if (0 < index && index < value.Length)
            {
                valueStr = value.Substring(0, index);
                string unitType = value.Substring(index, value.Length - index);
                _type = new OgrUnitTypeEnum();
                _type.FromString(unitType);
            }
            else
            {
                valueStr = value;
            }

            _value = new OgrNumber();
            _value.FromString(valueStr);
        }

        #endregion

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0}{1}", _value, _type);
        }
    }
}
