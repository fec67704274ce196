/*
 * Adds fixed property definitions and bulk-import bookkeeping to the configuration-pack model.
 * AddStaticPropertyDefinitions looks up entries in _entities for document metadata, config packs,
 * map coordinate systems, project users, auth groups, user-group links, graph series styles and
 * pick-list sets. It builds PropertyDefinition objects for them, stamps each through
 * ServiceLocator.CPM.Manager.SetConfigPackId and adds it to the entry's _properties, then links
 * entities with AddCollection and AddRefernce. InitBulkImport and ClearBulkImport bracket a bulk
 * import: the first records the project count and empties the grid and form caches, the second
 * pushes cached grids back through UpdateColumns before emptying them, and they end with
 * ModelChanged(true) and ModelChanged(false) respectively. AddSystemFields appends audit, snapshot
 * and, under set conditions, project columns to one entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Project;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    public partial class ModelCPM : IDisposable
    {
        /// <summary>
        /// Each result of _entities.Find below is dereferenced with no null check, so every entity
        /// named here must already be present in _entities before this runs; only the AuthUser
        /// lookup is guarded.
        /// </summary>
        private void AddStaticPropertyDefinitions()
        {
            var projectEntityDef = GetEntity("Project");
            // Kept so that the Project hierarchy can later drop its plain uui_ConfigPack and
            // MapCoordinateSystem properties once those entities are linked by collection instead.
            HierarchyEntityDefinition projectHier = GetHierarchy(projectEntityDef);

            //Document version uui_Category
            var documentMetadata = _entities.Find(h => h.EntityName == typeof(DocumentMetaData).Name);
            // The found hierarchy entry is what later receives the new properties, while its
            // Entity is the owner passed to each PropertyDefinition.
            var documentMetaDataHier = documentMetadata;
            var documentMetaDataDef = documentMetaDataHier.Entity;
            // Category and status are both stored and shown as pick lists, so their values come
            // from a pick-list set rather than free text.
            var uui_Category =
                new PropertyDefinition(documentMetaDataDef, ModelNames.GetPropertyName<DocumentMetaData>(d => d.uui_Category))
                {
                    DisplayType = DisplayType.PickList,
                    Type = DataType.PickList
                };

            var uui_Status_Version =
                new PropertyDefinition(documentMetaDataDef, ModelNames.GetPropertyName<DocumentMetaData>(d => d.uui_Status))
                {
                    DisplayType = DisplayType.PickList,
                    Type = DataType.PickList
                };

            // Every definition in this method is stamped with a config pack id before it goes into
            // a _properties list; the same pairing repeats for each entity below.
            ServiceLocator.CPM.Manager.SetConfigPackId(uui_Category);
            ServiceLocator.CPM.Manager.SetConfigPackId(uui_Status_Version);

            documentMetaDataHier._properties.Add(uui_Category);
            documentMetaDataHier._properties.Add(uui_Status_Version);

            var configPackDefinition = _entities.Find(h => h.EntityName == typeof (ConfigPack).Name);
            var configPack = configPackDefinition.Entity;

            // The pack name is the key column and is also flagged as parent, capped at 255
            // characters.
            var name = new PropertyDefinition(configPack, ModelNames.GetPropertyName<ConfigPack>(c => c.Name))
            {
                DisplayType = DisplayType.ShortText,
                Type = DataType.String,
                IsKeyColumn = true,
                IsParent = true,
                Length = 255
            };

            var dateCreated = new PropertyDefinition(configPack, ModelNames.GetPropertyName<ConfigPack>(d => d.DateCreate))
            {
                DisplayType = DisplayType.Date,
                Type = DataType.DateTime
            };

            var isActive = new PropertyDefinition(configPack, ModelNames.GetPropertyName<ConfigPack>(d => d.IsActive))
            {
                DisplayType = DisplayType.Boolean,
                Type = DataType.Boolean
            };

            ServiceLocator.CPM.Manager.SetConfigPackId(name);
            configPackDefinition._properties.Add(name);

            ServiceLocator.CPM.Manager.SetConfigPackId(dateCreated);
            configPackDefinition._properties.Add(dateCreated);


            ServiceLocator.CPM.Manager.SetConfigPackId(isActive);
            configPackDefinition._properties.Add(isActive);

            // Dropping the Project's direct uui_ConfigPack property first means the relationship
            // is carried only by the AddCollection call that follows, not by both.
            var uui_ConfigPack = GetProperty("Project", "uui_ConfigPack");
            if (uui_ConfigPack != null)
            {
                projectHier._properties.Remove(uui_ConfigPack);
            }

            // Relates ConfigPack and Project with both flags false; compare the map call below,
            // which passes true and a Required setting.
            AddCollection(configPack, projectEntityDef, false, false);

            //add Map Coordinate System to CPM
            var mapHier = _entities.Find(h => h.EntityName == typeof (MapCoordinateSystem).Name);
            var mapDef = mapHier.Entity;

            // Coordinate-system names are key columns of up to 255 characters, mirroring the
            // config-pack name but without the parent flag.
            var mapName = new PropertyDefinition(mapDef, ModelNames.GetPropertyName<MapCoordinateSystem>(c => c.Name))
            {
                DisplayType = DisplayType.ShortText,
                Type = DataType.String,
                Length = 255,
                IsKeyColumn = true
            };

            var isActiveMCS = new PropertyDefinition(mapDef, ModelNames.GetPropertyName<MapCoordinateSystem>(c => c.IsActive))
            {
                DisplayType = DisplayType.Boolean,
                Type = DataType.Boolean
            };

            ServiceLocator.CPM.Manager.SetConfigPackId(mapName);
            mapHier._properties.Add(mapName);

            ServiceLocator.CPM.Manager.SetConfigPackId(isActiveMCS);
            mapHier._properties.Add(isActiveMCS);

            // As with uui_ConfigPack, the Project's plain MapCoordinateSystem property is removed
            // before the collection link replaces it.
            var mapCoordSys = GetProperty("Project", "MapCoordinateSystem");
            if (mapCoordSys != null)
            {
                projectHier._properties.Remove(mapCoordSys);
            }

            // The Required setting is passed here, while the project-user link below passes
            // Optional and the config-pack link passes none.
            AddCollection(mapDef, projectEntityDef, true, false, ReferenceFieldSetting.Required);

            //add Project users meta data to CPM
            var projectUsersHier = _entities.Find(h => h.EntityName == typeof (ViewProjectUser).Name);
            var projectUsersDef = projectUsersHier.Entity;

            // ViewProjectUser is marked as a system view on its entity definition, not on any
            // single property.
            projectUsersDef.IsSystemView = true;

            // Ids are stored as Guid but given a ShortText display type, as is the user id below.
            var projectUersId = new PropertyDefinition(projectUsersDef, ModelNames.GetPropertyName<ViewProjectUser>(c => c.Id))
            {
                DisplayType = DisplayType.ShortText,
                Type = DataType.Guid
            };

            var projectUersUserId = new PropertyDefinition(projectUsersDef,
                ModelNames.GetPropertyName<ViewProjectUser>(c => c.uui_User))
            {
                DisplayType = DisplayType.ShortText,
                Type = DataType.Guid
            };

            var projectUersCurrent = new PropertyDefinition(projectUsersDef,
                ModelNames.GetPropertyName<ViewProjectUser>(c => c.Current))
            {
                DisplayType = DisplayType.Boolean,
                Type = DataType.Boolean,
            };

            ServiceLocator.CPM.Manager.SetConfigPackId(projectUersId);
            projectUsersHier._properties.Add(projectUersId);

            ServiceLocator.CPM.Manager.SetConfigPackId(projectUersUserId);
            projectUsersHier._properties.Add(projectUersUserId);

            ServiceLocator.CPM.Manager.SetConfigPackId(projectUersCurrent);
            projectUsersHier._properties.Add(projectUersCurrent);

            // Argument order is the reverse of the two calls above: Project comes first and the
            // project-user view second.
            AddCollection(projectEntityDef, projectUsersDef, false, false, ReferenceFieldSetting.Optional);


            //add auth group to CPM
            var authGroupHier = _entities.Find(h => h.EntityName == typeof (AuthGroup).Name);
            var authGroupDef = authGroupHier.Entity;

            // Name is the key column and cannot be null; DisplayNameShort gives each auth-group
            // field a readable label.
            var authGroupName =
                new PropertyDefinition(authGroupDef, ModelNames.GetPropertyName<AuthGroup>(c => c.Name))
                {
                    DisplayType = DisplayType.ShortText,
                    Type = DataType.String,
                    Size = 255,
                    IsKeyColumn = true,
                    IsNullable = false,
                    DisplayNameShort = "Name"
                };
            var authGroupDesc =
                new PropertyDefinition(authGroupDef, ModelNames.GetPropertyName<AuthGroup>(c => c.Description))
                {
                    DisplayType = DisplayType.ShortText,
                    Type = DataType.String,
                    Size = 255,
                    IsNullable = false,
                    DisplayNameShort = "Description"
                };
            var authIsSystemLevel =
                new PropertyDefinition(authGroupDef, ModelNames.GetPropertyName<AuthGroup>(c => c.IsSystemLevel))
                {
                    DisplayType = DisplayType.Boolean,
                    Type = DataType.Boolean,
                    IsNullable = false,
                    DisplayNameShort = "System Level"
                };

            // All three auth-group properties are stamped before any is added, unlike the
            // stamp-then-add pairs used earlier; the result is the same as long as SetConfigPackId
            // does not depend on list contents.
            ServiceLocator.CPM.Manager.SetConfigPackId(authGroupName);
            ServiceLocator.CPM.Manager.SetConfigPackId(authGroupDesc);
            ServiceLocator.CPM.Manager.SetConfigPackId(authIsSystemLevel);
            authGroupHier._properties.Add(authGroupName);
            authGroupHier._properties.Add(authGroupDesc);
            authGroupHier._properties.Add(authIsSystemLevel);

            //add authusergroup to cpm
            var authUserGroupHier =
                _entities.Find(h => h.EntityName == typeof (AuthUserGroup).Name);
            var authUserGroupDef = authUserGroupHier.Entity;


            // These three link columns set only a Guid type and non-null, with no display type.
            var authUserGroupUserId =
                new PropertyDefinition(authUserGroupDef, ModelNames.GetPropertyName<AuthUserGroup>(c => c.uui_AuthUser))
                {
                    Type = DataType.Guid,
                    IsNullable = false,
                }; // uui_AuthUser

            var authUserGroupGroupIn =
                new PropertyDefinition(authUserGroupDef, ModelNames.GetPropertyName<AuthUserGroup>(c => c.uui_AuthGroup))
                {
                    Type = DataType.Guid,
                    IsNullable = false,
                }; // uui_AuthGroup

            var authUserGroupProjectId =
                new PropertyDefinition(authUserGroupDef, ModelNames.GetPropertyName<AuthUserGroup>(c => c.uui_Project))
                {
                    Type = DataType.Guid,
                    IsNullable = false,
                }; // uui_Project

            ServiceLocator.CPM.Manager.SetConfigPackId(authUserGroupUserId);
            ServiceLocator.CPM.Manager.SetConfigPackId(authUserGroupGroupIn);
            ServiceLocator.CPM.Manager.SetConfigPackId(authUserGroupProjectId);
            authUserGroupHier._properties.Add(authUserGroupUserId);
            authUserGroupHier._properties.Add(authUserGroupGroupIn);
            authUserGroupHier._properties.Add(authUserGroupProjectId);


            //new relationships


            var authUserDef = GetEntity("AuthUser");

            // GetEntity can yield null here, so the user-to-group collection and the group
            // reference are only added when an AuthUser entity exists.
            if (authUserDef != null)
            {
                AddCollection(authUserDef, authUserGroupDef, false, false);
                AddRefernce(authUserGroupDef, authGroupDef, ReferenceFieldSetting.Optional, false);
            }

            var graphSeriesStyleHier = _entities.Find(h => h.EntityName == typeof (GraphSeriesStyleDefinition).Name);
            var graphSeriesStyleDef = graphSeriesStyleHier.Entity;
            // propName is the Name of GraphSeriesStyleDefinition and is reused below as both
            // property name and display name for the pick-list set.
            string propName = ModelNames.GetPropertyName<GraphSeriesStyleDefinition>(g => g.Name);
            // The fourth argument 255 is the string length, matching the other name columns in
            // this method.
            var graphSeriesName = PropertyDefinition.NewPropertyString(graphSeriesStyleDef, propName, 255, DisplayType.ShortText, propName);
            ServiceLocator.CPM.Manager.SetConfigPackId(graphSeriesName);
            graphSeriesStyleHier._properties.Add(graphSeriesName);

            var locationHier = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);

            var picklistSetHier = _entities.Find(h => h.EntityName == typeof (PickListSetDefinition).Name);
            var picklistSetDef = picklistSetHier.Entity;
            // Built from the same propName string as the graph series name, so both entities get a
            // property with that name.
            var picklistName = PropertyDefinition.NewPropertyString(picklistSetDef, propName, 255, DisplayType.ShortText, propName);
            // Set after construction because NewPropertyString takes no key-column argument.
            picklistName.IsKeyColumn = true;
            ServiceLocator.CPM.Manager.SetConfigPackId(picklistName);
            picklistSetHier._properties.Add(picklistName);

            // Relates ConfigPack to pick-list sets in the same way ConfigPack was related to
            // Project above.
            AddCollection(configPack, picklistSetDef, false, false);
        }

        /// <summary>
        /// Ends a bulk import. Cached grids are written back through UpdateColumns before the
        /// caches are cleared; reversing those steps would discard the pending column updates.
        /// </summary>
        private void ClearBulkImport()
        {

            _projectsCount = 0;
            // Each cache value is itself a collection of grid definitions, hence the nested loop.
            foreach (var items in _gridDefinitionCache.Values)
            {
                foreach (var grids in items)
                {
                    ServiceLocator.CPM.Grid.UpdateColumns(grids);
                }
            }

            _gridDefinitionCache.Clear();
            _formDefinitionCache.Clear();

            ModelChanged(false);
        }

        /// <summary>
        /// Starts a bulk import: the project count comes from all projects of the current
        /// ServiceLocator.ConfigPackId, so a pack with no projects leaves _projectsCount at 0.
        /// </summary>
        private void InitBulkImport()
        {
            var projects = ServiceLocator.Manager.Project.GetAllProjects(ServiceLocator.ConfigPackId);
            _projectsCount = projects.Length;
            // Both caches are emptied so entries left from before the import are not carried into
            // it.
            _gridDefinitionCache.Clear();
            _formDefinitionCache.Clear();

            ModelChanged(true);
        }

        /// <summary>
        /// Creates five audit and snapshot columns that are always added, plus a project column
        /// added only under the conditions checked at the end. Each one copies the entity's own
        /// uui_ConfigPack instead of going through SetConfigPackId.
        /// </summary>
        private void AddSystemFields(HierarchyEntityDefinition hierarchyEntity)
        {
            var sysUser = PropertyDefinition.NewPropertyGuid(hierarchyEntity._entity, ModelNames.Audit.SysUser);
            sysUser.DisplayNameShort = "Modified by";
            sysUser.Description = "The last user who modified this";
            sysUser.IsNullable = true;
            sysUser.IsSystemProperty = true;
            sysUser.uui_ConfigPack = hierarchyEntity._entity.uui_ConfigPack;
            // sysDate, sysAction, the snapshot and the project column are indexed; sysUser and
            // sysActionDesc are not.
            var sysDate = PropertyDefinition.NewPropertyDateTime(hierarchyEntity._entity, ModelNames.Audit.SysDate, DisplayType.DateTime);
            sysDate.DisplayNameShort = "Modified on";
            sysDate.Description = "The date when this was modified";
            // The display format comes from the DateTimeFormat option, so every entity's
            // modified date shows the same way.
            sysDate.DisplayFormat = ServiceLocator.CPM.Option.GetOption(OptionKey.DateTimeFormat);
            sysDate.IsNullable = true;
            sysDate.IsIndexed = true;
            sysDate.IsSystemProperty = true;
            sysDate.uui_ConfigPack = hierarchyEntity._entity.uui_ConfigPack;
            // The action text is limited to 50 characters, while its description allows 255 and
            // shows as long text.
            var sysAction = PropertyDefinition.NewPropertyString(hierarchyEntity._entity, ModelNames.Audit.SysAction, 50, DisplayType.ShortText);
            sysAction.DisplayNameShort = "Modify action";
            sysAction.Description = "The action that was performed when this was last modified";
            sysAction.IsNullable = true;
            sysAction.IsIndexed = true;
            sysAction.IsSystemProperty = true;
            sysAction.uui_ConfigPack = hierarchyEntity._entity.uui_ConfigPack;
            var sysActionDesc = PropertyDefinition.NewPropertyString(hierarchyEntity._entity, ModelNames.Audit.SysActionDesc, 255, DisplayType.LongText);
            sysActionDesc.DisplayNameShort = "Modify description";
            sysActionDesc.Description = "Description of what happened when this was last modified";
            sysActionDesc.IsNullable = true;
            sysActionDesc.IsSystemProperty = true;
            sysActionDesc.uui_ConfigPack = hierarchyEntity._entity.uui_ConfigPack;
            //sysGUID
            var sysGUID = PropertyDefinition.NewPropertyGuid(hierarchyEntity._entity, ModelNames.SNAPSHOT);
            sysGUID.DisplayNameShort = "Snapshot";
            sysGUID.Description = "Last modified snapshot";
            sysGUID.IsNullable = true;
            sysGUID.IsIndexed = true;
            sysGUID.IsReference = false;
            sysGUID.IsSystemProperty = true;
            sysGUID.uui_ConfigPack = hierarchyEntity._entity.uui_ConfigPack;
            //uui_Project
            var project = PropertyDefinition.NewPropertyGuid(hierarchyEntity._entity, "uui_Project");
            project.DisplayNameShort = "Project";
            project.Description = "Project";
            project.IsNullable = true;
            project.IsIndexed = true;
            project.IsReference = false;
            project.IsSystemProperty = true;
            project.uui_ConfigPack = hierarchyEntity._entity.uui_ConfigPack;
            hierarchyEntity._properties.Add(sysUser);
            hierarchyEntity._properties.Add(sysDate);
            hierarchyEntity._properties.Add(sysAction);
            hierarchyEntity._properties.Add(sysActionDesc);
            hierarchyEntity._properties.Add(sysGUID);

            var projectEntityDef = GetEntity("Project");
            // Four conditions must all hold: a Project entity exists, this entity is not Project
            // itself, it has no property named uui_Project yet, and IsAncestorOf holds for this
            // entity and Project. For example, calling this for the Project entity skips the
            // column because the names match, and an entity that already has uui_Project keeps its
            // existing one.
            if (projectEntityDef != null && hierarchyEntity.EntityName != projectEntityDef.EntityName && !hierarchyEntity._properties.Any(p=> p.PropertyName == project.PropertyName) && IsAncestorOf(hierarchyEntity._entity, projectEntityDef))
            {
                hierarchyEntity._properties.Add(project);
            }
        }
    }
}
