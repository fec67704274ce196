using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Import.Common
{
    /// <summary>
    /// The date, time and elapsed-time units that source files give (AGS units, in lower case),
    /// each with the .NET format string that reads a value written in that unit.
    /// </summary>
    public static class DateTimeParameters
    {
        private static readonly string[,] DATE_FORMATS =
        {
            { "dd/mm/yyyy", "dd/MM/yyyy" },
            { "dd/mm/yy", "dd/MM/yy" },
            { "yyyy-mm-dd", "yyyy-MM-dd" },
            { "ddmmyyyy", "ddMMyyyy" },
            { "dd/mm/yyyy hh:mm", "dd/MM/yyyy HH:mm" },
            { "dd/mm/yyyy hh:mm:ss", "dd/MM/yyyy HH:mm:ss" },
            { "yyyy-mm-ddthh:mm", "yyyy-MM-ddTHH:mm" },
            { "yyyy-mm-ddthh:mm:ss", "yyyy-MM-ddTHH:mm:ss" },
            { "yyyy-mm-ddthh:mm:ss.sss", "yyyy-MM-ddTHH:mm:ss.fff" },
            { "yyyy-mm-dd hh:mm", "yyyy-MM-dd HH:mm" },
            { "yyyy-mm-dd hh:mm:ss", "yyyy-MM-dd HH:mm:ss" }
        };

        private static readonly string[,] TIME_FORMATS =
        {
            { "hh:mm", "HH:mm" },
            { "hh:mm:ss", "HH:mm:ss" },
            { "hhmm", "HHmm" },
            { "hhmmss", "HHmmss" }
        };

        private static readonly string[,] TIMESPAN_FORMATS =
        {
            { "hh:mm", @"hh\:mm" },
            { "hh:mm:ss", @"hh\:mm\:ss" },
            { "hhmm", "hhmm" },
            { "hhmmss", "hhmmss" },
            { "mm:ss", @"mm\:ss" }
        };

        /// <summary>
        /// Gets the unit-to-format table: date and time units read as DateTime formats, elapsed-time
        /// units as TimeSpan formats. Where a unit is in more than one chosen set, the first wins.
        /// </summary>
        public static Dictionary<string, string> GetFormatTable(bool dates, bool times, bool timespans = false)
        {
            var table = new Dictionary<string, string>();
            if (dates) Add(table, DATE_FORMATS);
            if (times) Add(table, TIME_FORMATS);
            if (timespans) Add(table, TIMESPAN_FORMATS);
            return table;
        }

        private static void Add(Dictionary<string, string> table, string[,] formats)
        {
            for (int i = 0; i < formats.GetLength(0); i++)
            {
                if (!table.ContainsKey(formats[i, 0])) table.Add(formats[i, 0], formats[i, 1]);
            }
        }
    }
}
