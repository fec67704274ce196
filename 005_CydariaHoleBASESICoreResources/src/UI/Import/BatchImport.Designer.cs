namespace Cydaria.HoleBASESI.CoreResources.UI.Import {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class BatchImport {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BatchImport() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.UI.Import.BatchImport", typeof(BatchImport).Assembly);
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
        
        public static string ConfigurationPackDoesNotMatchExistingProject {
            get {
                return ResourceManager.GetString("ConfigurationPackDoesNotMatchExistingProject", resourceCulture);
            }
        }
        
        public static string CoordinateSystemDoesNotMatchExistingProject {
            get {
                return ResourceManager.GetString("CoordinateSystemDoesNotMatchExistingProject", resourceCulture);
            }
        }
        
        public static string CreatingProject {
            get {
                return ResourceManager.GetString("CreatingProject", resourceCulture);
            }
        }
        
        public static string DirectoryNotification {
            get {
                return ResourceManager.GetString("DirectoryNotification", resourceCulture);
            }
        }
        
        public static string DiscoveredProject {
            get {
                return ResourceManager.GetString("DiscoveredProject", resourceCulture);
            }
        }
        
        public static string FileValidationErrorsForProject {
            get {
                return ResourceManager.GetString("FileValidationErrorsForProject", resourceCulture);
            }
        }
        
        public static string GenericImportError {
            get {
                return ResourceManager.GetString("GenericImportError", resourceCulture);
            }
        }
        
        public static string ImportedFile {
            get {
                return ResourceManager.GetString("ImportedFile", resourceCulture);
            }
        }
        
        public static string InvalidFile {
            get {
                return ResourceManager.GetString("InvalidFile", resourceCulture);
            }
        }
        
        public static string MessageAdditionalDetails {
            get {
                return ResourceManager.GetString("MessageAdditionalDetails", resourceCulture);
            }
        }
        
        public static string MessageLine {
            get {
                return ResourceManager.GetString("MessageLine", resourceCulture);
            }
        }
        
        public static string MessagePosition {
            get {
                return ResourceManager.GetString("MessagePosition", resourceCulture);
            }
        }
        
        public static string ModelValidationError {
            get {
                return ResourceManager.GetString("ModelValidationError", resourceCulture);
            }
        }
        
        public static string NoFilesFound {
            get {
                return ResourceManager.GetString("NoFilesFound", resourceCulture);
            }
        }
        
        public static string NoProjectsFound {
            get {
                return ResourceManager.GetString("NoProjectsFound", resourceCulture);
            }
        }
        
        public static string OpeningProject {
            get {
                return ResourceManager.GetString("OpeningProject", resourceCulture);
            }
        }
        
        public static string PerformingDatabaseChanges {
            get {
                return ResourceManager.GetString("PerformingDatabaseChanges", resourceCulture);
            }
        }
        
        public static string PreparationFailedMissingPicklists {
            get {
                return ResourceManager.GetString("PreparationFailedMissingPicklists", resourceCulture);
            }
        }
        
        public static string PreparationFailedValidationErrors {
            get {
                return ResourceManager.GetString("PreparationFailedValidationErrors", resourceCulture);
            }
        }
        
        public static string PreparingImport {
            get {
                return ResourceManager.GetString("PreparingImport", resourceCulture);
            }
        }
        
        public static string ProcessingFileXofY {
            get {
                return ResourceManager.GetString("ProcessingFileXofY", resourceCulture);
            }
        }
        
        public static string ProjectExists {
            get {
                return ResourceManager.GetString("ProjectExists", resourceCulture);
            }
        }
        
        public static string ProjectValidationError {
            get {
                return ResourceManager.GetString("ProjectValidationError", resourceCulture);
            }
        }
        
        public static string ProjectValidationWarning {
            get {
                return ResourceManager.GetString("ProjectValidationWarning", resourceCulture);
            }
        }
        
        public static string UpdatingImportHistory {
            get {
                return ResourceManager.GetString("UpdatingImportHistory", resourceCulture);
            }
        }
    }
}
