namespace Cydaria.HoleBASESI.CoreResources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.Resources", typeof(Resources).Assembly);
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
        
        public static string Bank_text {
            get {
                return ResourceManager.GetString("Bank_text", resourceCulture);
            }
        }
        
        public static string Null_parent_property_validation_failed {
            get {
                return ResourceManager.GetString("Null_parent_property_validation_failed", resourceCulture);
            }
        }
        
        public static string PropertyName_cannot_be_null {
            get {
                return ResourceManager.GetString("PropertyName_cannot_be_null", resourceCulture);
            }
        }
        
        public static string PropertyName_does_not_reference_a_valid_PickList_value {
            get {
                return ResourceManager.GetString("PropertyName_does_not_reference_a_valid_PickList_value", resourceCulture);
            }
        }
        
        public static string PropertyName_has_a_precision_that_is_too_large {
            get {
                return ResourceManager.GetString("PropertyName_has_a_precision_that_is_too_large", resourceCulture);
            }
        }
        
        public static string PropertyName_has_a_scale_that_is_too_large {
            get {
                return ResourceManager.GetString("PropertyName_has_a_scale_that_is_too_large", resourceCulture);
            }
        }
        
        public static string PropertyName_is_not_an_image {
            get {
                return ResourceManager.GetString("PropertyName_is_not_an_image", resourceCulture);
            }
        }
        
        public static string PropertyName_is_not_of_the_correct_type {
            get {
                return ResourceManager.GetString("PropertyName_is_not_of_the_correct_type", resourceCulture);
            }
        }
        
        public static string PropertyName_is_too_large {
            get {
                return ResourceManager.GetString("PropertyName_is_too_large", resourceCulture);
            }
        }
        
        public static string PropertyName_is_too_large_detail {
            get {
                return ResourceManager.GetString("PropertyName_is_too_large_detail", resourceCulture);
            }
        }
        
        public static string PropertyName_is_too_small {
            get {
                return ResourceManager.GetString("PropertyName_is_too_small", resourceCulture);
            }
        }
    }
}
