namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DocumentResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DocumentResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.DocumentResources", typeof(DocumentResources).Assembly);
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
        
        public static string CannotEditDocumentAsOwnedByConfigPack {
            get {
                return ResourceManager.GetString("CannotEditDocumentAsOwnedByConfigPack", resourceCulture);
            }
        }
        
        public static string ExtensionHasNotBeenSet {
            get {
                return ResourceManager.GetString("ExtensionHasNotBeenSet", resourceCulture);
            }
        }
        
        public static string IsNullOrEmpty {
            get {
                return ResourceManager.GetString("IsNullOrEmpty", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NameHasNotBeenSet {
            get {
                return ResourceManager.GetString("NameHasNotBeenSet", resourceCulture);
            }
        }
        
        public static string OpeningDocument {
            get {
                return ResourceManager.GetString("OpeningDocument", resourceCulture);
            }
        }
        
        public static string SizeHasNotBeenSet {
            get {
                return ResourceManager.GetString("SizeHasNotBeenSet", resourceCulture);
            }
        }
        
        public static string TheExtensionAlreadyExists {
            get {
                return ResourceManager.GetString("TheExtensionAlreadyExists", resourceCulture);
            }
        }
        
        public static string UploadingDocument {
            get {
                return ResourceManager.GetString("UploadingDocument", resourceCulture);
            }
        }
        
        public static string UploadingDocumentCloud {
            get {
                return ResourceManager.GetString("UploadingDocumentCloud", resourceCulture);
            }
        }
    }
}
