/*
 * Exposes six fixed security roles as static read-only properties, each backed by a private field
 * built once at type initialization from a fixed Guid, a name, a description and a
 * project-specific flag. Every read returns the same shared instance rather than a new one.
 */
using System;
namespace Cydaria.HolebaseSI.Model.Security
{
    public static class SecurityRoleConstants
    {
        /// <summary>
        /// Project specific, as are Edit, ProjectManager and DataImporter; SA and ProjectCreator
        /// are flagged false.
        /// </summary>
        private static SecurityRole _viewRole = new SecurityRole(new Guid("fe656f00-50f3-4dad-8371-7f4fadaf4269"), "View", "View only", true);

        /// <summary>
        /// Returns the shared object itself, so a change to its settable properties is seen by
        /// every caller.
        /// </summary>
        public static SecurityRole ViewRole
        {
            get { return SecurityRoleConstants._viewRole; }
        }

        private static SecurityRole _editRole = new SecurityRole(new Guid("3c4b026e-f9d0-44b2-95f3-124822ec3df4"), "Edit", "Allow for data editing", true);

        public static SecurityRole EditRole
        {
            get { return SecurityRoleConstants._editRole; }
        }

        /// <summary>
        /// Not project specific, so this role is not scoped to one project.
        /// </summary>
        private static SecurityRole _saRole = new SecurityRole(new Guid("b8688e26-9c4c-4c2c-bbf6-2a67ca1b48b0"), "SA", "System Administrator", false);

        public static SecurityRole SARole
        {
            get { return SecurityRoleConstants._saRole; }
        }

        private static SecurityRole _projectCreatorRole = new SecurityRole(new Guid("c39f107a-bd1a-4e10-8901-76af708fd9aa"), "ProjectCreator", "Project Creator", false);

        public static SecurityRole ProjectCreatorRole
        {
            get { return SecurityRoleConstants._projectCreatorRole; }
        }

        private static SecurityRole _projectManagerRole = new SecurityRole(new Guid("e2357256-fc5b-4b8c-8ea7-d9660964cab8"), "ProjectManager", "Project Manager", true);

        public static SecurityRole ProjectMangerRole
        {
            get { return SecurityRoleConstants._projectManagerRole; }
        }

        private static SecurityRole _dataImportRole = new SecurityRole(new Guid("895965cb-9758-4a47-8c0a-d794d5e1a4f9"), "DataImporter", "Data Importer", true);

        public static SecurityRole DataImportRole
        {
            get { return SecurityRoleConstants._dataImportRole; }
        }
    }
}
