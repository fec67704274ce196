/*
 * Implements a spreadsheet-style function library for expressions: text slicing and searching,
 * formatting, numeric conversion, boolean logic and null or blank handling. The parameterless
 * constructor registers handlers with the base class under lowercase names, together with their
 * expected argument counts. A null count is used where a handler accepts varying numbers of
 * arguments. Handlers receive the evaluated arguments as an object array and return a boxed
 * result. Validation failures raise FunctionProcessorException, and whether those are logged as
 * errors depends on the static _logExceptions flag.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions
{
    public class ExcelFunctionProcessor : AbstractFunctionProcessor
    {
        #region Functions
        private const string FUNCTION_CONCATENATE = "concatenate";
        private const string FUNCTION_TRIM = "trim";
        private const string FUNCTION_TEXT = "text";
        private const string FUNCTION_VALUE = "value";
        private const string FUNCTION_MID = "mid";
        private const string FUNCTION_LEFT = "left";
        private const string FUNCTION_RIGHT = "right";
        private const string FUNCTION_FIND = "find";
        private const string FUNCTION_SEARCH = "search";
        private const string FUNCTION_REPLACE = "replace";
        private const string FUNCTION_SUBSTITUTE = "substitute";
        private const string FUNCTION_CHR = "chr";
        private const string FUNCTION_NOT = "not";
        private const string FUNCTION_ABS = "abs";
        private const string FUNCTION_AND = "and";
        private const string FUNCTION_OR = "or";
        private const string FUNCTION_EXACT = "exact";
        private const string FUNCTION_FIXED = "fixed";
        private const string FUNCTION_LEN = "len";
        private const string FUNCTION_ISNUMBER = "isnumber";
        private const string FUNCTION_ISNULL = "isnull";
        private const string FUNCTION_NUMBER_OR_DEFAULT = "numberordefault";
        private const string FUNCTION_NOW = "now";
        private const string FUNCTION_TODAY = "today";
        private const string FUNCTION_IS_BLANK = "isblank";
        private const string FUNCTION_CONCATENATE_WITH = "concatenatewith";
        #endregion

        #region Parameter Counts
        /// <summary>
        /// Null for the functions whose handlers branch on how many arguments arrive; the const
        /// counts are fixed.
        /// </summary>
        private static readonly int? PARAMETER_COUNT_CONCATENATE = null; // multiple
        private static readonly int? PARAMETER_COUNT_TRIM = null; // 1 or 2
        private static readonly int? PARAMETER_COUNT_TEXT = null; // 1 or 2
        private const int PARAMETER_COUNT_VALUE = 1;
        private const int PARAMETER_COUNT_MID = 3;
        private const int PARAMETER_COUNT_LEFT = 2;
        private const int PARAMETER_COUNT_RIGHT = 2;
        private const int PARAMETER_COUNT_FIND = 3;
        private const int PARAMETER_COUNT_SEARCH = 3;
        private const int PARAMETER_COUNT_REPLACE = 3;
        private const int PARAMETER_COUNT_SUBSTITUTE = 3;
        private const int PARAMETER_COUNT_CHR = 1;
        private const int PARAMETER_COUNT_NOT = 1;
        private const int PARAMETER_COUNT_ABS = 1;
        private const int PARAMETER_COUNT_AND = 2;
        private const int PARAMETER_COUNT_OR = 2;
        private const int PARAMETER_COUNT_EXACT = 2;
        private const int PARAMETER_COUNT_FIXED = 3;
        private const int PARAMETER_COUNT_LEN = 1;
        private const int PARAMETER_COUNT_ISNUMBER = 1;
        private static readonly int? PARAMETER_COUNT_ISNULL = null;
        private const int PARAMETER_COUNT_NUMBERORDEFAULT = 2;
        private static readonly int? PARAMETER_COUNT_NOW = 0;
        private static readonly int? PARAMETER_COUNT_TODAY = 0;
        private const int PARAMETER_COUNT_IS_BLANK = 1;
        private static readonly int? PARAMETER_COUNT_CONCATENATE_WITH = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Chains to the parameterless constructor so registration runs first, then overwrites the
        /// static _logExceptions flag, which affects every instance in the process, not only this
        /// one.
        /// </summary>
        public ExcelFunctionProcessor(bool logExceptions) : this()
        {
            _logExceptions = logExceptions;
        }

        public ExcelFunctionProcessor()
        {
            FunctionParameterCountTable.Add(FUNCTION_CONCATENATE, PARAMETER_COUNT_CONCATENATE);
            FunctionParameterCountTable.Add(FUNCTION_TRIM, PARAMETER_COUNT_TRIM);
            FunctionParameterCountTable.Add(FUNCTION_TEXT, PARAMETER_COUNT_TEXT);
            FunctionParameterCountTable.Add(FUNCTION_VALUE, PARAMETER_COUNT_VALUE);
            FunctionParameterCountTable.Add(FUNCTION_MID, PARAMETER_COUNT_MID);
            FunctionParameterCountTable.Add(FUNCTION_LEFT, PARAMETER_COUNT_LEFT);
            FunctionParameterCountTable.Add(FUNCTION_RIGHT, PARAMETER_COUNT_RIGHT);
            FunctionParameterCountTable.Add(FUNCTION_FIND, PARAMETER_COUNT_FIND);
            FunctionParameterCountTable.Add(FUNCTION_SEARCH, PARAMETER_COUNT_SEARCH);
            FunctionParameterCountTable.Add(FUNCTION_REPLACE, PARAMETER_COUNT_REPLACE);
            FunctionParameterCountTable.Add(FUNCTION_SUBSTITUTE, PARAMETER_COUNT_SUBSTITUTE);
            FunctionParameterCountTable.Add(FUNCTION_CHR, PARAMETER_COUNT_CHR);
            FunctionParameterCountTable.Add(FUNCTION_NOT, PARAMETER_COUNT_NOT);
            FunctionParameterCountTable.Add(FUNCTION_ABS, PARAMETER_COUNT_ABS);
            FunctionParameterCountTable.Add(FUNCTION_EXACT, PARAMETER_COUNT_EXACT);
            FunctionParameterCountTable.Add(FUNCTION_FIXED, PARAMETER_COUNT_FIXED);
            FunctionParameterCountTable.Add(FUNCTION_LEN, PARAMETER_COUNT_LEN);
            FunctionParameterCountTable.Add(FUNCTION_ISNUMBER, PARAMETER_COUNT_ISNUMBER);
            FunctionParameterCountTable.Add(FUNCTION_ISNULL, PARAMETER_COUNT_ISNULL);
            FunctionParameterCountTable.Add(FUNCTION_NUMBER_OR_DEFAULT, PARAMETER_COUNT_NUMBERORDEFAULT);
            FunctionParameterCountTable.Add(FUNCTION_NOW, PARAMETER_COUNT_NOW);
            FunctionParameterCountTable.Add(FUNCTION_TODAY, PARAMETER_COUNT_TODAY);
            FunctionParameterCountTable.Add(FUNCTION_IS_BLANK, PARAMETER_COUNT_IS_BLANK);
            FunctionParameterCountTable.Add(FUNCTION_CONCATENATE_WITH, PARAMETER_COUNT_CONCATENATE_WITH);

            FunctionTable.Add(FUNCTION_CONCATENATE, Concatenate);
            FunctionTable.Add(FUNCTION_TRIM, Trim);
            FunctionTable.Add(FUNCTION_TEXT, Text);
            FunctionTable.Add(FUNCTION_VALUE, Value);
            FunctionTable.Add(FUNCTION_MID, Mid);
            FunctionTable.Add(FUNCTION_LEFT, Left);
            FunctionTable.Add(FUNCTION_RIGHT, Right);
            FunctionTable.Add(FUNCTION_FIND, Find);
            FunctionTable.Add(FUNCTION_SEARCH, Search);
            FunctionTable.Add(FUNCTION_REPLACE, Replace);
            FunctionTable.Add(FUNCTION_SUBSTITUTE, Substitute);
            FunctionTable.Add(FUNCTION_CHR, Chr);
            FunctionTable.Add(FUNCTION_NOT, Not);
            FunctionTable.Add(FUNCTION_ABS, Abs);
            FunctionTable.Add(FUNCTION_EXACT, Exact);
            FunctionTable.Add(FUNCTION_FIXED, Fixed);
            FunctionTable.Add(FUNCTION_LEN, Len);
            FunctionTable.Add(FUNCTION_ISNUMBER, IsNumber);
            FunctionTable.Add(FUNCTION_ISNULL, IsNull);
            FunctionTable.Add(FUNCTION_NUMBER_OR_DEFAULT, NumberOrDefault);
            FunctionTable.Add(FUNCTION_NOW, Now);
            FunctionTable.Add(FUNCTION_TODAY, Now);
            FunctionTable.Add(FUNCTION_IS_BLANK, IsBlank);
            FunctionTable.Add(FUNCTION_CONCATENATE_WITH, ConcatenateWith);
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Static, so all instances share it; while it is true, exceptions raised by these
        /// functions are logged at error level.
        /// </summary>
        private static bool _logExceptions = true;

        private static readonly string[] AVAILABLE_FUNCTIONS =
            new string[] { FUNCTION_CONCATENATE, FUNCTION_TRIM, FUNCTION_TEXT, FUNCTION_VALUE, FUNCTION_MID, FUNCTION_LEFT,
            FUNCTION_RIGHT, FUNCTION_FIND, FUNCTION_SEARCH, FUNCTION_REPLACE, FUNCTION_SUBSTITUTE, FUNCTION_CHR,
            FUNCTION_NOT, FUNCTION_ABS, FUNCTION_AND, FUNCTION_OR, FUNCTION_EXACT, FUNCTION_FIXED, FUNCTION_LEN,
            FUNCTION_ISNUMBER, FUNCTION_ISNULL, FUNCTION_NUMBER_OR_DEFAULT, FUNCTION_NOW, FUNCTION_TODAY, FUNCTION_IS_BLANK};
        #endregion

        #region Static Functions
        /// <summary>
        /// Flattens its arguments into one string, skipping nulls and recursing into nested object
        /// sequences, so an array argument contributes its elements instead of its type name.
        /// Strings are IEnumerable&lt;char&gt; rather than IEnumerable&lt;object&gt;, so they are
        /// appended directly. Example: ("a", new object[] { 1, null, "b" }) yields a1b.
        /// </summary>
        static private object Concatenate(object[] parameters)
        {
            StringBuilder builder = new StringBuilder();

            foreach (object param in parameters)
            {
                if (param != null)
                {
                    // we only want to go deeper if it's an array
                    // but don't want to do a .ToString() on it as that just gives us the typename.
                    if (param is IEnumerable<object>)
                    {
                        object[] objects = param as object[];
                        if (objects != null)
                            builder.Append(Concatenate(objects));
                        else
                            builder.Append(Concatenate((param as IEnumerable<object>).ToArray()));
                    }
                    else // if it's a multiple parameter then it'll unravel itself automatically
                    {
                        if (param is decimal)
                        {
                            // Ignore trailing zeroes when a decimal is converted to string type
                            Decimal value = decimal.Parse(param.ToString());
                            // G29 drops trailing zeros, so 100.5000m is appended as 100.5.
                            builder.Append(value.ToString("G29"));
                        }
                        else
                            builder.Append(param.ToString());
                    }
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// A second argument gives the set of characters to strip from both ends, so
        /// Trim("--a-b--", "-") returns a-b; with one argument only white space is removed.
        /// </summary>
        static private object Trim(object[] parameters)
        {
            if (parameters[0] == null) throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterNull, "Trim: Parameter cannot be null.", _logExceptions);

            if (parameters.Length == 2)
            {
                char[] chars = parameters[1].ToString().ToCharArray();
                return parameters[0].ToString().Trim(chars);
            }
            else
                return parameters[0].ToString().Trim();
        }

        /// <summary>
        /// One argument is converted to text; with two, the second is applied as a .NET format
        /// string to the first; three or more throw ParameterCount. Nulls are blanked in the passed
        /// array itself, so the caller sees that change.
        /// </summary>
        static private object Text(object[] parameters)
        {
            // If we have any null strings - blank them.
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i] == null) parameters[i] = string.Empty;
            }

            string result;

            if (parameters.Length == 1) // if there are 2 parameters then it's 'text' and 'format'
            {
                // Currently decimals will be logged as 100.0000000000000 if no formatting flag specified
                // Need another solution than this hardcoded one but this is quickest way
                // to resolve Mud dump issue until the decision is made to include other dumping functionality
                if (parameters[0] is decimal)
                {
                    // Ignore trailing zeroes when a decimal is converted to string type
                    Decimal value = decimal.Parse(parameters[0].ToString());
                    // Example: 100.0000000000000m becomes 100.
                    result = value.ToString("G29");
                }
                else
                {
                    result = parameters[0].ToString();
                }
            }
            else if (parameters.Length == 2)
            {
                // as in: Text(123.456, "C") -> $123.46
                result = string.Format(string.Format("{{0:{0}}}", parameters[1]), parameters[0]);
            }
            else
                throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterCount, "Text: Too many parameters", _logExceptions);

            return result;
        }

        /// <summary>
        /// Parses the argument's text as a double. Text that fails to parse, such as abc, yields
        /// 0.0 instead of an error; only null throws.
        /// </summary>
        static private object Value(object[] parameters)
        {
            if (parameters[0] == null) throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterNull, "Value: Parameter cannot be null.", _logExceptions);

            double value = 0.0;
            double.TryParse(parameters[0].ToString(), out value);

            return value;
        }

        /// <summary>
        /// Uses zero-based positions. Start and length are each clamped to 0..text length, then the
        /// length is cut to what remains after start. Example: Mid("abcdef", 2, 10) clamps the
        /// length to 6, cuts it to 4 and returns cdef; a start past the end returns an empty
        /// string.
        /// </summary>
        static private object Mid(object[] parameters)
        {
            string text = CheckIsType<string>(parameters[0]);
            int start = CheckIsType<int>(parameters[1]);
            int chars = CheckIsType<int>(parameters[2]);

            start = GetPosition(text, start);
            chars = GetPosition(text, chars);

            int remainingChars = text.Length - start;
            chars = Math.Min(chars, remainingChars);

            return text.Substring(start, chars);
        }

        /// <summary>
        /// The count is clamped to 0..length, so Left("abc", 5) returns abc and a negative count
        /// returns an empty string.
        /// </summary>
        static private object Left(object[] parameters)
        {
            string text = CheckIsType<string>(parameters[0]);
            int chars = CheckIsType<int>(parameters[1]);

            return text.Substring(0, GetPosition(text, chars));
        }

        /// <summary>
        /// Clamps a position into 0..text.Length so that Substring never receives an out-of-range
        /// index.
        /// </summary>
        static private int GetPosition(string text, int position)
        {
            return Math.Min(text.Length, Math.Max(position, 0));
        }

        /// <summary>
        /// Takes the last chars characters after clamping; Right("abcdef", 2) computes Substring(4)
        /// and returns ef.
        /// </summary>
        static private object Right(object[] parameters)
        {
            string text = CheckIsType<string>(parameters[0]);
            int chars = CheckIsType<int>(parameters[1]);

            return text.Substring(text.Length - GetPosition(text, chars));
        }

        /// <summary>
        /// Returns the zero-based index of find inside within, searching from start, or -1 when it
        /// is absent. string.IndexOf with a string argument compares case-sensitively using the
        /// current culture.
        /// </summary>
        static private object Find(object[] parameters)
        {
            string find = CheckIsType<string>(parameters[0]);
            string within = CheckIsType<string>(parameters[1]);
            int start = CheckIsType<int>(parameters[2]);

            if (start < 0) throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterOutOfRange, "Find() Index cannot be less than 0", _logExceptions);
            if (start >= within.Length) return within;

            return within.IndexOf(find, start);
        }

        /// <summary>
        /// Because it delegates to Find, search is case-sensitive as well.
        /// </summary>
        static private object Search(object[] parameters)
        {
            // Same thing for us
            return Find(parameters);
        }

        /// <summary>
        /// Replaces every occurrence of find rather than a positional range; an empty find string
        /// makes string.Replace throw ArgumentException.
        /// </summary>
        static private object Replace(object[] parameters)
        {
            string text = CheckIsType<string>(parameters[0]);
            string find = CheckIsType<string>(parameters[1]);
            string replace = CheckIsType<string>(parameters[2]);

            return text.Replace(find, replace);
        }

        static private object Substitute(object[] parameters)
        {
            // Same thing as far as we're concerned.
            return Replace(parameters);
        }

        /// <summary>
        /// Casts the integer to a UTF-16 char, so 65 yields A.
        /// </summary>
        static private object Chr(object[] parameters)
        {
            return new string((char)CheckIsType<int>(parameters[0]), 1);
        }

        /// <summary>
        /// Not("true") returns false and Not("False") returns true. Text that is not a boolean,
        /// such as yes, returns false because a failed TryParse leaves value false.
        /// </summary>
        static private object Not(object[] parameters)
        {
            if (parameters[0] == null) throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterNull, "Not: Parameter cannot be null.", _logExceptions);

            bool value = false;
            if (bool.TryParse(parameters[0].ToString(), out value)) value = !value;

            return value;
        }

        /// <summary>
        /// Null becomes an empty string, which fails to parse and so throws
        /// ParameterTypeIncompatible like any other non-numeric input.
        /// </summary>
        static private object Abs(object[] parameters)
        {
            string input = parameters[0] == null ? string.Empty : parameters[0].ToString();

            double value = 0.0;
            if (!double.TryParse(input, out value)) throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterTypeIncompatible, "Abs() Parameter is not numeric", _logExceptions);

            return Math.Abs(value);
        }

        /// <summary>
        /// Both arguments are parsed as boolean text. A failed first parse gives false; if only the
        /// second fails, the first argument's parsed value is returned unchanged. Or below follows
        /// the same pattern.
        /// </summary>
        static private object And(object[] parameters)
        {
            bool result = false;
            bool secondValue = false;

            if (bool.TryParse(parameters[0].ToString(), out result) && bool.TryParse(parameters[1].ToString(), out secondValue)) result = result && secondValue;

            return result;
        }

        static private object Or(object[] parameters)
        {
            bool result = false;
            bool secondValue = false;

            if (bool.TryParse(parameters[0].ToString(), out result) && bool.TryParse(parameters[1].ToString(), out secondValue)) result = result || secondValue;

            return result;
        }

        /// <summary>
        /// Compares the two strings ordinally and case-sensitively.
        /// </summary>
        static private object Exact(object[] parameters)
        {
            string text1 = CheckIsType<string>(parameters[0]);
            string text2 = CheckIsType<string>(parameters[1]);

            return text1.Equals(text2);
        }

        /// <summary>
        /// Rounds to 0..15 decimals with Math.Round, which rounds midpoints to even, so 2.5 at 0
        /// places becomes 2. With showCommas the pattern groups thousands and keeps only
        /// significant decimals: Fixed(1234.5, 2, true) gives 1,234.5, while without commas F2
        /// gives 1234.50.
        /// </summary>
        static private object Fixed(object[] parameters)
        {
            string text = parameters[0].ToString();
            int decimalPlaces = CheckIsType<int>(parameters[1]);
            bool showCommas = CheckIsType<bool>(parameters[2]);
            double value = 0.0;

            if (!double.TryParse(text, out value)) throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterTypeIncompatible, "Fixed() Parameter is not numeric", _logExceptions);
            if (decimalPlaces < 0 || decimalPlaces > 15) throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterOutOfRange, "Decimal places should be between 0 and 15", _logExceptions);

            double result = Math.Round(value, decimalPlaces);

            // Now for the rather stupid string part...
            if (showCommas)
                return result.ToString("#,##0.################"); // it says just put a comma there, but if you do then it doesn't always give a decimal place.
            else
                return result.ToString("F" + decimalPlaces);
        }

        /// <summary>
        /// Length of the string argument in UTF-16 code units.
        /// </summary>
        static private object Len(object[] parameters)
        {
            return CheckIsType<string>(parameters[0]).Length;
        }

        /// <summary>
        /// True only when the argument's text parses as a double in the current culture; null gives
        /// false.
        /// </summary>
        static private object IsNumber(object[] parameters)
        {
            if (parameters[0] == null) return false;

            double value = 0.0;
            return double.TryParse(parameters[0].ToString(), out value);
        }

        /// <summary>
        /// With one argument, reports whether it is null. With two, it acts as a coalesce: it
        /// returns the second argument when the first is null and the first otherwise. It is an
        /// instance method, unlike the others, but reads no instance state.
        /// </summary>
        private object IsNull(object[] parameters)
        {
            if (parameters[0] == null)
            {
                if (parameters.Length == 1) return true;
                else return parameters[1];
            }
            else
            {
                if (parameters.Length == 1) return false;
                else return parameters[0];
            }
        }

        /// <summary>
        /// The default must be numeric or the call throws. A decimal first argument is returned as
        /// is, and other values are parsed; null or unparseable input falls back to the default. So
        /// NumberOrDefault("abc", 5) returns 5m and ("12.5", 0) returns 12.5m.
        /// </summary>
        static private object NumberOrDefault(object[] parameters)
        {
            if (parameters[1] == null) throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterNull, "NumberOrDefault: Default parameter cannot be null.", _logExceptions);

            decimal defValue = 0;
            if (!decimal.TryParse(parameters[1].ToString(), out defValue)) throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterTypeIncompatible, "NumberOrDefault: Default parameter should be numeric.", _logExceptions);

            decimal value = defValue;
            if (parameters[0] != null)
            {
                if (parameters[0] is decimal)
                {
                    value = (decimal)parameters[0];
                }
                else
                {
                    // A failed TryParse sets value to zero, so the default has to be reassigned
                    // explicitly.
                    if (!decimal.TryParse(parameters[0].ToString(), out value)) value = defValue;
                }
            }
            return value;
        }

        /// <summary>
        /// Returns the local time, including the time of day.
        /// </summary>
        static private object Now(object[] parameters)
        {
            return System.DateTime.Now;
        }

        /// <summary>
        /// An empty argument list, a null, or text that is empty or only white space all count as
        /// blank.
        /// </summary>
        static private object IsBlank(object[] parameters)
        {
            var parameter = parameters.FirstOrDefault();
            return (parameter == null || String.IsNullOrWhiteSpace(parameter.ToString()));
        }

        /// <summary>
        /// Joins the second and later arguments with the first as separator, dropping null and
        /// white-space-only parts, so ("-", "a", null, " ", "b") returns a-b.
        /// </summary>
        static private object ConcatenateWith(object[] parameters)
        {
            var seperator = CheckIsType<string>(parameters[0]);

            var parts = new List<object>(parameters);
            parts.RemoveAt(0);
            return string.Join(seperator, parts.Where(value => value != null && !String.IsNullOrWhiteSpace(value.ToString())).Select(value => value.ToString()).ToArray());
        }
        #endregion
    }
}
