/*
 * Fills the inherited format table with format strings for dates, times, date-times and durations,
 * for the AGS version chosen in the constructor. The two versions differ only in the date-time
 * entry.
 */
using System;

using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.Export.Formatting.AGS
{
    public class AgsFormatTable : AbstractFormatTable
    {
        public enum AgsVersion { Ags31, Ags4 }
        /// <summary>
        /// "o" is the .NET round-trip standard format specifier, which writes an ISO 8601 date-time
        /// with fractional seconds.
        /// </summary>
        private const String ISO8601_FORMAT = "o";
        /// <summary>
        /// Upper-case HH is a 24-hour clock, so 15:00 is written as 15:00:00.
        /// </summary>
        private const String TIME_FORMAT = "HH:mm:ss";

        public AgsFormatTable(AgsVersion version)
        {
            // A version that matches neither case leaves the table empty, so Contains returns
            // false for every display type.
            switch (version)
            {
                case AgsVersion.Ags31:
                    Table.Add(DisplayType.Date, "dd/MM/yyyy");
                    Table.Add(DisplayType.Time, "HH:mm:ss");
                    Table.Add(DisplayType.DateTime, "dd/MM/yyyy HH:mm:ss");
                    Table.Add(DisplayType.Duration, "HH:mm:ss");
                    break;

                case AgsVersion.Ags4:
                    Table.Add(DisplayType.Date, "dd/MM/yyyy");
                    Table.Add(DisplayType.Time, "HH:mm:ss");
                    Table.Add(DisplayType.DateTime, ISO8601_FORMAT);
                    Table.Add(DisplayType.Duration, TIME_FORMAT);
                    break;
            }
        }
    }
}
