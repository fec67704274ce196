namespace Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StripEditorView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StripEditorView() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle.StripEditorView", typeof(StripEditorView).Assembly);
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
        
        public static string AutoGenerateStylePerProfileViewOption {
            get {
                return ResourceManager.GetString("AutoGenerateStylePerProfileViewOption", resourceCulture);
            }
        }
        
        public static string DeleteConfirmationMessage {
            get {
                return ResourceManager.GetString("DeleteConfirmationMessage", resourceCulture);
            }
        }
        
        public static string GeotechnicalModuleEntitiesNotSupportedMessage {
            get {
                return ResourceManager.GetString("GeotechnicalModuleEntitiesNotSupportedMessage", resourceCulture);
            }
        }
        
        public static string GeotechnicalModuleExpressionsNotSupportedMessage {
            get {
                return ResourceManager.GetString("GeotechnicalModuleExpressionsNotSupportedMessage", resourceCulture);
            }
        }
        
        public static string HeaderStyleHeader {
            get {
                return ResourceManager.GetString("HeaderStyleHeader", resourceCulture);
            }
        }
        
        public static string InvalidNameMessage {
            get {
                return ResourceManager.GetString("InvalidNameMessage", resourceCulture);
            }
        }
        
        public static string NameHeader {
            get {
                return ResourceManager.GetString("NameHeader", resourceCulture);
            }
        }
        
        public static string PlanStripEditorTitle {
            get {
                return ResourceManager.GetString("PlanStripEditorTitle", resourceCulture);
            }
        }
        
        public static string StripEditorTitle {
            get {
                return ResourceManager.GetString("StripEditorTitle", resourceCulture);
            }
        }
        
        public static string StripScaleLabel {
            get {
                return ResourceManager.GetString("StripScaleLabel", resourceCulture);
            }
        }
        
        public static string TemplateHeader {
            get {
                return ResourceManager.GetString("TemplateHeader", resourceCulture);
            }
        }
        
        public static string TextScaleLabel {
            get {
                return ResourceManager.GetString("TextScaleLabel", resourceCulture);
            }
        }
        
        public static string UnableToDeleteMessage {
            get {
                return ResourceManager.GetString("UnableToDeleteMessage", resourceCulture);
            }
        }
        
        public static string UnableToSaveMessage {
            get {
                return ResourceManager.GetString("UnableToSaveMessage", resourceCulture);
            }
        }
        
        public static string UserRightsMessage {
            get {
                return ResourceManager.GetString("UserRightsMessage", resourceCulture);
            }
        }
        
        public static string XOffsetLabel {
            get {
                return ResourceManager.GetString("XOffsetLabel", resourceCulture);
            }
        }
        
        public static string YOffsetLabel {
            get {
                return ResourceManager.GetString("YOffsetLabel", resourceCulture);
            }
        }
    }
}
