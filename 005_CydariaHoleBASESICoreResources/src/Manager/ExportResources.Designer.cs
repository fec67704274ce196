namespace Cydaria.HoleBASESI.CoreResources.Manager {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ExportResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ExportResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.Manager.ExportResources", typeof(ExportResources).Assembly);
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
        
        public static string ExportStageConverting {
            get {
                return ResourceManager.GetString("ExportStageConverting", resourceCulture);
            }
        }
        
        public static string ExportStageDownloading {
            get {
                return ResourceManager.GetString("ExportStageDownloading", resourceCulture);
            }
        }
        
        public static string ExportStageFinished {
            get {
                return ResourceManager.GetString("ExportStageFinished", resourceCulture);
            }
        }
        
        public static string ExportStageInitialising {
            get {
                return ResourceManager.GetString("ExportStageInitialising", resourceCulture);
            }
        }
        
        public static string ExportStagePending {
            get {
                return ResourceManager.GetString("ExportStagePending", resourceCulture);
            }
        }
        
        public static string ExportStagePreparing {
            get {
                return ResourceManager.GetString("ExportStagePreparing", resourceCulture);
            }
        }
        
        public static string ExportStageRunning {
            get {
                return ResourceManager.GetString("ExportStageRunning", resourceCulture);
            }
        }
        
        public static string ExportStageSubmitting {
            get {
                return ResourceManager.GetString("ExportStageSubmitting", resourceCulture);
            }
        }
        
        public static string ExportStageWriting {
            get {
                return ResourceManager.GetString("ExportStageWriting", resourceCulture);
            }
        }
        
        public static string ExportStageWritingReferenceFiles {
            get {
                return ResourceManager.GetString("ExportStageWritingReferenceFiles", resourceCulture);
            }
        }
        
        public static string FieldType {
            get {
                return ResourceManager.GetString("FieldType", resourceCulture);
            }
        }
        
        public static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }
        
        public static string WebExportFailed {
            get {
                return ResourceManager.GetString("WebExportFailed", resourceCulture);
            }
        }
    }
}
