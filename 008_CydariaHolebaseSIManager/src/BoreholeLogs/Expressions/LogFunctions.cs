/*
 * Supplies list and text functions for log expressions. The constructor registers each one under a
 * lower-case name in the base processor's function table and records its expected parameter count
 * under the same name in the count table. Each function receives the evaluated arguments as an
 * object array and passes them through CheckIsType before use. Aggregates work on an enumerable of
 * objects; most of them drop nulls, and only decimals take part in summing and averaging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions
{
    public class LogFunctions : AbstractFunctionProcessor
    {
        public LogFunctions() {
            this.FunctionParameterCountTable.Add("getdistinct", 2);
            this.FunctionTable.Add("getdistinct", GetDistinct);
            this.FunctionParameterCountTable.Add("joindistinct", 3);
            this.FunctionTable.Add("joindistinct", JoinDistinct);
            this.FunctionParameterCountTable.Add("join", 3);
            this.FunctionTable.Add("join", Join);
            this.FunctionParameterCountTable.Add("average", 1);
            this.FunctionTable.Add("average", Average);
            this.FunctionParameterCountTable.Add("count", 1);
            this.FunctionTable.Add("count", Count);
            this.FunctionParameterCountTable.Add("sum", 1);
            this.FunctionTable.Add("sum", Sum);
            this.FunctionParameterCountTable.Add("min", 1);
            this.FunctionTable.Add("min", Min);
            this.FunctionParameterCountTable.Add("max", 1);
            this.FunctionTable.Add("max", Max);
            this.FunctionParameterCountTable.Add("first", 1);
            this.FunctionTable.Add("first", First);
            this.FunctionParameterCountTable.Add("last", 1);
            this.FunctionTable.Add("last", Last);
            this.FunctionParameterCountTable.Add("orderasc", 1);
            this.FunctionTable.Add("orderasc", OrderAsc);
            this.FunctionParameterCountTable.Add("orderdsc", 1);
            this.FunctionTable.Add("orderdsc", OrderDsc);
            this.FunctionParameterCountTable.Add("textstyle", 4);
            this.FunctionTable.Add("textstyle", TextStyle);
        }

        /// <summary>
        /// Nulls become empty strings and take part in de-duplication, whereas Join drops them. The
        /// output follows the HashSet's enumeration order, which need not match the input.
        /// </summary>
        object GetDistinct(object[] parameters) {
            var values = CheckIsType<IEnumerable<object>>(parameters[0]);
            var separator = CheckIsType<string>(parameters[1]);

            var distincts = new HashSet<string>();
            foreach (var v in values)
                distincts.Add(v == null ? string.Empty : v.ToString());

            return string.Join(separator, distincts);
        }

        object Join(object[] parameters) {
            var values = CheckIsType<IEnumerable<object>>(parameters[0]);
            var formatNotation = CheckIsType<string>(parameters[1]);
            var separator = CheckIsType<string>(parameters[2]);

            var formattedTextList = GetFormattedValues(values, formatNotation);

            return string.Join(separator, formattedTextList);
        }

        /// <summary>
        /// Values are de-duplicated after formatting. For example, with no format, 1.50 and 1.5
        /// both become "1.5" and appear once.
        /// </summary>
        object JoinDistinct(object[] parameters) {
            var values = CheckIsType<IEnumerable<object>>(parameters[0]);
            var formatNotation = CheckIsType<string>(parameters[1]);
            var separator = CheckIsType<string>(parameters[2]);

            var formattedTextList = GetFormattedValues(values, formatNotation);

            return string.Join(separator, formattedTextList.Distinct());
        }

        /// <summary>
        /// A non-blank notation is wrapped into a composite format, so "N2" becomes "{0:N2}" and
        /// each value prints as string.Format would with that specifier. A blank notation falls
        /// back to the default formatting below. Either way, null values are dropped.
        /// </summary>
        List<string> GetFormattedValues(IEnumerable<object> values, string formatNotation) {
            var formattedTextList = new List<string>();

            if (string.IsNullOrWhiteSpace(formatNotation)) {
                formattedTextList = GetFormattedValues(values);
            } else {
                var format = string.Format("{{0:{0}}}", formatNotation);

                foreach (var v in values) {
                    if (v != null) {
                        formattedTextList.Add(string.Format(format, v));
                    }
                }
            }
            return formattedTextList;
        }

        /// <summary>
        /// Decimals are reformatted with G29, which drops trailing zeros, so 2.500 prints as "2.5";
        /// other values use their own ToString.
        /// </summary>
        List<string> GetFormattedValues(IEnumerable<object> values) {
            var formattedTextList = new List<string>();

            foreach (var v in values) {
                if (v != null) {
                    if (v is decimal) {
                        var currencyValue = decimal.Parse(v.ToString());
                        formattedTextList.Add(currencyValue.ToString("G29"));
                    } else {
                        formattedTextList.Add(v.ToString());
                    }
                }
            }
            return formattedTextList;
        }

        /// <summary>
        /// The emptiness test counts only decimals, which are the only values averaged, so a list
        /// with no decimals returns null.
        /// </summary>
        object Average(object[] parameters) {
            var values = CheckIsType<IEnumerable<object>>(parameters[0]);
            if (values.OfType<decimal>().Count() > 0) {
                return values.OfType<decimal>().Average();
            } else {
                return null;
            }
        }

        object Count(object[] parameters) {
            return CheckIsType<IEnumerable<object>>(parameters[0]).Count(x => x != null);  // doesn't count nulls
        }

        /// <summary>
        /// Only decimals are summed, so a list with none of them gives 0.
        /// </summary>
        object Sum(object[] parameters) {
            return CheckIsType<IEnumerable<object>>(parameters[0]).OfType<decimal>().Sum();
        }

        /// <summary>
        /// Compares with the default comparer for object, so the values must be comparable with
        /// each other; an empty list gives null.
        /// </summary>
        object Min(object[] parameters) {
            return CheckIsType<IEnumerable<object>>(parameters[0]).Min();
        }

        object Max(object[] parameters) {
            return CheckIsType<IEnumerable<object>>(parameters[0]).Max();
        }

        /// <summary>
        /// First and Last return null for an empty list.
        /// </summary>
        object First(object[] parameters) {
            return CheckIsType<IEnumerable<object>>(parameters[0]).FirstOrDefault();
        }

        object Last(object[] parameters) {
            return CheckIsType<IEnumerable<object>>(parameters[0]).LastOrDefault();
        }

        /// <summary>
        /// Returns the ordered sequence itself, which is sorted when enumerated, not a materialised
        /// list.
        /// </summary>
        object OrderAsc(object[] parameters) {
            return CheckIsType<IEnumerable<object>>(parameters[0]).OrderBy(x => x);
        }

        object OrderDsc(object[] parameters) {
            return CheckIsType<IEnumerable<object>>(parameters[0]).OrderByDescending(x => x);
        }

        /// <summary>
        /// Wraps the text in style markers. For example, "Clay" with "Bold", "Italic" and "Red"
        /// gives "[TextStyle FontWeight=Bold|FontStyle=Italic|FontColour=Red]Clay[TextStyle]".
        /// </summary>
        object TextStyle(object[] parameters) {
            var value = CheckIsType<string>(parameters[0]);
            var fontWeight = CheckIsType<string>(parameters[1]);
            var fontStyle = CheckIsType<string>(parameters[2]);
            var fontColour = CheckIsType<string>(parameters[3]);

            return string.Format("[TextStyle FontWeight={0}|FontStyle={1}|FontColour={2}]{3}[TextStyle]",
                fontWeight,
                fontStyle,
                fontColour,
                value
            );
        }
    }
}
