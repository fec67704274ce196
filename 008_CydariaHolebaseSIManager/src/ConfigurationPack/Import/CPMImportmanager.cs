/*
 * Reads a zipped configuration pack into an in-memory package and then applies it through a fixed
 * sequence of import functions. CreatePackage lists the archive's entries. PopulatePackage
 * deserialises each entry whose file name matches a registered type, and keeps one item per entity
 * Id. Import populates the package if needed, then runs every import function in a set order and
 * gathers their validation errors. The registry built in the constructor drives all three steps:
 * it matches file names, matches entity types, and supplies the serializer's known types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.DataContract;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry;
using Cydaria.HolebaseSI.Model.ConfigurationPack.ExpressionLibrary;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.LogReportProfiles;
using Cydaria.HolebaseSI.Model.ConfigurationPack.MasterTemplate;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin;
using Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.ConfigurationPack.VectorSymbols;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Upgrade;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Geology;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import
{
    /// <summary>
    /// Holds the registry of importable types and runs the whole import; an instance keeps no
    /// per-package state, because everything read is stored on the CPMImportPackage passed in.
    /// </summary>
    public class CPMImportmanager
    {
        /// <summary>
        /// Raised only from UpdateProgress, and only when a handler is attached.
        /// </summary>
        public event ProcessFeedbackHandler ProgressChanged;

        /// <summary>
        /// Registry searched with FirstOrDefault by simple CLR type name for archive entries and by
        /// exact runtime type for deserialised objects, so the first entry for a type wins.
        /// </summary>
        private List<CPMEntityImportType> _knownCPMTypes = new List<CPMEntityImportType>();
  

        /// <summary>
        /// Registers each importable type with a display label and a flag; adding a type here is
        /// what makes its archive entry readable and lets its instances be deserialised.
        /// </summary>
        public CPMImportmanager()
        {
            // Model
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(EntityDefinition), "Group", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(PropertyDefinition), "Field", true));

            // Import Export
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(XMLMappingDefinition), "Import/Export Mapping", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(VectorSymbol), "Point Symbol", true));

        
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(PickList), "Pick list", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(PickListDefinition), "Pick list definition", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(PickListGroupDefinition), "Pick list group", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(PickListSetDefinition), "Pick list set", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(PickListSetLinkDefinition), "Pick list set link", false));

            // Units
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(UnitGroup), "Unit Group", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(UnitDefinition), "Unit", true));
          
            
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(TreeNodeDefinition), "Project explorer node", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GridDefinition), "Grid", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GridColumnDefinition), "Grid Column", false));



            _knownCPMTypes.Add(new CPMEntityImportType(typeof(DataEntryProfileDefinition), "Data Entry Profile", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(DataEntryStepDefinition), "Data Entry Step", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(DataEntryGridPositionDefinition), "Data Entry Grid Position", false));

            _knownCPMTypes.Add(new CPMEntityImportType(typeof(Document), "Document", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(DocumentObjectLink), "Document Object Link", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(DocumentPropertyLink), "Document Property Link", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(TriggerSetDefinition), "Trigger Set", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(TriggerThemeDefinition), "Trigger Theme", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(TriggerLevelDefinition), "Trigger Level", false));

            _knownCPMTypes.Add(new CPMEntityImportType(typeof(ExpressionDefinition), "Expression", true));

            _knownCPMTypes.Add(new CPMEntityImportType(typeof(QuickListGroupDefinition), "Quick List Group", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(QuickListGroupLinkDefinition), "QuickListGroupLinkDefinition", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(QuickListDefinition), "Quick List", true));

            _knownCPMTypes.Add(new CPMEntityImportType(typeof(UpgradeHistory), "Upgrade History", false));

            
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(LogReportProfile), "Report Profiles", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(LogReportTemplate), "Log Report Templates", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(Scale), "Scale", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(PaperSize), "Paper Size", false));

            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GeotechnicalHatch), "Civil Hatch", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GeotechnicalStyleGroup), "Civil Style Group", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GeotechnicalHatchComponent), "Civil Style Group", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GeotechnicalPlanStripStyle), "Civil Plan Strip Style", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GeotechnicalStickStyle), "Civil Stick Style", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GeotechnicalStripStyle), "Civil Strip Style", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GeotechnicalStyle), "Civil Style", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GraphSeriesStyleDefinition), "Graph Style", true));

            _knownCPMTypes.Add(new CPMEntityImportType(typeof(PickListStyleLink), "Picklist Style Link", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(PluginDefinition), "Plugin Definition", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(CivilLayerNamingPattern), "Civil Layer Naming", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(CivilObjectTerm), "Civil Object Term", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(CivilElementTerm), "Civil Element Term", false));

            _knownCPMTypes.Add(new CPMEntityImportType(typeof(MasterTemplateStripSet), "Strip Set", true));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(MasterTemplateStripSetLink), "Strip Set Link To Master Template", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(MasterTemplateStripSetPickListLink), "Strip Set Link To PickList", false));
            _knownCPMTypes.Add(new CPMEntityImportType(typeof(MasterTemplateStripSetStripLink), "Strip Set Link To Strip", false));

            _knownCPMTypes.Add(new CPMEntityImportType(typeof(GeologyLineStyleDefinition), "Geology Line Style", true));



        }

        /// <summary>
        /// Only lists the archive's entries and wraps them with the source; no entity is
        /// deserialised until PopulatePackage runs.
        /// </summary>
        public CPMImportPackage CreatePackage(System.IO.Stream sourceHBCFile)
        {
            IEnumerable<string> folderContents = Common.ZipUtil.ListFiles(sourceHBCFile, "h0lebaseData");

            return new CPMImportPackage(sourceHBCFile, folderContents);
        }
        /// <summary>
        /// Guarded by package.Populated, so the call at the start of Import adds nothing when the
        /// package was already populated by the caller.
        /// </summary>
        public void PopulatePackage(CPMImportPackage package)
        {
            if (!package.Populated)
            {
                foreach (string filename in package.PackageContents)
                {
                    // An entry such as "UnitDefinition.xml" yields "UnitDefinition", which matches
                    // typeof(UnitDefinition).Name; entries whose names match no registered type
                    // are skipped without a log message.
                    string typeName = System.IO.Path.GetFileNameWithoutExtension(filename);
                    CPMEntityImportType knownType = _knownCPMTypes.FirstOrDefault(t => t.CLRType.Name == typeName);
                    if (knownType != null)
                    {
                        // The entry is extracted only once its name is known to be registered.
                        System.IO.MemoryStream entityData = Common.ZipUtil.UnzipFileToStream(package.PackageData, filename, "h0lebaseData");

                        // CPMEntity types are checked first, so a registered type that derives
                        // from both CPMEntity and Entity is read as a CPMEntity list.
                        if (typeof(CPMEntity).IsAssignableFrom(knownType.CLRType))
                        {
                            // The file is read as a list of the base type, with every registered
                            // type given as known, so one file can hold instances of several
                            // derived types.
                            foreach (CPMEntity cpmEntity in DataContractSerialisation.GetObjectFromString<List<CPMEntity>>(entityData.ToArray(), GetKnownTypes().ToArray()))
                            {
                                // The match is on the object's exact runtime type, so a subclass
                                // that is not itself registered is logged as unknown and dropped.
                                CPMEntityImportType itemIMportType = _knownCPMTypes.FirstOrDefault(t => t.CLRType == cpmEntity.GetType());
                                if (itemIMportType != null)
                                {
                                    // Ids are unique within a package: the first entity with a
                                    // given Id is kept, and any later one with the same Id is only
                                    // logged.
                                    if (package.IdHistoryLookup.ContainsKey(cpmEntity.Id))
                                    {
                                        Log.Warning("Import package contains two instances of : " + cpmEntity.ToString());
                                    }
                                    else
                                    {

                                        // Counts accepted items per import type; for example,
                                        // three distinct UnitDefinition objects leave
                                        // TypeCounts[Unit] at 3, while a duplicate Id adds
                                        // nothing.
                                        if (!package.TypeCounts.ContainsKey(itemIMportType))
                                        {
                                            package.TypeCounts.Add(itemIMportType, 0);
                                        }
                                        package.TypeCounts[itemIMportType]++;

                                        // Each accepted entity passes through SetConfigPackId
                                        // before it is wrapped, added to Items and recorded under
                                        // its Id.
                                        ServiceLocator.CPM.Manager.SetConfigPackId(cpmEntity);
                                        CPMImportPackageItem item = new CPMImportPackageItem(cpmEntity, itemIMportType);
                                        package.Items.Add(item);
                                        package.IdHistoryLookup.Add(cpmEntity.Id, cpmEntity);
                                    }
                                }
                                else
                                {
                                    Log.Error("Unkonwn type for CPM Import : " + cpmEntity.GetType().Name);
                                }
                            }
                        }
                        else if(typeof(Entity).IsAssignableFrom(knownType.CLRType))
                        {
                            // Of the plain Entity objects in such a file, only UpgradeHistory
                            // instances are kept, and they go to UpgradeHistroy rather than Items;
                            // the rest are discarded.
                            foreach (Entity entity in DataContractSerialisation.GetObjectFromString<List<Entity>>(entityData.ToArray(), GetKnownTypes().ToArray()))
                            {
                                if (entity is UpgradeHistory)
                                {
                                    package.UpgradeHistroy.Add((UpgradeHistory)entity);
                                }
                            }

                        }
                        else
                        {
                            // Reached for a registered type that derives from neither CPMEntity
                            // nor Entity.
                            Log.Warning("Type : " + typeName + " is not found in known import CPM types list");
                        }
                    }
                    package.SetPopulated();
                }
            }
        }

        /// <summary>
        /// The return value collects the validation errors from all import functions; exceptions
        /// are not caught here and pass to the caller.
        /// </summary>
        public ValidationErrors Import(CPMImportPackage package)
        {
            // Populating here lets callers call Import directly after CreatePackage.
            PopulatePackage(package);

            //We process all the pck data.

            if (package.Items.Count > 0)
            {
                // Each function receives the whole package and returns its own errors;
                // RunImportFunctions calls them in exactly the order they are added below, for
                // example pick list groups before pick lists, unit groups before units, and groups
                // before fields.
                List<Func<CPMImportPackage, HolebaseSI.Model.Common.Validation.ValidationErrors>> actions = new List<Func<CPMImportPackage, HolebaseSI.Model.Common.Validation.ValidationErrors>>(17);

                // The size given to the list is only a starting capacity; the list grows to hold
                // every function added.
                actions.Add(CPMVectorSymbolImportFunctions.ImportVectors);
                actions.Add(CPMGeologyLineStyleImportFunctions.ImportStyles);
                actions.Add(CPMPickListImportFunctions.ImportPickListGroups);
                actions.Add(CPMPickListImportFunctions.ImportPickLists);
                actions.Add(CPMUnitGroupImportFunctions.ImportUnitGroups);
                actions.Add(CPMPickListImportFunctions.ImportUnits);
                actions.Add(CPMModelImportFunctions.ImportEntities);
                actions.Add(CPMTreeImportFunctions.ImportTree);
                actions.Add(CPMModelImportFunctions.ImportProperties);
                // ResetSystem runs after entities, the tree and properties are imported and before
                // calculated properties.
                actions.Add(CPMModelImportFunctions.ResetSystem);
                actions.Add(CPMModelImportFunctions.ImportCalculatedProperties);
                actions.Add(CPMPickListImportFunctions.ImportPickListDefinitions);
                actions.Add(CPMTriggerSetImportFunctions.ImportSets);
                actions.Add(CPMTriggerSetImportFunctions.ImportThemes);
                actions.Add(CPMTriggerSetImportFunctions.ImportLevels);
                actions.Add(CPMGridImportFunctions.ImportGrids);
                actions.Add(CPMDataEntryImportFunctions.ImportProfiles);
                actions.Add(CPMDataEntryImportFunctions.ImportSteps);
                actions.Add(CPMDataEntryImportFunctions.ImportGridPossitions);
                actions.Add(CPMDocumentImportFunctions.ImportDocuments);
                actions.Add(CPMDocumentImportFunctions.ImportDocumentLinks);
                actions.Add(CPMDocumentImportFunctions.ImportDocumentPropertyLinks);
                actions.Add(CPMXMLMappingImportFunctions.ImportXMLMapping);
                // Trigger sets are calculated only after sets, themes, levels, grids, data entry,
                // documents and mappings have been imported.
                actions.Add(CPMTriggerSetImportFunctions.CalculateTriggerSets);
                actions.Add(CPMExpressionImportFunctions.ImportExpression);
                actions.Add(CPMQuickListImportFunctions.ImportQuickListGroups);
                actions.Add(CPMQuickListImportFunctions.ImportQuickListLinkGroups);
                actions.Add(CPMQuickListImportFunctions.ImportQuicklistDefinitionGroups);
                // Runs only when Items is non-empty, so a package holding nothing but upgrade
                // history entries returns before this step.
                actions.Add(UpgradeHistoryImportFunctions.ImportUpgrade);
                
                actions.Add(CPMReportProfileImportFunctions.ImportPaperSize);
                actions.Add(CPMReportProfileImportFunctions.ImportScales);
                actions.Add(CPMReportProfileImportFunctions.ImportProfiles);
                actions.Add(CPMCivilStylesImportFunctions.ImportGeotechnicalStickStyles);
                actions.Add(CPMCivilStylesImportFunctions.ImportGeotechnicalStripStyles);
                actions.Add(CPMCivilStylesImportFunctions.ProcessStyle);
                actions.Add(CPMCivilStylesImportFunctions.ImportStyleGroup);
                actions.Add(CPMCivilStylesImportFunctions.ProcessGeotechnicalHatchComponent);
                actions.Add(CPMCivilStylesImportFunctions.ImportHatches);
                actions.Add(CPMGraphSeriesStyleImportFunctions.ImportStyles);
                actions.Add(CPMGraphSeriesStyleImportFunctions.ImportStylePicklistLinks);

                actions.Add(CPMPluginImportFunctions.ImportPlugins);
                actions.Add(CPMPickListSetImportFunctions.ImportPickListSetsAndLinks);

                actions.Add(CPMCivilLayerImportFunctions.ProcessObjectTerms);
                actions.Add(CPMCivilLayerImportFunctions.ProcessElementTerms);
                actions.Add(CPMCivilLayerImportFunctions.ProcessNamingPattern);

                actions.Add(CPMMasterTemplateImportFunctions.ImportStripSets);
                actions.Add(CPMMasterTemplateImportFunctions.ImportMasterTemplateStripSetLinks);
                // A failing function does not stop the later ones; their errors are simply
                // combined.
                return RunImportFunctions(actions, package);
            }
            else
            {
                // An empty package, or one whose entries were all skipped or were duplicates,
                // returns an empty error list and changes nothing.
                return new ValidationErrors();
            }
        }


        /// <summary>
        /// Converts a count into a whole percentage, e.g. completed 3 of total 12 gives 3.0 / 12.0
        /// * 100 = 25, and 2 of 3 gives 66.67, which Convert.ToInt32 rounds to 67.
        /// </summary>
        public void UpdateProgress(int completed, int total)
        {
            if (ProgressChanged != null)
            {
                double progress = Convert.ToDouble(completed) / Convert.ToDouble(total) * 100;
                this.ProgressChanged(this, new PrcoessEventArgs("Importing hbc",Convert.ToInt32(progress)));
            }
        }
        
        /// <summary>
        /// Builds a new list on each call, in registration order, for the serializer's known-types
        /// argument; it is rebuilt for every registered CPMEntity or Entity entry.
        /// </summary>
        private List<Type> GetKnownTypes()
        {
            List<Type> knownTypes = new List<Type>();
            foreach (CPMEntityImportType type in _knownCPMTypes)
            {
                knownTypes.Add(type.CLRType);
            }
            return knownTypes;
        }

        /// <summary>
        /// Sets two service switches around the run of functions and always clears them afterwards,
        /// even when a function throws.
        /// </summary>
        private ValidationErrors RunImportFunctions(List<Func<CPMImportPackage, HolebaseSI.Model.Common.Validation.ValidationErrors>> importActions, CPMImportPackage package)
        {
            ValidationErrors errors = new ValidationErrors();

            // The pick list cache is turned on only when the package holds pick list group items;
            // it is set outside the try, but the finally block still clears it.
            if (package.Items.Count(i => i.ItemType.CLRType == typeof(PickListGroupDefinition)) > 0)
            {
                ServiceLocator.CPM.PickList.EnableCache = true;
            }
            try
            {
                // Bulk import mode on the model service is enabled only when the package contains
                // field (PropertyDefinition) items.
                if(package.Items.Count(i => i.ItemType.CLRType == typeof(PropertyDefinition)) > 0)
                {
                    ServiceLocator.CPM.Model.BulkImport = true;
                }
                foreach (Func<CPMImportPackage, HolebaseSI.Model.Common.Validation.ValidationErrors> action in importActions)
                {
                    // Each function runs against the same package object, so changes one function
                    // makes to it are seen by the functions after it.
                    ValidationErrors newErrors = action(package);
                    errors.AddRange(newErrors);

                }
            }
            finally
            {
                // The cache is cleared unconditionally, even if this run never enabled it, whereas
                // BulkImport is only written back when it is currently set.
                ServiceLocator.CPM.PickList.EnableCache = false;
                if (ServiceLocator.CPM.Model.BulkImport)
                    ServiceLocator.CPM.Model.BulkImport = false;
            }

            return errors;
        }
    }
}
