using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.Import.Validation.AGS
{

    /// <summary>
    /// Converts data from AGS sources based on data type.
    /// </summary>
    public class AgsModelValueConverter : AbstractModelValueConverter
    {

        #region Static members

        /// <summary>
        /// To be considered false, a value must match one of these.
        /// </summary>
        private static readonly string[] BOOLEAN_FALSE_EQUIVALENTS = {"no", "n", "false", "0"} ;

        /// <summary>
        /// To be considered true, a value must match one of these.
        /// </summary>
        private static readonly string[] BOOLEAN_TRUE_EQUIVALENTS = {"yes", "y", "true", "1"};

        #endregion

        #region Members

        /// <summary>
        /// Source tables keyed by AGS group name, with a UNITS_STORE table holding the declared
        /// unit per field.
        /// </summary>
        private DataSet _sourceData;
        private Mappings _mappings;
        private AgsUnitSource _unitSource;

        private Dictionary<string, string> _dateTimeFormatTable;
        private Dictionary<string, string> _timespanFormatTable;
        /// <summary>
        /// Cache of resolved formats, keyed by entity name, then property name. Properties whose
        /// unit has no known format are never added, so they are looked up again on every call.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _dateTimeFormatterTable;
        private Dictionary<string, Dictionary<string, string>> _timespanFormatterTable;

        private const string UNITS_STORE = "UNITS_STORE";

        #endregion

        #region Constructor

        /// <summary>
        /// Initialises a new instance of the <see cref="AgsModelValueConverter"/> class.
        /// </summary>
        /// <param name="sourceData">The source data.</param>
        public AgsModelValueConverter(DataSet sourceData, HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingDefinition mappingXml)
            : this(sourceData, Mappings.Read(mappingXml))
        {

        }

        /// <summary>
        /// Initialises a new instance of the <see cref="AgsModelValueConverter"/> class.
        /// </summary>
        /// <param name="sourceData">The source data.</param>
        public AgsModelValueConverter(DataSet sourceData, Mappings mappings)
        {
            if (sourceData == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "sourceData");
            }

            if (mappings == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "mappings");
            }

            _sourceData = sourceData;
            _mappings = mappings;
            _unitSource = new AgsUnitSource(sourceData);

	        _dateTimeFormatterTable = new Dictionary<string, Dictionary<string, string>>();
	        _timespanFormatterTable = new Dictionary<string, Dictionary<string, string>>();
			// Two lookup tables from a lower-cased unit to a format string, one for date units and
			// one for duration units.
			_dateTimeFormatTable = Common.DateTimeParameters.GetFormatTable(true, true, false);
			_timespanFormatTable = Common.DateTimeParameters.GetFormatTable(false, false, true);
        }

        #endregion

        /// <summary>
        /// Attempts to convert a value to datetime using rules specific to AGS files.
        /// </summary>
        /// <param name="propertyDefinition">The property definition.</param>
        /// <param name="value">The value.</param>
        /// <param name="converted">The converted.</param>
        /// <returns></returns>
        protected override bool TryConvertToDateTime(PropertyDefinition propertyDefinition, object value, out DateTime? converted)
        {
            // The fixed formats are tried first. Only if they fail is the unit declared in the
            // file consulted.
            DateTime dateTime = DateTime.MinValue;
			
			//Often AGS data doesn't fit the base holebase locale so attempt to parse against two common date formats.
            string[] acceptableDateFormats = new string[]{"o","yyyy-MM-ddTHH:mm:ss"};

            //try first just using default .net parsing methods
            if (value != null && DateTime.TryParseExact(value.ToString(), acceptableDateFormats, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTime))
            {
                converted = dateTime;

                return true;
            }
            else
            {
                // Try with format string, if available
                converted = default(DateTime?);
                // A null format means no mapped source field declared a unit known to the date
                // table.
                string format = GetFormatString(propertyDefinition, _dateTimeFormatterTable, _dateTimeFormatTable);

                if (format != null && value != null)
                {
                    format = ValueConversion.NormaliseFormat(format);
                    DateTime result = DateTime.Now;

                    // A null value does not reach this point. The declared unit is parsed with the invariant
                    // culture, unlike the fixed formats above.
                    if (DateTime.TryParseExact(ValueConversion.NormaliseValue(value.ToString()), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                    {
                        converted = result;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                return false;
            }
            
        }

        /// <summary>
        /// Fills the cache for this property if needed, then returns its format, or null when none
        /// could be resolved.
        /// </summary>
        private string GetFormatString(PropertyDefinition propertyDefinition, Dictionary<string, Dictionary<string, string>> targetTable, Dictionary<string, string> formatTable) {
            PopulateFormatTable(propertyDefinition, targetTable, formatTable);
            if (targetTable.ContainsKey(propertyDefinition.EntityName) && targetTable[propertyDefinition.EntityName].ContainsKey(propertyDefinition.PropertyName)){
                return targetTable[propertyDefinition.EntityName][propertyDefinition.PropertyName];
            }
            return null;
        }

        private void PopulateFormatTable(PropertyDefinition propertyDefinition, Dictionary<string, Dictionary<string, string>> targetTable, Dictionary<string, string> formatTable)
        {
            //do we have a format for this property?
            string propertyName = propertyDefinition.PropertyName;
            string entityName = propertyDefinition.EntityName;
            HashSet<string> sourceProperties = new HashSet<string>();
            string table = null;
            // The mapping search runs only on a cache miss.
            if (!targetTable.ContainsKey(entityName) || !targetTable[entityName].ContainsKey(propertyName))
            {
                //find the property in the output groups;
                foreach (string tableName in _mappings.Tables.Keys)
                {
                    foreach (OutputGroup outputGroup in _mappings.Tables[tableName])
                    {
                        if (outputGroup.Group.Equals(entityName))
                        {
                            foreach (OutputGroupRow row in outputGroup.Rows)
                            {
                                foreach (OutputGroupRowField field in row.Fields)
                                {
                                    if (field.Destination.Equals(propertyName))
                                    {
                                        // When the destination occurs under more than one mapped
                                        // table, the last table found wins. All source fields
                                        // collected are then looked up against that single table.
                                        table = tableName;
                                        if (field.Mode == OutputGroupRowField.MappingMode.Copy)
                                        {
                                            sourceProperties.Add(field.Source);
                                        }
                                        else if (field.Mode == OutputGroupRowField.MappingMode.Evaluate && field.Expression.ToLower().Contains("concatenatedatetime"))
                                        {
                                            // Only concatenatedatetime expressions are followed.
                                            // The date argument becomes the source whose unit sets
                                            // the format.
                                            sourceProperties.Add(ExtractSourceDataField(field.Expression));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (sourceProperties.Count > 0)
                {
                    string normalisedUnit = null;
                    // Every collected source is checked in set order, so a later source with a
                    // known unit overwrites the format set by an earlier one.
                    foreach (string sourceField in sourceProperties)
                    {
                        foreach (string unit in _unitSource.GetUnit(table, sourceField))
                        {
                            if (unit != null)
                            {
                                normalisedUnit = unit.ToLower();
                                // The unit source returns one unit per field, so each break simply
                                // moves on to the next source field.
                                if (!formatTable.ContainsKey(normalisedUnit))
                                {
                                    break;
                                }
                                else
                                {
	                                if (!targetTable.ContainsKey(entityName))
		                            {
			                            targetTable[entityName] = new Dictionary<string, string>();
		                            }

		                            targetTable[entityName][propertyName] = formatTable[normalisedUnit];
		                            break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attempts to convert to a duration.
        /// </summary>
        /// <param name="propertyDefinition">The property definition.</param>
        /// <param name="value">The value.</param>
        /// <param name="converted">The converted.</param>
        /// <returns></returns>
        protected override bool TryConvertToTimespan(PropertyDefinition propertyDefinition, object value, out long? converted)
        {
            // Returns false, with converted left null, when there is no format, no value, or no
            // match.
            converted = new long?();
            //do we have a time span format for this property?
            string format = GetFormatString(propertyDefinition, _timespanFormatterTable, _timespanFormatTable);
            if (format != null && value != null)
            {
                // Each time token becomes a named capture group, for example "hh:mm:ss" turns into
                // a pattern with hours, minutes and seconds groups. The rest of the format is used
                // as regex text as-is, and the pattern is unanchored, so a match may occur
                // anywhere inside the value.
                format = ValueConversion.NormaliseFormat(format).Replace("hh", "(?<hours>[0-9][0-9])")
                    .Replace("mm", "(?<minutes>[0-5][0-9])").Replace("ss", "(?<seconds>[0-5][0-9])")
                    .Replace("FFF", "(?<milliseconds>[0-9]{0,3})");
                Regex regex = new Regex(format);
                Match match = regex.Match(ValueConversion.NormaliseValue(value.ToString()));

                if (match.Success)
                {
                    string hrs = match.Groups["hours"].Value;
                    string mins = match.Groups["minutes"].Value;
                    string secs = match.Groups["seconds"].Value;
                    string ms = match.Groups["milliseconds"].Value;

                    int hours = 0;
                    int minutes = 0;
                    int seconds = 0;
                    int milliseconds = 0;

                    // A group that is missing from the format yields an empty string, which fails
                    // to parse and leaves the part as 0.
                    int.TryParse(hrs, out hours);
                    int.TryParse(mins, out minutes);
                    int.TryParse(secs, out seconds);
                    int.TryParse(ms, out milliseconds);

                    // The result is in milliseconds, for example 01:02:03 gives (3600+120+3)*1000
                    // = 3723000. It is computed in int arithmetic before widening, so hours above
                    // roughly 596 overflow.
                    converted = ((hours * 60 * 60 + minutes * 60 + seconds) * 1000 + milliseconds);

                    return true;
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// Expects concatenatedatetime('DATE_FIELD','TIME_FIELD') and returns the first argument.
        /// Any other argument count gives null.
        /// </summary>
        private static string ExtractSourceDataField(string expression)
        {
            expression = Regex.Replace(expression, "concatenatedatetime", string.Empty, RegexOptions.IgnoreCase);
            // Removes every space, parenthesis and quote, including any that are inside the field
            // names.
            expression = expression.Replace("(", string.Empty).Replace(")", string.Empty).Replace("'", string.Empty).Replace(" ", string.Empty);
            string[] abc = expression.Split(',');
            if (abc.Length == 2)
            {
                return abc[0];
            }
            return null;
        }

        /// <summary>
        /// Attempts to convert to boolean, assuming the presence of one of the TRUE_EQUIVALENTS or FALSE_EQUIVALENTS.
        /// </summary>
        /// <param name="propertyDefinition">The property definition.</param>
        /// <param name="value">The value.</param>
        /// <param name="converted">The converted.</param>
        /// <returns></returns>
        protected override bool TryConvertToBoolean(PropertyDefinition propertyDefinition, object value, out bool? converted)
        {
            // A null or blank value is a successful conversion to null; any other unrecognised
            // text fails, as it does in the other type conversions.
            converted = new bool?();

            if (value != null)
            {
                value = value.ToString().ToLower();

                // The match is against the lower-cased text only, so surrounding whitespace
                // prevents a match.
                if (BOOLEAN_FALSE_EQUIVALENTS.Contains(value))
                {
                    converted = false;
                }
                else if (BOOLEAN_TRUE_EQUIVALENTS.Contains(value))
                {
                    converted = true;
                }
            }
            return converted != null || string.IsNullOrWhiteSpace(value as string);
        }
    }
}
