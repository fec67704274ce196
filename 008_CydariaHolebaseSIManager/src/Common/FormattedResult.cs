/*
 * Wraps a bare format specifier into a composite format and applies it; TimeSpan values arrive as
 * milliseconds in a long and are formatted with TimeSpanFormatProvider.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using System;

namespace Cydaria.HolebaseSI.Manager.Common
{
	public static class FormattedResult
	{
		public static string GetFormattedResult(Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DataType dataType, object obj, string format)
		{
			string result = null;

			// For example "N2" becomes "{0:N2}".
			format = string.Format("{{0:{0}}}", format);

			if (dataType == DataType.TimeSpan)
			{
				// The unboxing cast needs obj to be a boxed long.
				obj = GetTimeSpan((long)obj);

				result = string.Format(new TimeSpanFormatProvider(), format, obj);
			}
			else
			{
				result = string.Format(format, obj);
			}

			return result;
		}

		public static object GetTimeSpan(long formattedValue)
		{
			// For example 1500 ms becomes 15,000,000 ticks, which is 1.5 seconds.
			return new TimeSpan(formattedValue * TimeSpan.TicksPerMillisecond); // Time needs to be in ticks
		}
	}
}
