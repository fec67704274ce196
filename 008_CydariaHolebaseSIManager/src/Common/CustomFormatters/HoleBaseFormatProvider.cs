using System;
using System.Globalization;

namespace Cydaria.HolebaseSI.Manager.Common.CustomFormatters
{
    /// <summary>
    /// Formats map property values for display: each value with its own format string in the
    /// current culture, and null as an empty string.
    /// </summary>
    public sealed class HoleBaseFormatProvider : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            var formattable = arg as IFormattable;
            if (formattable != null)
            {
                return formattable.ToString(format, CultureInfo.CurrentCulture);
            }
            return arg == null ? string.Empty : arg.ToString();
        }
    }
}
