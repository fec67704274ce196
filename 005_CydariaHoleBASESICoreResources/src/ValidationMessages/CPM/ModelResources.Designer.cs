namespace Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM {
    using System;
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ModelResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ModelResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources", typeof(ModelResources).Assembly);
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

        public static string CannotDeleteACoreField {
            get {
                return ResourceManager.GetString("CannotDeleteACoreField", resourceCulture);
            }
        }
        
        public static string CannotDeleteACoreGroup {
            get {
                return ResourceManager.GetString("CannotDeleteACoreGroup", resourceCulture);
            }
        }
        
        public static string Child {
            get {
                return ResourceManager.GetString("Child", resourceCulture);
            }
        }

        public static string ChildEntityContainsData {
            get {
                return ResourceManager.GetString("ChildEntityContainsData", resourceCulture);
            }
        }
        
        public static string ChildEntityIsNotValid {
            get {
                return ResourceManager.GetString("ChildEntityIsNotValid", resourceCulture);
            }
        }
        
        public static string ChildGroupWithSameNameAsParentField {
            get {
                return ResourceManager.GetString("ChildGroupWithSameNameAsParentField", resourceCulture);
            }
        }
        
        public static string DataType {
            get {
                return ResourceManager.GetString("DataType", resourceCulture);
            }
        }
        
        public static string DecimalPlaces {
            get {
                return ResourceManager.GetString("DecimalPlaces", resourceCulture);
            }
        }
        
        public static string DepthParentNameChange {
            get {
                return ResourceManager.GetString("DepthParentNameChange", resourceCulture);
            }
        }
        
        public static string DisplayNameShort {
            get {
                return ResourceManager.GetString("DisplayNameShort", resourceCulture);
            }
        }
        
        public static string DuplicateBaseDepth {
            get {
                return ResourceManager.GetString("DuplicateBaseDepth", resourceCulture);
            }
        }
        
        public static string DuplicateDepthJoin {
            get {
                return ResourceManager.GetString("DuplicateDepthJoin", resourceCulture);
            }
        }
        
        public static string DuplicateTopDepth {
            get {
                return ResourceManager.GetString("DuplicateTopDepth", resourceCulture);
            }
        }
        
        public static string EntityAlreadyExists {
            get {
                return ResourceManager.GetString("EntityAlreadyExists", resourceCulture);
            }
        }
        
        public static string EntityCannotDelete {
            get {
                return ResourceManager.GetString("EntityCannotDelete", resourceCulture);
            }
        }
        
        public static string EntityCannotDeleteAsContainsData {
            get {
                return ResourceManager.GetString("EntityCannotDeleteAsContainsData", resourceCulture);
            }
        }
        
        public static string EntityName {
            get {
                return ResourceManager.GetString("EntityName", resourceCulture);
            }
        }
        
        public static string EntityNameInvalidChars {
            get {
                return ResourceManager.GetString("EntityNameInvalidChars", resourceCulture);
            }
        }
        
        public static string EntityNameOnCore {
            get {
                return ResourceManager.GetString("EntityNameOnCore", resourceCulture);
            }
        }
        
        public static string EntityNameWithData {
            get {
                return ResourceManager.GetString("EntityNameWithData", resourceCulture);
            }
        }
        
        public static string EntityNameWithReferencedChildren {
            get {
                return ResourceManager.GetString("EntityNameWithReferencedChildren", resourceCulture);
            }
        }
        
        public static string EntityNotFoundInModelToUpdate {
            get {
                return ResourceManager.GetString("EntityNotFoundInModelToUpdate", resourceCulture);
            }
        }
        
        public static string EntityNullEntityName {
            get {
                return ResourceManager.GetString("EntityNullEntityName", resourceCulture);
            }
        }
        
        public static string EntityTitleEmpty {
            get {
                return ResourceManager.GetString("EntityTitleEmpty", resourceCulture);
            }
        }
        
        public static string EntityTitleInvalidChars {
            get {
                return ResourceManager.GetString("EntityTitleInvalidChars", resourceCulture);
            }
        }

        public static string FieldSameNameAsParentGroup {
            get {
                return ResourceManager.GetString("FieldSameNameAsParentGroup", resourceCulture);
            }
        }
        
        public static string FieldWithSameNameAsChildGroup {
            get {
                return ResourceManager.GetString("FieldWithSameNameAsChildGroup", resourceCulture);
            }
        }
        
        public static string GroupNotFoundInModelWithMatchingId {
            get {
                return ResourceManager.GetString("GroupNotFoundInModelWithMatchingId", resourceCulture);
            }
        }
        
        public static string InternalErrorCouldNotFindEntityWithId {
            get {
                return ResourceManager.GetString("InternalErrorCouldNotFindEntityWithId", resourceCulture);
            }
        }
        
        public static string InternalErrorDoesNotMatchEntityNameWhichHasNameOf {
            get {
                return ResourceManager.GetString("InternalErrorDoesNotMatchEntityNameWhichHasNameOf", resourceCulture);
            }
        }
        
        public static string InternalErrorEntityDefintionNotSet {
            get {
                return ResourceManager.GetString("InternalErrorEntityDefintionNotSet", resourceCulture);
            }
        }
        
        public static string InternalErrorUnableToAddPropertyBecuaseTheEntityDoesNotExsistInTheModel {
            get {
                return ResourceManager.GetString("InternalErrorUnableToAddPropertyBecuaseTheEntityDoesNotExsistInTheModel", resourceCulture);
            }
        }
        
        public static string InvalidPropertyName {
            get {
                return ResourceManager.GetString("InvalidPropertyName", resourceCulture);
            }
        }
        
        public static string Key {
            get {
                return ResourceManager.GetString("Key", resourceCulture);
            }
        }
        
        public static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }
        
        public static string NoneActiveKeyField {
            get {
                return ResourceManager.GetString("NoneActiveKeyField", resourceCulture);
            }
        }
        
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        public static string OrderMustBeLessThan1000 {
            get {
                return ResourceManager.GetString("OrderMustBeLessThan1000", resourceCulture);
            }
        }
        
        public static string Parent {
            get {
                return ResourceManager.GetString("Parent", resourceCulture);
            }
        }
        
        public static string ParentEntityIsNotValid {
            get {
                return ResourceManager.GetString("ParentEntityIsNotValid", resourceCulture);
            }
        }
        
        public static string PleaseEnterACalculation {
            get {
                return ResourceManager.GetString("PleaseEnterACalculation", resourceCulture);
            }
        }
        
        public static string PropertyCannotChangeKeyWhenGroupHasParents {
            get {
                return ResourceManager.GetString("PropertyCannotChangeKeyWhenGroupHasParents", resourceCulture);
            }
        }
        
        public static string PropertyCannotDeleteAsContainsData {
            get {
                return ResourceManager.GetString("PropertyCannotDeleteAsContainsData", resourceCulture);
            }
        }
        
        public static string PropertyCannotDeleteKeyPropertyAsHasChildren {
            get {
                return ResourceManager.GetString("PropertyCannotDeleteKeyPropertyAsHasChildren", resourceCulture);
            }
        }
        
        public static string PropertyCannotReduceDecimalPlaces {
            get {
                return ResourceManager.GetString("PropertyCannotReduceDecimalPlaces", resourceCulture);
            }
        }
        
        public static string PropertyCannotRenameKeyWhenGroupHasChildren {
            get {
                return ResourceManager.GetString("PropertyCannotRenameKeyWhenGroupHasChildren", resourceCulture);
            }
        }
        
        public static string PropertyCanotReduceLengthOfDatabaseField {
            get {
                return ResourceManager.GetString("PropertyCanotReduceLengthOfDatabaseField", resourceCulture);
            }
        }
        
        public static string PropertyChangeDataTypeWhenContainsData {
            get {
                return ResourceManager.GetString("PropertyChangeDataTypeWhenContainsData", resourceCulture);
            }
        }
        
        public static string PropertyChangeNameWhenContainsData {
            get {
                return ResourceManager.GetString("PropertyChangeNameWhenContainsData", resourceCulture);
            }
        }
        
        public static string PropertyCoundNotFindEntity {
            get {
                return ResourceManager.GetString("PropertyCoundNotFindEntity", resourceCulture);
            }
        }
        
        public static string PropertyCustomProjectKey {
            get {
                return ResourceManager.GetString("PropertyCustomProjectKey", resourceCulture);
            }
        }
        
        public static string PropertyDataTypeNotSet {
            get {
                return ResourceManager.GetString("PropertyDataTypeNotSet", resourceCulture);
            }
        }
        
        public static string PropertyDecimalPlacesRequired {
            get {
                return ResourceManager.GetString("PropertyDecimalPlacesRequired", resourceCulture);
            }
        }
        
        public static string PropertyDisplayTypeNotSet {
            get {
                return ResourceManager.GetString("PropertyDisplayTypeNotSet", resourceCulture);
            }
        }
        
        public static string PropertyDuplicateProperty {
            get {
                return ResourceManager.GetString("PropertyDuplicateProperty", resourceCulture);
            }
        }
        
        public static string PropertyDuplicatePropertyName {
            get {
                return ResourceManager.GetString("PropertyDuplicatePropertyName", resourceCulture);
            }
        }
        
        public static string PropertyDuplicateShortDescription {
            get {
                return ResourceManager.GetString("PropertyDuplicateShortDescription", resourceCulture);
            }
        }
        
        public static string PropertyKeyFieldMustBeUniqueAccrossAllParents {
            get {
                return ResourceManager.GetString("PropertyKeyFieldMustBeUniqueAccrossAllParents", resourceCulture);
            }
        }
        
        public static string PropertyKeyShortDisplayUniqueOnAllParents {
            get {
                return ResourceManager.GetString("PropertyKeyShortDisplayUniqueOnAllParents", resourceCulture);
            }
        }
        
        public static string PropertyKeyUniqueOnAllParents {
            get {
                return ResourceManager.GetString("PropertyKeyUniqueOnAllParents", resourceCulture);
            }
        }
        
        public static string PropertyLengthRequired {
            get {
                return ResourceManager.GetString("PropertyLengthRequired", resourceCulture);
            }
        }
        
        public static string PropertyName {
            get {
                return ResourceManager.GetString("PropertyName", resourceCulture);
            }
        }

        public static string PropertyNameInvalidChars {
            get {
                return ResourceManager.GetString("PropertyNameInvalidChars", resourceCulture);
            }
        }
        
        public static string PropertyNewKeyColumnOnGroupWithChildren {
            get {
                return ResourceManager.GetString("PropertyNewKeyColumnOnGroupWithChildren", resourceCulture);
            }
        }
        
        public static string PropertyNullPropertyName {
            get {
                return ResourceManager.GetString("PropertyNullPropertyName", resourceCulture);
            }
        }
        
        public static string PropertyNumberNotAllowAsFirstChar {
            get {
                return ResourceManager.GetString("PropertyNumberNotAllowAsFirstChar", resourceCulture);
            }
        }
        
        public static string PropertyShortDisplayInvalidChars {
            get {
                return ResourceManager.GetString("PropertyShortDisplayInvalidChars", resourceCulture);
            }
        }
        
        public static string PropertyUnableToFindPropertyToUpdate {
            get {
                return ResourceManager.GetString("PropertyUnableToFindPropertyToUpdate", resourceCulture);
            }
        }

        public static string SecondaryUnitDefinedWithoutMainUnit {
            get {
                return ResourceManager.GetString("SecondaryUnitDefinedWithoutMainUnit", resourceCulture);
            }
        }
        
        public static string SecondaryUnitFromDifferentGroup {
            get {
                return ResourceManager.GetString("SecondaryUnitFromDifferentGroup", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string UnableToFindProperty {
            get {
                return ResourceManager.GetString("UnableToFindProperty", resourceCulture);
            }
        }
        
        public static string UnitDefinition {
            get {
                return ResourceManager.GetString("UnitDefinition", resourceCulture);
            }
        }
        
        public static string UnitNotFound {
            get {
                return ResourceManager.GetString("UnitNotFound", resourceCulture);
            }
        }
    }
}
