/*
 * Forwards licensing calls to native functions exported from sadlm.dll through P/Invoke, with a
 * 64-bit process check in front of each one. Every public method first calls EnviromentError. In a
 * 32-bit process the int-returning methods pass back -1006 and the two bool queries return false,
 * so the native entry point is never invoked there. In a 64-bit process the native return code is
 * passed back unchanged, except that the two bool queries map zero to false and any other value to
 * true. The class keeps no state of its own, so any licensing state lives inside the native
 * library.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.SAdlm
{
    //
    // Summary:
    //     SAdlm Loaded in local process space.
    public static class SAdlm
    {
        /// <summary>
        /// Each EntryPoint string must match an export name in sadlm.dll exactly, because binding
        /// happens by that string and not by the C# method name. A mismatch only surfaces on the
        /// first call, as an EntryPointNotFoundException.
        /// </summary>
        [DllImport("sadlm.dll", EntryPoint = "sfadkjgslsdfa")]
        private static extern int _ShutdownLicensing();

        [DllImport("sadlm.dll", EntryPoint = "sdkljflasdfsa")]
        private static extern int _ShowLicenseDetails(IntPtr hWnd);

        [DllImport("sadlm.dll", EntryPoint = "sjafghksjdasd")]
        private static extern int _ConfirmStillLicensed();

        [DllImport("sadlm.dll", EntryPoint = "uijhsdflighhf")]
        private static extern int _IsLicenseNetworked();

        [DllImport("sadlm.dll", EntryPoint = "aksjdhfkjashd")]
        private static extern int _ReleaseLicense();

        /// <summary>
        /// LPTStr marshals each string as a pointer to a null-terminated string in the platform's
        /// default character set, and a null string is passed as a null pointer. The final argument
        /// is marshalled as a plain 32-bit int.
        /// </summary>
        [DllImport("sadlm.dll", EntryPoint = "fdligjvszdnff")]
        private static extern int _GetLicense([MarshalAs(UnmanagedType.LPTStr)] string lpApplicationDirectory, [MarshalAs(UnmanagedType.LPTStr)] string lpApplicationRegRoot, [MarshalAs(UnmanagedType.LPTStr)] string lpApplicationLocal, [MarshalAs(UnmanagedType.LPTStr)] string lpProductKey, [MarshalAs(UnmanagedType.LPTStr)] string lpProductVersion, int ProductCascadesLicense);

        [DllImport("sadlm.dll", EntryPoint = "sjdfhlgvkfhdg")]
        private static extern int _GetLicenseSharedAPI([MarshalAs(UnmanagedType.LPTStr)] string lpAutoCADRegRoot, [MarshalAs(UnmanagedType.LPTStr)] string lpApplicationDirectory, [MarshalAs(UnmanagedType.LPTStr)] string lpApplicationRegRoot, [MarshalAs(UnmanagedType.LPTStr)] string lpProductKey, [MarshalAs(UnmanagedType.LPTStr)] string lpProductVersion, int ProductCascadesLicense);

        /// <summary>
        /// Returns 0 for a 64-bit process and -1006 otherwise. Callers compare the result with 0
        /// and then either forward it as an error code or turn it into false.
        /// </summary>
        private static int EnviromentError()
        {
            if (!Environment.Is64BitProcess)
            {
                return -1006;
            }

            return 0;
        }

        //
        // Summary:
        //     Shows the license details dialog
        public static int ShowLicenseDetails(IntPtr hWnd)
        {
            if (EnviromentError() != 0)
            {
                return EnviromentError();
            }

            return _ShowLicenseDetails(hWnd);
        }

        //
        // Summary:
        //     Releases the license.
        //
        // Returns:
        //     An error code.
        public static int ReleaseLicense()
        {
            if (EnviromentError() != 0)
            {
                return EnviromentError();
            }

            return _ReleaseLicense();
        }

        //
        // Summary:
        //     Determines whether the license is a networked license.
        //
        // Returns:
        //     Return true if the license is for a networked version of the app, otherwise return
        //     false.
        public static bool IsLicenseNetworked()
        {
            if (EnviromentError() != 0)
            {
                return false;
            }

            // Any non-zero native result counts as networked. For example, 0 gives false, while 1
            // or -5 both give true.
            if (_IsLicenseNetworked() == 0)
            {
                return false;
            }

            return true;
        }

        //
        // Summary:
        //     Confirms licensed is still valid.
        //
        // Returns:
        //     Return true if the license is valid, otherwise return false.
        public static bool ConfirmStillLicensed()
        {
            if (EnviromentError() != 0)
            {
                return false;
            }

            // The same zero-is-false mapping applies here, so a native error code that is non-zero
            // is also reported as still licensed.
            if (_ConfirmStillLicensed() == 0)
            {
                return false;
            }

            return true;
        }

        //
        // Summary:
        //     Shuts down the license process.
        //
        // Returns:
        //     An error code.
        public static int ShutdownLicensing()
        {
            if (EnviromentError() != 0)
            {
                return EnviromentError();
            }

            return _ShutdownLicensing();
        }

        //
        // Summary:
        //     Gets licensed for the product.
        //
        // Returns:
        //     An error code.
        public static int GetLicense(string ApplicationDirectory, string ApplicationRegRoot, string ApplicationLocal, string ProductKey, string ProductVersion, int ProductCascadesLicense)
        {
            if (EnviromentError() != 0)
            {
                return EnviromentError();
            }

            return _GetLicense(ApplicationDirectory, ApplicationRegRoot, ApplicationLocal, ProductKey, ProductVersion, ProductCascadesLicense);
        }

        /// <summary>
        /// Arguments are bound to the native declaration by position, not by name. hoteFlxName goes
        /// to lpAutoCADRegRoot, icProductLocation to lpApplicationDirectory, hostFlxName to
        /// lpApplicationRegRoot, and lRetryCount to ProductCascadesLicense.
        /// </summary>
        public static int GetLicenseSharedAPI(string hoteFlxName, string icProductLocation, string hostFlxName, string sProductKey, string sVersion, int lRetryCount)
        {
            if (EnviromentError() != 0)
            {
                return EnviromentError();
            }

            return _GetLicenseSharedAPI(hoteFlxName, icProductLocation, hostFlxName, sProductKey, sVersion, lRetryCount);
        }
    }
}
