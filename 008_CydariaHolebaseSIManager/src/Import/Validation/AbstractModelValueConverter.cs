using System;
using System.Globalization;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
    /// <summary>
    /// Abstract implementation of <see cref="IModelValueConverter"/>.
    /// </summary>
    public abstract class AbstractModelValueConverter : IModelValueConverter
    {
        /// <summary>
        /// Delegate shape with an out parameter so int.TryParse and decimal.TryParse can be passed
        /// as parsers; Func cannot express out parameters.
        /// </summary>
        protected delegate E FuncOut<A, B, C, D, E>(A a, B b, C c, out D d);

        /// <summary>
        /// Placeholder codes that import as null for numeric fields. They are compared against
        /// upper-cased input, so they must stay in upper case.
        /// </summary>
        protected readonly static string[] NULL_EQUIVALENTS = { "NI", "NA", "NR", "N/A", "-", "AZCL", "NOT DETECTED", "HF", "NI/NR" };

        public AbstractModelValueConverter()
        {
        }

        /// <summary>
        /// Attempts to convert a value to a <see cref="DateTime"/>.
        /// </summary>
        /// <param name="propertyDefinition">Definition of property.</param>
        /// <param name="value">Value to convert.</param>
        /// <param name="converted">Converted value or null.</param>
        /// <returns>True if conversion performed.</returns>
        protected abstract bool TryConvertToDateTime(PropertyDefinition propertyDefinition, object value, out DateTime? converted);

        /// <summary>
        /// Attempts to convert a value to a <see cref="TimeSpan"/>.
        /// </summary>
        /// <param name="propertyDefinition">Definition of property.</param>
        /// <param name="value">Value to convert.</param>
        /// <param name="converted">Converted value or null.</param>
        /// <returns>True if conversion performed.</returns>
        protected abstract bool TryConvertToTimespan(PropertyDefinition propertyDefinition, object value, out long? converted);

        /// <summary>
        /// Attempts to convert a value to an <see cref="int"/>.
        /// </summary>
        /// <param name="propertyDefinition">Definition of property.</param>
        /// <param name="value">Value to convert.</param>
        /// <param name="converted">Converted value or null.</param>
        /// <returns>True if conversion performed.</returns>
        protected virtual bool TryConvertToInteger(PropertyDefinition propertyDefinition, object value, out int? converted)
        {
            // Item1 means the value is accepted, Item2 means it is a null placeholder; an accepted
            // placeholder yields null rather than 0.
            var result = PerformNumericConversion<int>(int.TryParse, value);
            if (result.Item1 && result.Item2)
            {
                // exceptionally if its a null equivalent write it as a null
                converted = null;
            }
            else
            {
                converted = result.Item3;
            }
            return result.Item1;
        }

        /// <summary>
        /// Attempts to convert a value to a <see cref="decimal"/>.
        /// </summary>
        /// <param name="propertyDefinition">Definition of property.</param>
        /// <param name="value">Value to convert.</param>
        /// <param name="converted">Converted value or null.</param>
        /// <returns>True if conversion performed.</returns>
        protected virtual bool TryConvertToDecimal(PropertyDefinition propertyDefinition, object value, out decimal? converted)
        {
            var result = PerformNumericConversion<decimal>(decimal.TryParse, value);
            if (result.Item1 && result.Item2)
            {
                // exceptionally if its a null equivalent write it as a null
                converted = null;
            }
            else
            {
                converted = result.Item3;
            }
            return result.Item1;
        }

        /// <summary>
        /// Attempts to convert a value to a <see cref="bool"/>.
        /// </summary>
        /// <param name="propertyDefinition">Definition of property.</param>
        /// <param name="value">Value to convert.</param>
        /// <param name="converted">Converted value or null.</param>
        /// <returns>True if conversion performed.</returns>
        protected virtual bool TryConvertToBoolean(PropertyDefinition propertyDefinition, object value, out bool? converted)
        {
            // bool.TryParse handles "True" and "False" in any case; the switch adds yes, no, on,
            // off, y, n, 1 and 0. Any other text leaves converted null and returns false.
            converted = null;

            bool parsed = false;
            if (bool.TryParse(value.ToString(), out parsed))
            {
                converted = parsed;
            }

            // Calls ToString on value, so a null value throws before any check.
            if (converted == null && value is string)
            {
                switch ((value as string).ToLower())
                {
                    case "yes":
                    case "y":
                    case "on":
                    case "true":
                    case "1":
                        converted = true;
                        break;

                    case "no":
                    case "n":
                    case "off":
                    case "false":
                    case "0":
                        converted = false;
                        break;
                }
            }

            return converted != null;
        }

        /// <summary>
        /// Returns (accepted, isNullEquivalent, value). A real parse wins over placeholders, so "0"
        /// is 0 and not null. Blank or placeholder text such as "n/a" is accepted as null; other
        /// text and a null input are rejected.
        /// </summary>
        protected static Tuple<bool, bool, T> PerformNumericConversion<T>(FuncOut<string, NumberStyles, IFormatProvider, T, bool> parser, object rawValue)
        {
            if (rawValue == null)
            {
                return new Tuple<bool, bool, T>(false, false, default(T));
            }

            string s = rawValue.ToString();

            T parsed;
            // NumberStyles.Any with the current culture lets thousands separators, currency
            // symbols and local decimal marks through; "1,5" reads differently depending on
            // culture.
            if (parser(s, NumberStyles.Any, CultureInfo.CurrentCulture, out parsed))
            {
                // conversion from data to model succesful
                return new Tuple<bool, bool, T>(true, false, parsed);
            }

            // Upper-casing makes placeholder matching case-insensitive, so "na" matches "NA".
            if (NULL_EQUIVALENTS.Contains(s.ToUpper()) || string.IsNullOrWhiteSpace(s))
            {
                return new Tuple<bool, bool, T>(true, true, default(T));
            }

            // conversion from data to model failed, caller should set a validationmessage
            return new Tuple<bool, bool, T>(false, false, default(T));
        }

        /// <summary>
        /// Converts a raw value by the property's data type. Text is always accepted, with blank
        /// text becoming null. Picklists are kept as strings only when asked, otherwise they must
        /// parse as a Guid. Types not listed return false with a null result.
        /// </summary>
        public virtual bool TryConvertToModelType(PropertyDefinition definition, object value, out object converted, bool picklistAsString = false)
        {
            bool success = false;
            converted = null;

            // A null value throws here; callers must pass DBNull or a value rather than null.
            string rawValue = value.ToString();
            // These starting values are always overwritten by the out parameters of the called
            // converter.
            bool? convertedBoolean = false;
            DateTime? convertedDateTime = DateTime.MinValue;
            decimal? convertedDecimal = decimal.MinValue;
            int? convertedInteger = int.MinValue;
            long? convertedTimeSpan = default(long);

            switch (definition.Type)
            {
                case DataType.Boolean:
                    success = TryConvertToBoolean(definition, rawValue, out convertedBoolean);
                    converted = convertedBoolean;
                    break;

                case DataType.DateTime:
                    success = TryConvertToDateTime(definition, rawValue, out convertedDateTime);
                    converted = convertedDateTime;
                    break;

                case DataType.TimeSpan:
                    success = TryConvertToTimespan(definition, rawValue, out convertedTimeSpan);
                    converted = convertedTimeSpan;
                    break;

                // Range values are parsed as decimals.
                case DataType.Decimal:
                    success = TryConvertToDecimal(definition, rawValue, out convertedDecimal);
                    converted = convertedDecimal;
                    break;

                case DataType.Integer:
                    success = TryConvertToInteger(definition, rawValue, out convertedInteger);
                    converted = convertedInteger;
                    break;

                case DataType.String:
                    // The converter cannot fail to convert text
                    success = true;
                    if (string.IsNullOrWhiteSpace(rawValue))
                    {
                        converted = null;
                    }
                    else
                    {
                        converted = rawValue;
                    }
                    break;
                case DataType.PickList:
                case DataType.QuickList:
                    // Blank picklist text becomes null but still counts as success, unlike the
                    // Guid path, where blank text fails.
                    if (picklistAsString)
                    {
                        converted = rawValue;
                        if (string.IsNullOrWhiteSpace(rawValue))
                        {
                            converted = null;
                        }
                        success = true;
                    }
                    else
                    {
                        Guid guidConversion = Guid.Empty;
                        if (Guid.TryParse(rawValue, out guidConversion))
                        {
                            converted = Guid.Parse(rawValue);
                            success = true;
                        }
                    }
                    break;

                // A link holds its parent's Guid.
                case DataType.Dynamic:
                case DataType.Guid:
                    Guid docGuid = Guid.Empty;
                    if (Guid.TryParse(rawValue, out docGuid))
                    {
                        converted = Guid.Parse(rawValue);
                        success = true;
                    }
                    break;
            }

            return success;
        }
    }
}
