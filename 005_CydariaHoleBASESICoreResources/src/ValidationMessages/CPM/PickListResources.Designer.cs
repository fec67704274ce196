namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM {
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class PickListResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PickListResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM.PickListResources", typeof(PickListResources).Assembly);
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

        public static string AliasAlreadyUsedOnPicklist {
            get {
                return ResourceManager.GetString("AliasAlreadyUsedOnPicklist", resourceCulture);
            }
        }
        
        public static string EditPickListAliasesAliasMatchesParent {
            get {
                return ResourceManager.GetString("EditPickListAliasesAliasMatchesParent", resourceCulture);
            }
        }
        
        public static string EditPickListAliasesDuplicateInSameGroup {
            get {
                return ResourceManager.GetString("EditPickListAliasesDuplicateInSameGroup", resourceCulture);
            }
        }
        
        public static string EditPickListAliasesDuplicateInSameGroupAlias {
            get {
                return ResourceManager.GetString("EditPickListAliasesDuplicateInSameGroupAlias", resourceCulture);
            }
        }
        
        public static string EditPickListAliasesDuplicateInSameGroupValue {
            get {
                return ResourceManager.GetString("EditPickListAliasesDuplicateInSameGroupValue", resourceCulture);
            }
        }
        
        public static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string PickListCsvColumnMissing {
            get {
                return ResourceManager.GetString("PickListCsvColumnMissing", resourceCulture);
            }
        }
        
        public static string PickListCsvDuplicateAlias {
            get {
                return ResourceManager.GetString("PickListCsvDuplicateAlias", resourceCulture);
            }
        }

        public static string PickListCsvNoEntries {
            get {
                return ResourceManager.GetString("PickListCsvNoEntries", resourceCulture);
            }
        }
        
        public static string PickListCsvUndefinedValueOnRow {
            get {
                return ResourceManager.GetString("PickListCsvUndefinedValueOnRow", resourceCulture);
            }
        }
        
        public static string PickListDeleteWithData {
            get {
                return ResourceManager.GetString("PickListDeleteWithData", resourceCulture);
            }
        }
        
        public static string PickListEmptyDescription {
            get {
                return ResourceManager.GetString("PickListEmptyDescription", resourceCulture);
            }
        }
        
        public static string PickListEmptyValue {
            get {
                return ResourceManager.GetString("PickListEmptyValue", resourceCulture);
            }
        }
        
        public static string PickListGroup {
            get {
                return ResourceManager.GetString("PickListGroup", resourceCulture);
            }
        }
        
        public static string PickListGroupName {
            get {
                return ResourceManager.GetString("PickListGroupName", resourceCulture);
            }
        }
        
        public static string PicklistGroupNameUnits {
            get {
                return ResourceManager.GetString("PicklistGroupNameUnits", resourceCulture);
            }
        }
        
        public static string PickListGroupUsedInProject {
            get {
                return ResourceManager.GetString("PickListGroupUsedInProject", resourceCulture);
            }
        }
        
        public static string PickListGroupUsedInQuickList {
            get {
                return ResourceManager.GetString("PickListGroupUsedInQuickList", resourceCulture);
            }
        }
        
        public static string PickListSameValue {
            get {
                return ResourceManager.GetString("PickListSameValue", resourceCulture);
            }
        }
        
        public static string PickListUsedInDatabase {
            get {
                return ResourceManager.GetString("PickListUsedInDatabase", resourceCulture);
            }
        }
        
        public static string PickListUsedInField {
            get {
                return ResourceManager.GetString("PickListUsedInField", resourceCulture);
            }
        }
        
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
    }
}
