namespace Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class GeotechnicalStyleView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GeotechnicalStyleView() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle.GeotechnicalStyleView", typeof(GeotechnicalStyleView).Assembly);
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
        
        public static string AddStyleButton {
            get {
                return ResourceManager.GetString("AddStyleButton", resourceCulture);
            }
        }
        
        public static string ApplyButton {
            get {
                return ResourceManager.GetString("ApplyButton", resourceCulture);
            }
        }
        
        public static string CloseButton {
            get {
                return ResourceManager.GetString("CloseButton", resourceCulture);
            }
        }
        
        public static string CopyDropDownButton {
            get {
                return ResourceManager.GetString("CopyDropDownButton", resourceCulture);
            }
        }
        
        public static string CopyStyleGroupButton {
            get {
                return ResourceManager.GetString("CopyStyleGroupButton", resourceCulture);
            }
        }
        
        public static string CopyText {
            get {
                return ResourceManager.GetString("CopyText", resourceCulture);
            }
        }
        
        public static string CreatedByHeader {
            get {
                return ResourceManager.GetString("CreatedByHeader", resourceCulture);
            }
        }
        
        public static string CreatedOnHeader {
            get {
                return ResourceManager.GetString("CreatedOnHeader", resourceCulture);
            }
        }
        
        public static string CreateStyleGroupButton {
            get {
                return ResourceManager.GetString("CreateStyleGroupButton", resourceCulture);
            }
        }
        
        public static string CurrentHeader {
            get {
                return ResourceManager.GetString("CurrentHeader", resourceCulture);
            }
        }
        
        public static string CurrentStyleNotSetTitle {
            get {
                return ResourceManager.GetString("CurrentStyleNotSetTitle", resourceCulture);
            }
        }
        
        public static string CurrentStyleTitle {
            get {
                return ResourceManager.GetString("CurrentStyleTitle", resourceCulture);
            }
        }
        
        public static string DefaultType {
            get {
                return ResourceManager.GetString("DefaultType", resourceCulture);
            }
        }
        
        public static string DeleteDropDownButton {
            get {
                return ResourceManager.GetString("DeleteDropDownButton", resourceCulture);
            }
        }
        
        public static string DuplicateLocationTypeGroupMessage {
            get {
                return ResourceManager.GetString("DuplicateLocationTypeGroupMessage", resourceCulture);
            }
        }
        
        public static string DuplicateLocationTypeMessage {
            get {
                return ResourceManager.GetString("DuplicateLocationTypeMessage", resourceCulture);
            }
        }
        
        public static string DuplicateStyleGroupMessage {
            get {
                return ResourceManager.GetString("DuplicateStyleGroupMessage", resourceCulture);
            }
        }
        
        public static string EditDropDownButton {
            get {
                return ResourceManager.GetString("EditDropDownButton", resourceCulture);
            }
        }
        
        public static string FailedToSaveCriticalMessage {
            get {
                return ResourceManager.GetString("FailedToSaveCriticalMessage", resourceCulture);
            }
        }
        
        public static string GeotechnicalStyleEditorTitle {
            get {
                return ResourceManager.GetString("GeotechnicalStyleEditorTitle", resourceCulture);
            }
        }
        
        public static string GeotechnicalStyleNameHeader {
            get {
                return ResourceManager.GetString("GeotechnicalStyleNameHeader", resourceCulture);
            }
        }
        
        public static string GeotechnicalStylesTitle {
            get {
                return ResourceManager.GetString("GeotechnicalStylesTitle", resourceCulture);
            }
        }
        
        public static string IsProtectedLabel {
            get {
                return ResourceManager.GetString("IsProtectedLabel", resourceCulture);
            }
        }
        
        public static string LocationTypeHeader {
            get {
                return ResourceManager.GetString("LocationTypeHeader", resourceCulture);
            }
        }
        
        public static string ModifiedByHeader {
            get {
                return ResourceManager.GetString("ModifiedByHeader", resourceCulture);
            }
        }
        
        public static string ModifiedOnHeader {
            get {
                return ResourceManager.GetString("ModifiedOnHeader", resourceCulture);
            }
        }
        
        public static string NewDropDownButton {
            get {
                return ResourceManager.GetString("NewDropDownButton", resourceCulture);
            }
        }
        
        public static string PlanLabelHeader {
            get {
                return ResourceManager.GetString("PlanLabelHeader", resourceCulture);
            }
        }
        
        public static string PlanPointHeader {
            get {
                return ResourceManager.GetString("PlanPointHeader", resourceCulture);
            }
        }
        
        public static string PlanStripHeader {
            get {
                return ResourceManager.GetString("PlanStripHeader", resourceCulture);
            }
        }
        
        public static string RemoveStyleButton {
            get {
                return ResourceManager.GetString("RemoveStyleButton", resourceCulture);
            }
        }
        
        public static string RemoveStyleGroupButton {
            get {
                return ResourceManager.GetString("RemoveStyleGroupButton", resourceCulture);
            }
        }
        
        public static string SaveButton {
            get {
                return ResourceManager.GetString("SaveButton", resourceCulture);
            }
        }
        
        public static string StickHeader {
            get {
                return ResourceManager.GetString("StickHeader", resourceCulture);
            }
        }
        
        public static string StripHeader {
            get {
                return ResourceManager.GetString("StripHeader", resourceCulture);
            }
        }
        
        public static string StyleGroupText {
            get {
                return ResourceManager.GetString("StyleGroupText", resourceCulture);
            }
        }
        
        public static string TemplatesButton {
            get {
                return ResourceManager.GetString("TemplatesButton", resourceCulture);
            }
        }
        
        public static string UnsavedChangesApplyMessage {
            get {
                return ResourceManager.GetString("UnsavedChangesApplyMessage", resourceCulture);
            }
        }
        
        public static string UnsavedChangesMessage {
            get {
                return ResourceManager.GetString("UnsavedChangesMessage", resourceCulture);
            }
        }
        
        public static string ValidationFailedMessage {
            get {
                return ResourceManager.GetString("ValidationFailedMessage", resourceCulture);
            }
        }
    }
}
