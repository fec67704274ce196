namespace Cydaria.HoleBASESI_CAD.Resources.UI.Selector {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class SelectorManager {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SelectorManager() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.Selector.SelectorManager", typeof(SelectorManager).Assembly);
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
        
        public static string CommandMessageGenericRemove {
            get {
                return ResourceManager.GetString("CommandMessageGenericRemove", resourceCulture);
            }
        }
        
        public static string CommandMessageGenericSelect {
            get {
                return ResourceManager.GetString("CommandMessageGenericSelect", resourceCulture);
            }
        }
        
        public static string CommandMessageRemoveLocations {
            get {
                return ResourceManager.GetString("CommandMessageRemoveLocations", resourceCulture);
            }
        }
        
        public static string CommandMessageRemovePolyline {
            get {
                return ResourceManager.GetString("CommandMessageRemovePolyline", resourceCulture);
            }
        }
        
        public static string CommandMessageSelectAlignment {
            get {
                return ResourceManager.GetString("CommandMessageSelectAlignment", resourceCulture);
            }
        }
        
        public static string CommandMessageSelectAlignmentReject {
            get {
                return ResourceManager.GetString("CommandMessageSelectAlignmentReject", resourceCulture);
            }
        }
        
        public static string CommandMessageSelectLocations {
            get {
                return ResourceManager.GetString("CommandMessageSelectLocations", resourceCulture);
            }
        }
        
        public static string CommandMessageSelectPoint {
            get {
                return ResourceManager.GetString("CommandMessageSelectPoint", resourceCulture);
            }
        }
        
        public static string CommandMessageSelectPolyline {
            get {
                return ResourceManager.GetString("CommandMessageSelectPolyline", resourceCulture);
            }
        }
        
        public static string CommandMessageSelectProfileView {
            get {
                return ResourceManager.GetString("CommandMessageSelectProfileView", resourceCulture);
            }
        }
        
        public static string CommandMessageSelectProfileViewReject {
            get {
                return ResourceManager.GetString("CommandMessageSelectProfileViewReject", resourceCulture);
            }
        }
        
        public static string CommandMessageSelectStrata {
            get {
                return ResourceManager.GetString("CommandMessageSelectStrata", resourceCulture);
            }
        }
    }
}
