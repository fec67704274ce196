namespace Cydaria.HolebaseSI.Manager.LogTemplates
{
    using System.Collections.Generic;

    /// <summary>
    /// Shared template name, print scaling and the default mapping of location types to log
    /// templates.
    /// </summary>
    public static class LogTemplateConstants
    {
        public const string DEFAULT_TEMPLATE = "Borehole Log";
        // 96 dpi is great on screen but poor when printed, 300 dpi is very clumped when on screen but great on paper
        // So 96 dpi on screen, 300 dpi on paper
        public const double DPI_96 = 96;
        /// <summary>
        /// A scale factor, not a resolution: 300 / 96 = 3.125, the multiplier from screen units to
        /// print units.
        /// </summary>
        public const double DPI_300 = 300 / DPI_96;

        /// <summary>
        /// Returns a new array on each call, so callers may change it freely; one location type
        /// code may map to several templates' lists.
        /// </summary>
        public static KeyValuePair<string, string[]>[] GetLocationTypesForTemplates()
        {
            KeyValuePair<string, string[]>[] map = new KeyValuePair<string, string[]>[4];

            map[0] = new KeyValuePair<string, string[]>("CPT Geology Log", new string[] { "SCP" });
            map[1] = new KeyValuePair<string, string[]>("Rotary Core Log", new string[] { "RC", "CP+RC", "TP+RC", "TP+CP+RC" });
            map[2] = new KeyValuePair<string, string[]>("Dynamic Probe Log", new string[] { "DP", "DCP" });
            map[3] = new KeyValuePair<string, string[]>("Trial Pit Log", new string[] { "TP" });

            return map;
        }

    }
}
