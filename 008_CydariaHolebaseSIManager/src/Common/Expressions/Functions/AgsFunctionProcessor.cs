/*
 * Provides the named functions that expression evaluation can call while mapping data rows. The
 * constructor registers each function name with an expected parameter count in
 * FunctionParameterCountTable and with a handler in FunctionTable, both inherited. Most handlers
 * read the DataRow in Row at call time, so the caller sets Row to the row being processed before
 * evaluating. State kept between calls includes the table names PreventCreation blocks per row for
 * CanCreate, cached column checks, cached option formats, cached picklist descriptions, and a
 * static date-format table shared by all instances until ResetUnitTable clears it. The other
 * handlers are pure conversions: joining dates and times into yyyy-MM-ddTHH:mm:ss, formatting
 * degrees, cleaning up numbers and yes/no values, and translating determinands and test types
 * through one ordered lookup table.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Import.Validation.AGS;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions
{
    public class AgsFunctionProcessor : AbstractFunctionProcessor
    {
        /// <summary>
        /// The constructor registers each handler under one of these names, and an expression
        /// refers to a function by that string. The matching PARAMETER_COUNT constant gives the
        /// count registered with it.
        /// </summary>
        public const string FUNCTION_AGS_UNIT_LOOKUP = "agsunitlookup";
        public const string FUNCTION_IS_DEFINED = "isdefined";
        public const string FUNCTION_IS_UNDEFINED = "isundefined";
        public const string FUNCTION_PREVENT_CREATION = "preventcreation";
        public const string FUNCTION_CAN_CREATE = "cancreate";
        public const string FUNCTION_CONCATENATE_DATE_TIME = "concatenatedatetime";
        public const string FUNCTION_PICKLIST_LOOKUP = "picklistlookup";
        public const string FUNCTION_GET_ENTITY_VALUE = "getentityvalue";
        public const string FUNCTION_IS_LOCATION_VALID = "islocationvalid";
        public const string FUNCTION_IS_LOCATION_VALID_BY_VALUE = "islocationvalidbyvalue";
        public const string FUNCTION_TO_DEGREES_MINUTES_SECONDS = "todegreesminutesseconds";
        public const string FUNCTION_EXTRACT_DATE = "extractdate";
        public const string FUNCTION_EXTRACT_TIME = "extracttime";
        public const string FUNCTION_GET_UNIT = "getfieldunit";
        public const string FUNCTION_REMOVE_TRAILING_ZEROES = "removetrailingzeroes";
        public const string FUNCTION_IS_CONTAINED_IN = "iscontainedin";
        public const string FUNCTION_IS_NUMERIC = "isnumeric";
        public const string FUNCTION_IS_VALUE_ASSUMED = "isvalueassumed";
        public const string FUNCTION_REMOVE_ASSUMED_PREFIX = "removeassumedprefix";
        public const string FUNCTION_GET_PICKLIST_DESCRIPTION = "getpicklistdescription";
        public const string FUNCTION_GET_DETERMINAND = "getdeterminand";
        public const string FUNCTION_GET_DETERMINAND_REVERSE = "getdeterminandreverse";
        public const string FUNCTION_GET_TEST_TYPE = "gettesttype";
        public const string FUNCTION_GET_YES_NO_VALUE = "getyesnovalue";
        public const string FUNCTION_IS_PROJECT_VALID = "isprojectvalid";
        public const string FUNCTION_GET_TIMESTAMP = "gettimestamp";
        public const string FUNCTION_GET_ISO_TIMESTAMP = "getisotimestamp";
        public const string FUNCTION_CONCATENATE_FORMATTED_DATE_TIME = "concatenateformatteddatetime";

        /// <summary>
        /// The defined and undefined checks are registered with null rather than a number. Their
        /// handler walks however many field names it is given instead of reading fixed positions.
        /// </summary>
        private static readonly int? PARAMETER_COUNT_IS_DEFINED = default;
        private static readonly int? PARAMETER_COUNT_IS_UNDEFINED = default;

        /// <summary>
        /// These are fixed counts, and the handlers read parameters by position up to them. For
        /// example, GetEntityValue reads indexes 0 to 2, matching its count of 3.
        /// </summary>
        private const int PARAMETER_COUNT_AGS_UNIT_LOOKUP = 1;
        private const int PARAMETER_COUNT_PREVENT_CREATION = 1;
        private const int PARAMETER_COUNT_CAN_CREATE = 1;
        private const int PARAMETER_COUNT_CONCATENATE_DATE_TIME = 2;
        private const int PARAMETER_COUNT_PICKLIST_LOOKUP = 1;
        private const int PARAMETER_COUNT_GET_ENTITY_VALUE = 3;
        private const int PARAMETER_COUNT_IS_LOCATION_VALID = 1;
        private const int PARAMETER_COUNT_IS_LOCATION_VALID_BY_VALUE = 1;
        private const int PARAMETER_COUNT_TO_DEGREES_MINUTES_SECONDS = 1;
        private const int PARAMETER_COUNT_EXTRACT_DATE = 1;
        private const int PARAMETER_COUNT_EXTRACT_TIME = 1;
        private const int PARAMETER_COUNT_GET_UNIT = 2;
        private const int PARAMETER_COUNT_REMOVE_TRAILING_ZEROES = 1;
        /// <summary>
        /// IsContainedIn also gets null, because it compares its first argument against every later
        /// one, so the list length varies.
        /// </summary>
        private static readonly int? PARAMETER_COUNT_IS_CONTAINED_IN = default;
        private const int PARAMETER_COUNT_IS_NUMERIC = 1;
        private const int PARAMETER_COUNT_IS_VALUE_ASSUMED = 1;
        private const int PARAMETER_COUNT_REMOVE_ASSUMED_PREFIX = 1;
        private const int PARAMETER_COUNT_GET_PICKLIST_DESCRIPTION = 3;
        private const int PARAMETER_COUNT_GET_DETERMINAND = 2;
        private const int PARAMETER_COUNT_GET_DETERMINAND_REVERSE = 2;
        private const int PARAMETER_COUNT_GET_TEST_TYPE = 2;
        private const int PARAMETER_COUNT_GET_YES_NO_VALUE = 1;
        private const int PARAMETER_COUNT_IS_PROJECT_VALID = 1;
        private const int PARAMETER_COUNT_GET_TIMESTAMP = 3;
        private const int PARAMETER_COUNT_GET_ISO_TIMESTAMP = 3;
        private const int PARAMETER_COUNT_CONCATENATE_FORMATTED_DATE_TIME = 4;

        /// <summary>
        /// GetUnit expects these columns in the UNITS_STORE table. It filters on FIELD_NAME and
        /// returns the UNIT value of the single matching row.
        /// </summary>
        private const string COLUMN_UNIT = "UNIT";
        private const string COLUMN_FIELD_NAME = "FIELD_NAME";
        private static readonly string[] AVAILABLE_FUNCTIONS = new string[]
        {
            FUNCTION_AGS_UNIT_LOOKUP,
            FUNCTION_IS_DEFINED,
            FUNCTION_IS_UNDEFINED,
            FUNCTION_PREVENT_CREATION,
            FUNCTION_CAN_CREATE,
            FUNCTION_CONCATENATE_DATE_TIME,
            FUNCTION_PICKLIST_LOOKUP,
            FUNCTION_GET_ENTITY_VALUE,
            FUNCTION_IS_LOCATION_VALID,
            FUNCTION_IS_LOCATION_VALID_BY_VALUE,
            FUNCTION_TO_DEGREES_MINUTES_SECONDS,
            FUNCTION_EXTRACT_DATE,
            FUNCTION_EXTRACT_TIME,
            FUNCTION_GET_UNIT,
            FUNCTION_REMOVE_TRAILING_ZEROES,
            FUNCTION_IS_CONTAINED_IN,
            FUNCTION_IS_NUMERIC,
            FUNCTION_IS_VALUE_ASSUMED,
            FUNCTION_REMOVE_ASSUMED_PREFIX,
            FUNCTION_GET_PICKLIST_DESCRIPTION,
            FUNCTION_GET_DETERMINAND,
            FUNCTION_GET_DETERMINAND_REVERSE,
            FUNCTION_GET_TEST_TYPE,
            FUNCTION_GET_YES_NO_VALUE,
            FUNCTION_IS_PROJECT_VALID,
            FUNCTION_GET_ISO_TIMESTAMP,
            FUNCTION_CONCATENATE_FORMATTED_DATE_TIME
        };

        /// <summary>
        /// GetUnit looks this table up by name in the current row's DataSet and fails with
        /// TableNotFound when the DataSet lacks it.
        /// </summary>
        private const string TABLE_UNIT_STORE = "UNITS_STORE";
        private const short HOUR_LIMIT = 23;
        private const short MINUTE_LIMIT = 59;
        private const short SECOND_LIMIT = 59;
        private const string DEGREES_MINUTES_SECONDS_FORMAT = "{0}:{1}:{2}";
        /// <summary>
        /// The joined dates and ISO timestamps use this format. 'T' is not a custom format
        /// specifier, so it is copied as a literal, giving values such as 2020-12-25T14:30:00.
        /// </summary>
        public const string DATE_TIME_FORMAT = "yyyy-MM-ddTHH:mm:ss";
        /// <summary>
        /// Dividing a decimal by this value keeps the number but gives the result the smallest
        /// scale that represents it exactly, so 12.500 becomes 12.5. RemoveTrailingZeroes relies on
        /// this.
        /// </summary>
        private static readonly decimal ONE_POINT_ZERO = 1.0000000000000000000000000000m;
        /// <summary>
        /// IsValueAssumed treats text containing exactly one of these characters as assumed.
        /// RemoveAssumedPrefix strips it along with every other non-numeric character.
        /// </summary>
        private const char ASSUMED_VALUE_PREFIX = '#';
        /// <summary>
        /// These are column positions within each DETERMINAND_MAPPING row. Forward lookups match on
        /// columns 0 and 1, while the reverse lookup matches on columns 3 and 2 and returns column
        /// 0.
        /// </summary>
        private const int THREE_POINT_ONE_TYPE = 0;
        private const int THREE_POINT_ONE_TEST_TYPE = 1;
        private const int HBSI_TEST_TYPE = 2;
        private const int HBSI_DETERMINAND = 3;
        /// <summary>
        /// Both of these are null. In a test-type column, null matches any test type; in column 2,
        /// null tells GetTestType to return the caller's own test type instead.
        /// </summary>
        private const string ANY = null;
        private const string COPY_TEST_TYPE = null;

        /// <summary>
        /// Rows are searched in order and the first match wins. Several rows share a type or a
        /// result, so the order decides the answer. In reverse, WS with SOLID_21WAT hits the first
        /// SO4 row before the SOLID_WAT row. Keep specific test-type rows ahead of any catch-all
        /// row for the same type, in either direction: TDS with SOLID_TOT reaches the SO4 row
        /// before the DISS row.
        /// </summary>
        private static readonly string[][] DETERMINAND_MAPPING = new string[][]
        {
            new string[] { "PHS", ANY, ANY, "PH" },
            new string[] { "SULES", ANY, ANY, "TS" },
            new string[] { "MG", ANY, ANY, "WMG" },
            new string[] { "CL", ANY, ANY, "CL" },
            new string[] { "NIRS", ANY, ANY, "NO3" },
            new string[] { "GCARD", ANY, ANY, "ACO2" },
            new string[] { "COS", ANY, ANY, "CO2" },
            new string[] { "IGNIS", ANY, ANY, "LOI" },
            new string[] { "OMS", ANY, ANY, "OGM" },
            new string[] { "REPTW", ANY, ANY, "REDOX" },
            new string[] { "SO4", "SOLID_21WAT", "SOLID_21WAT", "WS" },
            new string[] { "SO4", "SOLID_ACID", "SOLID_ACID", "AS" },
            new string[] { "SO4", "SOLID_WAT", "SOLID_21WAT", "WS" },
            new string[] { "SO4", "SOLID_TOT", "SOLID_TOT", "TDS" },
            new string[] { "DISS", ANY, ANY, "TDS" }
        };

        /// <summary>
        /// This separates the format lists given to ConcatenateFormattedDateTime, so
        /// dd/MM/yyyy,yyyy-MM-dd offers two date patterns.
        /// </summary>
        private const char FORMAT_DELIMITER = ',';
        /// <summary>
        /// ConcatenateDateTime only attaches a time to dates whose year is above this. A parsed
        /// date in 1900 or earlier is returned without the time column being read.
        /// </summary>
        private const short MINIMUM_YEAR = 1900;

        private DataSet _source;
        private DataSet _target;
        /// <summary>
        /// This is keyed by DataRow reference, and each set holds the table names PreventCreation
        /// blocked for that row. Entries are never removed here, so they last as long as the
        /// processor.
        /// </summary>
        private Dictionary<DataRow, HashSet<string>> _uncreatableTables;
        /// <summary>
        /// IsColumnPresent caches its answers here, per table reference and column name. If a
        /// column is added to a table after its first check, the cached false answer remains.
        /// </summary>
        private Dictionary<DataTable, Dictionary<string, bool>> _tableColumnExistsTable;
        /// <summary>
        /// Being static, this map from unit or format key to a .NET date/time pattern is shared by
        /// every instance. The first constructor to run while it is null builds it.
        /// </summary>
        private static Dictionary<string, string> _formatTable = null;
        /// <summary>
        /// Each instance caches the date and time format options here, and ExtractDateTimeElement
        /// fills it on first use.
        /// </summary>
        private Dictionary<OptionKey, string> _optionDateTimeTable;
        /// <summary>
        /// These two-level picklist caches are used only by GetPicklistDescription. One maps entity
        /// then property to the property's picklists; the other maps entity, property and code to a
        /// found description. Both stay null until its first call.
        /// </summary>
        private Dictionary<string, Dictionary<string, PickList[]>> _picklistsForPropertyTable;
        private Dictionary<string, Dictionary<string, Dictionary<string, string>>> _picklistDescriptionTable;

        /// <summary>
        /// The row-reading functions read this property on each call, so assigning a new row
        /// retargets the same processor.
        /// </summary>
        public DataRow Row { get; set; }
        /// <summary>
        /// The location checks lowercase the candidate before looking it up, so entries must be
        /// lowercase. The set starts empty and is filled through the returned reference; while it
        /// is empty, both checks return false unless ForceAllLocations is set.
        /// </summary>
        public HashSet<string> ValidLocations { get; private set; }
        /// <summary>
        /// When this is true, both location checks return true without reading the row or
        /// ValidLocations.
        /// </summary>
        public bool ForceAllLocations { get; set; }
        /// <summary>
        /// Being static, project IDs added here are accepted by IsProjectValid on every instance.
        /// Membership uses the set's default comparison, which is case-sensitive.
        /// </summary>
        public static HashSet<string> ValidProjects { get; private set; } = new HashSet<string>();        

        /// <summary>
        /// Builds the function tables for one processor bound to row. The per-instance caches start
        /// empty, and the shared format table is created only while it is null, that is, before the
        /// first instance or after ResetUnitTable.
        /// </summary>
        public AgsFunctionProcessor(DataRow row)
        {
            Log.Debug("Instantiating AgsFunctionProcessor");
            Row = row;
            _uncreatableTables = new Dictionary<DataRow, HashSet<string>>();
            _tableColumnExistsTable = new Dictionary<DataTable, Dictionary<string, bool>>();

            if (_formatTable == null)
            {
                _formatTable = DateTimeParameters.GetFormatTable(true, true);
            }

            _optionDateTimeTable = new Dictionary<OptionKey, string>();

            // Adds a normalised spelling of every key that lacks one, pointing at the same
            // pattern, so callers that normalise a unit before lookup still find it. The new keys
            // are gathered first because a Dictionary cannot be changed while it is being
            // enumerated.
            string normalisedKey = null;
            List<Tuple<string, string>> tempKeys = new List<Tuple<string, string>>();
            foreach (string key in _formatTable.Keys)
            {
                normalisedKey = ValueConversion.NormaliseFormat(key);
                if (!_formatTable.ContainsKey(normalisedKey))
                {
                    tempKeys.Add(Tuple.Create(normalisedKey, _formatTable[key]));
                }
            }

            // This is checked again because two original keys may normalise to the same string,
            // and adding that key twice would throw.
            foreach (var item in tempKeys)
            {
                if (!_formatTable.ContainsKey(item.Item1))
                {
                    _formatTable.Add(item.Item1, item.Item2);
                }
            }

            // Each name gets its count and its handler. GetUnit backs the unit-lookup name, while
            // GetFieldUnit backs the field-unit name.
            ValidLocations = new HashSet<string>();
            FunctionParameterCountTable.Add(FUNCTION_AGS_UNIT_LOOKUP, PARAMETER_COUNT_AGS_UNIT_LOOKUP);
            FunctionParameterCountTable.Add(FUNCTION_IS_DEFINED, PARAMETER_COUNT_IS_DEFINED);
            FunctionParameterCountTable.Add(FUNCTION_IS_UNDEFINED, PARAMETER_COUNT_IS_UNDEFINED);
            FunctionParameterCountTable.Add(FUNCTION_PREVENT_CREATION, PARAMETER_COUNT_PREVENT_CREATION);
            FunctionParameterCountTable.Add(FUNCTION_CAN_CREATE, PARAMETER_COUNT_CAN_CREATE);
            FunctionParameterCountTable.Add(FUNCTION_CONCATENATE_DATE_TIME, PARAMETER_COUNT_CONCATENATE_DATE_TIME);
            FunctionParameterCountTable.Add(FUNCTION_PICKLIST_LOOKUP, PARAMETER_COUNT_PICKLIST_LOOKUP);
            FunctionParameterCountTable.Add(FUNCTION_GET_ENTITY_VALUE, PARAMETER_COUNT_GET_ENTITY_VALUE);
            FunctionParameterCountTable.Add(FUNCTION_IS_LOCATION_VALID, PARAMETER_COUNT_IS_LOCATION_VALID);
            FunctionParameterCountTable.Add(FUNCTION_IS_LOCATION_VALID_BY_VALUE, PARAMETER_COUNT_IS_LOCATION_VALID_BY_VALUE);
            FunctionParameterCountTable.Add(FUNCTION_TO_DEGREES_MINUTES_SECONDS, PARAMETER_COUNT_TO_DEGREES_MINUTES_SECONDS);
            FunctionParameterCountTable.Add(FUNCTION_EXTRACT_DATE, PARAMETER_COUNT_EXTRACT_DATE);
            FunctionParameterCountTable.Add(FUNCTION_EXTRACT_TIME, PARAMETER_COUNT_EXTRACT_TIME);
            FunctionParameterCountTable.Add(FUNCTION_GET_UNIT, PARAMETER_COUNT_GET_UNIT);
            FunctionParameterCountTable.Add(FUNCTION_REMOVE_TRAILING_ZEROES, PARAMETER_COUNT_REMOVE_TRAILING_ZEROES);
            FunctionParameterCountTable.Add(FUNCTION_IS_CONTAINED_IN, PARAMETER_COUNT_IS_CONTAINED_IN);
            FunctionParameterCountTable.Add(FUNCTION_IS_NUMERIC, PARAMETER_COUNT_IS_NUMERIC);
            FunctionParameterCountTable.Add(FUNCTION_IS_VALUE_ASSUMED, PARAMETER_COUNT_IS_VALUE_ASSUMED);
            FunctionParameterCountTable.Add(FUNCTION_REMOVE_ASSUMED_PREFIX, PARAMETER_COUNT_REMOVE_ASSUMED_PREFIX);
            FunctionParameterCountTable.Add(FUNCTION_GET_PICKLIST_DESCRIPTION, PARAMETER_COUNT_GET_PICKLIST_DESCRIPTION);
            FunctionParameterCountTable.Add(FUNCTION_GET_DETERMINAND, PARAMETER_COUNT_GET_DETERMINAND);
            FunctionParameterCountTable.Add(FUNCTION_GET_DETERMINAND_REVERSE, PARAMETER_COUNT_GET_DETERMINAND_REVERSE);
            FunctionParameterCountTable.Add(FUNCTION_GET_TEST_TYPE, PARAMETER_COUNT_GET_TEST_TYPE);
            FunctionParameterCountTable.Add(FUNCTION_GET_YES_NO_VALUE, PARAMETER_COUNT_GET_YES_NO_VALUE);
            FunctionParameterCountTable.Add(FUNCTION_IS_PROJECT_VALID, PARAMETER_COUNT_IS_PROJECT_VALID);
            FunctionParameterCountTable.Add(FUNCTION_GET_TIMESTAMP, PARAMETER_COUNT_GET_TIMESTAMP);
            FunctionParameterCountTable.Add(FUNCTION_GET_ISO_TIMESTAMP, PARAMETER_COUNT_GET_ISO_TIMESTAMP);
            FunctionParameterCountTable.Add(FUNCTION_CONCATENATE_FORMATTED_DATE_TIME, PARAMETER_COUNT_CONCATENATE_FORMATTED_DATE_TIME);            

            FunctionTable.Add(FUNCTION_AGS_UNIT_LOOKUP, GetUnit);
            FunctionTable.Add(FUNCTION_IS_DEFINED, IsDefined);
            FunctionTable.Add(FUNCTION_IS_UNDEFINED, IsUndefined);
            FunctionTable.Add(FUNCTION_PREVENT_CREATION, PreventCreation);
            FunctionTable.Add(FUNCTION_CAN_CREATE, CanCreate);
            FunctionTable.Add(FUNCTION_CONCATENATE_DATE_TIME, ConcatenateDateTime);
            FunctionTable.Add(FUNCTION_PICKLIST_LOOKUP, GetPickListCode);
            FunctionTable.Add(FUNCTION_GET_ENTITY_VALUE, GetEntityValue);
            FunctionTable.Add(FUNCTION_IS_LOCATION_VALID, IsLocationValid);
            FunctionTable.Add(FUNCTION_IS_LOCATION_VALID_BY_VALUE, IsLocationValidByValue);
            FunctionTable.Add(FUNCTION_TO_DEGREES_MINUTES_SECONDS, ToDegreesMinutesSeconds);
            FunctionTable.Add(FUNCTION_EXTRACT_DATE, ExtractDate);
            FunctionTable.Add(FUNCTION_EXTRACT_TIME, ExtractTime);
            FunctionTable.Add(FUNCTION_GET_UNIT, GetFieldUnit);
            FunctionTable.Add(FUNCTION_REMOVE_TRAILING_ZEROES, RemoveTrailingZeroes);
            FunctionTable.Add(FUNCTION_IS_CONTAINED_IN, IsContainedIn);
            FunctionTable.Add(FUNCTION_IS_NUMERIC, IsNumeric);
            FunctionTable.Add(FUNCTION_IS_VALUE_ASSUMED, IsValueAssumed);
            FunctionTable.Add(FUNCTION_REMOVE_ASSUMED_PREFIX, RemoveAssumedPrefix);
            FunctionTable.Add(FUNCTION_GET_PICKLIST_DESCRIPTION, GetPicklistDescription);
            FunctionTable.Add(FUNCTION_GET_DETERMINAND, GetDeterminand);
            FunctionTable.Add(FUNCTION_GET_DETERMINAND_REVERSE, GetDeterminandReverse);
            FunctionTable.Add(FUNCTION_GET_TEST_TYPE, GetTestType);
            FunctionTable.Add(FUNCTION_GET_YES_NO_VALUE, GetYesNoValue);
            FunctionTable.Add(FUNCTION_IS_PROJECT_VALID, IsProjectValid);
            FunctionTable.Add(FUNCTION_GET_TIMESTAMP, GetTimestamp);
            FunctionTable.Add(FUNCTION_GET_ISO_TIMESTAMP, GetIsoTimestamp);
            FunctionTable.Add(FUNCTION_CONCATENATE_FORMATTED_DATE_TIME, ConcatenateFormattedDateTime);
        }

        /// <summary>
        /// Looks the field up in the UNITS_STORE table of the current row's DataSet and returns the
        /// UNIT of the one matching row. Zero matches throw FieldNotFound and several throw
        /// UnexpectedQueryResult; a missing table or missing columns each throw their own
        /// FunctionProcessorException type.
        /// </summary>
        private object GetUnit(object[] parameters)
        {
            string fieldName = CheckIsType<string>(parameters[0]);
            DataSet dataSet = Row.Table.DataSet;
            Log.Debug("Obtaining units for {0}", fieldName);
            if (dataSet.Tables.Contains(TABLE_UNIT_STORE))
            {
                DataTable unitStore = dataSet.Tables[TABLE_UNIT_STORE];
                if (!unitStore.Columns.Contains(COLUMN_FIELD_NAME) || !unitStore.Columns.Contains(COLUMN_UNIT))
                {
                    Log.Error("Expected columns in UNITS_STORE do not exist.");
                    throw new FunctionProcessorException(FunctionProcessorException.Type.ExpectedColumnsMissing, "Cannot find FIELD_NAME and UNIT");
                }

                // Single quotes are doubled for the DataTable filter syntax, so the field IT'S
                // becomes the filter FIELD_NAME = 'IT''S'.
                DataRow[] unitRows = unitStore.Select(string.Format("{0} = '{1}'", COLUMN_FIELD_NAME, fieldName?.Replace("'", "''")));

                if (unitRows.Length == 0)
                {
                    throw new FunctionProcessorException(FunctionProcessorException.Type.FieldNotFound, "No unit exists for: " + fieldName);
                }
                else if (unitRows.Length == 1)
                {
                    return unitRows[0][COLUMN_UNIT];
                }

                throw new FunctionProcessorException(FunctionProcessorException.Type.UnexpectedQueryResult, "More than one unit exists for the specified field");
            }

            throw new FunctionProcessorException(FunctionProcessorException.Type.TableNotFound, "UNIT_STORE is not present.");
        }

        /// <summary>
        /// Returns true only when every named column exists and holds a value that is neither
        /// DBNull nor blank text.
        /// </summary>
        private object IsDefined(object[] parameters)
        {
            return IsDefinedCheck(Row, parameters, (@field) => Row[@field] == DBNull.Value ||
                                        string.IsNullOrWhiteSpace(Row[@field].ToString()));
        }

        /// <summary>
        /// Returns true only when every named column exists and all of them are blank. DBNull
        /// counts as blank because its text is empty.
        /// </summary>
        private object IsUndefined(object[] parameters)
        {
            return IsDefinedCheck(Row, parameters, (@field) => !string.IsNullOrWhiteSpace(Row[@field].ToString()));
        }

        /// <summary>
        /// Records the table name from parameter 0 against the current row, so a later CanCreate
        /// for the same row and name returns false. It always returns true.
        /// </summary>
        private object PreventCreation(object[] parameters)
        {
            if (Row == null) throw new FunctionProcessorException(FunctionProcessorException.Type.SourceInputRowNull, "Row is null");
            if (!_uncreatableTables.ContainsKey(Row))
            {
                _uncreatableTables[Row] = new HashSet<string>();
            }
            _uncreatableTables[Row].Add(CheckIsType<string>(parameters[0]));
            return true;
        }

        /// <summary>
        /// Returns false only if PreventCreation recorded this table name for this same DataRow
        /// object, and true for any other row or name. PreventCreation must therefore be evaluated
        /// first for the block to take effect.
        /// </summary>
        private object CanCreate(object[] parameters)
        {
            if (Row == null) throw new FunctionProcessorException(FunctionProcessorException.Type.SourceInputRowNull, "Row is null");
            return !_uncreatableTables.ContainsKey(Row) ||
                !_uncreatableTables[Row].Contains(CheckIsType<string>(parameters[0]));
        }

        /// <summary>
        /// IsDefined and IsUndefined share this body, with falsePredicate naming the condition that
        /// makes a single field fail. Any field whose column is missing makes the result false
        /// before any value is read, and a null parameter array also gives false.
        /// </summary>
        private static object IsDefinedCheck(DataRow row, object[] parameters, Predicate<string> falsePredicate)
        {
            if (row == null)
            {
                Log.Error("IsDefinedCheck() Row is null");
                throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterOutOfRange, "Row is null");
            }

            if (parameters != null)
            {
                // Null and blank arguments are dropped, and the rest are used as column names
                // through ToString.
                List<string> fields =
                    parameters.ToList().FindAll(fieldName => fieldName != null &&
                            !string.IsNullOrWhiteSpace(fieldName.ToString())).ConvertAll(fieldName => fieldName.ToString());

                DataTable table = row.Table;

                // All columns are checked before any value is read, so the predicates can index
                // the row without hitting a missing column.
                foreach (string parameter in fields)
                {
                    if (!table.Columns.Contains(parameter))
                    {
                        return false;
                    }
                }

                foreach (string parameter in fields)
                {
                    if (falsePredicate(parameter))
                    {
                        return false;
                    }
                }
                // This is also reached when no usable field names were given, so an empty or
                // all-blank argument list makes both IsDefined and IsUndefined return true.
                return true;
            }
            Log.Error("IsDefined() parameters is null");
            return false;
        }

        /// <summary>
        /// Parses the date column with any of the comma-separated patterns in parameter 2. If a
        /// time column is named, it parses that with the patterns in parameter 3 and adds its time
        /// of day. For example, 25/12/2020 with dd/MM/yyyy,yyyy-MM-dd and 14:30 with HH:mm gives
        /// 2020-12-25T14:30:00. A time that fails to parse is logged and the date is kept alone.
        /// </summary>
        private object ConcatenateFormattedDateTime(object[] parameters)
        {
            string dateColumn = CheckIsType<string>(parameters[0]);
            string timeColumn = CheckIsType<string>(parameters[1]);
            string dateFormats = CheckIsType<string>(parameters[2]);
            string timeFormats = CheckIsType<string>(parameters[3]);

            // This stays at DateTime.MinValue when the row, column or value is missing. A failed
            // parse also leaves MinValue, because TryParseExact sets its output to MinValue on
            // failure, so the result is then 0001-01-01T00:00:00.
            DateTime dateValue = DateTime.MinValue;

            if (Row != null && Row.Table.Columns.Contains(dateColumn) && Row[dateColumn] != DBNull.Value)
            {
                string[] dateFormatParameters = dateFormats.Split(FORMAT_DELIMITER);

                if (dateFormatParameters.Length > 0)
                {
                    if (DateTime.TryParseExact(Row[dateColumn].ToString().Trim(), dateFormatParameters, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateValue))
                    {
                        // An empty time column name skips the time entirely. A non-empty name is
                        // read from the row directly, so that column must exist in the row's
                        // table.
                        if (timeColumn.Length > 0)
                        {
                            string[] timeFormatParameters = timeFormats.Split(FORMAT_DELIMITER);

                            if (timeFormatParameters.Length > 0)
                            {
                                string timeString = Row[timeColumn].ToString().Trim();
                                DateTime timeValue = DateTime.MinValue;

                                if (DateTime.TryParseExact(timeString, timeFormatParameters, CultureInfo.InvariantCulture, DateTimeStyles.None, out timeValue))
                                {
                                    // Only the time of day is taken from the parsed time, so any
                                    // date part it carries is ignored.
                                    dateValue = dateValue.Add(timeValue.TimeOfDay);
                                }
                                else
                                {
                                    Log.Error("No time formats specified: {0}", dateFormats);
                                }
                            }
                            else
                            {
                                Log.Error("No time formats specified: {0}", dateFormats);
                            }
                        }
                    }
                }
                else
                {
                    Log.Error("No date formats specified: {0}", dateFormats);
                }
            }

            return GetStandardDateString(dateValue);
        }

        /// <summary>
        /// Takes the date and time patterns from the units of the two columns rather than from
        /// parameters. Each unit is lowercased, normalised and looked up in the shared format
        /// table. Results are strings in DATE_TIME_FORMAT, except that an empty date value gives
        /// DBNull; anything unresolvable gives the MinValue string.
        /// </summary>
        private object ConcatenateDateTime(object[] parameters)
        {
            string dateColumn = CheckIsType<string>(parameters[0]);
            string timeColumn = CheckIsType<string>(parameters[1]);

            if (Row != null && Row.Table.Columns.Contains(dateColumn) && Row[dateColumn] != DBNull.Value)
            {
                DateTime dateValue = DateTime.Now;
                AgsUnitSource _unitSource = new AgsUnitSource(Row.Table.DataSet);
                string[] timeUnit = null;
                // The time unit is looked up only when the time column exists and holds non-empty
                // text. A blank time therefore leaves timeFormatKey null, and the date is used
                // alone.
                if (Row.Table.Columns.Contains(timeColumn) && Row[timeColumn] != DBNull.Value && Row[timeColumn].ToString().Length > 0)
                {
                    timeUnit = _unitSource.GetUnit(null, timeColumn);
                }
                string[] dateUnit = _unitSource.GetUnit(null, dateColumn);

                string timeFormatKey = null;
                string dateFormatKey = null;

                if (timeUnit != null && timeUnit.Length > 0 && timeUnit[0] != null)
                {
                    timeFormatKey = ValueConversion.NormaliseFormat(timeUnit[0].ToLower());
                }

                if (dateUnit != null && dateUnit.Length > 0 && dateUnit[0] != null)
                {
                    dateFormatKey = ValueConversion.NormaliseFormat(dateUnit[0].ToLower());
                }

                string timeFormat = null;
                string dateFormat = null;

                // Both patterns are used only if both keys are in the table. Otherwise a known
                // date pattern is used alone, and an unknown date unit ends with the MinValue
                // string.
                if (timeFormatKey != null && dateFormatKey != null && _formatTable.ContainsKey(timeFormatKey) && _formatTable.ContainsKey(dateFormatKey))
                {
                    timeFormat = ValueConversion.NormaliseFormat(_formatTable[timeFormatKey]);
                    dateFormat = ValueConversion.NormaliseFormat(_formatTable[dateFormatKey]);
                }
                else if (dateFormatKey != null && _formatTable.ContainsKey(dateFormatKey))
                {
                    dateFormat = ValueConversion.NormaliseFormat(_formatTable[dateFormatKey]);
                }
                else
                {
                    return GetStandardDateString(DateTime.MinValue);
                }

                // This is checked after the unit lookups, and a present but empty date returns
                // DBNull rather than a date string.
                if (Row[dateColumn].ToString().Length == 0)
                {
                    return DBNull.Value;
                }
                // Parses the normalised date text with the single pattern, and a failure returns
                // the MinValue string.
                if (DateTime.TryParseExact(ValueConversion.NormaliseValue(Row[dateColumn].ToString()), dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateValue))
                {
                    // For example, a date 2021-03-04 with the time 0915, whose unit resolves to an
                    // HHmm pattern, gives 2021-03-04T09:15:00. A time that fails its pattern, or a
                    // blank time, gives 2021-03-04T00:00:00.
                    if (dateValue.Year > MINIMUM_YEAR)
                    {
                        string timeString = null;

                        if (timeFormatKey != null)
                        {
                            timeString = ValueConversion.NormaliseValue(Row[timeColumn].ToString().Trim());
                        }

                        if (string.IsNullOrWhiteSpace(timeString))
                        {
                            return GetStandardDateString(dateValue);
                        }
                        else
                        {
                            DateTime timeValue;

                            if (DateTime.TryParseExact(timeString, timeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out timeValue))
                            {
                                return GetStandardDateString(dateValue.Add(timeValue.TimeOfDay));
                            }
                            else
                            {
                                return GetStandardDateString(dateValue);
                            }
                        }
                    }
                    else
                    {
                        return GetStandardDateString(dateValue);
                    }
                }
                else
                {
                    return GetStandardDateString(DateTime.MinValue);
                }
            }

            return GetStandardDateString(DateTime.MinValue);
        }

        /// <summary>
        /// No culture is passed, so the current culture supplies the calendar and the ':' time
        /// separator.
        /// </summary>
        private static string GetStandardDateString(DateTime date)
        {
            return date.ToString(DATE_TIME_FORMAT);
        }
        /// <summary>
        /// Returns the Value of the picklist entry whose ID is parameter 0.
        /// </summary>
        private object GetPickListCode(object[] parameters)
        {
            return ServiceLocator.CPM.PickList.GetFromId(CheckIsType<Guid>(parameters[0])).Value;
        }
        /// <summary>
        /// Finds the row whose OBJECT_ID equals parameter 0 in the table named by parameter 1,
        /// within the current row's DataSet, and returns its column named by parameter 2. It
        /// returns null when Row is null, the table is absent or no row matches; with several
        /// matches, the first row returned by Select is used.
        /// </summary>
        public object GetEntityValue(object[] parameters)
        {
            Guid objectId = CheckIsType<Guid>(parameters[0]);
            string entityName = CheckIsType<string>(parameters[1]);
            string propertyName = CheckIsType<string>(parameters[2]);

            object entityValue = null;

            if ((Row != null) && Row.Table.DataSet.Tables.Contains(entityName))
            {
                DataRow[] rows = Row.Table.DataSet.Tables[entityName].Select(string.Format("{0} = '{1}'", "OBJECT_ID", objectId.ToString()));

                if (rows.Length > 0)
                {
                    entityValue = rows[0][propertyName];
                }
            }

            return entityValue;
        }

        /// <summary>
        /// Reads the location ID from the row column named by parameter 0. Only a string value can
        /// pass, so DBNull or a missing column gives false. For example, with ValidLocations
        /// holding bh01, the value BH01 is lowercased and accepted.
        /// </summary>
        public object IsLocationValid(object[] parameters)
        {
            if (ForceAllLocations)
            {
                return true;
            }

            if (ValidLocations.Count > 0)
            {
                string locationFieldName = CheckIsType<string>(parameters[0]);

                if (IsColumnPresent(Row, locationFieldName))
                {
                    object locationID = Row[locationFieldName];
                    return (locationID is string) && ValidLocations.Contains(locationID.ToString().ToLower());
                }
            }

            return false;
        }

        /// <summary>
        /// Applies the same test as IsLocationValid, but to the ID passed directly as parameter 0
        /// instead of a column name.
        /// </summary>
        public object IsLocationValidByValue(object[] parameters)
        {
            if (ForceAllLocations)
            {
                return true;
            }

            if (ValidLocations.Count > 0)
            {
                string locationId = CheckIsType<string>(parameters[0]);
                return (locationId != null) && ValidLocations.Contains(locationId.ToString().ToLower());
            }

            return false;
        }

        /// <summary>
        /// Caches Columns.Contains per table and column name, so repeated calls for rows of one
        /// table check the column collection only once.
        /// </summary>
        private bool IsColumnPresent(DataRow row, string columnName)
        {
            if (!_tableColumnExistsTable.ContainsKey(row.Table))
            {
                _tableColumnExistsTable[row.Table] = new Dictionary<string, bool>();
            }

            if (!_tableColumnExistsTable[row.Table].ContainsKey(columnName))
            {
                _tableColumnExistsTable[row.Table][columnName] = row.Table.Columns.Contains(columnName);
            }

            return _tableColumnExistsTable[row.Table][columnName];
        }

        /// <summary>
        /// Converts decimal degrees to D:MM:S text by first rounding to whole seconds. For example,
        /// 51.5125 gives 185445 seconds, which is 51 degrees with 1845 left over, so 30 minutes and
        /// 45 seconds: 51:30:45. Minutes are padded to two digits but seconds only when 1 to 9, so
        /// 51.5 gives 51:30:0. DBNull gives an empty string.
        /// </summary>
        public static object ToDegreesMinutesSeconds(object[] parameters)
        {
            if (DBNull.Value.Equals(parameters[0]))
            {
                return string.Empty;
            }

            // Math.Round here uses its default midpoint-to-even rounding on the seconds value.
            int degreesMinutesSeconds = (int)Math.Round(CheckIsType<double>(parameters[0]) * 3600);
            int degrees = degreesMinutesSeconds / 3600;
            // Integer division truncates toward zero, so -0.5 degrees gives 0 degrees. The sign is
            // added by hand in that case, yielding -0:30:0, while -51.5 already carries it as -51.
            string degreesText = (degreesMinutesSeconds < 0 && degrees == 0 ? "-" : string.Empty) + degrees;
            // Minutes and seconds are taken from the absolute remainder, so only the degrees part
            // carries a sign.
            degreesMinutesSeconds = Math.Abs(degreesMinutesSeconds % 3600);
            int mintues = degreesMinutesSeconds / 60;
            degreesMinutesSeconds = degreesMinutesSeconds % 60;

            return string.Format(DEGREES_MINUTES_SECONDS_FORMAT, degreesText, (mintues < 10 ? "0" : string.Empty) +
                                    mintues, (degreesMinutesSeconds < 10 && degreesMinutesSeconds > 0 ? "0" : string.Empty) + degreesMinutesSeconds);
        }

        private object ExtractDate(object[] parameters)
        {
            return ExtractDateTimeElement(parameters, OptionKey.DateFormat);
        }

        private object ExtractTime(object[] parameters)
        {
            return ExtractDateTimeElement(parameters, OptionKey.TimeFormat);
        }

        /// <summary>
        /// Formats a DateTime in parameter 0 with the date or time format option selected by
        /// option. The option is fetched once per processor and then cached. Any other input, such
        /// as DBNull or a string, gives an empty string.
        /// </summary>
        private object ExtractDateTimeElement(object[] parameters, OptionKey option)
        {
            if (parameters != null && parameters.Count() > 0 && parameters[0] is DateTime)
            {
                if (!_optionDateTimeTable.ContainsKey(option))
                {
                    _optionDateTimeTable[option] = ServiceLocator.CPM.Option.GetOption(option);
                }
                return ((DateTime)parameters[0]).ToString(_optionDateTimeTable[option]);
            }

            return string.Empty;
        }
        /// <summary>
        /// Returns the Value of the unit picklist entry linked to the named entity's property. It
        /// returns an empty string when the entity, property, unit link or picklist entry is
        /// missing.
        /// </summary>
        private static object GetFieldUnit(object[] parameters)
        {
            string entityName = CheckIsType<string>(parameters[0]);
            string propertyName = CheckIsType<string>(parameters[1]);

            EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(entityName);
            if (entity != null)
            {
                PropertyDefinition property = ServiceLocator.CPM.Model.GetProperty(entity, propertyName);
                if (property != null)
                {
                    if (property.uui_unitDefinition.HasValue)
                    {
                        var pickListForUnit = ServiceLocator.CPM.PickList.GetFromId(property.uui_unitDefinition);
                        if (pickListForUnit != null)
                        {
                            return pickListForUnit.Value;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Strips trailing decimal zeros from numeric text: 12.500 becomes 12.5 and 3.0 becomes 3,
        /// while 100 stays 100 because only fractional zeros go. Parsing and output use the current
        /// culture. Null, DBNull and non-numeric input are returned unchanged.
        /// </summary>
        public object RemoveTrailingZeroes(object[] parameters)
        {
            if ((parameters[0] == null) || (parameters[0] == DBNull.Value))
            {
                return parameters[0];
            }

            decimal d;

            if (decimal.TryParse(parameters[0].ToString(), out d))
            {
                d /= ONE_POINT_ZERO;
                return d.ToString();
            }
            else
            {
                return parameters[0];
            }
        }

        /// <summary>
        /// Returns true when the uppercased first argument equals any later argument exactly. The
        /// comparison is case-sensitive, so list values must be uppercase: (abc, ABC, DEF) is true,
        /// but (ABC, abc) is false. Fewer than two arguments, or any null, blank or non-string
        /// argument, gives false.
        /// </summary>
        public object IsContainedIn(object[] parameters)
        {
            if (parameters.Length > 1)
            {
                if (parameters.All(parameter => parameter != null &&
                        parameter is string && !string.IsNullOrWhiteSpace(parameter.ToString())))
                {
                    string mainParameter = parameters[0].ToString().ToUpper();

                    for (int i = 1; i < parameters.Length; i++)
                    {
                        if (object.Equals(mainParameter, parameters[i])) return true;
                    }

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true for a boxed double, or for text that decimal.TryParse accepts under the
        /// current culture. Other types, such as a boxed int or decimal, give false, as does a call
        /// with other than one argument.
        /// </summary>
        public object IsNumeric(object[] parameters)
        {
            if (parameters.Length == 1 && parameters[0] != null)
            {
                if (parameters[0] is double)
                {
                    return true;
                }
                else if (parameters[0] is string)
                {
                    decimal d;
                    return decimal.TryParse(parameters[0].ToString(), out d);
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Returns true when the text holds exactly one '#', wherever it appears: #12 and 12# are
        /// true, while ##12 and 12 are false.
        /// </summary>
        public object IsValueAssumed(object[] parameters)
        {
            if (parameters[0] != null)
            {
                if (parameters[0].ToString().ToCharArray().Count(c => c == ASSUMED_VALUE_PREFIX) == 1)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes every character other than digits, '.' and ','. For example, #12.5 becomes 12.5,
        /// but a minus sign is dropped too, so #-3 becomes 3. DBNull becomes an empty string, and
        /// null returns null.
        /// </summary>
        public object RemoveAssumedPrefix(object[] parameters)
        {
            if (parameters[0] != null)
            {
                return Regex.Replace(parameters[0].ToString(), @"[^\d.,]", "");
            }

            return null;
        }

        /// <summary>
        /// Returns the description of the picklist entry whose value matches parameter 2, ignoring
        /// case, among the picklists of the given entity property. Found descriptions are cached
        /// under the code exactly as passed, so ab and AB are cached separately. A code that
        /// matches nothing is not cached, so it rescans the cached picklists on every call and
        /// returns an empty string.
        /// </summary>
        public object GetPicklistDescription(object[] parameters)
        {
            string entity = CheckIsType<string>(parameters[0]);
            string property = CheckIsType<string>(parameters[1]);
            string code = parameters[2].ToString();

            // Return cached value if it exists
            if (_picklistDescriptionTable != null && _picklistDescriptionTable.ContainsKey(entity) && _picklistDescriptionTable[entity].ContainsKey(property) && _picklistDescriptionTable[entity][property].ContainsKey(code))
            {
                return _picklistDescriptionTable[entity][property][code];
            }

            // Initialise if necessary
            if (_picklistsForPropertyTable == null)
            {
                _picklistsForPropertyTable = new Dictionary<string, Dictionary<string, PickList[]>>();
                _picklistDescriptionTable = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            }

            // Add entities if they don't exist
            if (!_picklistsForPropertyTable.ContainsKey(entity))
            {
                _picklistsForPropertyTable[entity] = new Dictionary<string, PickList[]>();
                _picklistDescriptionTable[entity] = new Dictionary<string, Dictionary<string, string>>();
            }

            PickList[] propertyPickLists = null;

            // Use cached picklists if they exist
            if (_picklistsForPropertyTable[entity].ContainsKey(property))
            {
                propertyPickLists = _picklistsForPropertyTable[entity][property];
            }
            else
            {
                EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(entity);
                PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(entityDefinition, property);
                propertyPickLists = ServiceLocator.CPM.PickList.GetPickListsForProperty(propertyDefinition);
                _picklistsForPropertyTable[entity][property] = propertyPickLists;
            }

            foreach (var propertyPickList in propertyPickLists)
            {
                if (string.Equals(code.ToLower(), propertyPickList.Value.ToLower()))
                {
                    // Check that the property table exists
                    if (!_picklistDescriptionTable[entity].ContainsKey(property))
                    {
                        _picklistDescriptionTable[entity][property] = new Dictionary<string, string>();
                    }
                    // Cache description
                    _picklistDescriptionTable[entity][property][code] = (propertyPickList.Description ?? string.Empty);
                    return _picklistDescriptionTable[entity][property][code];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps a type and test type to a determinand through columns 0 and 1 of
        /// DETERMINAND_MAPPING, returning column 3. For example, so4 and solid_wat are uppercased,
        /// miss the first two SO4 rows and hit the third, giving WS. SO4 with an unlisted test type
        /// gives an empty string.
        /// </summary>
        public object GetDeterminand(object[] parameters)
        {
            string result;

            if (TryGetValueForMatchingMapping(parameters, THREE_POINT_ONE_TYPE, 
                    THREE_POINT_ONE_TEST_TYPE, HBSI_DETERMINAND, out result))
            {
                return result;
            }

            return string.Empty;
        }

        /// <summary>
        /// This reverse lookup matches the determinand against column 3 and the test type against
        /// column 2, returning column 0. For example, PH with any test type gives PHS, and TDS with
        /// a test type other than SOLID_TOT falls past the SO4 row to the wildcard DISS row.
        /// </summary>
        public object GetDeterminandReverse(object[] parameters)
        {
            string result;

            if (TryGetValueForMatchingMapping(parameters, HBSI_DETERMINAND, 
                    HBSI_TEST_TYPE, THREE_POINT_ONE_TYPE, out result))
            {
                return result;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns column 2 of the matched row, so SO4 with SOLID_WAT gives SOLID_21WAT.
        /// </summary>
        public object GetTestType(object[] parameters)
        {
            string result;

            if (TryGetValueForMatchingMapping(parameters, THREE_POINT_ONE_TYPE,
                    THREE_POINT_ONE_TEST_TYPE, HBSI_TEST_TYPE, out result))
            {
                // A wildcard test-type column returns parameter 1 unchanged rather than
                // uppercased. PHS with abc gives abc, and a DBNull test type comes back as DBNull.
                if (string.Equals(result, COPY_TEST_TYPE))
                {
                    return parameters[1];
                }

                return result;
            }

            return string.Empty;
        }

        /// <summary>
        /// Uppercases both inputs with the current culture and finds the first matching row. A null
        /// type or test type fails at once. A DBNull test type becomes null, so it matches only
        /// rows whose test-type column is a wildcard.
        /// </summary>
        private static bool TryGetValueForMatchingMapping(object[] parameters, int indexType,
                                int indexTestType, int indexResult, out string result)
        {
            result = null;

            if (parameters[0] == null || parameters[1] == null)
            {
                return false;
            }

            string type = parameters[0].ToString().ToUpper();
            string testType = parameters[1] != DBNull.Value ? parameters[1].ToString().ToUpper() : null;

            string[] matchingMapping = LocateMatchingMapping(indexType, indexTestType, type, testType);

            if (matchingMapping != null)
            {
                result = matchingMapping[indexResult];
                return true;
            }

            return false;
        }

        /// <summary>
        /// Scans rows in table order with exact ordinal comparison. It stops at the first row whose
        /// type column equals type and whose test-type column equals testType or is null.
        /// </summary>
        private static string[] LocateMatchingMapping(int indexType, int indexTestType,
                                    string type, string testType)
        {
            string[] result = null;

            foreach (string[] determinandMapping in DETERMINAND_MAPPING)
            {
                if (string.Equals(type, determinandMapping[indexType]))
                {
                    if (string.Equals(testType, determinandMapping[indexTestType]) || determinandMapping[indexTestType] == null)
                    {
                        result = determinandMapping;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the first argument's text to Y or N: True and False in any letter case, including a
        /// boxed bool, give Y and N. Null, blank and any other text give an empty string.
        /// </summary>
        public object GetYesNoValue(object[] parameters)
        {
            object dataObject = parameters.First();

            string dataString;
            if (dataObject == null || string.IsNullOrWhiteSpace(dataString = dataObject.ToString()))
            {
                return string.Empty;
            }
            if (string.Equals(dataString, Boolean.TrueString, StringComparison.CurrentCultureIgnoreCase))
            {
                return "Y";
            }
            if (string.Equals(dataString, Boolean.FalseString, StringComparison.CurrentCultureIgnoreCase))
            {
                return "N";
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the project ID from the row column named by parameter 0. It accepts the ID if it
        /// equals the current project's ProjectID or ExternalId, or is in ValidProjects. A missing
        /// column or a non-string value gives false.
        /// </summary>
        public object IsProjectValid(object[] parameters)
        {
            var projectIdFieldName = CheckIsType<string>(parameters.First());
            if (IsColumnPresent(Row, projectIdFieldName))
            {
                var projectId = Row[projectIdFieldName] as string;
                if (projectId != null)
                {
                    string currentInternalProjectId = null;
                    string currentExternalProjectId = null;
                    // Without a current project both IDs stay null, so only ValidProjects can
                    // accept the row.
                    if (ServiceLocator.Manager.Project.HasCurrentProject)
                    {
                        currentInternalProjectId = (string)ServiceLocator.Manager.Project.CurrentProject["ProjectID"];
                        currentExternalProjectId = ServiceLocator.Manager.Project.CurrentProject["ExternalId"] as string;
                    }

                    return projectId.Equals(currentInternalProjectId) || projectId.Equals(currentExternalProjectId) || ValidProjects.Contains(projectId);
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a time to the base DateTime in parameter 0. A DateTime in parameter 1 contributes
        /// only its hour, minute and second. Any other value is treated as text and parsed with the
        /// TimeSpan format in parameter 2.
        /// </summary>
        public object GetTimestamp(object[] parameters)
        {
            DateTime baseDateTime = CheckIsType<DateTime>(parameters[0]);
            object timestampObject = parameters[1];

            if (timestampObject is DateTime)
            {
                DateTime timestamp = (DateTime)timestampObject;

                DateTime dtResult = baseDateTime.AddHours(timestamp.Hour);
                dtResult = dtResult.AddMinutes(timestamp.Minute);
                dtResult = dtResult.AddSeconds(timestamp.Second);

                return dtResult;
            }
            
            string timestampString = CheckIsType<object>(parameters[1]).ToString();
            string timestampFormat = CheckIsType<string>(parameters[2]);

            // Left-pads with zeros to the format's length so that short numbers fit fixed-width
            // formats. For example, 93000 with hhmmss becomes 093000, which parses as 9:30:00.
            while (timestampString.Length < timestampFormat.Length)
            {
                timestampString = "0" + timestampString;
            }

            TimeSpan ts;

            // A parse failure leaves the base time unchanged rather than raising an error. The
            // null provider means the current culture is used.
            if (TimeSpan.TryParseExact(timestampString, timestampFormat, null, out ts))
            {
                baseDateTime = baseDateTime.Add(ts);
            }

            return baseDateTime;
        }

        /// <summary>
        /// Applies GetTimestamp and formats the resulting DateTime in DATE_TIME_FORMAT, for example
        /// 2020-12-25T09:30:00.
        /// </summary>
        public object GetIsoTimestamp(object[] parameters)
        {
            var timestamp = GetTimestamp(parameters);
            return GetIsoFormattedTimestamp(new[] { timestamp });
        }

        /// <summary>
        /// Returns an empty string unless given exactly one DateTime.
        /// </summary>
        private object GetIsoFormattedTimestamp(object[] parameters)
        {
            if (parameters.Length == 1 && parameters[0] is DateTime)
            {
                return ((DateTime)parameters[0]).ToString(DATE_TIME_FORMAT);
            }
            return string.Empty;
        }

        /// <summary>
        /// Clears the shared format table so that the next constructor rebuilds it. Instances
        /// created before the reset read the same now-null field in ConcatenateDateTime. A new
        /// processor must therefore be constructed after this call before any dates are joined.
        /// </summary>
        public static void ResetUnitTable()
        {
            _formatTable = null;
        }
    }
}
