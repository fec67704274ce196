namespace Cydaria.HoleBASESI_CAD.Resources.UI.Layers {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Terms {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Terms() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.Layers.Terms", typeof(Terms).Assembly);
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
        
        public static string CrossingAlignments {
            get {
                return ResourceManager.GetString("CrossingAlignments", resourceCulture);
            }
        }
        
        public static string CrossingBoundaries {
            get {
                return ResourceManager.GetString("CrossingBoundaries", resourceCulture);
            }
        }
        
        public static string Fences {
            get {
                return ResourceManager.GetString("Fences", resourceCulture);
            }
        }
        
        public static string Hatches {
            get {
                return ResourceManager.GetString("Hatches", resourceCulture);
            }
        }
        
        public static string ModelBoreholes {
            get {
                return ResourceManager.GetString("ModelBoreholes", resourceCulture);
            }
        }
        
        public static string PlanBoreholes {
            get {
                return ResourceManager.GetString("PlanBoreholes", resourceCulture);
            }
        }
        
        public static string PlanStrips {
            get {
                return ResourceManager.GetString("PlanStrips", resourceCulture);
            }
        }
        
        public static string PointLabels {
            get {
                return ResourceManager.GetString("PointLabels", resourceCulture);
            }
        }
        
        public static string PointMarkers {
            get {
                return ResourceManager.GetString("PointMarkers", resourceCulture);
            }
        }
        
        public static string ProfileStrips {
            get {
                return ResourceManager.GetString("ProfileStrips", resourceCulture);
            }
        }
        
        public static string ProfileViews {
            get {
                return ResourceManager.GetString("ProfileViews", resourceCulture);
            }
        }
        
        public static string StripLabels {
            get {
                return ResourceManager.GetString("StripLabels", resourceCulture);
            }
        }
        
        public static string Surfaces {
            get {
                return ResourceManager.GetString("Surfaces", resourceCulture);
            }
        }
        
        public static string Symbols {
            get {
                return ResourceManager.GetString("Symbols", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string UnableToRetrieveMessage {
            get {
                return ResourceManager.GetString("UnableToRetrieveMessage", resourceCulture);
            }
        }
        
        public static string UnableToSaveMessage {
            get {
                return ResourceManager.GetString("UnableToSaveMessage", resourceCulture);
            }
        }
        
        public static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }
    }
}
