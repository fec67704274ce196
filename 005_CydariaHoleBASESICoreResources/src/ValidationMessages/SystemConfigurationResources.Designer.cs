namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class SystemConfigurationResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SystemConfigurationResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.SystemConfigurationResources", typeof(SystemConfigurationResources).Assembly);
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
        
        public static string AConnectionWithThisNameAlreadyExists {
            get {
                return ResourceManager.GetString("AConnectionWithThisNameAlreadyExists", resourceCulture);
            }
        }
        
        public static string CannnotSetWindowsAuthenticationAndAUsernamePassword {
            get {
                return ResourceManager.GetString("CannnotSetWindowsAuthenticationAndAUsernamePassword", resourceCulture);
            }
        }
        
        public static string CannotSaveDatabaseConnectionAsFailedValidation {
            get {
                return ResourceManager.GetString("CannotSaveDatabaseConnectionAsFailedValidation", resourceCulture);
            }
        }
        
        public static string ConnectionNameIsNotSet {
            get {
                return ResourceManager.GetString("ConnectionNameIsNotSet", resourceCulture);
            }
        }
        
        public static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }
        
        public static string DatabaseNameIsNotSet {
            get {
                return ResourceManager.GetString("DatabaseNameIsNotSet", resourceCulture);
            }
        }
        
        public static string DatabaseServerIsNotSet {
            get {
                return ResourceManager.GetString("DatabaseServerIsNotSet", resourceCulture);
            }
        }
        
        public static string IsWindowsAuthentication {
            get {
                return ResourceManager.GetString("IsWindowsAuthentication", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string PasswordIsNotSet {
            get {
                return ResourceManager.GetString("PasswordIsNotSet", resourceCulture);
            }
        }
        
        public static string PortNumberMustBeGreaterThanZero {
            get {
                return ResourceManager.GetString("PortNumberMustBeGreaterThanZero", resourceCulture);
            }
        }
        
        public static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        public static string ServerAddressMustBeSet {
            get {
                return ResourceManager.GetString("ServerAddressMustBeSet", resourceCulture);
            }
        }
        
        public static string UnableToValidateDatabaseConnectionAsNullConnectionPassed {
            get {
                return ResourceManager.GetString("UnableToValidateDatabaseConnectionAsNullConnectionPassed", resourceCulture);
            }
        }
        
        public static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        public static string UsernameIsNotSet {
            get {
                return ResourceManager.GetString("UsernameIsNotSet", resourceCulture);
            }
        }
    }
}
