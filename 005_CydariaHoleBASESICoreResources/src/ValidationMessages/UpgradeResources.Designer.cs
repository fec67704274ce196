namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class UpgradeResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UpgradeResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.UpgradeResources", typeof(UpgradeResources).Assembly);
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
        
        public static string AddDefaultMapImageDocuments_1_18_0_X {
            get {
                return ResourceManager.GetString("AddDefaultMapImageDocuments_1_18_0_X", resourceCulture);
            }
        }
        
        public static string DatabaseVersionMissingDatabaseIsTooOldToUpgrade {
            get {
                return ResourceManager.GetString("DatabaseVersionMissingDatabaseIsTooOldToUpgrade", resourceCulture);
            }
        }
        
        public static string OptimisingDatabase {
            get {
                return ResourceManager.GetString("OptimisingDatabase", resourceCulture);
            }
        }
        
        public static string RemoveOldDefaultMapImageDocuments_1_18_0_X {
            get {
                return ResourceManager.GetString("RemoveOldDefaultMapImageDocuments_1_18_0_X", resourceCulture);
            }
        }
        
        public static string ResetProjectMapDatasetThemes_1_18_0_X {
            get {
                return ResourceManager.GetString("ResetProjectMapDatasetThemes_1_18_0_X", resourceCulture);
            }
        }
        
        public static string ResetSystemMapDatasetThemes_1_18_0_X1 {
            get {
                return ResourceManager.GetString("ResetSystemMapDatasetThemes_1_18_0_X1", resourceCulture);
            }
        }
        
        public static string RunningUpgradeScripts {
            get {
                return ResourceManager.GetString("RunningUpgradeScripts", resourceCulture);
            }
        }
        
        public static string UpgradingConfigurationPacks {
            get {
                return ResourceManager.GetString("UpgradingConfigurationPacks", resourceCulture);
            }
        }
    }
}
