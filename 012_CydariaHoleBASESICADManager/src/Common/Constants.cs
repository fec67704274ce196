/*
 * Holds process-wide product settings chosen by connection type: titles, generic error text, theme
 * colour and the local-database flag. It also pushes the matching values into ServiceLocator.
 * Initialise must run before the properties are read; until then the strings are null and the
 * flags are false. A connection type not listed in the switch leaves everything unchanged except
 * EnableSnapshot.
 */
using System;
using System.Net.Mime;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.License;
using Cydaria.HoleBASESI_CAD.Resources;

namespace Cydaria.HoleBASESI_CAD.Manager.Common
{
    public static class Constants
    {
        private const string GEOTECHNICAL_TITLE = "Geotechnical Module";
        private const string HBSIEXTENSION_TITLE = "HoleBASE SI Extension for AutoCAD Civil 3D";
        private const string HBSIAPP_TITLE = "HoleBASE for Civil 3D";
        private const string HBSI_TITLE = "HoleBASE SI";
        private const string HB_TITLE = "HoleBASE";

        public static string GenericErrorMessage { get; private set; }

        /// <summary>
        /// Unlike the other properties, this one has a public setter, so it can change after
        /// Initialise.
        /// </summary>
        public static bool IsLocalDB { get; set; }

        public static readonly string NULL_TYPE = String.Empty;

        /// <summary>
        /// π radians equal 180 degrees.
        /// </summary>
        public const double HalfCircleInRadians = Math.PI;

        public static bool IsGeotechnicalModule { get; private set; }

        public static string Title { get; private set; }
        public static string HBTitle { get; private set; }

        public static System.Windows.Media.Color ThemeColour { get; private set; }

        public static void Initialise(ConnectionType type)
        {
            switch (type)
            {
                // Only this branch sets IsGeotechnicalModule, and no branch resets it. A later
                // Initialise with another type therefore leaves it true.
                case ConnectionType.LocalDBGeomod:
                    IsGeotechnicalModule = true;
                    IsLocalDB = true;
                    Title = GEOTECHNICAL_TITLE;
                    HBTitle = HBSI_TITLE;
                    GenericErrorMessage = SystemResources.GeotechnicalModuleGenericErrorMessage;
                    ThemeColour = System.Windows.Media.Color.FromRgb(130, 130, 130);
                    ServiceLocator.IsSteamPowered = true;
                    ServiceLocator.ProductCode = ProductCode.GEOTECHNICAL_MODULE;
                    break;
                // Differs from Cloud in IsLocalDB, HBTitle, the error message and IsSteamPowered.
                // Both share the red theme and the product code.
                case ConnectionType.LocalDBCivil3D:
                    IsLocalDB = true;
                    Title = HBSIEXTENSION_TITLE;
                    HBTitle = HBSI_TITLE;
                    GenericErrorMessage = SystemResources.HBSIExtensionGenericErrorMessage;
                    ThemeColour = System.Windows.Media.Color.FromRgb(179, 0, 0);
                    ServiceLocator.IsSteamPowered = true;
                    ServiceLocator.ProductCode = ProductCode.CIVIL3D_EXTENSION;
                    break;
                case ConnectionType.Cloud:
                    IsLocalDB = false;
                    Title = HBSIAPP_TITLE;
                    HBTitle = HB_TITLE;
                    GenericErrorMessage = SystemResources.HBAppGenericErrorMessage;
                    ThemeColour = System.Windows.Media.Color.FromRgb(179, 0, 0);
                    ServiceLocator.IsSteamPowered = false;
                    ServiceLocator.ProductCode = ProductCode.CIVIL3D_EXTENSION;
                    break;
            }

            // This runs for every connection type, including unlisted ones.
            ServiceLocator.EnableSnapshot = false;
        }
    }
}
