namespace Cydaria.HoleBASESI_CAD.Resources.UI.Fences {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Fences {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Fences() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.Fences.Fences", typeof(Fences).Assembly);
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
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string FailedToFenceErrorMessage {
            get {
                return ResourceManager.GetString("FailedToFenceErrorMessage", resourceCulture);
            }
        }
        
        public static string FailedToThickenErrorMessage {
            get {
                return ResourceManager.GetString("FailedToThickenErrorMessage", resourceCulture);
            }
        }
        
        public static string ManyFenceDiagramsWillBeCreatedText {
            get {
                return ResourceManager.GetString("ManyFenceDiagramsWillBeCreatedText", resourceCulture);
            }
        }
        
        public static string ManyFenceDiagramsWillBeRebuildText {
            get {
                return ResourceManager.GetString("ManyFenceDiagramsWillBeRebuildText", resourceCulture);
            }
        }
        
        public static string OneFenceDiagramWillBeCreatedText {
            get {
                return ResourceManager.GetString("OneFenceDiagramWillBeCreatedText", resourceCulture);
            }
        }
        
        public static string OneFenceDiagramWillBeRebuildText {
            get {
                return ResourceManager.GetString("OneFenceDiagramWillBeRebuildText", resourceCulture);
            }
        }
        
        public static string ThicknessLabel {
            get {
                return ResourceManager.GetString("ThicknessLabel", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}
