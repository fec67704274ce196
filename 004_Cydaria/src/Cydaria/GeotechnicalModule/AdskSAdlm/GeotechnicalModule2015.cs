using System;
using System.IO;

namespace Cydaria.GeotechnicalModule.AdskSAdlm
{
    /// <summary>
    /// Provides constants for reg-keys for licensing
    /// </summary>
    public static class GeotechnicalModule2015
    {
        /// <summary>
        /// Has to be DOS for AutoCAD. This is verifiable from AutoCAD in the Software Information Window ({http://knowledge.autodesk.com/support/autocad-civil-3d/learn-explore/caas/simplecontent/content/autocad-sample-code-use-product-warning.html The Shared Licensing API has not been initialized this session.}),
        /// </summary>
        public const string ACAD_REG_ROOT = @"Software\Autodesk\AutoCAD\R20.0\ACAD-E000"; 
        /// <summary>
        /// This needs to match SecureRegistryRoot which is <PackageSettings Version="1.0"><SecureRegistryRoot> as used in the package XML file, and will refer to the area of this computer where all of the Autodesk Sample Package's local files will be installed to.
        /// </summary>
        public const string APP_REG_ROOT = @"Software\Autodesk\Autodesk_Geotechnical_Module\2015"; 
        /// <summary>
        /// This will be used in the GetLicense API call and will be displayed in AutoCAD's Software Information Window (13AHH1 is an example which will be provided by the Autodesk SAdlm site).
        /// </summary>
        public const string ACAD_PRODUCT_KEY = "973G1"; 
        /// <summary>
        /// This will be used in the GetLicense API call.
        /// </summary>
        public const string ADLM_PRODUCT_KEY = "2015.0.0.F"; 
        /// <summary>
        /// <para>0= AutoCAD Will be disabled if GM license expire</para>
        /// <para>1= AutoCAD continues to function, but Autodesk Geotechnical Module will be disabled</para>
        /// </summary>
        public const int CASCADE_LICENSE = 0;
        /// <summary>
        ///  Change to the value below to find the GetPackage.xml in the Autodesk folder
        /// </summary>
        public static readonly string ACAD_LICENSE_LOCATION;

        /// <summary>
        /// This runs once, on first access to ACAD_LICENSE_LOCATION. The consts are compiled into
        /// callers, so changing one needs those callers rebuilt.
        /// </summary>
        static GeotechnicalModule2015()
        {
            // This resolves per process bitness, and only 64-bit processes get past SAdlm's
            // environment check.
            var path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // The three-argument Path.Combine exists from .NET 4.0 on. The folder must hold the
            // GetLicense.xml files, because GetLicenseSharedAPI receives it as the application
            // directory.
            path = Path.Combine(path, "Autodesk", "Autodesk Geotechnical Module 2015");
            ACAD_LICENSE_LOCATION = path;
        }
    }
}
