/*
 * Collects configuration-pack export data and writes a schema summary for the model held by
 * ModelCPM. GetExportItems orders the requested entities so each goes before any of its child
 * entities already listed, or after its parent, with link entities last. It then gathers entity,
 * property, tree node, grid, unit, picklist, quicklist and XML mapping definitions into one
 * dictionary keyed by definition type, merging in exports from other managers reached through
 * ServiceLocator.CPM. GetXML builds an XML outline of every non-view entity and its non-system
 * properties. AddProjectObject appends a fixed Project entity and its properties to
 * caller-supplied lists, then gives Project collection properties for entities that point to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using NHibernate;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    public partial class ModelCPM : IDisposable
    {
        /// <summary>
        /// Only the EntityDefinition, PropertyDefinition, TreeNodeDefinition and PickListDefinition
        /// keys are sure to exist in the result, because later steps index them directly;
        /// UnitDefinition and UnitGroup appear only when some property has a unit,
        /// XMLMappingDefinition is added at the end, and other keys come in through merges.
        /// includePicklistValues only chooses which picklist export overload is called.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(bool includePicklistValues, params IEntityDefinition[] entities)
        {
            var sortedEntities = new List<IEntityDefinition>();
            var linkEntityItems = new List<IEntityDefinition>();
            foreach (var entity in entities)
            {
                // -1 means no child of this entity has been found in the sorted list yet.
                int minIndex = -1;
                // Link entities skip the ordering pass and are appended after all other entities.
                if(LINK_ENTITIES.Contains(entity.EntityName))
                {
                    linkEntityItems.Add(entity);
                    continue;
                }
                //find minumum index of all child entities currently in the sorted list
                foreach (var child in GetAllChildEntitiesInTree(entity, false, true))
                {
                    // Entities are matched by EntityName, not by reference.
                    int index = sortedEntities.FindIndex(e => e.EntityName == child.EntityName);
                    if (index != -1)
                    {
                        //is the index smaller than any other index we have seen
                        if (index < minIndex || minIndex == -1)
                        {
                            minIndex = index;
                        }
                    }
                }
                //if child was found, insert the entity in the list before it
                if (minIndex > -1)
                {
                    // Inserting at the earliest child's position puts the entity ahead of all its
                    // listed children; with [A, C] and C a child of B, B goes in at index 1,
                    // giving [A, B, C].
                    sortedEntities.Insert(minIndex, entity);
                    continue;
                }
                // Only reached when no child was listed, so minIndex is -1 here.
                var parent = GetParentForEntity(entity);
                int indexParent = -1;
                if (parent != null)
                {
                    indexParent = sortedEntities.FindIndex(e => e.EntityName == parent.EntityName);
                }
                //if parent was found, insert the entity in the list after it
                if (Math.Max(indexParent, minIndex) > -1)
                {
                    // Because minIndex is -1, the Max is the parent's index; a parent at index 2
                    // puts the entity at index 3, right after it.
                    sortedEntities.Insert(Math.Max(indexParent, minIndex) + 1, entity);
                    continue;
                }
                //add to end of list if it wasn't found anywhere in the list
                sortedEntities.Add(entity);
            }
            //Add link entities to end of the list
            foreach (var linkItem in linkEntityItems)
            {
                sortedEntities.Add(linkItem);
            }
            //now create collections of the data from the sorted list
            var dict = new Dictionary<Type, List<CPMEntity>>();
            // The first four keys are created up front because the loop below adds to them without
            // checking.
            dict.Add(typeof(EntityDefinition), new List<CPMEntity>());
            dict.Add(typeof(PropertyDefinition), new List<CPMEntity>());
            dict.Add(typeof(TreeNodeDefinition), new List<CPMEntity>());
            dict.Add(typeof(PickListDefinition), new List<CPMEntity>());
            foreach (var entity in sortedEntities)
            {
                var hierarchyEntity = GetHierarchy(entity);
                dict[typeof(EntityDefinition)].Add(hierarchyEntity.Entity);
                // Built-in entities export their properties except trigger results and system
                // properties.
                if (!hierarchyEntity.Entity.IsCustom)
                {
                    //OOB Properties will already exist, therefore no need to create any of these although they may have been updated
                    var oobProps = hierarchyEntity.Properties.Where(p => !p.IsTriggerResult && !p.IsSystemProperty);
                    dict[typeof(PropertyDefinition)].AddRange(oobProps.ToList());
                }
                else
                {
                    if (hierarchyEntity.ParentEntity != null)
                    {
                        // For a custom entity, the parent's property whose NHibernateType names
                        // this entity is exported too, so the parent-to-child link travels with
                        // it.
                        PropertyDefinition parentLink = hierarchyEntity.ParentEntity.ChildrenProperties.FirstOrDefault(p => p.NHibernateType == hierarchyEntity.EntityName);
                        if (parentLink != null)
                        {
                            dict[typeof(PropertyDefinition)].Add(parentLink);
                        }
                    }
                    //Custom Child entities will need creating. If entity exists as OOB entity, it will just be updated.
                    var customEntities = hierarchyEntity.Properties.Where(p => !p.IsSystemProperty && !p.IsTriggerResult);
                    dict[typeof(PropertyDefinition)].AddRange(customEntities);
                }
                //traverse tree node path up to parent node
                for (var node = ServiceLocator.CPM.Tree.GetTreeNodeForEntity(hierarchyEntity.Entity); node != null; node = node.ParentNode)
                {
                    dict[typeof(TreeNodeDefinition)].Insert(0,node.NodeDef);
                }
                // Data entry grids are left out; the rest are exported by the grid manager and
                // merged into this dictionary.
                var grids = ServiceLocator.CPM.Grid.Load(entity,true).Where(g => !g.IsDataEntryGrid).ToArray();
                var gridExports = ServiceLocator.CPM.Grid.GetExportItems(grids);
                CPMImportFunctions.MergeExportDictionaries(dict, gridExports);
            }
            // Runs after every entity has been processed, so it sees the properties gathered for
            // all of them.
            foreach (PropertyDefinition prop in dict[typeof(PropertyDefinition)])
            {
                if (prop.uui_unitDefinition != null)
                {
                    // The unit keys are created lazily the first time a property with a unit is
                    // met.
                    if (!dict.ContainsKey(typeof(UnitDefinition)))
                    {
                        dict.Add(typeof(UnitDefinition), new List<CPMEntity>());
                    }
                    var unit = ServiceLocator.CPM.Unit.GetUnitDefinition(prop.uui_unitDefinition.Value);
                    dict[typeof(UnitDefinition)].Add(unit);
                    if (unit.uui_UnitGroup != null)
                    {
                        // The UnitGroup key is created as soon as a unit names a group, even if
                        // that group lookup then returns null.
                        if (!dict.ContainsKey(typeof(UnitGroup)))
                        {
                            dict.Add(typeof(UnitGroup), new List<CPMEntity>());
                        }
                        var group = ServiceLocator.CPM.Unit.GetUnitGroup(unit.uui_UnitGroup.Value);
                        if (group != null)
                        {
                            dict[typeof(UnitGroup)].Add(group);
                        }
                    }
                    // A secondary unit is only looked at when the property also has a primary
                    // unit.
                    if (prop.uui_SecondaryUnitDefinition != null)
                    {
                        UnitDefinition sec = ServiceLocator.CPM.Unit.GetUnitDefinition(prop.uui_SecondaryUnitDefinition.Value);
                        dict[typeof(UnitDefinition)].Add(sec);
                    }
                }
                if (prop.Type == DataType.PickList)
                {
                    var picklistGroup = ServiceLocator.CPM.PickList.GetGroupDefinition(prop);
                    // A picklist property without a group stops the whole export with a
                    // ModelCPMException.
                    if (picklistGroup == null)
                    {
                        throw new ModelCPMException(ModelCPMException.ErrorType.Other, "Could not find picklist group for picklist property : " + prop.ToString());
                    }
                    Dictionary<Type, List<CPMEntity>> picklistExport;
                    // Both branches export the same group; when values are excluded, the overload
                    // taking an empty Guid list is used.
                    if (includePicklistValues)
                    {
                        picklistExport = ServiceLocator.CPM.PickList.GetExportItems(new[] { picklistGroup });
                    }
                    else
                    {
                        picklistExport = ServiceLocator.CPM.PickList.GetExportItems(new List<Guid>(), new[] { picklistGroup });
                    }
                    CPMImportFunctions.MergeExportDictionaries(dict, picklistExport);
                    var picklist = ServiceLocator.CPM.PickList.GetPickListDefinition(picklistGroup, prop);
                    dict[typeof(PickListDefinition)].Add(picklist);
                }
                if (prop.DisplayType == DisplayType.QuickList)
                {
                    QuickListGroupDefinition group = ServiceLocator.CPM.QuickList.GetQuicklistForDefinition(prop);
                    // With no group found, an empty array is passed, so the quicklist definitions
                    // for this entity and property are still exported below.
                    var quicklistGroupExport = ServiceLocator.CPM.QuickList.GetExportItems(group == null ? new QuickListGroupDefinition[0] : new[] { group });
                    CPMImportFunctions.MergeExportDictionaries(dict, quicklistGroupExport);
                    var quicklistDefinitions = ServiceLocator.CPM.QuickList.GetExportQuickListDefinition(prop.EntityName, prop.PropertyName);
                    CPMImportFunctions.MergeExportDictionaries(dict, quicklistDefinitions);
                }
            }
            // XML mappings are exported for the sorted entities, including the link entities
            // appended last.
            var xmlMapping = ServiceLocator.CPM.XMLMapping.Export(true, sortedEntities.ToArray());
            dict.Add(typeof(XMLMappingDefinition), new List<CPMEntity>());
            dict[typeof(XMLMappingDefinition)].AddRange(xmlMapping);
            return dict;
        }

        /// <summary>
        /// Same as the main overload with picklist values included.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(params IEntityDefinition[] entities)
        {
            return GetExportItems(true, entities);
        }

        public object GetFromKeyId(Guid key)
        {
            // Searches the loaded properties by KeyId and returns the default value when none
            // matches.
            return _properties.FirstOrDefault(p => p.KeyId == key);
        }

		
        /// <summary>
        /// Produces Data/ConfigPack plus Data/Entities/Entity/Properties/Property; views and system
        /// properties are skipped, and Custom, Parent and Reference attributes are written as "Yes"
        /// only when true, being left out otherwise.
        /// </summary>
        public XmlDocument GetXML()
        {
            //Create an empty XML document
            XmlDocument doc = new XmlDocument();

            //create Data element
            XmlNode dataElement = doc.AppendChild(doc.CreateElement("Data"));

            XmlNode configPackElement = dataElement.AppendChild(doc.CreateElement("ConfigPack"));
            configPackElement.Attributes.Append(configPackElement.OwnerDocument.CreateAttribute("Name")).Value = ConfigPack.Name;
            // Name and Version come from the loaded ConfigPack object.
            configPackElement.Attributes.Append(configPackElement.OwnerDocument.CreateAttribute("Version")).Value = ConfigPack.HBSIVersion;
            // DatabaseID is taken from the DatabaseId stored in the database, not from the
            // config pack.
            configPackElement.Attributes.Append(configPackElement.OwnerDocument.CreateAttribute("DatabaseID")).Value = ServiceLocator.System.StartUp.GetStoredDatabaseId();

            XmlNode EntitiesElement = dataElement.AppendChild(doc.CreateElement("Entities"));

            // Entities are written in the order GetAllEntities returns them.
            foreach (EntityDefinition givenEntityDef in GetAllEntities())
            {
                if ((!givenEntityDef.IsView))
                {
                    XmlNode EntityElement = EntitiesElement.AppendChild(doc.CreateElement("Entity"));
                    EntityElement.Attributes.Append(EntityElement.OwnerDocument.CreateAttribute("EntityName")).Value = givenEntityDef.EntityName;
                    EntityElement.Attributes.Append(EntityElement.OwnerDocument.CreateAttribute("Title")).Value = givenEntityDef.Title;
                    if (givenEntityDef.IsCustom) { EntityElement.Attributes.Append(EntityElement.OwnerDocument.CreateAttribute("Custom")).Value = "Yes"; }

                    XmlNode PropertiesElement = EntityElement.AppendChild(doc.CreateElement("Properties"));

                    foreach (PropertyDefinition givenPropDef in GetPropertiesForEntity(givenEntityDef))
                    {
                        if ((!givenPropDef.IsSystemProperty))
                        {
                            XmlNode PropertyElement = PropertiesElement.AppendChild(doc.CreateElement("Property"));
                            PropertyElement.Attributes.Append(PropertyElement.OwnerDocument.CreateAttribute("PropertyName")).Value = givenPropDef.PropertyName;
                            // A null or empty short display name is written as an empty attribute,
                            // so DisplayName is always present.
                            PropertyElement.Attributes.Append(PropertyElement.OwnerDocument.CreateAttribute("DisplayName")).Value = (!string.IsNullOrEmpty(givenPropDef.DisplayNameShort) ? givenPropDef.DisplayNameShort : string.Empty);
                            // DataType holds the enum name of the property's type.
                            PropertyElement.Attributes.Append(PropertyElement.OwnerDocument.CreateAttribute("DataType")).Value = givenPropDef.Type.ToString();
                            if (givenPropDef.IsCustom) { PropertyElement.Attributes.Append(PropertyElement.OwnerDocument.CreateAttribute("Custom")).Value = "Yes"; }
                            if (givenPropDef.IsParent) { PropertyElement.Attributes.Append(PropertyElement.OwnerDocument.CreateAttribute("Parent")).Value = "Yes"; }
                            if (givenPropDef.IsReference) { PropertyElement.Attributes.Append(PropertyElement.OwnerDocument.CreateAttribute("Reference")).Value = "Yes"; }
                        }
                    }
                }
            }

            return doc;
        }



		/// <summary>
		/// The hard-coded Guid gives the Project entity the same identity on every call. The entity
		/// and its properties go into the caller's lists, while missing link properties are
		/// registered through the model service instead.
		/// </summary>
		private void AddProjectObject(ref List<EntityDefinition> entityDefinitions, ref List<PropertyDefinition> propertyDefinitions)
        {
            //create entity
		    Guid guid = new Guid("3502fafe-cc8a-484a-b033-8893de7e83a0");
            EntityDefinition projectEntity = new EntityDefinition(guid, "Project")
            {
                Title = "Project"
            };
            entityDefinitions.Add(projectEntity);

            // String properties take a maximum length; remarks use DEFAULT_STRING_LENGTH with a
            // long-text display.
            PropertyDefinition projectTitle = PropertyDefinition.NewPropertyString(projectEntity, "ProjectTitle",
                255, DisplayType.ShortText, null);
            PropertyDefinition longitude = PropertyDefinition.NewPropertyDecimal(projectEntity, "Longitude", 28, 14);
            PropertyDefinition clientName = PropertyDefinition.NewPropertyString(projectEntity, "ClientName",
                255, DisplayType.ShortText, null);
            PropertyDefinition remarks = PropertyDefinition.NewPropertyString(projectEntity, "Remarks",
                DEFAULT_STRING_LENGTH, DisplayType.LongText, null);
            PropertyDefinition uuiMapcoordSys = PropertyDefinition.NewPropertyDecimal(projectEntity, "uui_MapCoordinateSystem", 26, 0);
            PropertyDefinition contractorsName = PropertyDefinition.NewPropertyString(projectEntity, "ContractorsName", 255,
                DisplayType.ShortText, null);
            PropertyDefinition associatedFileRef = PropertyDefinition.NewPropertyString(projectEntity, "AssociatedFileReference",
                50, DisplayType.ShortText, null);
            PropertyDefinition siteLocation = PropertyDefinition.NewPropertyString(projectEntity, "SiteLocation",
                255, DisplayType.ShortText, null);
            PropertyDefinition latitude = PropertyDefinition.NewPropertyDecimal(projectEntity, "Latitude", 28, 14);
            PropertyDefinition projectEngineer = PropertyDefinition.NewPropertyString(projectEntity, "ProjectEngineer",
                255, DisplayType.ShortText, null);
            PropertyDefinition projectID = PropertyDefinition.NewPropertyString(projectEntity, "ProjectID",
                50, DisplayType.ShortText, null);
            PropertyDefinition requiresDBRebuild = PropertyDefinition.NewPropertyBoolean(projectEntity, "RequiresDbRebuild");
            PropertyDefinition automaticallyImportAbbreviations = PropertyDefinition.NewPropertyBoolean(projectEntity, "AutomaticallyImportAbbreviations");
            PropertyDefinition automaticallyCreatePicklists = PropertyDefinition.NewPropertyBoolean(projectEntity, "AutomaticallyCreateUndefinedPicklistEntries");
            // uui_Status has no factory helper, so both its display type and data type are set to
            // PickList directly.
            PropertyDefinition uuiStatus = new PropertyDefinition(projectEntity, "uui_Status") { DisplayType = DisplayType.PickList, Type = DataType.PickList };
            PropertyDefinition hasData = PropertyDefinition.NewPropertyBoolean(projectEntity, "HasData");
            
            propertyDefinitions.Add(projectTitle);
            propertyDefinitions.Add(longitude);
            propertyDefinitions.Add(clientName);
            propertyDefinitions.Add(remarks);
            propertyDefinitions.Add(uuiMapcoordSys);
            propertyDefinitions.Add(contractorsName);
            propertyDefinitions.Add(associatedFileRef);
            propertyDefinitions.Add(siteLocation);
            propertyDefinitions.Add(latitude);
            propertyDefinitions.Add(projectEngineer);
            propertyDefinitions.Add(projectID);
            propertyDefinitions.Add(requiresDBRebuild);
            propertyDefinitions.Add(automaticallyImportAbbreviations);
            propertyDefinitions.Add(automaticallyCreatePicklists);
            propertyDefinitions.Add(uuiStatus);
            propertyDefinitions.Add(hasData);

            // These are properties on other entities whose NHibernateType is "Project", meaning
            // they point to a Project.
            var children = propertyDefinitions.FindAll(p => p.NHibernateType == "Project");
            foreach (PropertyDefinition projLink in children)
            {
                // Looks for a matching collection on Project named after the referring entity: a
                // property on Location typed "Project" needs a Project collection property
                // "Location" with NHibernateType "Location".
                var link = propertyDefinitions.Find(p => p.EntityName == projectEntity.EntityName && p.PropertyName == projLink.EntityName && p.NHibernateType == projLink.EntityName && p.IsCollection);
                if (link == null)
                {
                    PropertyDefinition files = new PropertyDefinition(projectEntity, projLink.EntityName)
                    {
                        NHibernateType = projLink.EntityName,
                        IsCollection = true
                    };
                    // The new collection property goes to the model via AddProperty rather than
                    // into propertyDefinitions, so later Find calls in this loop do not see it.
                    ServiceLocator.CPM.Model.AddProperty(files);
                }
            }
        }
    }
}
