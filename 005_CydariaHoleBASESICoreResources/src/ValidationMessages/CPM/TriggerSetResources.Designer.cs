namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM {
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class TriggerSetResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal TriggerSetResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM.TriggerSetResources", typeof(TriggerSetResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string BothFromAndToNull {
            get {
                return ResourceManager.GetString("BothFromAndToNull", resourceCulture);
            }
        }
        
        public static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }
        
        public static string CodeNeedsToBeUnique {
            get {
                return ResourceManager.GetString("CodeNeedsToBeUnique", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string DescriptionNeedsToBeUnique {
            get {
                return ResourceManager.GetString("DescriptionNeedsToBeUnique", resourceCulture);
            }
        }
        
        public static string DescriptionRequired {
            get {
                return ResourceManager.GetString("DescriptionRequired", resourceCulture);
            }
        }
        
        public static string DuplicateCombinations {
            get {
                return ResourceManager.GetString("DuplicateCombinations", resourceCulture);
            }
        }
        
        public static string Empty {
            get {
                return ResourceManager.GetString("Empty", resourceCulture);
            }
        }
        
        public static string EmptyFromExists {
            get {
                return ResourceManager.GetString("EmptyFromExists", resourceCulture);
            }
        }
        
        public static string EmptyToExists {
            get {
                return ResourceManager.GetString("EmptyToExists", resourceCulture);
            }
        }
        
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        public static string FromAndToNotSet {
            get {
                return ResourceManager.GetString("FromAndToNotSet", resourceCulture);
            }
        }
        
        public static string FromAndToOverlaps {
            get {
                return ResourceManager.GetString("FromAndToOverlaps", resourceCulture);
            }
        }
        
        public static string FromEqualsTo {
            get {
                return ResourceManager.GetString("FromEqualsTo", resourceCulture);
            }
        }
        
        public static string FromHasLessTo {
            get {
                return ResourceManager.GetString("FromHasLessTo", resourceCulture);
            }
        }
        
        public static string FromOverlaps {
            get {
                return ResourceManager.GetString("FromOverlaps", resourceCulture);
            }
        }
        
        public static string GroupTableRequired {
            get {
                return ResourceManager.GetString("GroupTableRequired", resourceCulture);
            }
        }
        
        public static string InvalidCodeValue {
            get {
                return ResourceManager.GetString("InvalidCodeValue", resourceCulture);
            }
        }
        
        public static string InvalidFromValue {
            get {
                return ResourceManager.GetString("InvalidFromValue", resourceCulture);
            }
        }
        
        public static string InvalidToValue {
            get {
                return ResourceManager.GetString("InvalidToValue", resourceCulture);
            }
        }
        
        public static string NameRequired {
            get {
                return ResourceManager.GetString("NameRequired", resourceCulture);
            }
        }
        
        public static string Primary {
            get {
                return ResourceManager.GetString("Primary", resourceCulture);
            }
        }
        
        public static string PrimaryPicklistNotSet {
            get {
                return ResourceManager.GetString("PrimaryPicklistNotSet", resourceCulture);
            }
        }
        
        public static string Secondary {
            get {
                return ResourceManager.GetString("Secondary", resourceCulture);
            }
        }
        
        public static string SecondaryPicklistNotSet {
            get {
                return ResourceManager.GetString("SecondaryPicklistNotSet", resourceCulture);
            }
        }
        
        public static string Tertiary {
            get {
                return ResourceManager.GetString("Tertiary", resourceCulture);
            }
        }
        
        public static string TertiaryPicklistNotSet {
            get {
                return ResourceManager.GetString("TertiaryPicklistNotSet", resourceCulture);
            }
        }
        
        public static string ThemeHasNotBeenSet {
            get {
                return ResourceManager.GetString("ThemeHasNotBeenSet", resourceCulture);
            }
        }
        
        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        public static string ToOverlaps {
            get {
                return ResourceManager.GetString("ToOverlaps", resourceCulture);
            }
        }
        
        public static string TriggerLevel {
            get {
                return ResourceManager.GetString("TriggerLevel", resourceCulture);
            }
        }
        
        public static string TriggerLevelFailedValidation {
            get {
                return ResourceManager.GetString("TriggerLevelFailedValidation", resourceCulture);
            }
        }
        
        public static string TriggerSetFailedValidation {
            get {
                return ResourceManager.GetString("TriggerSetFailedValidation", resourceCulture);
            }
        }
        
        public static string TriggerValueRequired {
            get {
                return ResourceManager.GetString("TriggerValueRequired", resourceCulture);
            }
        }
        
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        public static string UnitPicklistNotSet {
            get {
                return ResourceManager.GetString("UnitPicklistNotSet", resourceCulture);
            }
        }
    }
}
