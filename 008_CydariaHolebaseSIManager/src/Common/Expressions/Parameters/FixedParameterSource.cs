/*
 * Answers parameter lookups from five built-in names with constant values, for testing expressions
 * without real data. The available-name list and the switch hold the same names and must be kept
 * in step. Both lookups are case-sensitive.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters
{
    /// <summary>
    /// Use <seealso cref="FixedParameterSource"/> for testing a <seealso cref="LCCondition"/> with fixed parameter values.
    /// </summary>
    public class FixedParameterSource : IParameterSource
    {
        #region Constructor

        public FixedParameterSource()
        {
            Log.Debug("Instantiating FixedParameterSource");
        }

        #endregion

        #region IParameterSource interface

        public bool IsParameterAvailable(string parameter)
        {
            return Array.Exists(new[]
                                {
                                    "Sample_TopDepth",
                                    "Sample_BaseDepth",
                                    "Sample_Description",
                                    "Pi",
                                    "Null"
                                }, parameter.Equals);
        }

        public object GetValue(string parameter)
        {
            switch (parameter)
            {
                case "Sample_TopDepth":
                    // The depths are returned as ints, unlike DataRowParameterSource, which
                    // returns numeric column values as doubles.
                    return 10;
                case "Sample_BaseDepth":
                    return 20;
                case "Sample_Description":
                    return "A sample taken with an exciting new machine.";
                case "Pi":
                    return Math.PI;
                // "Null" counts as available but yields a null value, so an expression can refer
                // to it without raising an undefined-parameter error.
                case "Null":
                    return null;
                default:
                    throw new UndefinedParameterException("Undefined: " + parameter);
            }
        }

        #endregion
    }
}
