namespace Cydaria.HoleBASESI_CAD.Resources.UI.Licensing {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AutodeskLicense {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AutodeskLicense() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.Licensing.AutodeskLicense", typeof(AutodeskLicense).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string CannotCheckLicenseMessage {
            get {
                return ResourceManager.GetString("CannotCheckLicenseMessage", resourceCulture);
            }
        }
        
        public static string InvalidLicenseMessage {
            get {
                return ResourceManager.GetString("InvalidLicenseMessage", resourceCulture);
            }
        }
        
        public static string LicenseLostMessage {
            get {
                return ResourceManager.GetString("LicenseLostMessage", resourceCulture);
            }
        }
        
        public static string n1001 {
            get {
                return ResourceManager.GetString("n1001", resourceCulture);
            }
        }
        
        public static string n1002 {
            get {
                return ResourceManager.GetString("n1002", resourceCulture);
            }
        }
        
        public static string n1003 {
            get {
                return ResourceManager.GetString("n1003", resourceCulture);
            }
        }
        
        public static string n1004 {
            get {
                return ResourceManager.GetString("n1004", resourceCulture);
            }
        }
        
        public static string n1005 {
            get {
                return ResourceManager.GetString("n1005", resourceCulture);
            }
        }
        
        public static string n1006 {
            get {
                return ResourceManager.GetString("n1006", resourceCulture);
            }
        }
        
        public static string n1007 {
            get {
                return ResourceManager.GetString("n1007", resourceCulture);
            }
        }
        
        public static string SADLM_ERROR_N1001 {
            get {
                return ResourceManager.GetString("SADLM_ERROR_N1001", resourceCulture);
            }
        }
        
        public static string SADLM_ERROR_N1002 {
            get {
                return ResourceManager.GetString("SADLM_ERROR_N1002", resourceCulture);
            }
        }
        
        public static string SADLM_ERROR_N1003 {
            get {
                return ResourceManager.GetString("SADLM_ERROR_N1003", resourceCulture);
            }
        }
        
        public static string SADLM_ERROR_N1004 {
            get {
                return ResourceManager.GetString("SADLM_ERROR_N1004", resourceCulture);
            }
        }
        
        public static string SADLM_ERROR_N1005 {
            get {
                return ResourceManager.GetString("SADLM_ERROR_N1005", resourceCulture);
            }
        }
        
        public static string SADLM_ERROR_N1006 {
            get {
                return ResourceManager.GetString("SADLM_ERROR_N1006", resourceCulture);
            }
        }
        
        public static string SADLM_ERROR_N1007 {
            get {
                return ResourceManager.GetString("SADLM_ERROR_N1007", resourceCulture);
            }
        }
    }
}
