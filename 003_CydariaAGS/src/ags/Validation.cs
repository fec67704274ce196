/*
 * IsValid tries the nDP pattern first, then the SF, SCI and MC codes, then DT, T, DMS and YN, and
 * returns Valid for any other code. Numbers parse with the invariant culture and no thousands
 * separators, so "1,5" is Invalid.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Cydaria.AGS.ags
{
    /// <summary>
    /// Checks a DATA value against the data type its heading declares on the TYPE line of a
    /// version 4 group. Types that carry free text (ID, PA, PT, PU, X, XN, RL, U) accept any value.
    /// </summary>
    internal static class Validation
    {
        public enum ValidationResult
        {
            Valid,
            Invalid,
            /// <summary>The value is a number with more decimal places than its nDP type holds.</summary>
            WarningLengthTruncate
        }

        /// <summary>
        /// Only one digit is captured, so "2DP" matches but "10DP" does not; it falls past every
        /// later check and returns Valid.
        /// </summary>
        private static readonly Regex DECIMAL_PLACES = new Regex("^(?<n>[0-9])DP$");
        private static readonly Regex NUMERIC_TYPE = new Regex("^([0-9]SF|[0-9]SCI|MC)$");
        /// <summary>
        /// Hours may have any number of digits but minutes and seconds must be 00 to 59: "123:45"
        /// passes, "1:60" fails.
        /// </summary>
        private static readonly Regex ELAPSED_TIME = new Regex(@"^[0-9]+:[0-5][0-9](:[0-5][0-9])?$");
        /// <summary>
        /// A leading minus and decimal seconds are allowed, and minutes and seconds may be one
        /// digit, so "-3:7:59.25" passes.
        /// </summary>
        private static readonly Regex DEGREES_MINUTES_SECONDS = new Regex(@"^-?[0-9]+:[0-5]?[0-9]:[0-5]?[0-9](\.[0-9]+)?$");
        private static readonly string[] DATE_TIME_FORMATS = new string[] {
            "yyyy-MM-dd", "yyyy-MM-dd'T'HH:mm", "yyyy-MM-dd'T'HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss",
            "yyyy-MM", "yyyy", "HH:mm", "HH:mm:ss" };

        public static ValidationResult IsValid(string type, string value)
        {
            double number;
            Match decimalPlaces = DECIMAL_PLACES.Match(type);
            if (decimalPlaces.Success)
            {
                if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    return ValidationResult.Invalid;
                int point = value.IndexOf('.');
                // Counts the characters after the point: "12.345" against 2DP gives point 2,
                // places 6-2-1=3, and 3>2 yields WarningLengthTruncate.
                int places = point < 0 ? 0 : value.Length - point - 1;
                return places > int.Parse(decimalPlaces.Groups["n"].Value) ? ValidationResult.WarningLengthTruncate : ValidationResult.Valid;
            }
            // These codes only need the value to parse as a number; the figure count is not
            // checked.
            if (NUMERIC_TYPE.IsMatch(type))
                return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? ValidationResult.Valid : ValidationResult.Invalid;

            DateTime date;
            switch (type)
            {
                case "DT":
                    return DateTime.TryParseExact(value, DATE_TIME_FORMATS, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? ValidationResult.Valid : ValidationResult.Invalid;
                case "T":
                    return ELAPSED_TIME.IsMatch(value) ? ValidationResult.Valid : ValidationResult.Invalid;
                case "DMS":
                    return DEGREES_MINUTES_SECONDS.IsMatch(value) ? ValidationResult.Valid : ValidationResult.Invalid;
                case "YN":
                    // Upper-casing first makes "y" and "No" pass.
                    switch (value.ToUpperInvariant())
                    {
                        case "Y":
                        case "N":
                        case "YES":
                        case "NO":
                            return ValidationResult.Valid;
                    }
                    return ValidationResult.Invalid;
            }
            return ValidationResult.Valid;
        }
    }
}
