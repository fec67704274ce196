namespace Cydaria.HoleBASESI_CAD.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class SystemResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SystemResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.SystemResources", typeof(SystemResources).Assembly);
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
        
        public static string ConnectedToProjectMessage {
            get {
                return ResourceManager.GetString("ConnectedToProjectMessage", resourceCulture);
            }
        }
        
        public static string DataImportNotAvailableMessage {
            get {
                return ResourceManager.GetString("DataImportNotAvailableMessage", resourceCulture);
            }
        }
        
        public static string GeotechnicalModuleGenericErrorMessage {
            get {
                return ResourceManager.GetString("GeotechnicalModuleGenericErrorMessage", resourceCulture);
            }
        }
        
        public static string HBAppGenericErrorMessage {
            get {
                return ResourceManager.GetString("HBAppGenericErrorMessage", resourceCulture);
            }
        }
        
        public static string HBSIExtensionGenericErrorMessage {
            get {
                return ResourceManager.GetString("HBSIExtensionGenericErrorMessage", resourceCulture);
            }
        }
    }
}
