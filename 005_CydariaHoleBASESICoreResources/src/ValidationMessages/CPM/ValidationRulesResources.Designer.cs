namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ValidationRulesResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidationRulesResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM.ValidationRulesResources", typeof(ValidationRulesResources).Assembly);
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
        
        public static string ConfigPackNotSet {
            get {
                return ResourceManager.GetString("ConfigPackNotSet", resourceCulture);
            }
        }
        
        public static string DefaultGroupMustBeProjectLevel {
            get {
                return ResourceManager.GetString("DefaultGroupMustBeProjectLevel", resourceCulture);
            }
        }
        
        public static string DepthBaseCanNotBeDeeperThenTheFinalDepthForTheLocation {
            get {
                return ResourceManager.GetString("DepthBaseCanNotBeDeeperThenTheFinalDepthForTheLocation", resourceCulture);
            }
        }
        
        public static string DepthTopBaseOverlap {
            get {
                return ResourceManager.GetString("DepthTopBaseOverlap", resourceCulture);
            }
        }
        
        public static string DepthTopCanNotBeDeeperThanDepthBase {
            get {
                return ResourceManager.GetString("DepthTopCanNotBeDeeperThanDepthBase", resourceCulture);
            }
        }
        
        public static string DomainMustBeEntered {
            get {
                return ResourceManager.GetString("DomainMustBeEntered", resourceCulture);
            }
        }
        
        public static string DomainUnavailable {
            get {
                return ResourceManager.GetString("DomainUnavailable", resourceCulture);
            }
        }
        
        public static string DomainUsernameInvalidMessage {
            get {
                return ResourceManager.GetString("DomainUsernameInvalidMessage", resourceCulture);
            }
        }
        
        public static string DomainUsernameMustBeEntered {
            get {
                return ResourceManager.GetString("DomainUsernameMustBeEntered", resourceCulture);
            }
        }
        
        public static string DuplicateActiveDirectoryUsername {
            get {
                return ResourceManager.GetString("DuplicateActiveDirectoryUsername", resourceCulture);
            }
        }
        
        public static string DuplicateEmailAddress {
            get {
                return ResourceManager.GetString("DuplicateEmailAddress", resourceCulture);
            }
        }
        
        public static string DuplicateProjectId {
            get {
                return ResourceManager.GetString("DuplicateProjectId", resourceCulture);
            }
        }
        
        public static string DuplicateUsername {
            get {
                return ResourceManager.GetString("DuplicateUsername", resourceCulture);
            }
        }
        
        public static string FinalDepthNeedsToBeDeeperThenDepthBaseFor {
            get {
                return ResourceManager.GetString("FinalDepthNeedsToBeDeeperThenDepthBaseFor", resourceCulture);
            }
        }
        
        public static string InvalidEmailAddress {
            get {
                return ResourceManager.GetString("InvalidEmailAddress", resourceCulture);
            }
        }
        
        public static string PasswordFieldsDontMatch {
            get {
                return ResourceManager.GetString("PasswordFieldsDontMatch", resourceCulture);
            }
        }
        
        public static string PasswordMustBeEntered {
            get {
                return ResourceManager.GetString("PasswordMustBeEntered", resourceCulture);
            }
        }
        
        public static string PasswordMustBeReenteredAfterUsernameChange {
            get {
                return ResourceManager.GetString("PasswordMustBeReenteredAfterUsernameChange", resourceCulture);
            }
        }
        
        public static string PasswordTooWeak {
            get {
                return ResourceManager.GetString("PasswordTooWeak", resourceCulture);
            }
        }
        
        public static string SysAdminCannotBeInactive {
            get {
                return ResourceManager.GetString("SysAdminCannotBeInactive", resourceCulture);
            }
        }
        
        public static string SysAdminCannotExpire {
            get {
                return ResourceManager.GetString("SysAdminCannotExpire", resourceCulture);
            }
        }
        
        public static string Validation {
            get {
                return ResourceManager.GetString("Validation", resourceCulture);
            }
        }
        
        public static string WindowsAuthenticationNotEnabled {
            get {
                return ResourceManager.GetString("WindowsAuthenticationNotEnabled", resourceCulture);
            }
        }
    }
}
