namespace Cydaria.HoleBASESI.CoreResources.Manager {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AuthRoleResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AuthRoleResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cydaria.HoleBASESI.CoreResources.Manager.AuthRoleResources", typeof(AuthRoleResources).Assembly);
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
        
        public static string CreateDataDescription {
            get {
                return ResourceManager.GetString("CreateDataDescription", resourceCulture);
            }
        }
        
        public static string CreateDataName {
            get {
                return ResourceManager.GetString("CreateDataName", resourceCulture);
            }
        }
        
        public static string CreateProjectDescription {
            get {
                return ResourceManager.GetString("CreateProjectDescription", resourceCulture);
            }
        }
        
        public static string CreateProjectName {
            get {
                return ResourceManager.GetString("CreateProjectName", resourceCulture);
            }
        }
        
        public static string CreateUserDescription {
            get {
                return ResourceManager.GetString("CreateUserDescription", resourceCulture);
            }
        }
        
        public static string CreateUserName {
            get {
                return ResourceManager.GetString("CreateUserName", resourceCulture);
            }
        }
        
        public static string DeleteDataDescription {
            get {
                return ResourceManager.GetString("DeleteDataDescription", resourceCulture);
            }
        }
        
        public static string DeleteDataName {
            get {
                return ResourceManager.GetString("DeleteDataName", resourceCulture);
            }
        }
        
        public static string DeleteDocumentsDescription {
            get {
                return ResourceManager.GetString("DeleteDocumentsDescription", resourceCulture);
            }
        }
        
        public static string DeleteDocumentsName {
            get {
                return ResourceManager.GetString("DeleteDocumentsName", resourceCulture);
            }
        }
        
        public static string DeleteProjectDescription {
            get {
                return ResourceManager.GetString("DeleteProjectDescription", resourceCulture);
            }
        }
        
        public static string DeleteProjectName {
            get {
                return ResourceManager.GetString("DeleteProjectName", resourceCulture);
            }
        }
        
        public static string DeleteUserDescription {
            get {
                return ResourceManager.GetString("DeleteUserDescription", resourceCulture);
            }
        }
        
        public static string DeleteUserName {
            get {
                return ResourceManager.GetString("DeleteUserName", resourceCulture);
            }
        }
        
        public static string DownloadBGSDataDescription {
            get {
                return ResourceManager.GetString("DownloadBGSDataDescription", resourceCulture);
            }
        }
        
        public static string DownloadBGSDataName {
            get {
                return ResourceManager.GetString("DownloadBGSDataName", resourceCulture);
            }
        }
        
        public static string EditProjectDescription {
            get {
                return ResourceManager.GetString("EditProjectDescription", resourceCulture);
            }
        }
        
        public static string EditProjectName {
            get {
                return ResourceManager.GetString("EditProjectName", resourceCulture);
            }
        }
        
        public static string ExportDataDescription {
            get {
                return ResourceManager.GetString("ExportDataDescription", resourceCulture);
            }
        }
        
        public static string ExportDataName {
            get {
                return ResourceManager.GetString("ExportDataName", resourceCulture);
            }
        }
        
        public static string ImportDataDescription {
            get {
                return ResourceManager.GetString("ImportDataDescription", resourceCulture);
            }
        }
        
        public static string ImportDataName {
            get {
                return ResourceManager.GetString("ImportDataName", resourceCulture);
            }
        }
        
        public static string ImportDocumentsDescription {
            get {
                return ResourceManager.GetString("ImportDocumentsDescription", resourceCulture);
            }
        }
        
        public static string ImportDocumentsName {
            get {
                return ResourceManager.GetString("ImportDocumentsName", resourceCulture);
            }
        }
        
        public static string ImportLocationsDescription {
            get {
                return ResourceManager.GetString("ImportLocationsDescription", resourceCulture);
            }
        }
        
        public static string ImportLocationsName {
            get {
                return ResourceManager.GetString("ImportLocationsName", resourceCulture);
            }
        }
        
        public static string ImportMapDataDescription {
            get {
                return ResourceManager.GetString("ImportMapDataDescription", resourceCulture);
            }
        }
        
        public static string ImportMapDataName {
            get {
                return ResourceManager.GetString("ImportMapDataName", resourceCulture);
            }
        }
        
        public static string ImportProjectsDescription {
            get {
                return ResourceManager.GetString("ImportProjectsDescription", resourceCulture);
            }
        }
        
        public static string ImportProjectsName {
            get {
                return ResourceManager.GetString("ImportProjectsName", resourceCulture);
            }
        }
        
        public static string LinkUsersDescription {
            get {
                return ResourceManager.GetString("LinkUsersDescription", resourceCulture);
            }
        }
        
        public static string LinkUsersName {
            get {
                return ResourceManager.GetString("LinkUsersName", resourceCulture);
            }
        }
        
        public static string ManageChainOfCustodyDescription {
            get {
                return ResourceManager.GetString("ManageChainOfCustodyDescription", resourceCulture);
            }
        }
        
        public static string ManageChainOfCustodyName {
            get {
                return ResourceManager.GetString("ManageChainOfCustodyName", resourceCulture);
            }
        }
        
        public static string ManageConfigurationDescription {
            get {
                return ResourceManager.GetString("ManageConfigurationDescription", resourceCulture);
            }
        }
        
        public static string ManageConfigurationName {
            get {
                return ResourceManager.GetString("ManageConfigurationName", resourceCulture);
            }
        }
        
        public static string ManageCoordinateSystemsDescription {
            get {
                return ResourceManager.GetString("ManageCoordinateSystemsDescription", resourceCulture);
            }
        }
        
        public static string ManageCoordinateSystemsName {
            get {
                return ResourceManager.GetString("ManageCoordinateSystemsName", resourceCulture);
            }
        }
        
        public static string ManageFileExtensionsDescription {
            get {
                return ResourceManager.GetString("ManageFileExtensionsDescription", resourceCulture);
            }
        }
        
        public static string ManageFileExtensionsName {
            get {
                return ResourceManager.GetString("ManageFileExtensionsName", resourceCulture);
            }
        }
        
        public static string ManageGeotechnicalLayersDescription {
            get {
                return ResourceManager.GetString("ManageGeotechnicalLayersDescription", resourceCulture);
            }
        }
        
        public static string ManageGeotechnicalLayersName {
            get {
                return ResourceManager.GetString("ManageGeotechnicalLayersName", resourceCulture);
            }
        }
        
        public static string ManageImportsDescription {
            get {
                return ResourceManager.GetString("ManageImportsDescription", resourceCulture);
            }
        }
        
        public static string ManageImportsName {
            get {
                return ResourceManager.GetString("ManageImportsName", resourceCulture);
            }
        }
        
        public static string ManageLabsDescription {
            get {
                return ResourceManager.GetString("ManageLabsDescription", resourceCulture);
            }
        }
        
        public static string ManageLabsName {
            get {
                return ResourceManager.GetString("ManageLabsName", resourceCulture);
            }
        }
        
        public static string ManageLocationGroupsDescription {
            get {
                return ResourceManager.GetString("ManageLocationGroupsDescription", resourceCulture);
            }
        }
        
        public static string ManageLocationGroupsName {
            get {
                return ResourceManager.GetString("ManageLocationGroupsName", resourceCulture);
            }
        }
        
        public static string ManageMapConnectionsDescription {
            get {
                return ResourceManager.GetString("ManageMapConnectionsDescription", resourceCulture);
            }
        }
        
        public static string ManageMapConnectionsName {
            get {
                return ResourceManager.GetString("ManageMapConnectionsName", resourceCulture);
            }
        }
        
        public static string ManageMapDatasetsDescription {
            get {
                return ResourceManager.GetString("ManageMapDatasetsDescription", resourceCulture);
            }
        }
        
        public static string ManageMapDatasetsName {
            get {
                return ResourceManager.GetString("ManageMapDatasetsName", resourceCulture);
            }
        }
        
        public static string ManageMapSettingsDescription {
            get {
                return ResourceManager.GetString("ManageMapSettingsDescription", resourceCulture);
            }
        }
        
        public static string ManageMapSettingsName {
            get {
                return ResourceManager.GetString("ManageMapSettingsName", resourceCulture);
            }
        }
        
        public static string ManageOfficesDescription {
            get {
                return ResourceManager.GetString("ManageOfficesDescription", resourceCulture);
            }
        }
        
        public static string ManageOfficesName {
            get {
                return ResourceManager.GetString("ManageOfficesName", resourceCulture);
            }
        }
        
        public static string ManagePicklistsDescription {
            get {
                return ResourceManager.GetString("ManagePicklistsDescription", resourceCulture);
            }
        }
        
        public static string ManagePicklistsName {
            get {
                return ResourceManager.GetString("ManagePicklistsName", resourceCulture);
            }
        }
        
        public static string ManageSavedSearchesDescription {
            get {
                return ResourceManager.GetString("ManageSavedSearchesDescription", resourceCulture);
            }
        }
        
        public static string ManageSavedSearchesName {
            get {
                return ResourceManager.GetString("ManageSavedSearchesName", resourceCulture);
            }
        }
        
        public static string ManageSecuredDocumentsDescription {
            get {
                return ResourceManager.GetString("ManageSecuredDocumentsDescription", resourceCulture);
            }
        }
        
        public static string ManageSecuredDocumentsName {
            get {
                return ResourceManager.GetString("ManageSecuredDocumentsName", resourceCulture);
            }
        }
        
        public static string ManageSecurityGroupsDescription {
            get {
                return ResourceManager.GetString("ManageSecurityGroupsDescription", resourceCulture);
            }
        }
        
        public static string ManageSecurityGroupsName {
            get {
                return ResourceManager.GetString("ManageSecurityGroupsName", resourceCulture);
            }
        }
        
        public static string ManageSnapshotsDescription {
            get {
                return ResourceManager.GetString("ManageSnapshotsDescription", resourceCulture);
            }
        }
        
        public static string ManageSnapshotsName {
            get {
                return ResourceManager.GetString("ManageSnapshotsName", resourceCulture);
            }
        }
        
        public static string ManageSystemLevelSecurityDescription {
            get {
                return ResourceManager.GetString("ManageSystemLevelSecurityDescription", resourceCulture);
            }
        }
        
        public static string ManageSystemLevelSecurityName {
            get {
                return ResourceManager.GetString("ManageSystemLevelSecurityName", resourceCulture);
            }
        }
        
        public static string ManageSystemPicklistsDescription {
            get {
                return ResourceManager.GetString("ManageSystemPicklistsDescription", resourceCulture);
            }
        }
        
        public static string ManageSystemPicklistsName {
            get {
                return ResourceManager.GetString("ManageSystemPicklistsName", resourceCulture);
            }
        }
        
        public static string ManageSystemSetupDescription {
            get {
                return ResourceManager.GetString("ManageSystemSetupDescription", resourceCulture);
            }
        }
        
        public static string ManageSystemSetupName {
            get {
                return ResourceManager.GetString("ManageSystemSetupName", resourceCulture);
            }
        }
        
        public static string ManageTestSchedulesDescription {
            get {
                return ResourceManager.GetString("ManageTestSchedulesDescription", resourceCulture);
            }
        }
        
        public static string ManageTestSchedulesName {
            get {
                return ResourceManager.GetString("ManageTestSchedulesName", resourceCulture);
            }
        }
        
        public static string ManageUsersDescription {
            get {
                return ResourceManager.GetString("ManageUsersDescription", resourceCulture);
            }
        }
        
        public static string ManageUsersName {
            get {
                return ResourceManager.GetString("ManageUsersName", resourceCulture);
            }
        }
        
        public static string OptimiseDatabaseDescription {
            get {
                return ResourceManager.GetString("OptimiseDatabaseDescription", resourceCulture);
            }
        }
        
        public static string OptimiseDatabaseName {
            get {
                return ResourceManager.GetString("OptimiseDatabaseName", resourceCulture);
            }
        }
        
        public static string QueueImportsDescription {
            get {
                return ResourceManager.GetString("QueueImportsDescription", resourceCulture);
            }
        }
        
        public static string QueueImportsName {
            get {
                return ResourceManager.GetString("QueueImportsName", resourceCulture);
            }
        }
        
        public static string ReprocessCalculationsDescription {
            get {
                return ResourceManager.GetString("ReprocessCalculationsDescription", resourceCulture);
            }
        }
        
        public static string ReprocessCalculationsName {
            get {
                return ResourceManager.GetString("ReprocessCalculationsName", resourceCulture);
            }
        }
        
        public static string UploadBGSDataDescription {
            get {
                return ResourceManager.GetString("UploadBGSDataDescription", resourceCulture);
            }
        }
        
        public static string UploadBGSDataName {
            get {
                return ResourceManager.GetString("UploadBGSDataName", resourceCulture);
            }
        }
        
        public static string UploadDocumentsDescription {
            get {
                return ResourceManager.GetString("UploadDocumentsDescription", resourceCulture);
            }
        }
        
        public static string UploadDocumentsName {
            get {
                return ResourceManager.GetString("UploadDocumentsName", resourceCulture);
            }
        }
        
        public static string ViewDescription {
            get {
                return ResourceManager.GetString("ViewDescription", resourceCulture);
            }
        }
        
        public static string ViewName {
            get {
                return ResourceManager.GetString("ViewName", resourceCulture);
            }
        }
    }
}
