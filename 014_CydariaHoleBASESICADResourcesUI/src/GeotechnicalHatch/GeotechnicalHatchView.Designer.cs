namespace Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalHatch {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class GeotechnicalHatchView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GeotechnicalHatchView() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalHatch.GeotechnicalHatchView", typeof(GeotechnicalHatchView).Assembly);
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
        
        public static string AddButton {
            get {
                return ResourceManager.GetString("AddButton", resourceCulture);
            }
        }
        
        public static string AngleHeader {
            get {
                return ResourceManager.GetString("AngleHeader", resourceCulture);
            }
        }
        
        public static string CategoryLabel {
            get {
                return ResourceManager.GetString("CategoryLabel", resourceCulture);
            }
        }
        
        public static string CloseButton {
            get {
                return ResourceManager.GetString("CloseButton", resourceCulture);
            }
        }
        
        public static string ColourHeader {
            get {
                return ResourceManager.GetString("ColourHeader", resourceCulture);
            }
        }
        
        public static string ColourTitle {
            get {
                return ResourceManager.GetString("ColourTitle", resourceCulture);
            }
        }
        
        public static string CopyButton {
            get {
                return ResourceManager.GetString("CopyButton", resourceCulture);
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
        
        public static string DescriptionLabel {
            get {
                return ResourceManager.GetString("DescriptionLabel", resourceCulture);
            }
        }
        
        public static string DuplicateHatchComponentMessage {
            get {
                return ResourceManager.GetString("DuplicateHatchComponentMessage", resourceCulture);
            }
        }
        
        public static string DuplicateHatchComponentsMessage {
            get {
                return ResourceManager.GetString("DuplicateHatchComponentsMessage", resourceCulture);
            }
        }
        
        public static string DuplicateHatchNameMessage {
            get {
                return ResourceManager.GetString("DuplicateHatchNameMessage", resourceCulture);
            }
        }
        
        public static string FailedToSaveCriticalMessage {
            get {
                return ResourceManager.GetString("FailedToSaveCriticalMessage", resourceCulture);
            }
        }
        
        public static string FilterByProjectLabel {
            get {
                return ResourceManager.GetString("FilterByProjectLabel", resourceCulture);
            }
        }
        
        public static string GeotechnicalHatchCategoryHeader {
            get {
                return ResourceManager.GetString("GeotechnicalHatchCategoryHeader", resourceCulture);
            }
        }
        
        public static string GeotechnicalHatchDetailsTitle {
            get {
                return ResourceManager.GetString("GeotechnicalHatchDetailsTitle", resourceCulture);
            }
        }
        
        public static string GeotechnicalHatchEditorTitle {
            get {
                return ResourceManager.GetString("GeotechnicalHatchEditorTitle", resourceCulture);
            }
        }
        
        public static string GeotechnicalHatchNameHeader {
            get {
                return ResourceManager.GetString("GeotechnicalHatchNameHeader", resourceCulture);
            }
        }
        
        public static string GeotechnicalHatchScaleFactorHeader {
            get {
                return ResourceManager.GetString("GeotechnicalHatchScaleFactorHeader", resourceCulture);
            }
        }
        
        public static string HatchHeader {
            get {
                return ResourceManager.GetString("HatchHeader", resourceCulture);
            }
        }
        
        public static string HatchText {
            get {
                return ResourceManager.GetString("HatchText", resourceCulture);
            }
        }
        
        public static string IsProtectedLabel {
            get {
                return ResourceManager.GetString("IsProtectedLabel", resourceCulture);
            }
        }
        
        public static string MaterialTitle {
            get {
                return ResourceManager.GetString("MaterialTitle", resourceCulture);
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
        
        public static string PreviewTitle {
            get {
                return ResourceManager.GetString("PreviewTitle", resourceCulture);
            }
        }
        
        public static string RemoveButton {
            get {
                return ResourceManager.GetString("RemoveButton", resourceCulture);
            }
        }
        
        public static string SaveButton {
            get {
                return ResourceManager.GetString("SaveButton", resourceCulture);
            }
        }
        
        public static string ScaleHeader {
            get {
                return ResourceManager.GetString("ScaleHeader", resourceCulture);
            }
        }
        
        public static string ShapeStyleNameHeader {
            get {
                return ResourceManager.GetString("ShapeStyleNameHeader", resourceCulture);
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
