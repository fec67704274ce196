using System;
using System.Runtime.InteropServices;

namespace Autodesk.SAdlm
{
    /// <summary>
    /// Exports SAdlm methods for C#
    /// </summary>
    public static class SAdlm
    {
        /// <summary>
        /// Shutting down SAdlm API
        /// </summary>
        [DllImport("sadlm.dll", EntryPoint = @"sfadkjgslsdfa")]
        private static extern int _ShutdownLicensing();

        /// <summary>
        /// Shows the SAdlm dialog
        /// </summary>
        /// <param name="hWnd">Parent window handle</param>
        [DllImport("sadlm.dll", EntryPoint = @"sdkljflasdfsa")]
        private static extern int _ShowLicenseDetails(IntPtr hWnd);

        /// <summary>
        /// Verifies that the external licensing server is up and running
        /// </summary>
        [DllImport("sadlm.dll", EntryPoint = @"sjafghksjdasd")]
        private static extern int _ConfirmStillLicensed();

        /// <summary>
        /// Checks if the package is using a network license or not
        /// </summary>
        [DllImport("sadlm.dll", EntryPoint = @"uijhsdflighhf")]
        private static extern int _IsLicenseNetworked();

        /// <summary>
        /// Releases a license
        /// </summary>
        [DllImport("sadlm.dll", EntryPoint = @"aksjdhfkjashd")]
        private static extern int _ReleaseLicense();

        /// <summary>
        /// Starts the SAdlm API
        /// </summary>
        /// <param name="lpApplicationDirectory">The path to the GetLicense.xml file</param>
        /// <param name="lpApplicationRegRoot">The HKEY_XXXXX</param>
        /// <param name="lpApplicationLocal">The local folder of package</param>
        /// <param name="lpProductKey">Product key (To be supplied by Autodesk SAdlm pages)</param>
        /// <param name="lpProductVersion">Product Version (To be supplied by Autodesk SAdlm pages)</param>
        /// <param name="ProductCascadesLicense">Package cascades licence</param>
        [DllImport("sadlm.dll", EntryPoint = @"fdligjvszdnff")]
        private static extern int _GetLicense([MarshalAs(UnmanagedType.LPTStr)] string lpApplicationDirectory,
                                              [MarshalAs(UnmanagedType.LPTStr)] string lpApplicationRegRoot,
                                              [MarshalAs(UnmanagedType.LPTStr)] string lpApplicationLocal,
                                              [MarshalAs(UnmanagedType.LPTStr)] string lpProductKey,
                                              [MarshalAs(UnmanagedType.LPTStr)] string lpProductVersion,
                                              int ProductCascadesLicense);

        /// <summary>
        /// Starts the SAdlm API (needs to use it when SAdlm is the shared API)
        /// </summary>
        /// <param name="lpAutoCADRegRoot">AutoCAD reg-key</param>
        /// <param name="lpApplicationDirectory">The root path to the GetLicense.xml files</param>
        /// <param name="lpApplicationRegRoot">The HKEY_XXXXX where information package stores</param>
        /// <param name="lpProductKey">Product key (To be supplied by Autodesk SAdlm pages)</param>
        /// <param name="lpProductVersion">Product Version (To be supplied by Autodesk SAdlm pages)</param>
        /// <param name="ProductCascadesLicense">Package cascades licence</param>
        [DllImport("sadlm.dll", EntryPoint = @"sjdfhlgvkfhdg")]
        private static extern int _GetLicenseSharedAPI([MarshalAs(UnmanagedType.LPTStr)] string lpAutoCADRegRoot,
                                              [MarshalAs(UnmanagedType.LPTStr)] string lpApplicationDirectory,
                                              [MarshalAs(UnmanagedType.LPTStr)] string lpApplicationRegRoot,
                                              [MarshalAs(UnmanagedType.LPTStr)] string lpProductKey,
                                              [MarshalAs(UnmanagedType.LPTStr)] string lpProductVersion,
                                              int ProductCascadesLicense);


        /// <summary>
        /// Checks if the running version of the OS is compatible with the license module
        /// </summary>
        private static int EnviromentError()
        {

            // Every public wrapper checks this before touching a native entry point, so a 32-bit
            // process never calls into sadlm.dll. The library is loaded only on the first native
            // call.
            if (!Environment.Is64BitProcess)
            {
                // ACADLicensing maps this code to SADLM_ERROR_N1006, so the two must stay in step.
                return -1006;
            }
            // Zero matches the native success value that callers test for.
            return 0;
        }


        /// <summary>
        /// Shows the SAdlm dialog
        /// </summary>
        /// <param name="hWnd">Parent window handle</param>
        public static int ShowLicenseDetails(IntPtr hWnd)
        {
         
            if (EnviromentError() != 0)
            {
                // The second call returns the same value, because the bitness of a running process
                // cannot change.
                return EnviromentError();
            }
  
            // hWnd is passed through as given, so IntPtr.Zero reaches the native dialog unchanged.
            return _ShowLicenseDetails(hWnd);
        }


        /// <summary>
        /// Releases a license
        /// </summary>
        public static int ReleaseLicense()
        {
            // Same environment guard as the other wrappers, so the native release is never reached
            // from a 32-bit process.
            if (EnviromentError() != 0)
            {
                return EnviromentError();
            }
            return _ReleaseLicense();
        }


        /// <summary>
        /// Checks if the package is using a network license or not
        /// </summary>
        public static bool IsLicenseNetworked()
        {
            // Here the environment error collapses to false, which looks the same as a licence
            // that is not networked.
            if (EnviromentError() != 0)
            {
                return false;
            }

            // Any nonzero native result counts as networked.
            if (_IsLicenseNetworked() == 0)
            {
                return false;
            }
            return true;
        }



        /// <summary>
        /// Verifies that the external licensing server is up and running
        /// </summary>
        public static bool ConfirmStillLicensed()
        {
            if (EnviromentError() != 0)
            {
                // A 32-bit process therefore always reports not licensed.
                return false;
            }
            int liceseLife = _ConfirmStillLicensed();
            // Only zero means the licence is gone; any other value, including a negative one,
            // counts as still licensed.
            if (liceseLife == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shutting down SAdlm API
        /// </summary>
        public static int ShutdownLicensing()
        {
            // The environment code is returned, not thrown, so ACADLicensing's catch only sees
            // exceptions raised by the native call.
            if (EnviromentError() != 0)
            {
                return EnviromentError();
            }
            return _ShutdownLicensing();
        }

        /// <summary>
        /// Starts the SAdlm API
        /// </summary>
        /// <param name="ApplicationDirectory">The path to the GetLicense.xml file</param>
        /// <param name="ApplicationRegRoot">The HKEY_XXXXX</param>
        /// <param name="ApplicationLocal">The local folder of package</param>
        /// <param name="ProductKey">Product key (To be supplied by Autodesk SAdlm pages)</param>
        /// <param name="ProductVersion">Product Version (To be supplied by Autodesk SAdlm pages)</param>
        /// <param name="ProductCascadesLicense">Package cascades licence</param>
        public static int GetLicense(string ApplicationDirectory, string ApplicationRegRoot, string ApplicationLocal, string ProductKey, string ProductVersion, int ProductCascadesLicense)
        {
            if (EnviromentError() != 0)
            {
                return EnviromentError();
            }
            // Strings marshal as LPTStr, which is UTF-16 on Windows NT-based systems, so the
            // native side receives wide strings. A null string passes as a null pointer.
            return _GetLicense(ApplicationDirectory, ApplicationRegRoot, ApplicationLocal, ProductKey, ProductVersion, ProductCascadesLicense);
        }


        /// <summary>
        /// Starts the SAdlm API
        /// </summary>
        /// <param name="AutoCADRegRootstring">AutoCAD reg-key</param>
        /// <param name="ApplicationDirectory">The root path to the GetLicense.xml files</param>
        /// <param name="ApplicationRegRoot">The HKEY_XXXXX where information package stores</param>
        /// <param name="ProductKey">Product key (To be supplied by Autodesk SAdlm pages)</param>
        /// <param name="ProductVersion">Product Version (To be supplied by Autodesk SAdlm pages)</param>
        /// <param name="ProductCascadesLicense">Package cascades licence</param>
        public static int GetLicenseSharedAPI(string AutoCADRegRootstring, string ApplicationDirectory, string ApplicationRegRoot, string ProductKey, string ProductVersion, int ProductCascadesLicense)
        {
            if (EnviromentError() != 0)
            {
                return EnviromentError();
            }
            // The argument order must match the native export exactly, because marshalling does
            // not check parameter meaning.
            return _GetLicenseSharedAPI(AutoCADRegRootstring, ApplicationDirectory, ApplicationRegRoot, ProductKey, ProductVersion, ProductCascadesLicense);
        }
    }
}
