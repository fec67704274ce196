using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import.Validation.CSV
{
	/// <summary>
	/// Converts string values into model values.
	/// </summary>
	public class CsvModelValueConverter : AbstractModelValueConverter
	{
		/// <summary>
		/// Supported date formats.
		/// </summary>
		private static readonly string[] FORMATS = new[] { "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFF", "HH:mm:ss", "HH:mm" };

		private string[] _dateTimeFormats;

		private string[] _timespanFormats;

		/// <summary>
		/// Initialises a new instance of a CsvModelValueConverter class.
		/// </summary>
		public CsvModelValueConverter()
		{
			var dtFormatList = new List<string>();
			dtFormatList.Add("yyyy-MM-ddTHH:mm:ss");
			dtFormatList.Add("yyyy-MM-dd");
			// The format strings from the configuration pack come after the fixed ISO formats.
			// Because TryParseExact accepts a match on any format in the array, the order does not
			// decide which format wins.
			dtFormatList.Add(ServiceLocator.CPM.Option.GetOption(HolebaseSI.Model.ConfigurationPack.Options.OptionKey.DateTimeFormat, false));
			dtFormatList.Add(ServiceLocator.CPM.Option.GetOption(HolebaseSI.Model.ConfigurationPack.Options.OptionKey.DateFormat, false));
			_dateTimeFormats = dtFormatList.ToArray();

			// The display formats in the lookup table become the accepted TimeSpan formats, in the
			// table's value order.
			var timespanFormatTable = Cydaria.HolebaseSI.Manager.Import.Common.DateTimeParameters.GetFormatTable(false, false, true);
			_timespanFormats = timespanFormatTable.Values.ToArray();
		}

		/// <summary>
		/// Converts a value into a date/time value.
		/// </summary>
		/// <param name="propertyDefinition">Property definition for the target field.</param>
		/// <param name="value">Value to parse.</param>
		/// <param name="converted">Converted date/time value.</param>
		/// <returns>True if the value could be converted, false otherwise.</returns>
		protected override bool TryConvertToDateTime(PropertyDefinition propertyDefinition, object value, out DateTime? converted)
		{
			converted = null;

			// This call throws on a null value before any parsing is tried, because the result is
			// discarded and only the dereference remains.
			value.ToString();

			DateTime date = DateTime.MinValue;

			// Parsing uses the current culture, so separators and names in the configured formats
			// follow the machine's settings.
			if (DateTime.TryParseExact(value.ToString(), _dateTimeFormats, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
			{
				converted = date;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Converts a value to a timespan from a number of milliseconds.
		/// </summary>
		/// <param name="propertyDefinition">Property definition for the target field.</param>
		/// <param name="value">Value to parse.</param>
		/// <param name="converted">Converted value as a number of milliseconds.</param>
		/// <returns>True if the value could be converted, false otherwise.</returns>
		protected override bool TryConvertToTimespan(PropertyDefinition propertyDefinition, object value, out long? converted)
		{
			if (propertyDefinition == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "propertyDefinition");
			}

			if (value == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "value");
			}

			TimeSpan time = default(TimeSpan);
            string[] crntTimespanFormats = _timespanFormats;
            
            // Append display format if <> empty 
            if (!string.IsNullOrWhiteSpace(propertyDefinition.DisplayFormat))
            {

                // The property's own display format goes first, and any duplicate of it is removed
                // from the rest of the list.
                List<string> fmts = new List<string> { propertyDefinition.DisplayFormat };

                var otherFmts = _timespanFormats.Where((format) => !string.Equals(format, propertyDefinition.DisplayFormat));
                fmts.AddRange(otherFmts);

                crntTimespanFormats = fmts.ToArray();

                
            }

			if (TimeSpan.TryParseExact(value.ToString(), crntTimespanFormats, CultureInfo.CurrentCulture, out time))
			{
                // The result is truncated to whole milliseconds. For example, 01:30 parses to
                // 5,400,000.
                converted = (long)time.TotalMilliseconds;
				return true;
			}
			else
			{
				converted = null;

				// A blank value is taken as no value; any other value that fails to parse returns
				// false, with converted left as null.
				return string.IsNullOrWhiteSpace(value.ToString());
			}
		}
	}
}
