namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DataEntryResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DataEntryResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM.DataEntryResources", typeof(DataEntryResources).Assembly);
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
        
        public static string ChildGridMustBeController {
            get {
                return ResourceManager.GetString("ChildGridMustBeController", resourceCulture);
            }
        }
        
        public static string CouldNotFindGridDefinition {
            get {
                return ResourceManager.GetString("CouldNotFindGridDefinition", resourceCulture);
            }
        }
        
        public static string GridNotAParentOf {
            get {
                return ResourceManager.GetString("GridNotAParentOf", resourceCulture);
            }
        }
        
        public static string InUseInProfileStep {
            get {
                return ResourceManager.GetString("InUseInProfileStep", resourceCulture);
            }
        }
        
        public static string ParentGridMissing {
            get {
                return ResourceManager.GetString("ParentGridMissing", resourceCulture);
            }
        }
        
        public static string ParentGridNotController {
            get {
                return ResourceManager.GetString("ParentGridNotController", resourceCulture);
            }
        }
        
        public static string ProfileNameRequired {
            get {
                return ResourceManager.GetString("ProfileNameRequired", resourceCulture);
            }
        }
        
        public static string UnableToDeleteSelectedGrid {
            get {
                return ResourceManager.GetString("UnableToDeleteSelectedGrid", resourceCulture);
            }
        }
    }
}
