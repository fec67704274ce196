namespace Cydaria.HoleBASESI_CAD.Resources.UI.CoordinateSystem {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class CoordinateSystem {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CoordinateSystem() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI_CAD.Resources.UI.CoordinateSystem.CoordinateSystem", typeof(CoordinateSystem).Assembly);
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
        
        public static string CoordinateReferenceSystemHeader {
            get {
                return ResourceManager.GetString("CoordinateReferenceSystemHeader", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsImportTitle {
            get {
                return ResourceManager.GetString("CoordinateSystemsImportTitle", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsTitle {
            get {
                return ResourceManager.GetString("CoordinateSystemsTitle", resourceCulture);
            }
        }
        
        public static string CRSHeader {
            get {
                return ResourceManager.GetString("CRSHeader", resourceCulture);
            }
        }
        
        public static string ImportCoordinateSystemTitle {
            get {
                return ResourceManager.GetString("ImportCoordinateSystemTitle", resourceCulture);
            }
        }
        
        public static string ImportSummaryMessage {
            get {
                return ResourceManager.GetString("ImportSummaryMessage", resourceCulture);
            }
        }
        
        public static string InvalidFileSelectedMessage {
            get {
                return ResourceManager.GetString("InvalidFileSelectedMessage", resourceCulture);
            }
        }
        
        public static string NameHeader {
            get {
                return ResourceManager.GetString("NameHeader", resourceCulture);
            }
        }
        
        public static string ProjHeader {
            get {
                return ResourceManager.GetString("ProjHeader", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToContinueMessage {
            get {
                return ResourceManager.GetString("WouldYouLikeToContinueMessage", resourceCulture);
            }
        }
    }
}
