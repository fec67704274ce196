/*
 * Wraps the SAdlm shared-API calls for the Geotechnical module so that callers get a bool plus a
 * UI message instead of raw integer codes or exceptions. GetLicense starts licensing with the 2015
 * constants, IsLicensed and ShowLicenseDetails query it afterwards, and ShutDownLicense ends it.
 * Each native call sits in a try/catch, so an exception from sadlm.dll is logged and reported as
 * failure rather than thrown. GetErrorMessage turns the non-zero codes from GetLicense and
 * ShowLicenseDetails into messages and also logs them.
 */
using Autodesk.SAdlm;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Resources.UI.Licensing;

namespace Cydaria.GeotechnicalModule.AdskSAdlm
{
    /// <summary>
    /// Encapsulates licensing functionality for Autodesk Geotechnical module
    /// </summary>
    public static class ACADLicensing
    {
        /// <summary>
        /// Gets license. 
        /// </summary>
        /// <param name="error">Will provide an error string if license check fails.</param>
        /// <returns>True if licence check is OK and application can start, false otherwise.</returns>
        public static bool GetLicense(out string error)
        {
            error = null;
            // Stays null if the call throws, which is what separates "could not check" from
            // "checked and refused".
            int? result = null;
            try
            {
                // The first argument repeats GeotechnicalModule2015.ACAD_REG_ROOT as a literal;
                // ACAD_PRODUCT_KEY goes in as the product key and ADLM_PRODUCT_KEY as the product
                // version.
                result = SAdlm.GetLicenseSharedAPI("Software\\Autodesk\\AutoCAD\\R20.0\\ACAD-E000",
                                                   GeotechnicalModule2015.ACAD_LICENSE_LOCATION,
                                                   GeotechnicalModule2015.APP_REG_ROOT,
                                                   GeotechnicalModule2015.ACAD_PRODUCT_KEY,
                                                   GeotechnicalModule2015.ADLM_PRODUCT_KEY,
                                                   GeotechnicalModule2015.CASCADE_LICENSE);

            }
            catch (System.Exception e)
            {
                Log.Fatal("Autodesk license check failed", e);
                error = AutodeskLicense.CannotCheckLicenseMessage;
            }

            // The cannot-check message is kept only when no code came back; for code 0
            // GetErrorMessage returns null, so error ends up null on success.
            if (result.HasValue)
            {
                error = GetErrorMessage(result);
            }
            // Success needs exactly 0; for example a 32-bit process gets -1006 from the wrapper,
            // so this returns false with the N1006 message.
            return result.HasValue && result.Value==0;
        }



        /// <summary>
        /// Shut's the license down.
        /// </summary>
        public static void ShutDownLicense()
        {
            try
            {
                // The returned code is ignored; only exceptions are logged.
                SAdlm.ShutdownLicensing();
            }
            catch (System.Exception e)
            {
                Log.Error(@"Failed to shut down Autodesk license", e);
            }

        }

        /// <summary>
        /// Calls SAdlm.ConfirmStillLicensed()
        /// </summary>
        /// <returns>True, if external server is still running., false otherwise.</returns>
        public static bool IsLicensed()
        {
            bool result = false;
            try
            {
                // Also false when the process is 32-bit or the native call yields 0, not only on
                // exception.
                result = SAdlm.ConfirmStillLicensed();
            }
            catch (System.Exception e)
            {
                Log.Error(@"Autodesk license check failed", e);
            }
            return result;
        }

        /// <summary>
        /// Shows the license details dialog
        /// </summary>
        /// <param name="hWnd">Parent window handle</param>
        /// <param name="error">Will provide an error string if the dialog cannot be shown.</param>
        public static bool ShowLicenseDetails(System.IntPtr hWnd, out string error)
        {
            int? result = null;
            error = null;
            try
            {
                result = SAdlm.ShowLicenseDetails(hWnd);
                // If the call throws, this line is skipped, so error stays null even though the
                // method returns false.
                error = GetErrorMessage(result);
            }
            catch (System.Exception e)
            {
                Log.Error(@"Autodesk license check failed", e);
            }
            return result.HasValue && result.Value==0;
        }




        /// <summary>
        /// Gets error message based on SAdlm result
        /// </summary>
        private static string GetErrorMessage(int? result)
        {
            string errorMessageForUi = null;
            // Null and 0 both count as no error, so the method returns null for them.
            if (result.HasValue && result.Value != 0)
            {
                switch (result.Value)
                {
                    case -1001:
                        Log.Error(AutodeskLicense.SADLM_ERROR_N1001);
                        errorMessageForUi = AutodeskLicense.SADLM_ERROR_N1001;
                        break;
                    case -1002:
                        Log.Error(AutodeskLicense.SADLM_ERROR_N1002);
                        errorMessageForUi = AutodeskLicense.SADLM_ERROR_N1002;
                        break;
                    case -1003:
                        Log.Error(AutodeskLicense.SADLM_ERROR_N1003);
                        errorMessageForUi = AutodeskLicense.SADLM_ERROR_N1003;
                        break;
                    case -1004:
                        Log.Error(AutodeskLicense.SADLM_ERROR_N1004);
                        errorMessageForUi = AutodeskLicense.SADLM_ERROR_N1004;
                        break;
                    case -1005:
                        Log.Error(AutodeskLicense.SADLM_ERROR_N1005);
                        errorMessageForUi = AutodeskLicense.SADLM_ERROR_N1005;
                        break;
                    case -1006:
                        Log.Error(AutodeskLicense.SADLM_ERROR_N1006);
                        errorMessageForUi = AutodeskLicense.SADLM_ERROR_N1006;
                        break;
                    case -1007:
                        Log.Error(AutodeskLicense.SADLM_ERROR_N1007);
                        errorMessageForUi = AutodeskLicense.SADLM_ERROR_N1007;
                        break;
                    // Any other non-zero code gets the generic invalid-license message, with the
                    // raw code kept in the log.
                    default:
                        Log.Error("Invalid license with error code {0}", result.Value);
                        errorMessageForUi = AutodeskLicense.InvalidLicenseMessage;
                        break;
                }

            }
            return errorMessageForUi;
        }

    }
}
