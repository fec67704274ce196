/*
 * Builds a fixed catalogue of authorisation roles as static read-only AuthRole instances, each
 * made from a hard-coded Guid, a name and description taken from AuthRoleResources, and a boolean
 * flag passed straight to the AuthRole constructor. The same instances are gathered into an array
 * that AllRoles exposes. The static constructor reflects over the class's public static fields to
 * build a table keyed by field name. GetRole resolves a name such as "CAN_VIEW" through that
 * table, logging an error and returning null when the name is unknown. C# runs static field
 * initialisers in textual order before the static constructor body, so every role exists by the
 * time reflection reads it.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HoleBASESI.CoreResources.Manager;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Auth
{
    /// <summary>
    /// Static holder for the role catalogue; it has no instances, and all state is set once when
    /// the type is first used.
    /// </summary>
    public static class AuthRoleConstants
    {   
        //Please list the authorisation roles alphabetically
        public readonly static AuthRole CAN_CREATE_DATA = new AuthRole(new Guid("00501267-D552-4809-9F55-E4DB7B691FDC"), AuthRoleResources.CreateDataName, AuthRoleResources.CreateDataDescription, false);
        public readonly static AuthRole CAN_CREATE_PROJECT = new AuthRole(new Guid("AC0C4CB0-B529-47E6-94D3-0637C882F2B7"), AuthRoleResources.CreateProjectName, AuthRoleResources.CreateProjectDescription, true);
        public readonly static AuthRole CAN_CREATE_USER = new AuthRole(new Guid("6939600A-4028-465F-B8CC-97212F052B9B"), AuthRoleResources.CreateUserName, AuthRoleResources.CreateUserDescription, true);
        public readonly static AuthRole CAN_DELETE_DATA = new AuthRole(new Guid("F94BD362-1300-4E04-9D23-0F1A2F84AF7F"), AuthRoleResources.DeleteDataName, AuthRoleResources.DeleteDataDescription, false);
        public readonly static AuthRole CAN_DELETE_DOCUMENTS = new AuthRole(new Guid("9019D903-31A0-48B8-BA65-8B1C99B802C3"), AuthRoleResources.DeleteDocumentsName, AuthRoleResources.DeleteDocumentsDescription, false);
        public readonly static AuthRole CAN_DELETE_PROJECT = new AuthRole(new Guid("1E3C013B-06DD-4D79-9727-E70CD43A1472"), AuthRoleResources.DeleteProjectName, AuthRoleResources.DeleteProjectDescription, false);
        public readonly static AuthRole CAN_DELETE_USER = new AuthRole(new Guid("A6BBD370-2F84-4F16-A2DE-D93312E7BF1D"), AuthRoleResources.DeleteUserName, AuthRoleResources.DeleteUserDescription, true);
        public readonly static AuthRole CAN_DOWNLOAD_BGS_DATA = new AuthRole(new Guid("F1900E4E-9763-42ED-BC3B-7D768762AF82"), AuthRoleResources.DownloadBGSDataName, AuthRoleResources.DownloadBGSDataDescription, false);
        public readonly static AuthRole CAN_EDIT_PROJECT = new AuthRole(new Guid("F0185FFF-CD47-49D3-A6DC-F11BC56ECD4A"), AuthRoleResources.EditProjectName, AuthRoleResources.EditProjectDescription, false);
        public readonly static AuthRole CAN_EXPORT_DATA = new AuthRole(new Guid("70AA2D42-DAB4-4E19-AB90-85951BF073B7"), AuthRoleResources.ExportDataName, AuthRoleResources.ExportDataDescription, false);
        public readonly static AuthRole CAN_IMPORT_DATA = new AuthRole(new Guid("A6E7E471-04E5-41D4-BD27-7AFF2F7E55F4"), AuthRoleResources.ImportDataName, AuthRoleResources.ImportDataDescription, false);
        public readonly static AuthRole CAN_IMPORT_DOCUMENTS = new AuthRole(new Guid("D05DD343-33F6-42A9-9318-1BB43D3F6D55"), AuthRoleResources.ImportDocumentsName, AuthRoleResources.ImportDocumentsDescription, false);
        public readonly static AuthRole CAN_IMPORT_LOCATIONS = new AuthRole(new Guid("318A8BD9-0935-4417-8DB3-4C269F0570C7"), AuthRoleResources.ImportLocationsName, AuthRoleResources.ImportLocationsDescription, true);
        public readonly static AuthRole CAN_IMPORT_MAP_DATA = new AuthRole(new Guid("B1C2185B-73A2-4893-8BC3-302E28E9F21C"), AuthRoleResources.ImportMapDataName, AuthRoleResources.ImportMapDataDescription, false);
        public readonly static AuthRole CAN_IMPORT_PROJECTS = new AuthRole(new Guid("B934EB6C-EE34-4B6B-86E9-38484BCF65C2"), AuthRoleResources.ImportProjectsName, AuthRoleResources.ImportProjectsDescription, true);
        public readonly static AuthRole CAN_LINK_USERS = new AuthRole(new Guid("173C3CF7-AF5A-4C2C-BEDA-ABA60B92E3DC"), AuthRoleResources.LinkUsersName, AuthRoleResources.LinkUsersDescription, false);
        public readonly static AuthRole CAN_MANAGE_CHAIN_OF_CUSTODY = new AuthRole(new Guid("9A2EC6AF-8E1B-4442-83C6-3E3186E3A888"), AuthRoleResources.ManageChainOfCustodyName, AuthRoleResources.ManageChainOfCustodyDescription, false);
        public readonly static AuthRole CAN_MANAGE_CONFIGURATION = new AuthRole(new Guid("F765C34E-FE02-4459-ABEF-B5E1220EE615"), AuthRoleResources.ManageConfigurationName, AuthRoleResources.ManageConfigurationDescription, false);
        public readonly static AuthRole CAN_MANAGE_COORDINATE_SYSTEMS = new AuthRole(new Guid("5E97D0AB-B50C-4EFA-91B4-9C56232B3995"), AuthRoleResources.ManageCoordinateSystemsName, AuthRoleResources.ManageCoordinateSystemsDescription, true);
        public readonly static AuthRole CAN_MANAGE_GEOTECHNICAL_LAYERS = new AuthRole(new Guid("5A42C54D-7738-4AF3-B598-B2634BAEE0BE"), AuthRoleResources.ManageGeotechnicalLayersName, AuthRoleResources.ManageGeotechnicalLayersDescription, false);
        /// <summary>
        /// The field declarations are not strictly alphabetical (GEOTECHNICAL before FILE, OFFICES
        /// before LOCATION_GROUPS, SNAPSHOTS before SECURED_DOCUMENTS); lookup by name does not
        /// depend on declaration order, and AllRoles order comes from the array below.
        /// </summary>
        public readonly static AuthRole CAN_MANAGE_FILE_EXTENSIONS = new AuthRole(new Guid("2B44B888-A838-4D84-9CAB-774E280B08A8"), AuthRoleResources.ManageFileExtensionsName, AuthRoleResources.ManageFileExtensionsDescription, true);
        public readonly static AuthRole CAN_MANAGE_IMPORTS = new AuthRole(new Guid("60F516A5-7E73-49AC-8E60-1AB73072672F"), AuthRoleResources.ManageImportsName, AuthRoleResources.ManageImportsDescription, false);
        public readonly static AuthRole CAN_MANAGE_LABS = new AuthRole(new Guid("164466EC-2CAC-4C3F-B39B-1AB3A2DA4545"), AuthRoleResources.ManageLabsName, AuthRoleResources.ManageLabsDescription, true);
        public readonly static AuthRole CAN_MANAGE_OFFICES = new AuthRole(new Guid("5FCEBE50-1090-4653-B234-5AF1F8BBE4E4"), AuthRoleResources.ManageOfficesName, AuthRoleResources.ManageOfficesDescription, true);
        public readonly static AuthRole CAN_MANAGE_LOCATION_GROUPS = new AuthRole(new Guid("A88881DD-1026-416F-B32E-2F5FEBA0CCCF"), AuthRoleResources.ManageLocationGroupsName, AuthRoleResources.ManageLocationGroupsDescription, false);
        public readonly static AuthRole CAN_MANAGE_MAP_CONNECTIONS = new AuthRole(new Guid("838AB171-65FC-4692-83D7-303D7623FB45"), AuthRoleResources.ManageMapConnectionsName, AuthRoleResources.ManageMapConnectionsDescription, false);
        public readonly static AuthRole CAN_MANAGE_MAP_DATASETS = new AuthRole(new Guid("6427BD8F-305F-462A-BE28-1BFE373CDECD"), AuthRoleResources.ManageMapDatasetsName, AuthRoleResources.ManageMapDatasetsDescription, false);
        public readonly static AuthRole CAN_MANAGE_MAP_SETTINGS = new AuthRole(new Guid("31127576-0756-4DC8-9C94-7C20970AD521"), AuthRoleResources.ManageMapSettingsName, AuthRoleResources.ManageMapSettingsDescription, false);
        public readonly static AuthRole CAN_MANAGE_PICKLISTS = new AuthRole(new Guid("F3BD8EA9-3CA9-46FD-8646-E00B3DF4DA4E"), AuthRoleResources.ManagePicklistsName, AuthRoleResources.ManagePicklistsDescription, false);
        public readonly static AuthRole CAN_MANAGE_SAVED_SEARCHES = new AuthRole(new Guid("C7E52DFE-4AB5-49EE-B276-BCC719160B73"), AuthRoleResources.ManageSavedSearchesName, AuthRoleResources.ManageSavedSearchesDescription, false);
        public readonly static AuthRole CAN_MANAGE_SECURITY_GROUPS = new AuthRole(new Guid("34EB02FA-7F00-4859-B113-123C9AC11EA2"), AuthRoleResources.ManageSecurityGroupsName, AuthRoleResources.ManageSecurityGroupsDescription, true);
        public readonly static AuthRole CAN_MANAGE_SNAPSHOTS = new AuthRole(new Guid("53D3FEBE-3407-4954-A7B9-3C3324804079"), AuthRoleResources.ManageSnapshotsName, AuthRoleResources.ManageSnapshotsDescription, false);
        public readonly static AuthRole CAN_MANAGE_SECURED_DOCUMENTS = new AuthRole(new Guid("A279D089-973F-4F89-B415-FD5370D630AE"), AuthRoleResources.ManageSecuredDocumentsName, AuthRoleResources.ManageSecuredDocumentsDescription, false);
        public readonly static AuthRole CAN_MANAGE_SYSTEM_LEVEL_SECURITY = new AuthRole(new Guid("590DB226-9FDF-48A7-9D29-7A8228850A25"), AuthRoleResources.ManageSystemLevelSecurityName, AuthRoleResources.ManageSystemLevelSecurityDescription, true);
        public readonly static AuthRole CAN_MANAGE_SYSTEM_PICKLISTS = new AuthRole(new Guid("7E4D31E5-56A9-43DB-9D8A-8D4C867EA41B"), AuthRoleResources.ManageSystemPicklistsName, AuthRoleResources.ManageSystemPicklistsDescription, true);
        public readonly static AuthRole CAN_MANAGE_SYSTEM_SETUP = new AuthRole(new Guid("AEBADD15-B1CB-4D9F-B03E-760670D37EBC"), AuthRoleResources.ManageSystemSetupName, AuthRoleResources.ManageSystemSetupDescription, true);
        public readonly static AuthRole CAN_MANAGE_TEST_SCHEDULES = new AuthRole(new Guid("7B3EDCC3-7907-4FAB-A07E-671933EA7DDA"), AuthRoleResources.ManageTestSchedulesName, AuthRoleResources.ManageTestSchedulesDescription, false);
        public readonly static AuthRole CAN_MANAGE_USERS = new AuthRole(new Guid("B7BE94B3-6F19-4FA6-8457-2D87A3E65BD8"), AuthRoleResources.ManageUsersName, AuthRoleResources.ManageUsersDescription, true);
        public readonly static AuthRole CAN_OPTIMISE_DATABASE = new AuthRole(new Guid("6287E2D2-EBD4-431B-BC1E-63ED9B56BB85"), AuthRoleResources.OptimiseDatabaseName, AuthRoleResources.OptimiseDatabaseDescription, true);
        public readonly static AuthRole CAN_QUEUE_IMPORTS = new AuthRole(new Guid("CD8309E2-9D85-46A6-90D0-9918A8931602"), AuthRoleResources.QueueImportsName, AuthRoleResources.QueueImportsDescription, false);
        public readonly static AuthRole CAN_REPROCESS_CALCULATIONS = new AuthRole(new Guid("553CC547-544C-4344-8391-7F7F242284C9"), AuthRoleResources.ReprocessCalculationsName, AuthRoleResources.ReprocessCalculationsDescription, false);
        public readonly static AuthRole CAN_UPLOAD_BGS_DATA = new AuthRole(new Guid("04B36084-CD5F-4C81-9817-8C22986965A1"), AuthRoleResources.UploadBGSDataName, AuthRoleResources.UploadBGSDataDescription, false);
        public readonly static AuthRole CAN_UPLOAD_DOCUMENTS = new AuthRole(new Guid("6211CC80-315B-43FA-87C9-DBAB76AAE073"), AuthRoleResources.UploadDocumentsName, AuthRoleResources.UploadDocumentsDescription, false);
        /// <summary>
        /// A new role needs both a field here and an entry in _allRoles: the reflection table picks
        /// up any public static AuthRole field automatically, but AllRoles only yields what the
        /// array lists.
        /// </summary>
        public readonly static AuthRole CAN_VIEW = new AuthRole(new Guid("932282BB-F9B8-4A0D-8C8E-DE2C5F6A5372"), AuthRoleResources.ViewName, AuthRoleResources.ViewDescription, false);
     
       
        /// <summary>
        /// Must stay textually after the role fields, because initialisers run top to bottom;
        /// placed above them, the array would capture 44 null references. It lists the same 44
        /// roles as the fields above, in alphabetical order, and it is private, so the static
        /// constructor's reflection over public fields never sees it.
        /// </summary>
        private static readonly AuthRole[] _allRoles =
        {
            CAN_CREATE_DATA,
            CAN_CREATE_PROJECT,
            CAN_CREATE_USER,
            CAN_DELETE_DATA,
            CAN_DELETE_DOCUMENTS,
            CAN_DELETE_PROJECT,
            CAN_DELETE_USER,
            CAN_DOWNLOAD_BGS_DATA,
            CAN_EDIT_PROJECT,
            CAN_EXPORT_DATA,
            CAN_IMPORT_DATA,
            CAN_IMPORT_DOCUMENTS,
            CAN_IMPORT_LOCATIONS,
            CAN_IMPORT_MAP_DATA,
            CAN_IMPORT_PROJECTS,
            CAN_LINK_USERS,
            CAN_MANAGE_CHAIN_OF_CUSTODY,
            CAN_MANAGE_CONFIGURATION,
            CAN_MANAGE_COORDINATE_SYSTEMS,
            CAN_MANAGE_GEOTECHNICAL_LAYERS,
            CAN_MANAGE_FILE_EXTENSIONS,
            CAN_MANAGE_IMPORTS,
            CAN_MANAGE_LABS,
            CAN_MANAGE_LOCATION_GROUPS,
            CAN_MANAGE_MAP_CONNECTIONS,
            CAN_MANAGE_MAP_DATASETS,
            CAN_MANAGE_MAP_SETTINGS,
            CAN_MANAGE_OFFICES,
            CAN_MANAGE_PICKLISTS,
            CAN_MANAGE_SAVED_SEARCHES,
            CAN_MANAGE_SECURED_DOCUMENTS,
            CAN_MANAGE_SECURITY_GROUPS,
            CAN_MANAGE_SNAPSHOTS,
            CAN_MANAGE_SYSTEM_LEVEL_SECURITY,
            CAN_MANAGE_SYSTEM_PICKLISTS,
            CAN_MANAGE_SYSTEM_SETUP,
            CAN_MANAGE_TEST_SCHEDULES,
            CAN_MANAGE_USERS,
            CAN_OPTIMISE_DATABASE,
            CAN_QUEUE_IMPORTS,
            CAN_REPROCESS_CALCULATIONS,
            CAN_UPLOAD_BGS_DATA,
            CAN_UPLOAD_DOCUMENTS,
            CAN_VIEW
        };

        /// <summary>
        /// Yields the 44 roles in array order; it is a property, not a field, so it never appears
        /// in the name table.
        /// </summary>
        public static IEnumerable<AuthRole> AllRoles { get { return _allRoles; } }
        /// <summary>
        /// The null initialiser runs before the static constructor body, which replaces it with a
        /// populated dictionary, so GetRole never sees null here once the type has been
        /// initialised.
        /// </summary>
        private static Dictionary<string, AuthRole> _roleTable = null;

        /// <summary>
        /// Runs once per application domain, after all field initialisers, so each role field
        /// already holds its AuthRole instance when GetValue reads it.
        /// </summary>
        static AuthRoleConstants()
        { 
            _roleTable = new Dictionary<string, AuthRole>();
            // cType is the class being scanned and aType the role type that qualifying fields must
            // be able to hold.
            Type cType = typeof(AuthRoleConstants);
            Type aType = typeof(AuthRole);
            // Public | Static limits the scan to the public static members of this class, so the
            // private _allRoles and _roleTable fields are skipped and only the role fields are
            // returned.
            foreach (System.Reflection.FieldInfo f in cType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.GetField))
            {
                // IsAssignableFrom(aType) is true when the field's declared type is AuthRole or a
                // base type or interface of it; every public static field here is declared as
                // AuthRole, so all 44 pass.
                if (f.FieldType.IsAssignableFrom(aType))
                {
                    // The key is the C# identifier, for example "CAN_MANAGE_LABS", not the
                    // localised display name; GetValue(null) reads a static field, and indexer
                    // assignment replaces rather than throws if a key repeats, though field names
                    // cannot.
                    _roleTable[f.Name] = (AuthRole)f.GetValue(null);
                }
            }
        }

        /// <summary>
        /// Looks up a role by its field name using the dictionary's default comparer, which is
        /// ordinal and case-sensitive: "CAN_VIEW" finds the view role, while "can_view" or "View"
        /// fall through to the error path. A null name makes ContainsKey throw
        /// ArgumentNullException instead of logging.
        /// </summary>
        public static AuthRole GetRole(string name)
        {
            // ContainsKey followed by the indexer does two hash lookups; the table is only written
            // in the static constructor, so nothing changes between them.
            if (_roleTable.ContainsKey(name))
            {
                return _roleTable[name];
            }
            // The unknown name is formatted into the {0} placeholder, so the log shows exactly
            // which key failed to resolve.
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Cannot determine AuthRole for {0}",name);
            // Callers receive null rather than an exception for an unknown name and must check for
            // it before using the role.
            return null;
        }
    }
}
