/*
 * Holds process-wide mutable defaults in static fields: name prefixes for layers, strips, symbols
 * and surfaces, plus scale, exaggeration and geometry values for boreholes. Any value can be
 * reassigned through its property at any time, and the change affects all later readers.
 * SettingsManager saves the stick radius in the drawing and restores it from there. The prefix
 * helpers build and strip names from the current prefixes, so a name created before a prefix
 * change is no longer recognised by the matching strip method.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;

namespace Cydaria.HoleBASESI_CAD.Manager.Settings
{
    public static class Settings
    {
        /// <summary>
        /// This field is shared by GetNameWithPrefix, GetNameWithoutPrefix and
        /// GetSurfaceNameWithPrefix.
        /// </summary>
        private static string _prefix = "CYTEZA";
        /// <summary>
        /// The value ends in its own separator because GetStripNameWithPrefix and
        /// GetStripNameWithoutPrefix use it verbatim, so a replacement value needs the trailing
        /// underscore to keep the same name shape.
        /// </summary>
        private static string _stripPrefix = "CYTEZA_Strip_";
        /// <summary>
        /// This field is independent of _prefix: it equals Prefix plus an underscore only by
        /// default, and assigning Prefix does not update it. The same holds for the two layer group
        /// names below.
        /// </summary>
        private static string _symbolPrefix = "CYTEZA_";
        private static string _profileStripLayerGroupName = "CYTEZA_Profile_Strips";
        private static string _planStripLayerGroupName = "CYTEZA_Plan_Strips";
        /// <summary>
        /// The defaults differ: 5.0 here against 1.0 for plan strips.
        /// </summary>
        private static double _verticalExaggeration = 5.0;
        private static double _planStripsVerticalExaggeration = 1.0;
        private static Vector3d _boreholeLabelOffset = new Vector3d(5, 5, 0);
        private static double _boreholeLabelTextHeight = 5;
        private static double _boreholeBlockScaleFactor = 14.0;
        private static double _importedBoreholeBlockScaleFactor = 10.0;
        /// <summary>
        /// This matches the 7.0 fallback that SettingsManager.RestoreStickRadius applies when a
        /// drawing holds no positive stored radius.
        /// </summary>
        private static double _boreholeStickRadius = 7.0;
        private static string _defaultLocationBlockInPlanView = "CYTEZA_BH";
        private static string _defaultStyleGroup = "Geology Code";
        /// <summary>
        /// Unlike the other values, this is a compile-time constant and cannot be changed at run
        /// time.
        /// </summary>
        public const string POINT_GROUP = "Point_Group";
        public static string Prefix
        {
            get { return Settings._prefix; }
            set { Settings._prefix = value; }
        }
        public static string StripPrefix
        {
            get { return Settings._stripPrefix; }
            set { Settings._stripPrefix = value; }
        }
        public static string SymbolPrefix
        {
            get { return Settings._symbolPrefix; }
            set { Settings._symbolPrefix = value; }
        }
        public static string ProfileStripLayerGroupName
        {
            get { return Settings._profileStripLayerGroupName; }
            set { Settings._profileStripLayerGroupName = value; }
        }
        public static string PlanStripLayerGroupName
        {
            get { return Settings._planStripLayerGroupName; }
            set { Settings._planStripLayerGroupName = value; }
        }
        public static double VerticalExaggeration
        {
            get { return _verticalExaggeration; }
            set { _verticalExaggeration = value; }
        }
        public static double PlanStripsVerticalExaggeration
        {
            get { return _planStripsVerticalExaggeration; }
            set { _planStripsVerticalExaggeration = value; }
        }
        public static Vector3d BoreholeLabelOffset
        {
            get { return _boreholeLabelOffset; }
            set { _boreholeLabelOffset = value; }
        }
        public static double BoreholeLabelTextHeight
        {
            get { return _boreholeLabelTextHeight; }
            set { _boreholeLabelTextHeight = value; }
        }
        internal static string FindFile(string name)
        {
            // Appends the .dwg extension, so callers pass a bare name: "CYTEZA_BH" is searched as
            // "CYTEZA_BH.dwg" through the host's file search, relative to the working database.
            return HostApplicationServices.Current.FindFile(name + ".dwg", HostApplicationServices.WorkingDatabase, FindFileHint.Default);
        }

        /// <summary>
        /// Scale factor to apply to borehole block instance
        /// </summary>
        public static double BoreholeBlockScaleFactor
        {
            get
            {
                return _boreholeBlockScaleFactor;
            }
            set
            {
                _boreholeBlockScaleFactor = value;
            }
        }

        /// <summary>
        /// Scale factor to apply to imported borehole block instance
        /// </summary>
        public static double ImportedBoreholeBlockScaleFactor
        {
            get
            {
                return _importedBoreholeBlockScaleFactor;
            }
            set
            {
                _importedBoreholeBlockScaleFactor = value;
            }
        }

        public static double BoreholeStickRadius
        {
            get
            {
                return _boreholeStickRadius;
            }
            set
            {
                _boreholeStickRadius = value;
            }
        }

        public static string DefaultLocationBlockInPlanView
        {
            get
            {
                return _defaultLocationBlockInPlanView;
            }
            set
            {
                _defaultLocationBlockInPlanView = value;
            }
        }

        public static string DefaultStyleGroup
        {
            get
            {
                return _defaultStyleGroup;
            }
            set
            {
                _defaultStyleGroup = value;
            }
        }

        /// <summary>
        /// Strips Prefix plus an underscore, so with the default prefix "CYTEZA_Clay" becomes "Clay";
        /// names without it are returned unchanged.
        /// </summary>
        public static string GetNameWithoutPrefix(string name)
        {
            string unprefixedName = name;
            string prefix = Prefix + "_";
            // The match uses the default case-sensitive comparison, so "cyteza_Clay" is returned
            // unchanged; a null name throws.
            if (name.StartsWith(prefix))
            {
                unprefixedName = name.Remove(0, prefix.Length);
            }
            return unprefixedName;
        }

        /// <summary>
        /// StripPrefix already ends in an underscore, so no separator is added: "CYTEZA_Strip_A"
        /// becomes "A".
        /// </summary>
        public static string GetStripNameWithoutPrefix(string name)
        {
            string unprefixedName = name;
            string prefix = StripPrefix;
            // This match is also case-sensitive and only checks the start, so a name such as
            // "X_CYTEZA_Strip_A" is left whole.
            if (name.StartsWith(prefix))
            {
                unprefixedName = name.Remove(0, prefix.Length);
            }
            return unprefixedName;
        }

        /// <summary>
        /// Inverse of GetNameWithoutPrefix: "Clay" becomes "CYTEZA_Clay" with the default prefix.
        /// </summary>
        public static string GetNameWithPrefix(this string name)
        {
            // Reads the field directly, which gives the same value as Prefix; as an extension
            // method it can be called as "Clay".GetNameWithPrefix().
            return @"" + _prefix + @"_" + name;
        }

        /// <summary>
        /// With the default prefix "Top" becomes "CYTEZA_Surface_Top"; GetNameWithoutPrefix on that
        /// yields "Surface_Top", not "Top".
        /// </summary>
        public static string GetSurfaceNameWithPrefix(string name)
        {
            return @"" + _prefix + "_" + "Surface" + "_" + name;
        }

        /// <summary>
        /// "A" becomes "CYTEZA_Strip_A" with the default strip prefix.
        /// </summary>
        public static string GetStripNameWithPrefix(string name)
        {
            return @"" + _stripPrefix + name;
        }
    }
}
