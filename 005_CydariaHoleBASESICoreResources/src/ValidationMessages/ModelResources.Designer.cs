namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ModelResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ModelResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources", typeof(ModelResources).Assembly);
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
        
        public static string ADateTime {
            get {
                return ResourceManager.GetString("ADateTime", resourceCulture);
            }
        }
        
        public static string ADuration {
            get {
                return ResourceManager.GetString("ADuration", resourceCulture);
            }
        }
        
        public static string AGeometry {
            get {
                return ResourceManager.GetString("AGeometry", resourceCulture);
            }
        }
        
        public static string AnIdentifier {
            get {
                return ResourceManager.GetString("AnIdentifier", resourceCulture);
            }
        }
        
        public static string AnImage {
            get {
                return ResourceManager.GetString("AnImage", resourceCulture);
            }
        }
        
        public static string APickList {
            get {
                return ResourceManager.GetString("APickList", resourceCulture);
            }
        }
        
        public static string CannotRecalcuatePropertyAsProjectNotOpenAndPropertyIsNotAConfigPackProperty {
            get {
                return ResourceManager.GetString("CannotRecalcuatePropertyAsProjectNotOpenAndPropertyIsNotAConfigPackProperty", resourceCulture);
            }
        }
        
        public static string DeletionUnknownError {
            get {
                return ResourceManager.GetString("DeletionUnknownError", resourceCulture);
            }
        }
        
        public static string FormattingErrorPossiblyUnableToConvertTextIntoANumber {
            get {
                return ResourceManager.GetString("FormattingErrorPossiblyUnableToConvertTextIntoANumber", resourceCulture);
            }
        }
        
        public static string InvalidArgumentsInExpression {
            get {
                return ResourceManager.GetString("InvalidArgumentsInExpression", resourceCulture);
            }
        }
        
        public static string InvalidCalculatedFieldExpress {
            get {
                return ResourceManager.GetString("InvalidCalculatedFieldExpress", resourceCulture);
            }
        }
        
        public static string InvalidOperation {
            get {
                return ResourceManager.GetString("InvalidOperation", resourceCulture);
            }
        }
        
        public static string NullReferenceErrorTryUsingTheIsnullFunctionToConvertNullFieldsToADefaultValue {
            get {
                return ResourceManager.GetString("NullReferenceErrorTryUsingTheIsnullFunctionToConvertNullFieldsToADefaultValue", resourceCulture);
            }
        }
        
        public static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        public static string ReCalculatingFields {
            get {
                return ResourceManager.GetString("ReCalculatingFields", resourceCulture);
            }
        }
        
        public static string ReCalculatingFieldsOnProject {
            get {
                return ResourceManager.GetString("ReCalculatingFieldsOnProject", resourceCulture);
            }
        }
        
        public static string SetCorrectly {
            get {
                return ResourceManager.GetString("SetCorrectly", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string TrueOrFalse {
            get {
                return ResourceManager.GetString("TrueOrFalse", resourceCulture);
            }
        }
        
        public static string UnableToProcessCalculatedFieldExpression {
            get {
                return ResourceManager.GetString("UnableToProcessCalculatedFieldExpression", resourceCulture);
            }
        }
        
        public static string UnrecognisedFunctionInCalculatedField {
            get {
                return ResourceManager.GetString("UnrecognisedFunctionInCalculatedField", resourceCulture);
            }
        }
        
        public static string UnrecognisedParameterInCalculatedField {
            get {
                return ResourceManager.GetString("UnrecognisedParameterInCalculatedField", resourceCulture);
            }
        }
    }
}
