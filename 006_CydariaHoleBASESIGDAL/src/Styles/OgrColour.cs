/*
 * Parses and prints OGR colour strings of the form #RRGGBB or #RRGGBBAA, holding each channel as a
 * byte; a new colour is opaque black.
 */
using System;
using System.Globalization;
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public sealed class OgrColour : IParamValue
    {
        #region Construct

        /// <summary>
        /// Represents a colour as a <see cref="byte"/>.
        /// </summary>
        public OgrColour()
        {
            this._a = byte.MaxValue;
            this._r = byte.MinValue;
            this._g = byte.MinValue;
            this._b = byte.MinValue;
        }

        #endregion Construct

        #region Method

        /// <summary>
        /// Skips the first character and reads hex pairs. "#FF8000" sets R=255, G=128, B=0 and
        /// leaves A as it was (255 on a new instance), while "#FF800080" also sets A=128. Any other
        /// length throws a plain Exception, and non-hex digits make byte.Parse throw
        /// FormatException.
        /// </summary>
        public void FromString(string value)
        {
            var characters = value.ToCharArray();
            switch (characters.Length)
            {
                case 9:
                case 7:
                    if (characters.Length == 9)
                    {
                        _a = byte.Parse(new string(characters, 7, 2), NumberStyles.HexNumber);
                    }
                    _r = byte.Parse(new string(characters, 1, 2), NumberStyles.HexNumber);
                    _g = byte.Parse(new string(characters, 3, 2), NumberStyles.HexNumber);
                    _b = byte.Parse(new string(characters, 5, 2), NumberStyles.HexNumber);
                    break;

                default:
                    throw new Exception();
            }
        }

        public override string ToString()
        {
            // Always writes alpha last, so "#FF8000" parsed and then printed becomes "#FF8000FF".
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", this.R, this.G, this.B, this.A);
        }

        #endregion Method

        #region Field

        private byte _a;
        private byte _r;
        private byte _g;
        private byte _b;

        #endregion Field

        #region Property

        public byte A
        {
            get
            {
                return _a;
            }
        }

        public byte R
        {
            get
            {
                return _r;
            }
        }

        public byte G
        {
            get
            {
                return _g;
            }
        }

        public byte B
        {
            get
            {
                return _b;
            }
        }

        #endregion Property
    }
}
