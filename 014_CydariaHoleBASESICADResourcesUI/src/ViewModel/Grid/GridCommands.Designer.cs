namespace Cydaria.HoleBASESI_CAD.Resources.UI.ViewModel.Grid {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class GridCommands {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GridCommands() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.ViewModel.Grid.GridCommands", typeof(GridCommands).Assembly);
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
        
        public static string ClearFilters {
            get {
                return ResourceManager.GetString("ClearFilters", resourceCulture);
            }
        }
        
        public static string ClearFiltersFromTheGrid {
            get {
                return ResourceManager.GetString("ClearFiltersFromTheGrid", resourceCulture);
            }
        }
        
        public static string ClearGroupingsFromTheGrid {
            get {
                return ResourceManager.GetString("ClearGroupingsFromTheGrid", resourceCulture);
            }
        }
        
        public static string ClearGroups {
            get {
                return ResourceManager.GetString("ClearGroups", resourceCulture);
            }
        }
        
        public static string ClearSorts {
            get {
                return ResourceManager.GetString("ClearSorts", resourceCulture);
            }
        }
        
        public static string ClearSortsFromTheGrid {
            get {
                return ResourceManager.GetString("ClearSortsFromTheGrid", resourceCulture);
            }
        }
        
        public static string ManageColumns {
            get {
                return ResourceManager.GetString("ManageColumns", resourceCulture);
            }
        }
        
        public static string ManageGridColumnVisibility {
            get {
                return ResourceManager.GetString("ManageGridColumnVisibility", resourceCulture);
            }
        }
        
        public static string ReloadData {
            get {
                return ResourceManager.GetString("ReloadData", resourceCulture);
            }
        }
        
        public static string ReloadGridData {
            get {
                return ResourceManager.GetString("ReloadGridData", resourceCulture);
            }
        }
    }
}
