namespace Cydaria.HoleBASESI_CAD.Resources.UI.PropertySet {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class PropertySet {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PropertySet() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.PropertySet.PropertySet", typeof(PropertySet).Assembly);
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
        
        public static string GeologyCodeDescription {
            get {
                return ResourceManager.GetString("GeologyCodeDescription", resourceCulture);
            }
        }
        
        public static string LocationFinalDepthDescription {
            get {
                return ResourceManager.GetString("LocationFinalDepthDescription", resourceCulture);
            }
        }
        
        public static string LocationGroundLevelDescription {
            get {
                return ResourceManager.GetString("LocationGroundLevelDescription", resourceCulture);
            }
        }
        
        public static string LocationIdDescription {
            get {
                return ResourceManager.GetString("LocationIdDescription", resourceCulture);
            }
        }
        
        public static string LocationTypeDescription {
            get {
                return ResourceManager.GetString("LocationTypeDescription", resourceCulture);
            }
        }
        
        public static string NotSet {
            get {
                return ResourceManager.GetString("NotSet", resourceCulture);
            }
        }
        
        public static string PropertySetGeologyDescription {
            get {
                return ResourceManager.GetString("PropertySetGeologyDescription", resourceCulture);
            }
        }
        
        public static string PropertySetLocationDetailsDescription {
            get {
                return ResourceManager.GetString("PropertySetLocationDetailsDescription", resourceCulture);
            }
        }
    }
}
