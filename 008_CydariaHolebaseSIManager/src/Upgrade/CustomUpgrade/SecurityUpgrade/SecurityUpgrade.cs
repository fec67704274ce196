/*
 * Moves an installation from the old security model, held in SYS_HBUser and its security group
 * links, into AuthUser and AuthGroup entities that carry role lists. IsSecurityUpgradeRequired
 * checks the upgrade history for SECURITY_UPGRADE_KEY. The two credential checks query the old
 * user rows directly, so a caller can test a login before that move. DoSecurityUpgrade runs the
 * move in a fixed order: clear leftovers, run the embedded SQL scripts, define the user entity
 * with its grid and forms, copy users and group links, set entity permission roles, then write the
 * history row. Old groups are found by their role sets, not by stored names.
 */
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist.Transforms;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.Security;
using Cydaria.HolebaseSI.Model.Upgrade;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;

namespace Cydaria.HolebaseSI.Manager.Upgrade.CustomUpgrade.SecurityUpgrade
{
    /// <summary>
    /// Holds no state apart from the old-manager init flag and the ProgressFeedback event, so every
    /// member is called through the class.
    /// </summary>
    public static class SecurityUpgrade
    {
        /// <summary>
        /// Written as the Script value of the SYS_UpgradeHistory row at the end of
        /// DoSecurityUpgrade, and counted by IsSecurityUpgradeRequired; a different value makes
        /// every installation look not yet upgraded.
        /// </summary>
        public const string SECURITY_UPGRADE_KEY = "Security_Upgrade_1_30_0_0";

        /// <summary>
        /// Labels shown to users. Email, Password, Surname and Username also serve as property
        /// names on AuthUser, and Username is the HBUser filter property too, so changing those
        /// values changes what the transfer writes to and what the old-model queries filter on.
        /// </summary>
        private const string DEFAULT_SECURITY_GROUP_DISPLAY_TEXT = "Default security group";
        private const string EMAIL_DISPLAY_TEXT = "Email";
        private const string EXPIRY_DATE_DISPLAY_TEXT = "Expiry date";
        private const string FIRST_NAME_DISPLAY_TEXT = "First name";
        private const string IS_ACTIVE_DISPLAY_TEXT = "Active";
        private const string IS_EXTERNAL_DISPLAY_TEXT = "External";
        private const string LANDLINE_NUMBER_DISPLAY_TEXT = "Landline phone";
        private const string MOBILE_NUMBER_DISPLAY_TEXT = "Mobile phone";
        private const string OFFICE_DISPLAY_TEXT = "Office";
        private const string PASSWORD_DISPLAY_TEXT = "Password";
        private const string SURNAME_DISPLAY_TEXT = "Surname";
        private const string TITLE_DISPLAY_TEXT = "Title";
        private const string USERNAME_DISPLAY_TEXT = "Username";
        private const string IS_SYS_ADMIN = "System Admin";

        /// <summary>
        /// Keys passed to GetOldSecurityGroupIdBasedOnExpectedName, which maps each one to a
        /// role-set test; they are never compared with a stored group name.
        /// </summary>
        private const string VIEW_GROUP_NAME = "View";
        private const string EDIT_GROUP_NAME = "Edit";
        private const string DATA_IMPORT_GROUP_NAME = "Data Importer";
        private const string PROJECT_MANAGER_GROUP_NAME = "Project Manager";
        private const string PROJECT_CREATOR_GROUP_NAME = "Project Creator";
        private const string SA_GROUP_NAME = "SA";

        /// <summary>
        /// Returns true only when no SYS_UpgradeHistory row carries SECURITY_UPGRADE_KEY, which
        /// DoSecurityUpgrade writes as its last step.
        /// </summary>
        public static bool IsSecurityUpgradeRequired()
        {
            string securityUpgradeKey = SECURITY_UPGRADE_KEY;
            // The key is bound as the @scriptKey parameter rather than joined into the SQL text.
            DirectSQLQuery upgradeHistoryCountCheck = new DirectSQLQuery("select count(*) from SYS_UpgradeHistory where Script = @scriptKey");
            upgradeHistoryCountCheck.Parameters.Add("@scriptKey", securityUpgradeKey);
            // object.Equals compares the boxed scalar with a boxed Int32 zero, so this is true
            // only when the count comes back as an int of value 0; a count of 1 or more means the
            // upgrade already ran.
            bool upgradeToApply = object.Equals(ServiceLocator.DirectSQLManager.ExecuteScalar(upgradeHistoryCountCheck), 0);
            return upgradeToApply;
        }

        /// <summary>
        /// Hashes the password together with the username through CryptoManager, then looks for an
        /// active HBUser whose Username and PasswordHash both match; the result is true when Load
        /// returns a user.
        /// </summary>
        public static bool CanUserBeFoundInOldSecurityModel(string username, string password)
        {
            string hashPassword = CryptoManager.EncryptUsersPassword(username, password);

            DetachedCriteria detachedCriteria = DetachedCriteria.ForEntityName("HBUser");
            detachedCriteria.Add(Restrictions.Eq(USERNAME_DISPLAY_TEXT, username));
            detachedCriteria.Add(Restrictions.Eq("PasswordHash", hashPassword));
            detachedCriteria.Add(Restrictions.Eq("IsActive", true));

            HBUser user = ServiceLocator.Persistance.Load<HBUser>(detachedCriteria);
            return user != null;
        }

        /// <summary>
        /// Set by IsUserSysAdminInOldSecurityModel the first time it runs, so later calls in the
        /// same process skip the old security manager's Init.
        /// </summary>
        private static bool _oldSecurityManagerIsInitialised = false;

        /// <summary>
        /// Applies the same username, hash and active filter as CanUserBeFoundInOldSecurityModel,
        /// then looks for the user's Id among the project-less links to the old SA group. Returns
        /// false when no user matches or when the user has no such link.
        /// </summary>
        public static bool IsUserSysAdminInOldSecurityModel(string username, string password)
        {
            bool isSysAdmin = false;

            string hashPassword = CryptoManager.EncryptUsersPassword(username, password);
            DetachedCriteria detachedCriteria = DetachedCriteria.ForEntityName("HBUser");
            detachedCriteria.Add(Restrictions.Eq(USERNAME_DISPLAY_TEXT, username));
            detachedCriteria.Add(Restrictions.Eq("PasswordHash", hashPassword));
            detachedCriteria.Add(Restrictions.Eq("IsActive", true));

            HBUser user = ServiceLocator.Persistance.Load<HBUser>(detachedCriteria);
            // Init runs on the first call whether or not a user was found, and always before the
            // group lookup below, which reads groups from the old security manager.
            if (_oldSecurityManagerIsInitialised == false)
            {
                _oldSecurityManagerIsInitialised = true;
                ServiceLocator.Manager.Security.Init();
            }

            if (user != null)
            {
                // GetOldSecurityGroupIdBasedOnExpectedName throws if no single old group holds the
                // SA role, so a failed lookup surfaces as an exception rather than as false.
                isSysAdmin = GetSysAdminGroupLinks(GetOldSecurityGroupIdBasedOnExpectedName(SA_GROUP_NAME)).FirstOrDefault(x => x.HBUser == user.Id) != null;
            }

            return isSysAdmin;
        }

        /// <summary>
        /// Each step reads what the step before it created, so the order matters. The history row
        /// is saved last: if any step throws, IsSecurityUpgradeRequired keeps returning true, and
        /// the next run starts by removing what the earlier one defined.
        /// </summary>
        public static void DoSecurityUpgrade()
        {
            RemovePreviouslyDefinedEntities();

            // The SQL scripts are embedded resources of this assembly and are located by
            // RunScript.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            RunCreateAuthTablesScript(assembly);
            RunCreatePluginDefinitionScript(assembly);

            // Resets the service locator after the scripts have changed the database and before
            // DefineEntitiesGridsAndForms reads the AuthGroup entity.
            ServiceLocator.Reset(true);

            DefineEntitiesGridsAndForms();

            // The audit project view script runs after AuthUser is defined and before any user is
            // copied.
            RunAlterAuditProjectViewScript(assembly);

            TransferUsersAndGroups();

            UpdateEntitiesWithPermissionRoles();

            // The history row records the running system version, converted to a number by the
            // upgrade manager.
            long currentSystemVersionAsLong = ServiceLocator.Manager.Upgrade.VersionNumberToLong(ServiceLocator.VersionNumber);
            UpgradeHistory newUpgradeHistory = new UpgradeHistory(SECURITY_UPGRADE_KEY, currentSystemVersionAsLong);
            ServiceLocator.Persistance.Save(newUpgradeHistory);
        }

        /// <summary>
        /// Removes what an interrupted earlier run may have defined: the AuthUser entity, the User
        /// Title picklist group and the Security Group form. Each removal checks for existence
        /// first, so on a database without them nothing is deleted.
        /// </summary>
        private static void RemovePreviouslyDefinedEntities()
        {
            ServiceLocator.Reset(true);
            DeleteEntityIfExists("AuthUser");

            PickListGroupDefinition userTitlePicklistGroup = ServiceLocator.CPM.PickList.GetPickListGroupByName("User Title");
            if (userTitlePicklistGroup != null)
            {
                ServiceLocator.CPM.PickList.DeleteGroup(userTitlePicklistGroup);
            }

            // The cache clear and reset come after the deletions, so the AuthGroup lookup below is
            // made against a freshly reset locator.
            ServiceLocator.ServiceCache.Clear();
            ServiceLocator.Reset(true);

            // The Security Group form is looked for only when the AuthGroup entity exists;
            // DefineEntitiesGridsAndForms creates the form again.
            if (ServiceLocator.CPM.Model.GetEntity(typeof(AuthGroup).Name) != null)
            {
                FormDefinition realmGroupFormDefinition;
                ServiceLocator.CPM.Form.Load("Security Group", out realmGroupFormDefinition);
                // Form.Load hands the form back through an out parameter, so only a form that was
                // found is deleted.
                if (realmGroupFormDefinition != null)
                {
                    ServiceLocator.CPM.Form.Delete(realmGroupFormDefinition);
                }
            }
        }

        /// <summary>
        /// Does nothing when the entity is not defined, which lets the cleanup run on any database.
        /// </summary>
        private static void DeleteEntityIfExists(string entityName)
        {
            EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(entityName);
            if (entityDefinition != null)
            {
                ServiceLocator.CPM.Model.DeleteEntity(entityDefinition, true);
            }
        }

        private static void RunCreateAuthTablesScript(System.Reflection.Assembly assembly)
        {
            RunScript(assembly, "01_Auth_Tables_Script.sql");
        }

        private static void RunCreatePluginDefinitionScript(System.Reflection.Assembly assembly)
        {
            RunScript(assembly, "02_PluginDefinition.sql");
        }

        public static void RunAlterProjectUserViewScript(System.Reflection.Assembly assembly)
        {
            RunScript(assembly, "03_VIEW_ViewProjectUser_Update.sql");
        }

        private static void RunAlterAuditProjectViewScript(System.Reflection.Assembly assembly)
        {
            RunScript(assembly, "04_VIEW_AuditProject_Update.sql");
        }

        /// <summary>
        /// Builds the manifest resource name from this namespace plus the file name, reads the
        /// whole script as text and executes it as one non-query command. GetManifestResourceStream
        /// returns null for an unknown name, and the StreamReader constructor then throws
        /// ArgumentNullException, so a renamed or unembedded script stops the upgrade here.
        /// </summary>
        private static void RunScript(System.Reflection.Assembly assembly, string fileName)
        {
            string resourceName = "Cydaria.HolebaseSI.Manager.Upgrade.CustomUpgrade.SecurityUpgrade." + fileName;
            string scriptText;
            using (StreamReader sr = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
            {
                scriptText = sr.ReadToEnd();
            }

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(scriptText);
        }

        /// <summary>
        /// Defines the AuthUser entity and its grid, the User form, the User Title picklist, the
        /// Account Details form and the Security Group form for AuthGroup. Properties are built
        /// first, then the entity and grid are added, then the User form, and only then are the
        /// properties added. The grid and form are adjusted afterwards, once AddEntityWithGrid and
        /// AddForm have generated their columns and fields.
        /// </summary>
        private static void DefineEntitiesGridsAndForms()
        {
            EntityDefinition entityDefinition = new EntityDefinition("AuthUser", "Users");

            // Email, Password, Surname and Username use their display text as the property name
            // too; the other properties take a separate code name.
            PropertyDefinition emailProp = PropertyDefinition.NewPropertyString(entityDefinition, EMAIL_DISPLAY_TEXT, 255, DisplayType.ShortText, EMAIL_DISPLAY_TEXT);
            PropertyDefinition expiryDateProp = PropertyDefinition.NewPropertyDateTime(entityDefinition, "ExpiryDate", DisplayType.Date);
            PropertyDefinition firstNameProp = PropertyDefinition.NewPropertyString(entityDefinition, "FirstName", 255, DisplayType.ShortText, FIRST_NAME_DISPLAY_TEXT);
            PropertyDefinition isActiveProp = PropertyDefinition.NewPropertyBoolean(entityDefinition, "IsActive");
            PropertyDefinition isExternalProp = PropertyDefinition.NewPropertyBoolean(entityDefinition, "IsExternal");
            PropertyDefinition landlinePhoneProp = PropertyDefinition.NewPropertyString(entityDefinition, "LandlineNumber", 255, DisplayType.ShortText, LANDLINE_NUMBER_DISPLAY_TEXT);
            PropertyDefinition mobilePhoneProp = PropertyDefinition.NewPropertyString(entityDefinition, "MobileNumber", 255, DisplayType.ShortText, MOBILE_NUMBER_DISPLAY_TEXT);
            // Uses the Password display type; TransferUsersAndGroups fills it with the hash copied
            // from the old user row.
            PropertyDefinition passwordHashProp = PropertyDefinition.NewPropertyString(entityDefinition, PASSWORD_DISPLAY_TEXT, 255, DisplayType.Password, PASSWORD_DISPLAY_TEXT);
            PropertyDefinition lastNameProp = PropertyDefinition.NewPropertyString(entityDefinition, SURNAME_DISPLAY_TEXT, 255, DisplayType.ShortText, SURNAME_DISPLAY_TEXT);
            // The uui_Title picklist property is tied to the User Title group defined further
            // down.
            PropertyDefinition titleIdProp = PropertyDefinition.NewPropertyPickList(entityDefinition, "uui_Title");
            PropertyDefinition usernameProp = PropertyDefinition.NewPropertyString(entityDefinition, USERNAME_DISPLAY_TEXT, 255, DisplayType.ShortText, USERNAME_DISPLAY_TEXT);

            // System Properties
            PropertyDefinition isSysAdmin = PropertyDefinition.NewPropertyBoolean(entityDefinition, "IsSysAdmin");
            // Per-user settings carried over from the old user are flagged as system properties;
            // they are later removed from every grid and from the User form.
            isSysAdmin.IsSystemProperty = true;
            PropertyDefinition gridRowsCount = PropertyDefinition.NewPropertyIntegar(entityDefinition, "GridRowsCount");
            gridRowsCount.IsSystemProperty = true;
            PropertyDefinition showEmptyTreeNodes = PropertyDefinition.NewPropertyBoolean(entityDefinition, "ShowEmptyTreeNodes");
            showEmptyTreeNodes.IsSystemProperty = true;
            PropertyDefinition showInUsePickLists = PropertyDefinition.NewPropertyBoolean(entityDefinition, "ShowInUsePicklists");
            showInUsePickLists.IsSystemProperty = true;
            PropertyDefinition zoomLevel = PropertyDefinition.NewPropertyIntegar(entityDefinition, "ZoomLevel");
            zoomLevel.IsSystemProperty = true;
            // Latitude and longitude are decimals with precision 19 and scale 10, matching the
            // decimal casts in TransferUsersAndGroups.
            PropertyDefinition latitude = PropertyDefinition.NewPropertyDecimal(entityDefinition, "Latitude", 19, 10);
            latitude.IsSystemProperty = true;
            PropertyDefinition longitude = PropertyDefinition.NewPropertyDecimal(entityDefinition, "Longitude", 19, 10);
            longitude.IsSystemProperty = true;
            PropertyDefinition atMisUsername = PropertyDefinition.NewPropertyString(entityDefinition, "AtMisUsername", 255, DisplayType.ShortText);
            atMisUsername.IsSystemProperty = true;
            PropertyDefinition atMisPassword = PropertyDefinition.NewPropertyString(entityDefinition, "AtMisPassword", 255, DisplayType.ShortText);
            atMisPassword.IsSystemProperty = true;
            PropertyDefinition plogUsername = PropertyDefinition.NewPropertyString(entityDefinition, "PLogUsername", 255, DisplayType.ShortText);
            plogUsername.IsSystemProperty = true;
            PropertyDefinition plogPassword = PropertyDefinition.NewPropertyString(entityDefinition, "PLogPassword", 255, DisplayType.ShortText);
            plogPassword.IsSystemProperty = true;

            // Others
            usernameProp.IsKeyColumn = true;

            // Email, first name, password, surname and username are not nullable, so every copied
            // user needs these values; username is also the key column.
            emailProp.IsNullable = false;
            firstNameProp.IsNullable = false;
            passwordHashProp.IsNullable = false;
            lastNameProp.IsNullable = false;
            usernameProp.IsNullable = false;

            // Only these four properties get a short display name here; the others keep whatever
            // the factory methods set.
            expiryDateProp.DisplayNameShort = EXPIRY_DATE_DISPLAY_TEXT;

            isActiveProp.DisplayNameShort = IS_ACTIVE_DISPLAY_TEXT;

            isExternalProp.DisplayNameShort = IS_EXTERNAL_DISPLAY_TEXT;

            isSysAdmin.DisplayNameShort = IS_SYS_ADMIN;

            // Called with a null second argument, this creates the entity and the grid that is
            // loaded and trimmed below.
            ServiceLocator.CPM.Model.AddEntityWithGrid(entityDefinition, null);

            // User Form (Grid Popup)
            FormDefinition formDefinition = new FormDefinition("User", entityDefinition);
            // The User form is added before the properties and is reloaded later to pick up the
            // fields AddForm created.
            ServiceLocator.CPM.Form.AddForm(formDefinition);

            // Position in this array becomes the property Order: username gets 1, password 2, and
            // so on up to the PLog password at 22. Email lands on 6, which the owner group field
            // below builds on.
            PropertyDefinition[] formPropertyOrder = new PropertyDefinition[]
            {
                 usernameProp, passwordHashProp, titleIdProp, firstNameProp, lastNameProp,
                 emailProp, landlinePhoneProp, mobilePhoneProp, isActiveProp, isExternalProp,
                 expiryDateProp, isSysAdmin, gridRowsCount, showEmptyTreeNodes, showInUsePickLists,
                 zoomLevel, latitude, longitude, atMisUsername, atMisPassword, plogUsername, plogPassword
            };
            for (int i = 0; i < formPropertyOrder.Length; i++)
            {
                formPropertyOrder[i].Order = i + 1;
                ServiceLocator.CPM.Model.AddProperty(formPropertyOrder[i]);
            }

            // The picklist group is added before the definition and the values, since both refer
            // to it. Each title uses the same text for both arguments, and TransferUsersAndGroups
            // matches old titles against these values exactly.
            PickListGroupDefinition pickListGroup = new PickListGroupDefinition("User Title");
            PickListDefinition pickList = new PickListDefinition(titleIdProp.EntityName, titleIdProp.PropertyName, pickListGroup);
            string[] pickListValues = new string[] { "Mr", "Mrs", "Miss", "Ms", "Dr", "Professor", "Sir" };
            ServiceLocator.CPM.PickList.AddPickListGroup(pickListGroup);
            ServiceLocator.CPM.PickList.AddPickListDefinition(pickList);
            foreach (string value in pickListValues)
            {
                PickList picklistModel = new PickList(value, value, pickListGroup);
                ServiceLocator.CPM.PickList.AddPickList(picklistModel);
            }

            // Grids are loaded after AddEntityWithGrid and AddProperty. The password and the
            // per-user settings are removed from every grid, but IsSysAdmin stays as a column.
            IList<GridDefinition> gridDefinitions = ServiceLocator.CPM.Grid.Load(entityDefinition, true);
            PropertyDefinition[] propertiesToDelete = new PropertyDefinition[]
            {
                passwordHashProp, gridRowsCount, showEmptyTreeNodes, showInUsePickLists, zoomLevel,
                latitude, longitude, atMisUsername, atMisPassword, plogUsername, plogPassword
            };
            // Email, username and IsSysAdmin stay in each grid for viewing only: read-only, with
            // availability set to none and visibility set to view.
            string[] nonBulkUpdatePropertyNames = new string[] { emailProp.PropertyName, usernameProp.PropertyName, isSysAdmin.PropertyName };

            foreach (GridDefinition gridDefinition in gridDefinitions)
            {
                foreach (PropertyDefinition propertyDefinition in propertiesToDelete)
                {
                    ServiceLocator.CPM.Grid.DeleteColumn(gridDefinition, propertyDefinition);
                }

                foreach (var columnToModify in gridDefinition.GridColumnDefinitions.Where(gcd => nonBulkUpdatePropertyNames.Contains(gcd.PropertyName)))
                {
                    columnToModify.IsReadonly = true;
                    columnToModify.Availability = GridColumnMode.None;
                    columnToModify.Visibility = GridColumnMode.View;
                    ServiceLocator.CPM.Grid.UpdateColumn(gridDefinition, columnToModify);
                }
            }

            ServiceLocator.CPM.Form.Load("User", out formDefinition); // Reload to get formDefinitionFields created on AddForm
            // IsSysAdmin and the per-user settings are removed from the User form. SingleOrDefault
            // skips a name that has no field, but it throws if two fields share a property name.
            string[] userFormDefinitionPropertyNames = new string[]
                {
                    isSysAdmin.PropertyName, gridRowsCount.PropertyName, showEmptyTreeNodes.PropertyName, showInUsePickLists.PropertyName, zoomLevel.PropertyName,
                    latitude.PropertyName, longitude.PropertyName, atMisUsername.PropertyName, atMisPassword.PropertyName, plogUsername.PropertyName, plogPassword.PropertyName
                };
            foreach (string propName in userFormDefinitionPropertyNames)
            {
                FormFieldDefinition fieldToDelete = formDefinition.FormFieldDefinitions.SingleOrDefault(x => x.PropertyName == propName);
                if (fieldToDelete != null)
                {
                    ServiceLocator.CPM.Form.DeleteField(formDefinition, fieldToDelete);
                }
            }

            // Users created through the User form start active. Single throws if AddForm did not
            // create an IsActive field.
            FormFieldDefinition isActiveField = formDefinition.FormFieldDefinitions.Single(x => x.PropertyName == isActiveProp.PropertyName);
            isActiveField.DefaultValue = "true";
            ServiceLocator.CPM.Form.UpdateField(formDefinition, isActiveField);

            // Clears the cache and resets after the form and grid changes and before the AuthGroup
            // entity is read.
            ServiceLocator.ServiceCache.Clear();
            ServiceLocator.Reset(true);
            // Edit User Form
            EntityDefinition authGroupEntity = ServiceLocator.CPM.Model.GetEntity(typeof(AuthGroup).Name);

            // Adds a required reference from AuthUser to AuthGroup. This creates the uui_AuthGroup
            // property fetched next, which the transfer later fills with each user's default
            // group.
            ServiceLocator.CPM.Model.AddRefernce(entityDefinition, authGroupEntity, ModelCPM.ReferenceFieldSetting.Required, true);
            PropertyDefinition ownerGroupProperty = ServiceLocator.CPM.Model.GetProperty(entityDefinition, "uui_AuthGroup");
            // Order is a decimal, so adding 0.5 places the field between two whole orders: email
            // has 6, giving 6.5, ahead of the landline phone at 7.
            ownerGroupProperty.Order = emailProp.Order + 0.5M;
            FormFieldDefinition ownerGroupField = new FormFieldDefinition(formDefinition, ownerGroupProperty);
            ownerGroupField.Header = DEFAULT_SECURITY_GROUP_DISPLAY_TEXT;
            ServiceLocator.CPM.Form.AddField(formDefinition, ownerGroupField);

            // The Account Details form gets ten fields; username, active, external and expiry date
            // are read-only there.
            FormDefinition accountDetailsFormDefinition = new FormDefinition("Account Details", entityDefinition);
            ServiceLocator.CPM.Form.AddForm(accountDetailsFormDefinition);

            PropertyDefinition[] accountDetailsProperties = new PropertyDefinition[]
            {
                 usernameProp, titleIdProp, firstNameProp, lastNameProp, emailProp,
                 landlinePhoneProp, mobilePhoneProp, isActiveProp, isExternalProp, expiryDateProp,
            };

            PropertyDefinition[] accountDetailsPropertiesProtectedToReadonly = new PropertyDefinition[]
            {
                usernameProp, isActiveProp, isExternalProp, expiryDateProp
            };

            foreach (PropertyDefinition pd in accountDetailsProperties)
            {
                FormFieldDefinition createFormField = new FormFieldDefinition(accountDetailsFormDefinition, pd);

                if (accountDetailsPropertiesProtectedToReadonly.Contains(pd))
                {
                    createFormField.IsReadonly = true;
                }

                ServiceLocator.CPM.Form.AddField(accountDetailsFormDefinition, createFormField);
            }

            // The Security Group form for AuthGroup gets name, description and system level
            // fields.
            FormDefinition groupFormDefinition = new FormDefinition("Security Group", authGroupEntity);
            ServiceLocator.CPM.Form.AddForm(groupFormDefinition);

            string[] groupFormDefinitionPropertyNames = new string[]
            {
                ModelNames.GetPropertyName<AuthGroup>(c => c.Name),
                ModelNames.GetPropertyName<AuthGroup>(c => c.Description),
                ModelNames.GetPropertyName<AuthGroup>(c => c.IsSystemLevel)
            };
            // Labels and orders are paired by position with friendlyPropertyNames, so this relies
            // on GetPropertiesForEntity returning Name, Description and IsSystemLevel in that
            // order. A property it does not return shortens the loop.
            PropertyDefinition[] groupFormDefinitionPropertys = ServiceLocator.CPM.Model.GetPropertiesForEntity(authGroupEntity)
                                                                              .Where(pd => groupFormDefinitionPropertyNames.Contains(pd.PropertyName)).ToArray();

            string[] friendlyPropertyNames = new string[] { "Name", "Description", "System Level" };
            for (int i = 0; i < groupFormDefinitionPropertys.Length; i++)
            {
                groupFormDefinitionPropertys[i].Order = i + 1;
                groupFormDefinitionPropertys[i].DisplayNameShort = friendlyPropertyNames[i];

                FormFieldDefinition ff = new FormFieldDefinition(groupFormDefinition, groupFormDefinitionPropertys[i]);
                // The System Level field is added with availability set to none.
                if (friendlyPropertyNames[i] == "System Level")
                {
                    ff.Availability = GridColumnMode.None;
                }
                ServiceLocator.CPM.Form.AddField(groupFormDefinition, ff);
            }
        }

        /// <summary>
        /// Creates five AuthGroup rows, one for each recognised old group, and gives each a role
        /// list. It then copies every old user not named with the _DELETED suffix into AuthUser,
        /// together with that user's group links. The old group Ids are resolved before anything is
        /// saved, so an installation without exactly one match for any of the five role sets fails
        /// with nothing written.
        /// </summary>
        private static void TransferUsersAndGroups()
        {
            ServiceLocator.ServiceCache.ClearAll();
            ServiceLocator.Reset(true);

            // Only the Project Creator group is system level.
            AuthGroup viewGroup = new AuthGroup { Name = "View Group", Description = "View Group", IsSystemLevel = false };
            AuthGroup editGroup = new AuthGroup { Name = "Edit Group", Description = "Edit Group", IsSystemLevel = false };
            AuthGroup importGroup = new AuthGroup { Name = "Data Import Group", Description = "Data Import Group", IsSystemLevel = false };
            AuthGroup projectManagerGroup = new AuthGroup { Name = "Project Manager Group", Description = "Project Manager Group", IsSystemLevel = false };
            AuthGroup projectCreatorGroup = new AuthGroup { Name = "Project Creator Group", Description = "Project Creator Group", IsSystemLevel = true };

            // Maps each old group Id to its new group Id. It reads each new group's Id before
            // Save, so AuthGroup must assign its Id on construction.
            Dictionary<Guid, Guid> GroupPermissionMapOldToNew = new Dictionary<Guid, Guid>();
            GroupPermissionMapOldToNew.Add(GetOldSecurityGroupIdBasedOnExpectedName(VIEW_GROUP_NAME), viewGroup.Id);
            GroupPermissionMapOldToNew.Add(GetOldSecurityGroupIdBasedOnExpectedName(EDIT_GROUP_NAME), editGroup.Id);
            GroupPermissionMapOldToNew.Add(GetOldSecurityGroupIdBasedOnExpectedName(DATA_IMPORT_GROUP_NAME), importGroup.Id);
            GroupPermissionMapOldToNew.Add(GetOldSecurityGroupIdBasedOnExpectedName(PROJECT_MANAGER_GROUP_NAME), projectManagerGroup.Id);
            GroupPermissionMapOldToNew.Add(GetOldSecurityGroupIdBasedOnExpectedName(PROJECT_CREATOR_GROUP_NAME), projectCreatorGroup.Id);

            AuthGroup[] groups = new AuthGroup[] { viewGroup, editGroup, importGroup, projectManagerGroup, projectCreatorGroup };
            ServiceLocator.Persistance.Save(groups);

            // The Project Manager group is recorded as the default project security group for
            // project creators.
            ServiceLocator.Manager.Auth.SaveProjectCreatorDefaultProjectSecurityGroupId(projectManagerGroup.Id);

            // The role lists grow from view to edit to import: import holds every edit role plus
            // CAN_IMPORT_DATA.
            AuthRole[] viewRoles = new AuthRole[] { AuthRoleConstants.CAN_VIEW, AuthRoleConstants.CAN_EXPORT_DATA };
            AuthRole[] editRoles = new AuthRole[]
            {
                AuthRoleConstants.CAN_VIEW, AuthRoleConstants.CAN_EXPORT_DATA, AuthRoleConstants.CAN_UPLOAD_DOCUMENTS,
                AuthRoleConstants.CAN_DELETE_DOCUMENTS, AuthRoleConstants.CAN_MANAGE_LOCATION_GROUPS, AuthRoleConstants.CAN_CREATE_DATA,
                AuthRoleConstants.CAN_DELETE_DATA, AuthRoleConstants.CAN_MANAGE_CHAIN_OF_CUSTODY,
                AuthRoleConstants.CAN_MANAGE_TEST_SCHEDULES, AuthRoleConstants.CAN_IMPORT_MAP_DATA, AuthRoleConstants.CAN_MANAGE_MAP_DATASETS,
                AuthRoleConstants.CAN_MANAGE_MAP_CONNECTIONS
            };

            AuthRole[] importRoles = new AuthRole[]
            {
                AuthRoleConstants.CAN_VIEW, AuthRoleConstants.CAN_EXPORT_DATA, AuthRoleConstants.CAN_UPLOAD_DOCUMENTS,
                AuthRoleConstants.CAN_DELETE_DOCUMENTS, AuthRoleConstants.CAN_MANAGE_LOCATION_GROUPS, AuthRoleConstants.CAN_CREATE_DATA,
                AuthRoleConstants.CAN_DELETE_DATA, AuthRoleConstants.CAN_MANAGE_CHAIN_OF_CUSTODY,
                AuthRoleConstants.CAN_MANAGE_TEST_SCHEDULES, AuthRoleConstants.CAN_IMPORT_MAP_DATA, AuthRoleConstants.CAN_MANAGE_MAP_DATASETS,
                AuthRoleConstants.CAN_MANAGE_MAP_CONNECTIONS, AuthRoleConstants.CAN_IMPORT_DATA
            };

            // Project managers receive every role in AllRoles that is not marked system-only,
            // while the project creator group receives only CAN_CREATE_PROJECT.
            IEnumerable<AuthRole> projectManagerRoles = AuthRoleConstants.AllRoles.Where(x => !(x.IsSystemOnlyRole));
            
            AuthRole[] projectCreatorRoles = new AuthRole[] { AuthRoleConstants.CAN_CREATE_PROJECT };

            ServiceLocator.Manager.Auth.PersistRolesForGroup(viewGroup.Id, viewRoles);
            ServiceLocator.Manager.Auth.PersistRolesForGroup(editGroup.Id, editRoles);
            ServiceLocator.Manager.Auth.PersistRolesForGroup(importGroup.Id, importRoles);
            ServiceLocator.Manager.Auth.PersistRolesForGroup(projectManagerGroup.Id, projectManagerRoles);
            ServiceLocator.Manager.Auth.PersistRolesForGroup(projectCreatorGroup.Id, projectCreatorRoles);

            // Users whose name ends in _DELETED are left out, which matches the username filter in
            // the SQL link queries.
            List<HBUser> oldUsers = ServiceLocator.Manager.Security.GetAllUsers(true).Where(x => !x.Username.EndsWith("_DELETED")).ToList();

            // Maps completed users onto 5 to 100 percent using integer division. For example, with
            // 20 users and 10 done: 95 * 10 / 20 = 47, plus 5 gives 52.
            Func<int, int> getProgressPercent = completedUsers =>
            {
                int progressInitial = 5;
                int progressRange = 100 - progressInitial;
                int progressPercent = ((progressRange * completedUsers) / oldUsers.Count) + progressInitial;
                return progressPercent;
            };

            string progressText = "Transferring users and security roles." + Environment.NewLine + "Currently processing user {0} of {1}";
            // The first report shows user 1 at 5 percent, before any user is handled.
            ProgressFeedback(null, new PrcoessEventArgs(string.Format(progressText, 1, oldUsers.Count), getProgressPercent(0)));

            // The SA group is resolved once; its links decide IsSysAdmin, and its Id is excluded
            // from each user's copied links.
            Guid oldSecurityGroupId = GetOldSecurityGroupIdBasedOnExpectedName(SA_GROUP_NAME);
            IEnumerable<UserSecurityGroupLink> oldSystemAdministratorGroupUserLinks = GetSysAdminGroupLinks(oldSecurityGroupId);

            PropertyDefinition titleProperty = ServiceLocator.CPM.Model.GetProperty("AuthUser", "uui_Title");
            // Maps title text to picklist entry Id; ToDictionary throws if two entries share a
            // value.
            Dictionary<string, Guid> titlePicklist = ServiceLocator.CPM.PickList.GetBasicPicklistEntries(titleProperty).ToDictionary(x => x.Value, x => x.Id);

            // Reflection sets Id on the DynamicModel so the new AuthUser keeps the old user's Id.
            // The AuthUserGroup rows below take uui_AuthUser from the old link's HBUser, which
            // points at the new user only because the two Ids are equal.
            PropertyInfo idProperty = typeof(DynamicModel).GetProperty("Id", BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance);
            for (int i = 0; i < oldUsers.Count; i++)
            {
                // Progress is reported before each user, so the last report stays below 100: with
                // 20 users, i = 19 gives 95 * 19 / 20 + 5 = 95.
                ProgressFeedback(null, new PrcoessEventArgs(string.Format(progressText, i + 1, oldUsers.Count), getProgressPercent(i)));

                HBUser oldUser = oldUsers[i];
                DynamicModel user = new DynamicModel("AuthUser");
                idProperty.SetValue(user, oldUser.Id);

                // IsSysAdmin is either true or null, never false. It is true only when the user
                // has an active, project-less link to the old SA group.
                user["IsSysAdmin"] = null;
                if (oldSystemAdministratorGroupUserLinks.FirstOrDefault(x => x.HBUser == oldUser.Id) != null)
                {
                    user["IsSysAdmin"] = true;
                }

                user[USERNAME_DISPLAY_TEXT] = oldUser.Username;
                // The stored hash is copied as it is, not hashed again.
                user[PASSWORD_DISPLAY_TEXT] = oldUser.PasswordHash;
                // A blank title leaves uui_Title unset. A non-blank title must equal one of the
                // seven picklist values, or the indexer throws KeyNotFoundException and the
                // transfer stops.
                if (!string.IsNullOrWhiteSpace(oldUser.Title))
                {
                    user["uui_Title"] = titlePicklist[oldUser.Title];
                }
                user["FirstName"] = oldUser.FirstName;
                user[SURNAME_DISPLAY_TEXT] = oldUser.LastName;
                // Email is stored in lower case.
                user[EMAIL_DISPLAY_TEXT] = oldUser.Email.ToLower();
                user["LandlineNumber"] = oldUser.Telephone;
                user["MobileNumber"] = oldUser.Mobile;
                user["IsActive"] = oldUser.IsActive;

                //Not in old user object
                user["IsExternal"] = null;
                user["ExpiryDate"] = null;

                user["GridRowsCount"] = oldUser.GridRowsCount;
                user["ShowEmptyTreeNodes"] = oldUser.ShowEmptyTreeNodes;
                user["ShowInUsePicklists"] = oldUser.ShowInUsePicklists;
                user["ZoomLevel"] = oldUser.ZoomLevel;
                // These casts to decimal throw OverflowException for NaN, infinity or values
                // beyond the decimal range.
                user["Latitude"] = (decimal)oldUser.Latitude;
                user["Longitude"] = (decimal)oldUser.Longitude;
                user["AtMisUsername"] = oldUser.AtMisUsername;
                user["AtMisPassword"] = oldUser.AtMisPassword;
                user["PLogUsername"] = oldUser.PLogUsername;
                user["PLogPassword"] = oldUser.PLogPassword;

                Guid mappedDefaultGroupId;
                // uui_AuthGroup is a required reference, so every user gets a group: Guid.Empty
                // and old groups outside the map both receive the View group.
                if (oldUser.DefaultSecurityGroup == Guid.Empty || !GroupPermissionMapOldToNew.TryGetValue(oldUser.DefaultSecurityGroup, out mappedDefaultGroupId))
                {
                    user["uui_AuthGroup"] = viewGroup.Id;
                }
                else
                {
                    // Only a default group among the five mapped old groups reaches here. Any
                    // other, such as the SA group, falls back to the View group above.
                    user["uui_AuthGroup"] = mappedDefaultGroupId;
                }

                // Each old link keeps its project, so project-scoped membership carries over to
                // the mapped new group.
                List<AuthUserGroup> userGroups = new List<AuthUserGroup>();
                foreach (var oldUserGroupLink in GetNonSysAdminGroupLinksForUser(oldUser.Id, oldSecurityGroupId))
                {
                    // Links to the SA group are left out by the query. A link to any other old group
                    // outside the five mapped ones has no new group and is skipped.
                    Guid newGroupId;
                    if (!GroupPermissionMapOldToNew.TryGetValue(oldUserGroupLink.SecurityGroup, out newGroupId))
                    {
                        continue;
                    }
                    AuthUserGroup newUserGroup = new AuthUserGroup
                    {
                        uui_AuthUser = oldUserGroupLink.HBUser,
                        uui_AuthGroup = newGroupId,
                        uui_Project = oldUserGroupLink.Project
                    };
                    userGroups.Add(newUserGroup);
                }

                // The user is saved before its group links, which refer to it through
                // uui_AuthUser. The link array is passed to Save even when it is empty.
                ServiceLocator.Persistance.Save(user);
                ServiceLocator.Persistance.Save(userGroups.ToArray());
            }
        }

        /// <summary>
        /// Raised with a null sender for each progress step of the transfer. The empty default
        /// delegate means it can be raised without a null check when nobody has subscribed.
        /// </summary>
        public static event ProcessFeedbackHandler ProgressFeedback = delegate { };

        /// <summary>
        /// Sets which role is needed to create, edit or delete laboratories, test types, users and
        /// projects, by storing role Ids on each entity definition and then saving all four
        /// definitions.
        /// </summary>
        private static void UpdateEntitiesWithPermissionRoles()
        {
            EntityDefinition labEntityDefinition = ServiceLocator.CPM.Model.GetEntity(ModelNames.Laboratory.EntityName);
            EntityDefinition testTypeEntityDefinition = ServiceLocator.CPM.Model.GetEntity(ModelNames.TestType.EntityName);
            EntityDefinition userEntityDefinition = ServiceLocator.CPM.Model.GetEntity("AuthUser");
            EntityDefinition projectEntityDefinition = ServiceLocator.CPM.Model.GetEntity("Project");

            //Apply permissions from manage blah roles
            labEntityDefinition.uui_CanCreateRole = AuthRoleConstants.CAN_MANAGE_LABS.Id;
            labEntityDefinition.uui_CanEditRole = AuthRoleConstants.CAN_MANAGE_LABS.Id;
            labEntityDefinition.uui_CanDeleteRole = AuthRoleConstants.CAN_MANAGE_LABS.Id;
            // Test types reuse the data roles: creating and editing need CAN_CREATE_DATA, and
            // deleting needs CAN_DELETE_DATA. Users likewise need CAN_CREATE_USER to be edited.
            testTypeEntityDefinition.uui_CanCreateRole = AuthRoleConstants.CAN_CREATE_DATA.Id;
            testTypeEntityDefinition.uui_CanEditRole = AuthRoleConstants.CAN_CREATE_DATA.Id;
            testTypeEntityDefinition.uui_CanDeleteRole = AuthRoleConstants.CAN_DELETE_DATA.Id;
            userEntityDefinition.uui_CanCreateRole = AuthRoleConstants.CAN_CREATE_USER.Id;
            userEntityDefinition.uui_CanEditRole = AuthRoleConstants.CAN_CREATE_USER.Id;
            userEntityDefinition.uui_CanDeleteRole = AuthRoleConstants.CAN_DELETE_USER.Id;

            projectEntityDefinition.uui_CanCreateRole = AuthRoleConstants.CAN_CREATE_PROJECT.Id;
            projectEntityDefinition.uui_CanEditRole = AuthRoleConstants.CAN_EDIT_PROJECT.Id;
            projectEntityDefinition.uui_CanDeleteRole = AuthRoleConstants.CAN_DELETE_PROJECT.Id;

            ServiceLocator.CPM.Model.UpdateEntity(labEntityDefinition);
            ServiceLocator.CPM.Model.UpdateEntity(testTypeEntityDefinition);
            ServiceLocator.CPM.Model.UpdateEntity(userEntityDefinition);
            ServiceLocator.CPM.Model.UpdateEntity(projectEntityDefinition);
        }

        /// <summary>
        /// Returns links to the given group for users who are active, not named with the _DELETED
        /// suffix and whose sysAction is not 'delete'. Only links with no project and no 'delete'
        /// sysAction count. Only HBUser and SecurityGroup are projected, so Project is left unset
        /// on the results.
        /// </summary>
        private static IEnumerable<UserSecurityGroupLink> GetSysAdminGroupLinks(Guid sysAdminGroupId)
        {
            SQLCriteria criteria = SQLCriteria.For<UserSecurityGroupLink>();
            criteria.Sql = @"from SYS_HBUser as u
                                inner join SYS_SecurityUsersGroupLink as l
                                        on l.HBUser = u.Id
                                where u.IsActive = 1
                                and (LEN(u.Username) < 8 OR RIGHT(u.Username, 8) != '_DELETED')
                                and (u.sysAction is null or u.sysAction != 'delete')
                                and (l.sysAction is null or l.sysAction != 'delete')
                                and l.Project is null
                                and l.SecurityGroup = @sysAdminGroupId";
            criteria.Parameters.Add("@sysAdminGroupId", sysAdminGroupId);
            criteria.Projections.Add(new SQLProjection("HBUser", "l.HBUser"));
            criteria.Projections.Add(new SQLProjection("SecurityGroup", "l.SecurityGroup"));

            var users = ServiceLocator.DirectSQLManager.List<UserSecurityGroupLink>(criteria);
            return users;
        }

        /// <summary>
        /// Returns one user's links to every group other than the SA group, under the same user and
        /// deletion filters. It keeps links with no project or to a project whose sysAction is not
        /// 'delete', so membership in a deleted project is not carried over.
        /// </summary>
        private static IEnumerable<UserSecurityGroupLink> GetNonSysAdminGroupLinksForUser(Guid userId, Guid sysAdminGroupId)
        {
            SQLCriteria criteria = SQLCriteria.For<UserSecurityGroupLink>();
            criteria.Sql = @"from SYS_HBUser as u
                                inner join SYS_SecurityUsersGroupLink as l
                                        on l.HBUser = u.Id
                                where u.Id = @userId
                                and u.IsActive = 1
                                and (LEN(u.Username) < 8 OR RIGHT(u.Username, 8) != '_DELETED')
                                and (u.sysAction is null or u.sysAction != 'delete')
                                and (l.sysAction is null or l.sysAction != 'delete')
                                and l.SecurityGroup != @sysAdminGroupId
                                and (l.Project is null or l.Project in (select Id
                                                                        from COR_Project
                                                                        where (sysAction is null or sysAction != 'delete')))";
            criteria.AddParameter("@userId", userId);
            criteria.AddParameter("@sysAdminGroupId", sysAdminGroupId);
            criteria.Projections.Add(new SQLProjection("HBUser", "l.HBUser"));
            criteria.Projections.Add(new SQLProjection("Project", "l.Project"));
            criteria.Projections.Add(new SQLProjection("SecurityGroup", "l.SecurityGroup"));

            var users = ServiceLocator.DirectSQLManager.List<UserSecurityGroupLink>(criteria);
            return users;
        }

        /// <summary>
        /// Finds the old group whose role set matches the given name. View has only the view role
        /// and Edit exactly view and edit. Data Importer adds data import to those two, and Project
        /// Manager adds project manager to those three. Project Creator has only the project
        /// creator role, and SA is any set containing the SA role. Any other name throws
        /// ArgumentException.
        /// </summary>
        private static Guid GetOldSecurityGroupIdBasedOnExpectedName(string groupName)
        {
            List<HierarchySecurityGroup> allHierarchySecurityGroups = ServiceLocator.Manager.Security.GetHierarchyGroups();

            Func<HierarchySecurityGroup, bool> groupCriteriaFunc = null;

            if (groupName == VIEW_GROUP_NAME)
            {
                groupCriteriaFunc = x => x.Roles.Count == 1 && x.Roles.Contains(SecurityRoleConstants.ViewRole);
            }

            if (groupName == EDIT_GROUP_NAME)
            {
                groupCriteriaFunc = x => x.Roles.Count == 2
                                            && x.Roles.Contains(SecurityRoleConstants.ViewRole)
                                            && x.Roles.Contains(SecurityRoleConstants.EditRole);
            }

            if (groupName == DATA_IMPORT_GROUP_NAME)
            {
                groupCriteriaFunc = x => x.Roles.Count == 3
                                            && x.Roles.Contains(SecurityRoleConstants.ViewRole)
                                            && x.Roles.Contains(SecurityRoleConstants.EditRole)
                                            && x.Roles.Contains(SecurityRoleConstants.DataImportRole);
            }

            if (groupName == PROJECT_MANAGER_GROUP_NAME)
            {
                groupCriteriaFunc = x => x.Roles.Count == 4
                                            && x.Roles.Contains(SecurityRoleConstants.ViewRole)
                                            && x.Roles.Contains(SecurityRoleConstants.EditRole)
                                            && x.Roles.Contains(SecurityRoleConstants.DataImportRole)
                                            && x.Roles.Contains(SecurityRoleConstants.ProjectMangerRole);
            }

            if (groupName == PROJECT_CREATOR_GROUP_NAME)
            {
                groupCriteriaFunc = x => x.Roles.Count == 1
                                            && x.Roles.Contains(SecurityRoleConstants.ProjectCreatorRole);
            }

            // The SA test ignores all other roles, so a second group that also holds the SA role
            // makes the lookup throw.
            if (groupName == SA_GROUP_NAME)
            {
                groupCriteriaFunc = x => x.Roles.Contains(SecurityRoleConstants.SARole);
            }

            if (groupCriteriaFunc == null)
            {
                throw new ArgumentException("Invalid Group Name");
            }

            HierarchySecurityGroup hierarchySecurityGroupToLookFor = null;
            // Single throws InvalidOperationException when no group or more than one group
            // matches; the failure is logged with the group name and rethrown unchanged.
            try
            {
                hierarchySecurityGroupToLookFor = allHierarchySecurityGroups.Single(groupCriteriaFunc);
            }
            catch (InvalidOperationException ex)
            {
                Log.Error("Unable to resolve old security group '{0}'", ex, groupName);
                throw;
            }

            return hierarchySecurityGroupToLookFor.Group.Id;
        }
    }
}
