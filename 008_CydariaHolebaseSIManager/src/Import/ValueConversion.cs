using System;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import
{
    /// <summary>
    /// Provides common methods for converting an imported value into a normalised value for comparison and subsequent validation against a model
    /// </summary>
    public static class ValueConversion
    {
        /// <summary>
        /// Removes all characters from a format string that don't act as part of a valid HBSI format, such as LA?FG.
        /// Notable exclusions:
        ///  1) T and t are removed as well
        /// </summary>
        public static string NormaliseFormat(string format)
        {
            // remove any character that is not a letter.
            return FilterString(format, 
                char.IsLetter)
                .Replace("T", string.Empty).Replace("t", string.Empty); 
        }

        /// <summary>
        /// Removes all characters from a value that are not digits
        /// </summary>
        /// <param name="value">The value to remove noise from</param>
        /// <returns>The value, without any noise</returns>
        public static string NormaliseValue(string value)
        {
            // For example "12.5 m" becomes "125"; an input with no digits gives an empty string.
            return FilterString(value, char.IsDigit);
        }

        /// <summary>
        /// Keeps each character of value for which allowPredicate returns true, in order; a null
        /// value throws at value.Length.
        /// </summary>
        private static string FilterString(string value, Func<char, bool> allowPredicate, params char[] allowedCharacters)
        {
            // Built by repeated concatenation, so cost grows with the square of the input length.
            var returnValue = string.Empty;

            for (var charIndex = 0; charIndex < value.Length; charIndex++)
            {
                // The IndexOf call passes the array as both arguments, so this clause does not
                // test the current character against allowedCharacters.
                if (Array.IndexOf(allowedCharacters, allowedCharacters) >= 0 || allowPredicate(value[charIndex]))
                {
                    returnValue += value[charIndex].ToString();
                }
            }
            return returnValue;
        }
    }
}
