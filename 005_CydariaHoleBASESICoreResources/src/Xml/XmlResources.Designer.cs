namespace Cydaria.HoleBASESI.CoreResources.Xml {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class XmlResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal XmlResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.Xml.XmlResources", typeof(XmlResources).Assembly);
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
        
        public static string WmsCapabilitiesV130NamespaceAlias {
            get {
                return ResourceManager.GetString("WmsCapabilitiesV130NamespaceAlias", resourceCulture);
            }
        }
        
        public static string WmsCapabilitiesV130Xsd {
            get {
                return ResourceManager.GetString("WmsCapabilitiesV130Xsd", resourceCulture);
            }
        }
        
        public static string XLinkNamespaceAlias {
            get {
                return ResourceManager.GetString("XLinkNamespaceAlias", resourceCulture);
            }
        }
        
        public static string XLinkXsd {
            get {
                return ResourceManager.GetString("XLinkXsd", resourceCulture);
            }
        }
        
        public static string XmlNamespaceAlias {
            get {
                return ResourceManager.GetString("XmlNamespaceAlias", resourceCulture);
            }
        }
        
        public static string XmlXsd {
            get {
                return ResourceManager.GetString("XmlXsd", resourceCulture);
            }
        }
    }
}
