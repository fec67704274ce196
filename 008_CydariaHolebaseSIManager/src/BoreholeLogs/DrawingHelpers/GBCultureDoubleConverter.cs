/*
 * Parses text into a double or a decimal using en-GB number formatting with NumberStyles.Any, so
 * "1,234.5" reads as one thousand two hundred and thirty-four point five whatever the machine's
 * culture. A null string returns false with number set to 0; otherwise the framework's TryParse
 * decides the result.
 */
using System.Globalization;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers {
    public static class GBCultureDoubleConverter {
        public static bool TryParse(string potentialNumber, out double number) {
            var success = false;
            number = 0;
            if (potentialNumber != null) {
                success = double.TryParse(
                    potentialNumber,
                    NumberStyles.Any,
                    CultureInfo.GetCultureInfo("en-GB"),
                    out number);
            }
            return success;
        }

        public static bool TryParse(string potentialNumber, out decimal number) {
            var success = false;
            number = default(decimal);
            if (potentialNumber != null) {
                success = decimal.TryParse(
                    potentialNumber,
                    NumberStyles.Any,
                    CultureInfo.GetCultureInfo("en-GB"),
                    out number);
            }
            return success;
        }
    }
}
