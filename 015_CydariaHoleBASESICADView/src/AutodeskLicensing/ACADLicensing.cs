/*
 * Wraps the licensing library's static calls so callers get a bool result and, where relevant, a
 * user-facing message. GetLicense requests a license, IsLicensed checks that it is still held,
 * ShowLicenseDetails opens the library's details window and ShutDownLicense releases licensing.
 * Each public method catches exceptions from its library call and logs them instead of letting
 * them escape. GetErrorMessage turns the library's integer codes into messages for GetLicense and
 * ShowLicenseDetails.
 */
using System;

using Autodesk.SAdlm;

using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Resources.UI.Licensing;

namespace Cydaria.HoleBASESI_CAD.View.AutodeskLicensing
{
    public static class ACADLicensing
    {
        public static bool GetLicense(out string error)
        {
            error = null;
            // Left null when the call throws, so the code below can tell a failed call apart from
            // a returned error code.
            int? result = null;

            try
            {
                result = SAdlm.GetLicenseSharedAPI(
                    hoteFlxName: @"Software\Autodesk\AutoCAD\R20.1\ACAD-F000",
                    icProductLocation: GeotechnicalModule2016.ACAD_LICENSE_LOCATION,
                    hostFlxName: @"Software\Autodesk\Autodesk_Geotechnical_Module\2016",
                    sProductKey: "973H1",
                    sVersion: "2016.0.0.F",
                    lRetryCount: 0);
            }
            catch (Exception ex)
            {
                Log.Fatal("Autodesk license check failed", ex);
                error = AutodeskLicense.CannotCheckLicenseMessage;
            }

            // A null result (exception) gives no code message, so the exception message set above
            // is kept; any nonzero code replaces it, e.g. -1003 yields the n1003 text.
            error = GetErrorMessage(result) ?? error;

            // Zero is the only success code; a null result from an exception also counts as
            // failure.
            return result.HasValue && result == 0;
        }

        public static void ShutDownLicense()
        {
            try
            {
                SAdlm.ShutdownLicensing();
            }
            catch (Exception ex)
            {
                Log.Error("Failed to shut down Autodesk license", ex);
            }
        }

        public static bool IsLicensed()
        {
            bool value = false;

            try
            {
                value = SAdlm.ConfirmStillLicensed();
            }
            catch (Exception ex)
            {
                Log.Error("Autodesk license check failed", ex);
            }

            // Stays false if the library call throws, so a failed check reads as not licensed.
            return value;
        }

        public static bool ShowLicenseDetails(IntPtr hWnd, out string error)
        {
            int? result = null;
            error = null;

            try
            {
                result = SAdlm.ShowLicenseDetails(hWnd);
                // Inside the try, so when ShowLicenseDetails throws, error stays null and the
                // failure only appears in the log.
                error = GetErrorMessage(result);
            }
            catch (Exception ex)
            {
                Log.Error("Autodesk license check failed", ex);
            }

            return result.HasValue && result == 0;
        }

        /// <summary>
        /// Returns null for a null or zero result; any other code is logged and mapped to a
        /// resource message.
        /// </summary>
        private static string GetErrorMessage(int? result)
        {
            string message = null;

            if (result.HasValue && result != 0)
            {
                switch (result)
                {
                    case -1001:
                        Log.Error(AutodeskLicense.n1001);
                        message = AutodeskLicense.n1001;
                        break;

                    case -1002:
                        Log.Error(AutodeskLicense.n1002);
                        message = AutodeskLicense.n1002;
                        break;

                    case -1003:
                        Log.Error(AutodeskLicense.n1003);
                        message = AutodeskLicense.n1003;
                        break;

                    case -1004:
                        Log.Error(AutodeskLicense.n1004);
                        message = AutodeskLicense.n1004;
                        break;

                    case -1005:
                        Log.Error(AutodeskLicense.n1005);
                        message = AutodeskLicense.n1005;
                        break;

                    case -1006:
                        Log.Error(AutodeskLicense.n1006);
                        message = AutodeskLicense.n1006;
                        break;

                    case -1007:
                        Log.Error(AutodeskLicense.n1007);
                        message = AutodeskLicense.n1007;
                        break;

                    // Any nonzero code outside -1001 to -1007, e.g. -42, logs the raw value and
                    // returns the generic invalid-license message.
                    default:
                        Log.Error("Invalid license with error code {0}", result.Value);
                        message = AutodeskLicense.InvalidLicenseMessage;
                        break;
                }
            }

            return message;
        }
    }
}
