namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages.Import {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DocumentImportResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DocumentImportResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.Import.DocumentImportResources", typeof(DocumentImportResources).Assembly);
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
        
        public static string FileLargerThanSupported {
            get {
                return ResourceManager.GetString("FileLargerThanSupported", resourceCulture);
            }
        }
        
        public static string MissingColumn {
            get {
                return ResourceManager.GetString("MissingColumn", resourceCulture);
            }
        }
        
        public static string MissingFile {
            get {
                return ResourceManager.GetString("MissingFile", resourceCulture);
            }
        }
        
        public static string MissingInstance {
            get {
                return ResourceManager.GetString("MissingInstance", resourceCulture);
            }
        }
        
        public static string NoTablesFound {
            get {
                return ResourceManager.GetString("NoTablesFound", resourceCulture);
            }
        }
        
        public static string ProjectColumnMissing {
            get {
                return ResourceManager.GetString("ProjectColumnMissing", resourceCulture);
            }
        }
        
        public static string ProjectColumnMissingForProject {
            get {
                return ResourceManager.GetString("ProjectColumnMissingForProject", resourceCulture);
            }
        }
        
        public static string ProjectColumnPresent {
            get {
                return ResourceManager.GetString("ProjectColumnPresent", resourceCulture);
            }
        }
        
        public static string UnrecognisedCategory {
            get {
                return ResourceManager.GetString("UnrecognisedCategory", resourceCulture);
            }
        }
        
        public static string UnrecognisedEntity {
            get {
                return ResourceManager.GetString("UnrecognisedEntity", resourceCulture);
            }
        }
        
        public static string UnrecognisedProject {
            get {
                return ResourceManager.GetString("UnrecognisedProject", resourceCulture);
            }
        }
        
        public static string UnrecognisedStatus {
            get {
                return ResourceManager.GetString("UnrecognisedStatus", resourceCulture);
            }
        }
        
        public static string UnsupportedExtension {
            get {
                return ResourceManager.GetString("UnsupportedExtension", resourceCulture);
            }
        }
    }
}
