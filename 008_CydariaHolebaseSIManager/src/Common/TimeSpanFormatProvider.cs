using System;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.Common
{
    /// <summary>
    /// Formats TimeSpan values with a display format such as "hh:mm:ss" or "d.hh:mm", in which the
    /// separators are written as they are; other values are formatted as usual.
    /// </summary>
    public class TimeSpanFormatProvider : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg is TimeSpan timeSpan && !string.IsNullOrEmpty(format))
            {
                // TimeSpan custom formats take separators only when escaped.
                var escaped = new StringBuilder();
                foreach (char c in format)
                {
                    if (!char.IsLetter(c))
                    {
                        escaped.Append('\\');
                    }
                    escaped.Append(c);
                }
                return timeSpan.ToString(escaped.ToString());
            }

            var formattable = arg as IFormattable;
            return formattable != null ? formattable.ToString(format, null) : arg?.ToString() ?? string.Empty;
        }
    }
}
