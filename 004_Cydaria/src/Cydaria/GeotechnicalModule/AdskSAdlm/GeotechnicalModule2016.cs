using System;
using System.IO;

namespace Cydaria.GeotechnicalModule.AdskSAdlm
{
    /// <summary>
    /// Provides constants for reg-keys for licensing
    /// </summary>
    public static class GeotechnicalModule2016
    {
        /// <summary>
        /// Has to be DOS for AutoCAD. This is verifiable from AutoCAD in the Software Information Window ({http://knowledge.autodesk.com/support/autocad-civil-3d/learn-explore/caas/simplecontent/content/autocad-sample-code-use-product-warning.html The Shared Licensing API has not been initialized this session.}),
        /// </summary>
        public const string ACAD_REG_ROOT = @"Software\Autodesk\AutoCAD\R21.0\ACAD-F000";
        /// <summary>
        /// This needs to match SecureRegistryRoot which is <PackageSettings Version="1.0"><SecureRegistryRoot> as used in the package XML file, and will refer to the area of this computer where all of the Autodesk Sample Package's local files will be installed to.
        /// </summary>
        public const string APP_REG_ROOT = @"Software\Autodesk\Autodesk_Geotechnical_Module\2016";
        /// <summary>
        /// This will be used in the GetLicense API call and will be displayed in AutoCAD's Software Information Window (13AHH1 is an example which will be provided by the Autodesk SAdlm site).
        /// </summary>
        public const string ACAD_PRODUCT_KEY = "973F1";
        /// <summary>
        /// This will be used in the GetLicense API call.
        /// </summary>
        public const string ADLM_PRODUCT_KEY = "2016.0.0.F";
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
        /// This runs once, on first access to ACAD_LICENSE_LOCATION. Reading the consts does not
        /// trigger it, because const values are compiled into the calling code, and callers in
        /// other assemblies need rebuilding when a const changes.
        /// </summary>
        static GeotechnicalModule2016()
        {
            // In a 64-bit process this is the native Program Files folder. A 32-bit process would
            // get the x86 one, but SAdlm refuses those processes anyway.
            var path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // The result is the Program Files folder followed by the two literal segments; it is
            // passed as the GetLicense.xml root folder.
            path = Path.Combine(path, "Autodesk", "Autodesk Geotechnical Module 2016");
            ACAD_LICENSE_LOCATION = path;
        }

    }
}
