namespace Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class TemplateManagerView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TemplateManagerView() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle.TemplateManagerView", typeof(TemplateManagerView).Assembly);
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
        
        public static string DeleteButton {
            get {
                return ResourceManager.GetString("DeleteButton", resourceCulture);
            }
        }
        
        public static string ErrorOnImportMessage {
            get {
                return ResourceManager.GetString("ErrorOnImportMessage", resourceCulture);
            }
        }
        
        public static string ExportButton {
            get {
                return ResourceManager.GetString("ExportButton", resourceCulture);
            }
        }
        
        public static string ImportButton {
            get {
                return ResourceManager.GetString("ImportButton", resourceCulture);
            }
        }
        
        public static string ImportCompletedMessage {
            get {
                return ResourceManager.GetString("ImportCompletedMessage", resourceCulture);
            }
        }
        
        public static string ImportCompletedWithErrorsMessage {
            get {
                return ResourceManager.GetString("ImportCompletedWithErrorsMessage", resourceCulture);
            }
        }
        
        public static string InvalidFileSelectedMessage {
            get {
                return ResourceManager.GetString("InvalidFileSelectedMessage", resourceCulture);
            }
        }
        
        public static string NameHeader {
            get {
                return ResourceManager.GetString("NameHeader", resourceCulture);
            }
        }
        
        public static string TemplatesImportTitle {
            get {
                return ResourceManager.GetString("TemplatesImportTitle", resourceCulture);
            }
        }
        
        public static string TemplatesTitle {
            get {
                return ResourceManager.GetString("TemplatesTitle", resourceCulture);
            }
        }
        
        public static string TemplatesWillBeImportedMessage {
            get {
                return ResourceManager.GetString("TemplatesWillBeImportedMessage", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToContinueMessage {
            get {
                return ResourceManager.GetString("WouldYouLikeToContinueMessage", resourceCulture);
            }
        }
    }
}
