namespace Cydaria.HoleBASESI.CoreResources.UI.Map {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class MapResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MapResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.UI.Map.MapResources", typeof(MapResources).Assembly);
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
        
        public static string BingLayerName {
            get {
                return ResourceManager.GetString("BingLayerName", resourceCulture);
            }
        }
        
        public static string DefaultMapName {
            get {
                return ResourceManager.GetString("DefaultMapName", resourceCulture);
            }
        }
        
        public static string LocationsByDepthLayerName {
            get {
                return ResourceManager.GetString("LocationsByDepthLayerName", resourceCulture);
            }
        }
        
        public static string LocationsByTypeLayerName {
            get {
                return ResourceManager.GetString("LocationsByTypeLayerName", resourceCulture);
            }
        }
        
        public static string NullPickListStyleName {
            get {
                return ResourceManager.GetString("NullPickListStyleName", resourceCulture);
            }
        }
        
        public static string ProjectBoundsLayerName {
            get {
                return ResourceManager.GetString("ProjectBoundsLayerName", resourceCulture);
            }
        }
        
        public static string ProjectByCategoryLayerName {
            get {
                return ResourceManager.GetString("ProjectByCategoryLayerName", resourceCulture);
            }
        }
        
        public static string ProjectByStatusLayerName {
            get {
                return ResourceManager.GetString("ProjectByStatusLayerName", resourceCulture);
            }
        }
        
        public static string ProjectLegendGroupName {
            get {
                return ResourceManager.GetString("ProjectLegendGroupName", resourceCulture);
            }
        }
        
        public static string ProjectMapName {
            get {
                return ResourceManager.GetString("ProjectMapName", resourceCulture);
            }
        }
        
        public static string ProjectsByCategoryLayerName {
            get {
                return ResourceManager.GetString("ProjectsByCategoryLayerName", resourceCulture);
            }
        }
        
        public static string ProjectsByStatusLayerName {
            get {
                return ResourceManager.GetString("ProjectsByStatusLayerName", resourceCulture);
            }
        }
        
        public static string ProjectsLegendGroupName {
            get {
                return ResourceManager.GetString("ProjectsLegendGroupName", resourceCulture);
            }
        }
    }
}
