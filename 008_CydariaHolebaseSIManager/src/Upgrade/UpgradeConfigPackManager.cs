/*
 * Upgrades a single config pack, the one whose id ServiceLocator.ConfigPackId holds, by supplying
 * config-pack-specific steps to UpgradeManagerBase. The pack's version lives in its HBSIVersion
 * string: GetCurrentVersion parses it and SetNewVersion overwrites it. UpgradeHistory rows tagged
 * with the pack id record which named upgrade keys have been applied to that pack.
 * VersionSpecificUpgrades compares the current version with a series of thresholds and calls the
 * matching UpgradeTo methods in a fixed order, stopping at the first that does not return Ok. Each
 * of those methods guards every step with IsUpgradePending, returns UpgradeRequired when doUpgrade
 * is false and a step is pending, and otherwise applies the change through the ServiceLocator.CPM
 * managers, persistence or direct SQL before recording the key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.Upgrade;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Geology;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Model.License;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using System.IO;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Manager.Upgrade.CustomUpgrade;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;

namespace Cydaria.HolebaseSI.Manager.Upgrade
{
    /// <summary>
    /// Every query and write here is scoped to ServiceLocator.ConfigPackId, so that id must be set
    /// before any member is used; the (Guid) casts and .Value reads throw InvalidOperationException
    /// when it is null.
    /// </summary>
    public class UpgradeConfigPackManager : UpgradeManagerBase
    {
        public UpgradeConfigPackManager()
        {
            // Registered in the constructor so that every instance carries the config pack
            // validator in the base class's ScriptValidators list.
            ScriptValidators.Add(new ConfigPackScriptValidator());
        }

        protected override Version RejectLowerThanVersion
        {
            get { return new Version(1, 24, 0, 4); }
        }

        protected override string GetScriptResourcePath()
        {
            // Resource path handed to the base class for the config pack script set; changing it
            // points the upgrade at different scripts.
            return "Cydaria.HolebaseSI.StartupData.StartupScripts.UpgradeConfigPackScripts";
        }

        protected override void SetNewVersion(string version)
        {
            // Reads the pack, changes only HBSIVersion and writes it back, so the next
            // GetCurrentVersion call parses the new string.
            ConfigPack configPack = ServiceLocator.CPM.Manager.GetConfigPack((Guid)ServiceLocator.ConfigPackId);
            configPack.HBSIVersion = version;
            ServiceLocator.CPM.Manager.Update(configPack);
        }

        protected override void SetUpgradeDate()
        {
            // config packs don't have an upgrade date field!
        }

        public override List<UpgradeHistory> GetHistory()
        {
            Version currentVersion = GetCurrentVersion(true);
            long targetVersion = VersionNumberToLong(new Version(currentVersion.Major, currentVersion.Minor, currentVersion.Build, 0));
            return GetHistory(targetVersion);
        }
        #region Private methods

        /// <summary>
        /// This returns true when the key has NOT yet been recorded for
        /// this config pack, so true means "still to do". The same script key can be recorded once
        /// per config pack.
        /// </summary>
        protected override bool IsUpgradePending(string upgradeKey)
        {
            // A row for the same key under another config pack does not count, because both
            // restrictions must match; any count above zero, including a duplicated row, means the
            // key is done.
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("UpgradeHistory");
            criteria.Add(Restrictions.Eq("Script", upgradeKey));
            criteria.Add(Restrictions.Eq(ModelNames.GetPropertyName<UpgradeHistory>(u => u.uui_ConfigPack), ServiceLocator.ConfigPackId));
            return ServiceLocator.Persistance.Count<UpgradeHistory>(criteria) == 0;
        }

        protected override void SetHistory(string upgradeKey, long version)
        {
            // Tags the new row with the current pack id so IsUpgradePending and GetHistory, which
            // both filter on uui_ConfigPack, can find it.
            UpgradeHistory history = new UpgradeHistory(upgradeKey, version);
            history.uui_ConfigPack = ServiceLocator.ConfigPackId;
            ServiceLocator.Persistance.Save(history);
        }

        public override Version GetCurrentVersion(bool throwOnNotFound = true)
        {
            // new Version throws if HBSIVersion is null or not a dotted version string such as
            // 1.36.0.0.
            ConfigPack configPack = ServiceLocator.CPM.Manager.GetConfigPack((Guid)ServiceLocator.ConfigPackId);
            return new Version(configPack.HBSIVersion);
        }

        /// <summary>
        /// With doUpgrade false this is a check pass that changes nothing and returns
        /// UpgradeRequired at the first pending key; with true it applies pending steps in order
        /// and returns Ok once all of them have run.
        /// </summary>
        protected override UpgradeStatus VersionSpecificUpgrades(bool doUpgrade)
        {
            // The version is read once, and steps applied below do not move currentVersionNumber,
            // so every later threshold test compares against the starting version.
            Version currentVersion = GetCurrentVersion(true);
            long currentVersionNumber = VersionNumberToLong(currentVersion);
            UpgradeStatus status = UpgradeStatus.Ok;

            // Without a Location entity in the pack model, no step below runs and Ok is returned.
            if (ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName) != null)
            {
                if (status == UpgradeStatus.Ok && currentVersionNumber < VersionNumberToLong(new Version(1, 30, 0, 0)))
                {
                    status = UpgradeTo_1_30_0_X(doUpgrade);
                }

                if (status == UpgradeStatus.Ok && currentVersionNumber < VersionNumberToLong(new Version(1, 32, 0, 0)))
                {
                    // UpgradeTo_1_30_2_50 is gated by the 1.32 threshold, the same as the step
                    // after it.
                    status = UpgradeTo_1_30_2_50(doUpgrade);
                }

                if (status == UpgradeStatus.Ok && currentVersionNumber < VersionNumberToLong(new Version(1, 32, 0, 0)))
                {
                    status = UpgradeTo_1_32_0_X(doUpgrade);
                }

                // Skipped for the HoleBASEXplore product code, which leaves its key unrecorded for
                // that product; this 2.2 step runs before the 1.34 and 1.36 steps.
                if (status == UpgradeStatus.Ok && currentVersionNumber < VersionNumberToLong(new Version(2, 2, 0, 0)) && ServiceLocator.ProductCode != ProductCode.HoleBASEXplore)
                {
                    status = UpgradeTo_2_2_0_X(doUpgrade);
                }

                if (status == UpgradeStatus.Ok && currentVersionNumber < VersionNumberToLong(new Version(1, 34, 0, 0)))
                {
                    status = UpgradeTo_1_34_0_X(doUpgrade);
                }

                if (status == UpgradeStatus.Ok && currentVersionNumber < VersionNumberToLong(new Version(1, 36, 0, 0)))
                {
                    status = UpgradeTo_1_36_0_X(doUpgrade);
                }
            }
            return status;
        }

        protected override UpgradeStatus PostUpgradeTasks(bool doUpgrade)
        {
            // No work after the version-specific steps, so Ok is returned.
            return UpgradeStatus.Ok;
        }

        protected override Dictionary<string, object> GetSQLParameters()
        {
            // Supplies the current pack id under @ConfigPackId for parameterised SQL; .Value
            // throws if no pack id is set.
            return new Dictionary<string, object>()
            {
                { "@ConfigPackId" , ServiceLocator.ConfigPackId.Value }
            };
        }

        #endregion

        public override void ClearCache()
        {
            // no caches
        }

        #region Public Methods

        public void AddUpgradeHistory(UpgradeHistory history)
        {
            // Saved exactly as given. Unlike SetHistory, this does not set uui_ConfigPack, so the
            // caller must fill it for the row to show in this pack's GetHistory results or to
            // count in IsUpgradePending.
            ServiceLocator.Persistance.Save(history);
        }

        public List<UpgradeHistory> GetAllHistory()
        {
            // A null target removes the version filter, giving every history row for the current
            // pack.
            return GetHistory(null);
        }

        #region Upgrades

        private UpgradeStatus UpgradeTo_1_30_0_X(bool doUpgrade)
        {
            // Each key below follows one pattern. If the key is not yet recorded, check mode
            // returns UpgradeRequired at once, and apply mode makes the change and only then
            // records the key. An exception during the change therefore leaves the key pending for
            // the next run.
            if (this.IsUpgradePending("1_30_0_0_TestingScheduleEntityDefinition"))
            {
                if (doUpgrade)
                {
                    // set testing schedule proper user access
                    EntityDefinition testingSchedule = ServiceLocator.CPM.Model.GetEntity(ModelNames.TestingSchedule.EntityName);
                    // A pack without a TestingSchedule entity still gets the key recorded, so the
                    // role change is not retried later.
                    if (testingSchedule != null)
                    {
                        // Create, edit and delete all require the same role.
                        testingSchedule.uui_CanCreateRole = AuthRoleConstants.CAN_MANAGE_TEST_SCHEDULES.Id;
                        testingSchedule.uui_CanEditRole = AuthRoleConstants.CAN_MANAGE_TEST_SCHEDULES.Id;
                        testingSchedule.uui_CanDeleteRole = AuthRoleConstants.CAN_MANAGE_TEST_SCHEDULES.Id;
                        ServiceLocator.CPM.Model.UpdateEntity(testingSchedule);
                    }
                    SetHistory("1_30_0_0_TestingScheduleEntityDefinition");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }
            if (this.IsUpgradePending("GraphSeriesStyleUpgrade"))
            {
                if (doUpgrade)
                {
                    // Location is looked up by its model name and the series style entity by its
                    // type name.
                    EntityDefinition location = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
                    EntityDefinition seriesStyle = ServiceLocator.CPM.Model.GetEntity(typeof(GraphSeriesStyleDefinition).Name);
                    string graphSeriesStyleName = ModelNames.GetPropertyName<GraphSeriesStyleDefinition>(g => g.Name);
                    ServiceLocator.CPM.Model.GetProperty(seriesStyle, graphSeriesStyleName);

                    // The reference from Location to the series style is optional; a missing
                    // Location entity skips it, but the key is still recorded.
                    if (location != null)
                    {
                        ServiceLocator.CPM.Model.AddRefernce(location, seriesStyle, ModelCPM.ReferenceFieldSetting.Optional, true);
                    }
                    SetHistory("GraphSeriesStyleUpgrade");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }
            return UpgradeStatus.Ok;
        }

        private UpgradeStatus UpgradeTo_1_30_2_50(bool doUpgrade)
        {
            // Replaces a plain Boundary property on StratumDetails with a pick list backed by line
            // styles, then repoints CSV export mappings that use the new property.
            if (IsUpgradePending("Boundary_Condition"))
            {
                if (doUpgrade)
                {
                    // Shared text: the old property gives up this short display name and the new
                    // pick list property takes it.
                    const string Boundary = "Boundary";

                    EntityDefinition stratDetsDef = ServiceLocator.CPM.Model.GetEntity("StratumDetails");
                    if (stratDetsDef != null)
                    {
                        // Only the first property whose short display name is exactly Boundary
                        // (ordinal match) is renamed to Boundary Legacy, which frees the name for
                        // the new property.
                        PropertyDefinition boundary = ServiceLocator.CPM.Model.GetPropertiesForEntity(stratDetsDef).FirstOrDefault(delegate (PropertyDefinition property)
                        {
                            return string.Equals(property.DisplayNameShort, Boundary);
                        }
                             );
                        if (boundary != null)
                        {
                            boundary.DisplayNameShort = "Boundary Legacy";
                            ServiceLocator.CPM.Model.UpdateProperty(boundary);
                        }

                        PropertyDefinition boundaryConditionProp = ServiceLocator.CPM.Model.GetProperty(stratDetsDef, "uui_BoundaryCondition");
                        // Created only when absent, so a pack that already has
                        // uui_BoundaryCondition keeps its existing definition; a newly created one
                        // gets order 999.
                        if (boundaryConditionProp == null)
                        {
                            boundaryConditionProp = PropertyDefinition.NewPropertyPickList(stratDetsDef, "uui_BoundaryCondition");
                            boundaryConditionProp.DisplayNameShort = Boundary;
                            boundaryConditionProp.Order = 999;
                            // The pack id is stamped before AddProperty; every new definition in
                            // this class follows that order.
                            ServiceLocator.CPM.Manager.SetConfigPackId(boundaryConditionProp);
                            ServiceLocator.CPM.Model.AddProperty(boundaryConditionProp);
                        }

                        PickListGroupDefinition pickListGroupDef = ServiceLocator.CPM.PickList.GetGroupDefinition("StratumDetails - Boundary Condition");
                        // An existing group with this name is reused rather than a second one
                        // being created.
                        if (pickListGroupDef == null)
                        {
                            pickListGroupDef = new PickListGroupDefinition("StratumDetails - Boundary Condition");
                            ServiceLocator.CPM.Manager.SetConfigPackId(pickListGroupDef);
                            ServiceLocator.CPM.PickList.AddPickListGroup(pickListGroupDef);
                        }

                        // Links uui_BoundaryCondition on StratumDetails to the group, so its
                        // choices come from the entries added below.
                        PickListDefinition boundaryCondition = new PickListDefinition(stratDetsDef.EntityName, "uui_BoundaryCondition", pickListGroupDef);
                        ServiceLocator.CPM.Manager.SetConfigPackId(boundaryCondition);
                        ServiceLocator.CPM.PickList.AddPickListDefinition(boundaryCondition);

                        // Four line styles, each becoming one pick list entry; the observed and
                        // inferred styles share the Dash pattern and differ only by name.
                        GeologyLineStyleDefinition noBoundary = new GeologyLineStyleDefinition { Name = "No Boundary", LinePattern = GeologyLinePattern.Solid };
                        GeologyLineStyleDefinition observedBoundary = new GeologyLineStyleDefinition { Name = "Observed Boundary", LinePattern = GeologyLinePattern.Dash };
                        GeologyLineStyleDefinition inferredBoundary = new GeologyLineStyleDefinition { Name = "Inferred Boundary", LinePattern = GeologyLinePattern.Dash };
                        GeologyLineStyleDefinition artificialBoundary = new GeologyLineStyleDefinition { Name = "Artificial Boundary", LinePattern = GeologyLinePattern.RoundDot };

                        List<GeologyLineStyleDefinition> lineStyles = new List<GeologyLineStyleDefinition>();
                        lineStyles.Add(noBoundary);
                        lineStyles.Add(observedBoundary);
                        lineStyles.Add(inferredBoundary);
                        lineStyles.Add(artificialBoundary);

                        foreach (GeologyLineStyleDefinition lineStyle in lineStyles)
                        {
                            // Each style is stamped and saved, and its entry is built from its
                            // name and Id. The entry is added only when GetPickListFromValue finds
                            // no entry with the same value in the group, so a value is not listed
                            // twice.
                            ServiceLocator.CPM.Manager.SetConfigPackId(lineStyle);
                            ServiceLocator.Persistance.Save(lineStyle);
                            PickList pickList = new PickList(lineStyle.Name, lineStyle.Name, lineStyle.Id, pickListGroupDef);
                            ServiceLocator.CPM.Manager.SetConfigPackId(pickList);
                            if (ServiceLocator.CPM.PickList.GetPickListFromValue(pickListGroupDef, pickList.Value) == null)
                            {
                                ServiceLocator.CPM.PickList.AddPickList(pickList);
                            }
                        }

                        // Mappings for well logs export need updating
                        foreach (XMLMappingDefinition mapping in ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ExportCSV, true).ToList())
                        {
                            // A MappingException on one mapping is logged with the mapping name
                            // and pack id, and the loop goes on. One customised mapping therefore
                            // stops neither the other mappings nor the recording of the key.
                            try
                            {
                                // Only mappings that already hold the boundary condition property
                                // are touched: its field is deleted and added again under the
                                // Field Geological Descriptions group, with Boundary as both
                                // names.
                                if (ServiceLocator.CPM.XMLMapping.GetSourceGroup(mapping, boundaryConditionProp) != null)
                                {
                                    ServiceLocator.CPM.XMLMapping.DeleteField(mapping, boundaryConditionProp);
                                    ServiceLocator.CPM.XMLMapping.UpdateField(mapping, boundaryConditionProp, "Field Geological Descriptions", Boundary, Boundary);
                                }
                            }
                            catch (MappingException mappingException)
                            {
                                Log.Error("Customised mapping, unable to upgrade, Mapping Name : " + mapping.Name + " config pack id : " + ServiceLocator.ConfigPackId, mappingException);
                            }
                        }
                    }

                    // Recorded even when StratumDetails is missing, in which case nothing was
                    // changed.
                    SetHistory("Boundary_Condition");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }
            return UpgradeStatus.Ok;
        }

        private UpgradeStatus UpgradeTo_1_32_0_X(bool doUpgrade)
        {
            #region Historic Projects
            // Three independent keys, each in its own region and checked in order; a pending one
            // in check mode returns before the later ones are looked at.
            if (IsUpgradePending("BGS_Historic_Projects"))
            {
                if (doUpgrade)
                {
                    // Builds the Historic Projects entity in memory; the seven string properties,
                    // each 255 long and shown as ShortText, only point at it until they are added
                    // further down.
                    EntityDefinition historicProject = new EntityDefinition(ModelNames.HistoricProject.EntityName, "Historic Projects");
                    historicProject.Description = "Historic Projects";
                    PropertyDefinition histProjectProp = PropertyDefinition.NewPropertyString(historicProject, "Reference", 255, DisplayType.ShortText, "Reference");
                    // Reference is the key column of the new entity, and its metadata later feeds
                    // the Location grid column.
                    histProjectProp.IsKeyColumn = true;
                    PropertyDefinition title = PropertyDefinition.NewPropertyString(historicProject, "Title", 255, DisplayType.ShortText, "Title");
                    PropertyDefinition location = PropertyDefinition.NewPropertyString(historicProject, "Location", 255, DisplayType.ShortText, "Location");
                    PropertyDefinition client = PropertyDefinition.NewPropertyString(historicProject, "ClientName", 255, DisplayType.ShortText, "Client Name");
                    PropertyDefinition contractor = PropertyDefinition.NewPropertyString(historicProject, "ContractorName", 255, DisplayType.ShortText, "Contractors Name");
                    PropertyDefinition engineer = PropertyDefinition.NewPropertyString(historicProject, "Engineer", 255, DisplayType.ShortText, "Project Engineer");
                    PropertyDefinition memo = PropertyDefinition.NewPropertyString(historicProject, "Memo", 255, DisplayType.ShortText, "Remarks");
                    // The entity is added with its grid, passing null as the second argument,
                    // before any of its properties. Each definition gets the pack id before its
                    // AddProperty call.
                    ServiceLocator.CPM.Model.AddEntityWithGrid(historicProject, null);
                    ServiceLocator.CPM.Manager.SetConfigPackId(historicProject);
                    ServiceLocator.CPM.Manager.SetConfigPackId(histProjectProp);
                    ServiceLocator.CPM.Manager.SetConfigPackId(title);
                    ServiceLocator.CPM.Manager.SetConfigPackId(location);
                    ServiceLocator.CPM.Manager.SetConfigPackId(client);
                    ServiceLocator.CPM.Manager.SetConfigPackId(contractor);
                    ServiceLocator.CPM.Manager.SetConfigPackId(engineer);
                    ServiceLocator.CPM.Manager.SetConfigPackId(memo);
                    ServiceLocator.CPM.Model.AddProperty(histProjectProp);
                    ServiceLocator.CPM.Model.AddProperty(title);
                    ServiceLocator.CPM.Model.AddProperty(location);
                    ServiceLocator.CPM.Model.AddProperty(client);
                    ServiceLocator.CPM.Model.AddProperty(contractor);
                    ServiceLocator.CPM.Model.AddProperty(engineer);
                    ServiceLocator.CPM.Model.AddProperty(memo);

                    EntityDefinition locationEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
                    // Location gets an optional reference to Historic Projects, and Project takes
                    // it as a collection so it appears under projects.
                    ServiceLocator.CPM.Model.AddRefernce(locationEntity, historicProject, ModelCPM.ReferenceFieldSetting.Optional, true);
                    //add hist proj as a sub foldr to project
                    EntityDefinition projectDef = ServiceLocator.CPM.Model.GetEntity("Project");
                    ServiceLocator.CPM.Model.AddCollection(projectDef, historicProject);
                    //change loc grid colum in glob sit grid 
                    //1 - get tree node folder
                    HierarchyTreeNodeDefinition nodeDef = ServiceLocator.CPM.Tree.GetTreeFolderForEntity(locationEntity);
                    // The new entity's default grid is loaded, made read-only and saved. The
                    // entity is then given a tree node in the Location folder that uses that
                    // grid's name.
                    GridDefinition histProjGridDef;
                    ServiceLocator.CPM.Grid.LoadDefaultGridForEntityName(historicProject.EntityName, out histProjGridDef);
                    histProjGridDef.IsReadOnly = true;
                    ServiceLocator.CPM.Grid.Update(histProjGridDef);
                    ServiceLocator.CPM.Tree.SetTreeNodeForEntity(nodeDef.NodeDef, historicProject, histProjGridDef.Name);
                    //Add Grid column to Glob Site default grid
                    GridDefinition locationGridDef;
                    // The Location default grid receives the new column; the grid's Id goes into
                    // uui_GridDefinition on the column before AddColumn.
                    ServiceLocator.CPM.Grid.LoadDefaultGridForEntityName(locationEntity.EntityName, out locationGridDef);

                    // The column is built from the Reference property's metadata, is available and
                    // visible only in view mode, and is headed Historic Project Reference at index
                    // 999.
                    GridColumnDefinition histProjRefCol = new GridColumnDefinition(ServiceLocator.Manager.Model.GetPropertyDefinitionMetadata(histProjectProp))
                    {
                        Availability = GridColumnMode.View,
                        Visibility = GridColumnMode.View,
                        Index = 999,
                        Header = "Historic Project Reference",
                        uui_GridDefinition = locationGridDef.Id
                    };
                    ServiceLocator.CPM.Manager.SetConfigPackId(histProjRefCol);
                    ServiceLocator.CPM.Grid.AddColumn(locationGridDef, histProjRefCol);

                    SetHistory("BGS_Historic_Projects");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }
            #endregion
            #region BGS_Loca_Id
            if (IsUpgradePending("BGS_Loca_Id"))
            {
                if (doUpgrade)
                {
                    // huh is the Location entity; its ORIGINAL_ID property is looked up, and the
                    // Export mappings are read once for both branches below.
                    EntityDefinition huh = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
                    PropertyDefinition origId = ServiceLocator.CPM.Model.GetProperty(huh, ModelNames.Location.ORIGINAL_ID);
                    ICollection<XMLMappingDefinition> locationXmlMappings = ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.Export, true);

                    // A new property is created with order 999 and has no mapping fields yet. An
                    // existing one first has its field deleted from every Export mapping, so each
                    // mapping gets it freshly written by the loop below.
                    if (origId == null)
                    {
                        origId = PropertyDefinition.NewPropertyString(huh, ModelNames.Location.ORIGINAL_ID, 255, DisplayType.ShortText, "Original Id");
                        origId.Order = 999;
                        ServiceLocator.CPM.Manager.SetConfigPackId(origId);
                        ServiceLocator.CPM.Model.AddProperty(origId);
                    }
                    else
                    {
                        foreach (XMLMappingDefinition mapping in locationXmlMappings)
                        {
                            ServiceLocator.CPM.XMLMapping.DeleteField(mapping, origId);
                        }
                    }

                    foreach (XMLMappingDefinition mapping in locationXmlMappings)
                    {
                        // Maps the property into the LOCA group with LOCA_ORID as both names, in
                        // every Export mapping.
                        ServiceLocator.CPM.XMLMapping.UpdateField(mapping, origId, "LOCA", "LOCA_ORID", "LOCA_ORID");
                    }
                    SetHistory("BGS_Loca_Id");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }
            #endregion
            #region BGS_AGS_WMS_Layer
            // For HoleBASEXplore the condition is false before doUpgrade is looked at, so this key
            // stays pending there without ever returning UpgradeRequired.
            if (IsUpgradePending("BGS_AGS_WMS_Layer") && (ServiceLocator.ProductCode != ProductCode.HoleBASEXplore))
            {
                if (doUpgrade)
                {
                    try
                    {
                        const int layerOrder = 2; // BGS AgsDownload layer order

                        MapDefinition mapDef;
                        // Loads the default map definition, named by the map resources, into
                        // mapDef.
                        ServiceLocator.CPM.Map.LoadMapDefinition(Cydaria.HoleBASESI.CoreResources.UI.Map.MapResources.DefaultMapName, out mapDef);

                        // The WMS connection is picked by matching its layer Uri with the BGS AGS
                        // Uri; with no such connection nothing is added, but the key is still
                        // recorded.
                        WmsConnection wms = ServiceLocator.Manager.Map.GetWmsConnections().FirstOrDefault(delegate(WmsConnection con)
                        {
                            return con.IWmsMapLayerDefinition.Uri == ServiceLocator.CPM.Map.BgsAgsUri;
                        }
                        );
                        
                        if (wms != null)
                        { // do we have the ags wms service?
                            MapLayerDefinition bgsAgsDownload;
                            ServiceLocator.CPM.Map.LoadMapLayerDefinition(wms.IWmsMapLayerDefinition.Id, out bgsAgsDownload);

                            ICollection<MapLegendGroup> lgs = null;
                            ServiceLocator.CPM.Map.LoadMapLegendGroups(mapDef, bgsAgsDownload, out lgs); // do we already have a lgend group for the ags layer?
                            // A legend group is added only when none on this map points at the
                            // layer, and a null list counts as none; the new group starts hidden
                            // with order 2.
                            if (lgs == null || !lgs.Any(lg => lg.uui_MapLayerDefinition == bgsAgsDownload.Id))
                            {
                                // no? - add it
                                ServiceLocator.CPM.Map.SaveMapLegendGroup(new MapLegendGroup()
                                {
                                    InitiallyVisible = false,
                                    Order = layerOrder,
                                    uui_MapDefinition = mapDef.Id,
                                    uui_MapLayerDefinition = bgsAgsDownload.Id
                                });
                            }
                        }
                    }
                    catch (HBValidationFailedException validationException)
                    {
                        // A validation failure while loading the map is logged and swallowed, and
                        // the key is recorded after it, so this step is not retried.
                        Log.Error("Validation error loading map for config pack " + ServiceLocator.ConfigPackId.ToString(), validationException);
                    }
                    SetHistory("BGS_AGS_WMS_Layer");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }
            #endregion

            return UpgradeStatus.Ok;
        }

        private UpgradeStatus UpgradeTo_2_2_0_X(bool doUpgrade)
        {
            if (IsUpgradePending("UnitGroups_Component_Import"))
            {
                if (doUpgrade)
                {
                    // Imports the bundled UnitGroups component file into the current pack, passing
                    // false as Import's second argument, and then records the key.
                    Stream stream = ServiceLocator.GetResourceStream("Cydaria.HoleBASESI.StartupData.StartupScripts.HBCPatches.UnitGroups.hbc");
                    ServiceLocator.CPM.ComponentImport.Import(stream, false);
                    SetHistory("UnitGroups_Component_Import");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }
            return UpgradeStatus.Ok;
        }

        private UpgradeStatus UpgradeTo_1_34_0_X(bool doUpgrade)
        {
            if (this.IsUpgradePending("Office_Joint_Venture_XML_Mapping"))
            {
                // Same rule as the other steps, written as an early return: in check mode a
                // pending key stops here.
                if (!doUpgrade) return UpgradeStatus.UpgradeRequired;

                EntityDefinition projectDefinition = ServiceLocator.CPM.Model.GetEntity("Project");

                // PROJ_OFFC fields on the Project group are switched to evaluated office names,
                // first in AGS4 export mappings and then in CSV export mappings.
                IList<XMLMappingDefinition> exportAgsMappings = ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ExportAGS4, true);
                UpdateXMLExportMappingForOffice(projectDefinition, exportAgsMappings);

                IList<XMLMappingDefinition> exportEnviroCsvMappings = ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ExportCSV, true);
                UpdateXMLExportMappingForOffice(projectDefinition, exportEnviroCsvMappings);

                IList<XMLMappingDefinition> exportGINTMappings = ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ExportCSV, true);
                UpdateXMLExportMappingForOffice(projectDefinition, exportGINTMappings);

                SetHistory("Office_Joint_Venture_XML_Mapping");
            }
            if (IsUpgradePending("LocationGroupProjectAsParent"))
            {
                if (doUpgrade)
                {
                    EntityDefinition projectDefinition = ServiceLocator.CPM.Model.GetEntity("Project");
                    EntityDefinition locationGroup = ServiceLocator.CPM.Model.GetEntity("LocationGroup");
                    // Project becomes the parent of LocationGroup only when LocationGroup has no
                    // parent yet, so an existing parent is kept.
                    if (ServiceLocator.CPM.Model.GetParentForEntity(locationGroup) == null)
                    {
                        ServiceLocator.CPM.Model.AddCollection(projectDefinition, locationGroup);
                    }
                    SetHistory("LocationGroupProjectAsParent");
                }
                else
                {
                    return UpgradeStatus.UpgradeRequired;
                }
            }
            return UpgradeStatus.Ok;
        }

        private UpgradeStatus UpgradeTo_1_36_0_X(bool doUpgrade)
        {
            // Reused for each later key, so the pending check and SetHistory in one block read the
            // same string.
            string upgradeKey;

            // Brings Latitude and Longitude on the Location entity back to text properties when
            // either has become Decimal.
            if (IsUpgradePending("LatLong_Revert"))
            {
                if (doUpgrade == false)
                    return UpgradeStatus.UpgradeRequired;

                EntityDefinition geologyLocationDetailsEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
                PropertyDefinition latitudeProperty = ServiceLocator.CPM.Model.GetProperty(geologyLocationDetailsEntity, ModelNames.Location.LATITUDE);
                PropertyDefinition longitudeProperty = ServiceLocator.CPM.Model.GetProperty(geologyLocationDetailsEntity, ModelNames.Location.LONGITUDE);

                if (latitudeProperty != null && longitudeProperty != null)
                {
                    // Runs only when either property is Decimal; the SQL then resets both Latitude
                    // and Longitude on LocationDetails to 255-character ShortText strings,
                    // clearing decimal places and display format.
                    if (latitudeProperty.Type == DataType.Decimal || longitudeProperty.Type == DataType.Decimal)
                    {
                        // Direct SQL on CPM_PropertyDefinition, limited to the current pack
                        // through the @ConfigPackId parameter and bypassing the model manager.
                        DirectSQLQuery query = new DirectSQLQuery(
                            @"

                            UPDATE CPM_PropertyDefinition set
	                             NHibernateType = 'string'
	                             , Size = 255
	                             , DecimalPlaces = null
	                             , DisplayType = 'ShortText'
	                             , DisplayFormat = null
                             where ((PropertyName = 'Latitude' and EntityName = 'LocationDetails')
                             or (PropertyName = 'Longitude' and EntityName = 'LocationDetails'))
                             AND ConfigPack = @ConfigPackId

                            ");
                        query.AddParameter("@ConfigPackId", ServiceLocator.ConfigPackId.Value);
                        ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);

                    }
                }

                SetHistory("LatLong_Revert");

            }

            if (IsUpgradePending("LatLong_DD"))
            {
                if (doUpgrade == false)
                    return UpgradeStatus.UpgradeRequired;

                EntityDefinition geologyLocationDetailsEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
                PropertyDefinition latitudeNumericProperty = ServiceLocator.CPM.Model.GetProperty(geologyLocationDetailsEntity, ModelNames.Location.LATITUDE_NUMERIC);
                PropertyDefinition longitudeNumericProperty = ServiceLocator.CPM.Model.GetProperty(geologyLocationDetailsEntity, ModelNames.Location.LONGITUDE_NUMERIC);

                // Looks up the unit whose value is -, passing null as the second argument; if no
                // such unit exists, the numeric properties get a null unit.
                UnitDefinition unitDef = ServiceLocator.CPM.Unit.GetUnitFromValue("-", null);
                Guid? noUnitId = unitDef == null ? (System.Guid?)null : unitDef.Id;

                // Shared settings for both numeric properties. The description text fills the
                // short name, long name and description. The property is made nullable, with order
                // 7.12 and the given fixed KeyId, and its unit comes from the captured noUnitId.
                Action<PropertyDefinition, Guid, string, Guid?> setPropertyDefaults = delegate (PropertyDefinition property, Guid keyId, string desc, Guid? unitId)
                {
                    property.DisplayNameShort = desc;
                    property.DisplayNameLong = desc;
                    property.Description = desc;
                    property.IsNullable = true;
                    property.Order = 7.12M;
                    property.KeyId = keyId;
                    property.uui_unitDefinition = noUnitId;
                };

                // This fixed KeyId is written whether the property is created or already exists,
                // so every pack ends up with the same KeyId for it.
                Guid latitudeNumericKeyId = Guid.Parse("1D1E1B63-8383-4C9E-B259-A63600A26FC3");
                // A new property is stamped, added and put on the CSV mappings through
                // AddPropertyOnCSV. An existing one only has its defaults reapplied and is
                // updated, with its mappings left alone.
                if (latitudeNumericProperty == null)
                {
                    latitudeNumericProperty = PropertyDefinition.NewPropertyDecimal(geologyLocationDetailsEntity, ModelNames.Location.LATITUDE_NUMERIC, 19, 10);
                    setPropertyDefaults(latitudeNumericProperty, latitudeNumericKeyId, "Latitude Decimal", noUnitId);
                    ServiceLocator.CPM.Manager.SetConfigPackId(latitudeNumericProperty);
                    ServiceLocator.CPM.Model.AddProperty(latitudeNumericProperty);
                    ServiceLocator.CPM.XMLMapping.AddPropertyOnCSV(latitudeNumericProperty, true);
                }
                else
                {
                    setPropertyDefaults(latitudeNumericProperty, latitudeNumericKeyId, "Latitude Decimal", noUnitId);
                    ServiceLocator.CPM.Model.UpdateProperty(latitudeNumericProperty);
                }

                // Same create-or-update path as latitude, with its own fixed KeyId; the later
                // KeyId step compares against this same value.
                Guid longitudeNumericKeyId = Guid.Parse("1886C2C4-79D3-4C4C-A4A6-D7190C03A58B");
                if (longitudeNumericProperty == null)
                {
                    longitudeNumericProperty = PropertyDefinition.NewPropertyDecimal(geologyLocationDetailsEntity, ModelNames.Location.LONGITUDE_NUMERIC, 19, 10);
                    setPropertyDefaults(longitudeNumericProperty, longitudeNumericKeyId, "Longitude Decimal", noUnitId);
                    ServiceLocator.CPM.Manager.SetConfigPackId(longitudeNumericProperty);
                    ServiceLocator.CPM.Model.AddProperty(longitudeNumericProperty);
                    ServiceLocator.CPM.XMLMapping.AddPropertyOnCSV(longitudeNumericProperty, true);

                }
                else
                {
                    setPropertyDefaults(longitudeNumericProperty, longitudeNumericKeyId, "Longitude Decimal", noUnitId);
                    ServiceLocator.CPM.Model.UpdateProperty(longitudeNumericProperty);
                }

                SetHistory("LatLong_DD");
            }

            // FUNCTIONALITY : - Add concatenated lat and long to MonitoringWellDetails mapping to WLS export mappings
            upgradeKey = "1_36_0_X_pLogMappingUpdate";
            if (IsUpgradePending(upgradeKey))
            {
                if (doUpgrade == false)
                    return UpgradeStatus.UpgradeRequired;

                // Reads both numeric properties by entity name and walks every CSV export mapping.
                IEnumerable<XMLMappingDefinition> mappings = ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ExportCSV, true);
                PropertyDefinition concatenatedLatitudeProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, ModelNames.Location.LATITUDE_NUMERIC);
                PropertyDefinition concatenatedLongitudeProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, ModelNames.Location.LONGITUDE_NUMERIC);
                string locationDetailsGroupName = "Location Details";

                foreach (XMLMappingDefinition csvMapping in mappings)
                {
                    // Latitude and longitude are handled separately. When GetSourceField returns
                    // null for a property, its field is deleted and then written under the
                    // Location Details group, using the plain LATITUDE or LONGITUDE name as both
                    // names.
                    if (ServiceLocator.CPM.XMLMapping.GetSourceField(csvMapping, concatenatedLatitudeProperty) == null)
                    {
                        ServiceLocator.CPM.XMLMapping.DeleteField(csvMapping, concatenatedLatitudeProperty);
                        ServiceLocator.CPM.XMLMapping.UpdateField(csvMapping, concatenatedLatitudeProperty, locationDetailsGroupName, ModelNames.Location.LATITUDE, ModelNames.Location.LATITUDE);
                    }
                    if (ServiceLocator.CPM.XMLMapping.GetSourceField(csvMapping, concatenatedLongitudeProperty) == null)
                    {
                        ServiceLocator.CPM.XMLMapping.DeleteField(csvMapping, concatenatedLongitudeProperty);
                        ServiceLocator.CPM.XMLMapping.UpdateField(csvMapping, concatenatedLongitudeProperty, locationDetailsGroupName, ModelNames.Location.LONGITUDE, ModelNames.Location.LONGITUDE);
                    }
                }

                SetHistory(upgradeKey);
            }

            // I'm concerned the customers have retrieved config packs prior to the previous mapping update. This update ensures that keyid is set correctly
            upgradeKey = "1_36_0_X_longitudeNumericKeyIdUpdate";
            if (IsUpgradePending(upgradeKey))
            {
                if (doUpgrade == false)
                    return UpgradeStatus.UpgradeRequired;

                // Re-reads the numeric longitude property and writes the KeyId only when it
                // differs, so a pack that already matches gets no update call, but the key is
                // still recorded.
                PropertyDefinition longitudeNumericProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, ModelNames.Location.LONGITUDE_NUMERIC);
                Guid longitudeNumericKeyId = Guid.Parse("1886C2C4-79D3-4C4C-A4A6-D7190C03A58B");
                if (longitudeNumericProperty.KeyId != longitudeNumericKeyId)
                {
                    longitudeNumericProperty.KeyId = longitudeNumericKeyId;
                    ServiceLocator.CPM.Model.UpdateProperty(longitudeNumericProperty);
                }

                SetHistory(upgradeKey);
            }

            upgradeKey = "Well_Stick_Ups";
            if (IsUpgradePending(upgradeKey))
            {
                if (doUpgrade == false)
                    return UpgradeStatus.UpgradeRequired;

                // All the work is in WellStickups.AddWellStickups; this step only gates it and
                // records it.
                WellStickups.AddWellStickups();

                SetHistory(upgradeKey);
            }

            upgradeKey = "Civil_Terms_Boundary_And_Construction_Lines";
            if (IsUpgradePending(upgradeKey))
            {
                if (doUpgrade == false)
                    return UpgradeStatus.UpgradeRequired;

                // Terms are read once, and each of the two below is inserted, with its own fixed
                // KeyId, only when no term for its element exists.
                IEnumerable<CivilElementTerm> terms = ServiceLocator.CPM.CivilLayers.GetTerms<CivilElementTerm>();

                // Boundaries Minor versions don't always have the 'X-' charachter in the legend code. This creates an exact sub string match to the WML or DXF layer check.
                if (terms.FirstOrDefault(x => x.ElementName == CivilElement.CrossingBoundaries) is null)
                {
                    CivilElementTerm boundariesTerm = new CivilElementTerm
                    {
                        ElementName = CivilElement.CrossingBoundaries,
                        Term = "X-BOUNDS",
                        KeyId = Guid.Parse("712D6749-8359-4690-90F5-A8CC009E6863")
                    };

                    ServiceLocator.CPM.CivilLayers.Insert(boundariesTerm);
                }

                // Alignments Minor versions don't always have the 'X-' charachter in the legend code. This creates an exact sub string match to the WML or DXF layer check.
                if (terms.FirstOrDefault(x => x.ElementName == CivilElement.CrossingAlignments) is null)
                {
                    CivilElementTerm alignmentsTerm = new CivilElementTerm
                    {
                        ElementName = CivilElement.CrossingAlignments,
                        Term = "X-ALIGNMENTS",
                        KeyId = Guid.Parse("50863E89-2590-4B39-9B00-A8CC009E6ADC"),
                    };

                    ServiceLocator.CPM.CivilLayers.Insert(alignmentsTerm);
                }

                SetHistory(upgradeKey);
            }

            upgradeKey = "Civil_Layers_Forced_Save";

            if (IsUpgradePending(upgradeKey))
            {
                if (doUpgrade == false)
                    return UpgradeStatus.UpgradeRequired;

                // A default naming pattern is saved only when the pack has none; an existing
                // pattern is left as it is.
                CivilLayerNamingPattern civilLayerNamingPattern = ServiceLocator.CPM.CivilLayers.GetLayerNamingPattern();

                if (civilLayerNamingPattern is null)
                {
                    civilLayerNamingPattern = new CivilLayerNamingPattern
                    {
                        Prefix = "CYTEZA_",
                        Component1 = CivilLayerNamingComponent.Stratum,
                        Delimiter1 = "_",
                        Component2 = CivilLayerNamingComponent.Object,
                        Delimiter2 = "_",
                        Component3 = CivilLayerNamingComponent.Element,
                        Suffix = "_V1",
                        RefineByHatch = true,
                        KeyId = Guid.Parse("BCC7C71A-B9A0-42EA-92C7-EACE6474918D")
                    };

                    ServiceLocator.CPM.CivilLayers.SaveLayerNamingPattern(civilLayerNamingPattern);
                }

                SetHistory(upgradeKey);
            }

            upgradeKey = "1_36_0_X_DRARILOR_PaperSize_Eradication";
            if (IsUpgradePending(upgradeKey))
            {
                if (doUpgrade == false)
                    return UpgradeStatus.UpgradeRequired;

                // Marks the paper size row by setting sysAction to delete rather than removing the
                // row; the match is on the exact name.
                DirectSQLQuery query = new DirectSQLQuery($"update CPM_PaperSize set sysAction = 'delete' where Name = 'DALNONO - Custom Double A3'");
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
                SetHistory(upgradeKey);
            }

            // Missing legend codes in UK config pack
            if (IsUpgradePending("UK_Missing_Legend_Codes"))
            {
                if (doUpgrade == false)
                    return UpgradeStatus.UpgradeRequired;

                // string.Equals here is an exact ordinal match, so only a Region of exactly UK
                // imports the codes; other packs just record the key.
                if (string.Equals(ServiceLocator.CPM.Manager.GetConfigPack((Guid)ServiceLocator.ConfigPackId).Region, "UK"))
                {
                    //This intentionally only imports a handful of legend codes as we can't blindly import every missing code.
                    // Some are UK only, some are not. We require hand picking

                    Stream fileStream = ServiceLocator.GetResourceStream("HBCPatches.BS_MissingLegendCodes.hbc");
                    // A missing resource throws before SetHistory, so the key stays pending and
                    // the next apply run tries again.
                    if (fileStream == null)
                    {
                        throw new Exception("Unable to retrieve UK Missing Legend codes");
                    }
                    ServiceLocator.CPM.ComponentImport.Import(fileStream, false);
                }

                SetHistory("UK_Missing_Legend_Codes");
            }

            // Allow to customise ChemTest Test Schedule Type on config pack level
            if (IsUpgradePending("ChemTest_API_CPM"))
            {
                if (doUpgrade == false)
                    return UpgradeStatus.UpgradeRequired;

                // Adds a Chemtest entry, with Chemtest for both texts, to the Test Schedule Type
                // group.
                PickListGroupDefinition testScheduleTypeGroupDef = ServiceLocator.CPM.PickList.GetGroupDefinition("Test Schedule Type");
                PickList chemTestPickList = new PickList("Chemtest", "Chemtest", testScheduleTypeGroupDef);
                ServiceLocator.CPM.PickList.AddPickList(chemTestPickList);

                SetHistory("ChemTest_API_CPM");
            }

            return UpgradeStatus.Ok;
        }

        /// <summary>
        /// The parameter receives AGS, Enviro CSV and gINT mappings. A null or
        /// empty list does nothing.
        /// </summary>
        private void UpdateXMLExportMappingForOffice(EntityDefinition projectDef, IList<XMLMappingDefinition> exportMappings)
        {
            if (exportMappings != null && exportMappings.Any())
            {
                foreach (XMLMappingDefinition mapping in exportMappings)
                {
                    // Each mapping is populated, with false as the flag, before its Project group
                    // fields are read.
                    ServiceLocator.CPM.XMLMapping.Populate(mapping, false);
                    List<XMLMappingFieldDefinition> groupFields = ServiceLocator.CPM.XMLMapping.GetGroupFields(mapping, projectDef);
                    if (groupFields.Any())
                    {
                        // Only the first field with destination PROJ_OFFC changes: it switches to
                        // Evaluate mode with the getofficename(OBJECT_ID) expression, its Source
                        // is cleared, and it is saved directly through Persistance.Update.
                        XMLMappingFieldDefinition fieldDef = groupFields.FirstOrDefault(field => field.Destination == "PROJ_OFFC");
                        if (fieldDef != null)
                        {
                            fieldDef.Mode = XMLMappingMode.Evaluate;
                            fieldDef.Expression = "getofficename(OBJECT_ID)";
                            fieldDef.Source = null;
                            ServiceLocator.Persistance.Update(fieldDef);
                        }
                    }
                }
            }
        }

        #endregion


        private List<UpgradeHistory> GetHistory(long? targetVersion)
        {
            DetachedCriteria criteria = DetachedCriteria.For<UpgradeHistory>();
            if (targetVersion.HasValue)
            {
                criteria.Add(Restrictions.Ge("TargetVersionNum", targetVersion.Value));
            }
            criteria.Add(Restrictions.Eq(ModelNames.GetPropertyName<UpgradeHistory>(u => u.uui_ConfigPack), ServiceLocator.ConfigPackId));
            return ServiceLocator.Persistance.List<UpgradeHistory>(criteria).ToList();
        }

        #endregion
    }
}
