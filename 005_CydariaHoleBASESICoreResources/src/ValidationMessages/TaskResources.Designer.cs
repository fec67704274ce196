namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class TaskResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TaskResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.TaskResources", typeof(TaskResources).Assembly);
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
        
        public static string DocumentCannotBeSaved {
            get {
                return ResourceManager.GetString("DocumentCannotBeSaved", resourceCulture);
            }
        }
        
        public static string ExportNoLocations {
            get {
                return ResourceManager.GetString("ExportNoLocations", resourceCulture);
            }
        }
        
        public static string ExportOptionsNull {
            get {
                return ResourceManager.GetString("ExportOptionsNull", resourceCulture);
            }
        }
        
        public static string ExportProjectUnrecognised {
            get {
                return ResourceManager.GetString("ExportProjectUnrecognised", resourceCulture);
            }
        }
        
        public static string GroupUnrecognised {
            get {
                return ResourceManager.GetString("GroupUnrecognised", resourceCulture);
            }
        }
        
        public static string ImportNoFiles {
            get {
                return ResourceManager.GetString("ImportNoFiles", resourceCulture);
            }
        }
        
        public static string ImportTaskCompletionError {
            get {
                return ResourceManager.GetString("ImportTaskCompletionError", resourceCulture);
            }
        }
        
        public static string ImportZipNotValid {
            get {
                return ResourceManager.GetString("ImportZipNotValid", resourceCulture);
            }
        }
        
        public static string InvalidExportMapping {
            get {
                return ResourceManager.GetString("InvalidExportMapping", resourceCulture);
            }
        }
        
        public static string InvalidImportMapping {
            get {
                return ResourceManager.GetString("InvalidImportMapping", resourceCulture);
            }
        }
        
        public static string LocationUnrecognised {
            get {
                return ResourceManager.GetString("LocationUnrecognised", resourceCulture);
            }
        }
        
        public static string OptionsAreNull {
            get {
                return ResourceManager.GetString("OptionsAreNull", resourceCulture);
            }
        }
        
        public static string ProjectNotSetup {
            get {
                return ResourceManager.GetString("ProjectNotSetup", resourceCulture);
            }
        }
        
        public static string SourceFormatIsUnrecognised {
            get {
                return ResourceManager.GetString("SourceFormatIsUnrecognised", resourceCulture);
            }
        }
    }
}
