/*
 * Adds well-cap and pipe-cover fields to the configuration model when they are missing, along with
 * their symbols, pick lists and AGS import/export mappings. The entry method first saves eight
 * vector symbols, then looks for a well-cap pick-list property on the location entity. It then
 * does the same for a pipe-cover pick-list property and two decimal pipe measurements on the
 * monitoring entity. Each item is looked up first by display name and then by code, and is created
 * only if both lookups fail. Newly created items are collected and passed to the mapping helpers,
 * which bind them to AGS group and field codes across five mapping sets.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using System;
using System.Collections.Generic;
using System.Linq;
using static Cydaria.HolebaseSI.Manager.ConfigurationPack.Model.ModelCPM;

namespace Cydaria.HolebaseSI.Manager.Upgrade.CustomUpgrade
{
    using Model = Cydaria.HolebaseSI.Model;
    /// <summary>
    /// Stateless upgrade step. All reads and writes go through the ServiceLocator.CPM model,
    /// pick-list, symbol and mapping services, so running it again finds the existing items and
    /// adds nothing.
    /// </summary>
    internal static class WellStickups
    {
        #region Methods
        /// <summary>
        /// Idempotent entry point. Anything found by display name or code is left untouched, so
        /// only fresh additions reach the mapping step at the end.
        /// </summary>
        internal static void AddWellStickups()
        {
            // Runs first so the symbol lookups further down can find these symbols by name and
            // link them to the new pick-list entries.
            AddWellStickupSymbols();

            // Becomes true only when a new well-cap pick-list group is created. A well-cap
            // property that already exists, or a new property whose group already existed,
            // triggers no location mapping.
            bool addLocationMapping = false;

            // Pairs of a new property and the AGS field code it maps to. Both lists always get
            // entries together, one with an AGS4 field code and one with an AGS3 field code.
            var pipeCoversAGS4 = new List<Tuple<PropertyDefinition, string>>();
            var pipeCoversAGS3 = new List<Tuple<PropertyDefinition, string>>();

            string wellCapCode = "WellCapType";
            string wellCapName = "Well Cap";
            string wellCapDescription = "Well Cap Type";
            // The pick-list group name is the location entity name, a spaced dash, then "Well
            // Cap". Existing groups are found by this exact string.
            string wellCapPickList = ModelNames.Location.EntityName + " - " + wellCapName;

            var locaEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
            var locaProperties = ServiceLocator.CPM.Model.GetPropertiesForEntity(locaEntity);
            // Final depth supplies the ordering anchor for the well cap, plus the primary and
            // secondary units later reused by the two pipe measurements.
            var finalDepth = locaProperties.FirstOrDefault(x => x.PropertyName == ModelNames.Location.FINAL_DEPTH);
            Guid? depthUnitDefinition = null;
            Guid? depthSecondUnitDefinition = null;
            // Fallback order when final depth is missing, giving the new well cap an order of
            // 999.1. The depth units then stay null, and the pipe measurements get no units.
            var order = 999M;
            if (finalDepth != null)
            {
                order = finalDepth.Order;
                depthUnitDefinition = finalDepth.uui_unitDefinition;
                depthSecondUnitDefinition = finalDepth.uui_SecondaryUnitDefinition;
            }

            // The first lookup matches on the short display name, so a property renamed to "Well
            // Cap" is reused whatever its code.
            PropertyDefinition wellCapProperty = locaProperties.FirstOrDefault(property => string.Equals(property.DisplayNameShort, wellCapName));

            if (wellCapProperty == null)
            {
                // The second lookup uses the bare code "WellCapType", while creation below uses
                // the code with the ID prefix added.
                wellCapProperty = ServiceLocator.CPM.Model.GetProperty(locaEntity, wellCapCode);
                if (wellCapProperty == null)
                {
                    // Creation path, reached only when neither lookup found a property.
                    wellCapProperty = PropertyDefinition.NewPropertyPickList(locaEntity, AddIdPrefixToPropertyName(wellCapCode));
                    wellCapProperty.DisplayNameShort = wellCapName;
                    // Places the well cap just after final depth. For example, a final depth with
                    // order 12 gives 12.1.
                    wellCapProperty.Order = order + 0.1M;
                    wellCapProperty.Description = wellCapDescription;
                    ServiceLocator.CPM.Manager.SetConfigPackId(wellCapProperty);
                    ServiceLocator.CPM.Model.AddProperty(wellCapProperty);

                    // An existing group with this name is left as is: no definition, entries or
                    // location mapping are added for it.
                    var pickListGroupDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(wellCapPickList);

                    if (pickListGroupDefinition == null)
                    {
                        // Creates the group, binds it to the new property through a pick-list
                        // definition, and then fills it with four entries.
                        pickListGroupDefinition = new PickListGroupDefinition(wellCapPickList);
                        ServiceLocator.CPM.Manager.SetConfigPackId(pickListGroupDefinition);
                        ServiceLocator.CPM.PickList.AddPickListGroup(pickListGroupDefinition);

                        // Links the location entity and the new property's name to the group, so
                        // the property's values come from this group.
                        var pickListDefinition = new PickListDefinition(ModelNames.Location.EntityName, wellCapProperty.PropertyName, pickListGroupDefinition);
                        ServiceLocator.CPM.Manager.SetConfigPackId(pickListDefinition);
                        ServiceLocator.CPM.PickList.AddPickListDefinition(pickListDefinition);

                        // Set only here, so the location-level mappings are added just when the
                        // full pick list was built in this run.
                        addLocationMapping = true;

                        var wellCapBoxCover = "Box Cover";
                        var wellCapSteelCover = "Steel Cover";
                        var wellCapConcreteCover = "Concrete Cover";
                        var wellCapSunkenFlushCover = "Sunken Flush Cover";
                        var wellCapSymbolNames = new List<string>
                    {
                        wellCapBoxCover,
                        wellCapSteelCover,
                        wellCapConcreteCover,
                        wellCapSunkenFlushCover
                    };

                        // Looks up the symbols saved by AddWellStickupSymbols. The entry names
                        // must equal the symbol names exactly, because the match is done with Name
                        // ==.
                        var wellCapSymbols = ServiceLocator.CPM.VectorSymbols.GetSymbols(wellCapSymbolNames);
                        foreach (var wellCapSymbolName in wellCapSymbolNames)
                        {
                            var pickList = new Model.PickList(wellCapSymbolName, wellCapSymbolName, pickListGroupDefinition);

                            // A null result or a missing name leaves the entry without a symbol;
                            // the entry is still added.
                            var symbol = wellCapSymbols == null ? null : wellCapSymbols.FirstOrDefault(x => x.Name == wellCapSymbolName);
                            if (symbol != null)
                            {
                                pickList.uui_VectorSymbol = symbol.Id;
                            }

                            ServiceLocator.CPM.Manager.SetConfigPackId(pickList);
                            ServiceLocator.CPM.PickList.AddPickList(pickList);
                        }
                    }
                }
            }

            var pipeCoverCode = "PipeCoverType";
            var pipeCoverName = "Pipe Cover";
            var pipeCoverDescription = "Pipe Cover Type";
            // The pick-list group name is built the same way as for the well cap, using the
            // monitoring entity name.
            var pipeCoverPickList = "MonitoringInstallationsAndInstruments" + " - " + pipeCoverName;

            var monitoringEntity = ServiceLocator.CPM.Model.GetEntity("MonitoringInstallationsAndInstruments");
            var monitoringProperties = ServiceLocator.CPM.Model.GetPropertiesForEntity(monitoringEntity);

            // This lookup uses the prefixed code, unlike the bare-code lookups used for pipe
            // elevation and pipe height below.
            var instrumentTypeProperty = monitoringProperties.FirstOrDefault(x => x.PropertyName ==
                AddIdPrefixToPropertyName("InstrumentType"));
            // The order is reset here, so all three monitoring properties sit after instrument
            // type. If instrument type is missing, the fallback gives 997.1, 997.2 and 997.3.
            order = 997M;
            if (instrumentTypeProperty != null)
            {
                order = instrumentTypeProperty.Order;
            }

            // The lookup order matches the well cap: short display name first, then the bare code,
            // then creation with the prefixed code.
            PropertyDefinition pipeCoverProperty = monitoringProperties.FirstOrDefault(property => string.Equals(property.DisplayNameShort, pipeCoverName));

            if (pipeCoverProperty == null)
            {
                pipeCoverProperty = ServiceLocator.CPM.Model.GetProperty(monitoringEntity, pipeCoverCode);
                if (pipeCoverProperty == null)
                {
                    pipeCoverProperty = PropertyDefinition.NewPropertyPickList(monitoringEntity, AddIdPrefixToPropertyName(pipeCoverCode));
                    pipeCoverProperty.DisplayNameShort = pipeCoverName;
                    // The +0.3 offset puts pipe cover last of the three. With instrument type at
                    // order 5, the order is height 5.1, elevation 5.2, cover 5.3.
                    pipeCoverProperty.Order = order + 0.3M;
                    pipeCoverProperty.Description = pipeCoverDescription;
                    ServiceLocator.CPM.Manager.SetConfigPackId(pipeCoverProperty);
                    ServiceLocator.CPM.Model.AddProperty(pipeCoverProperty);

                    var pickListGroupDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(pipeCoverPickList);

                    // As with the well cap, the mapping tuples below are recorded only when this
                    // group is created new.
                    if (pickListGroupDefinition == null)
                    {
                        pickListGroupDefinition = new PickListGroupDefinition(pipeCoverPickList);
                        ServiceLocator.CPM.Manager.SetConfigPackId(pickListGroupDefinition);
                        ServiceLocator.CPM.PickList.AddPickListGroup(pickListGroupDefinition);

                        var pickListDefinition = new PickListDefinition("MonitoringInstallationsAndInstruments", pipeCoverProperty.PropertyName, pickListGroupDefinition);
                        ServiceLocator.CPM.Manager.SetConfigPackId(pickListDefinition);
                        ServiceLocator.CPM.PickList.AddPickListDefinition(pickListDefinition);

                        // Maps the pipe cover to the MONP group in AGS3 and the MONG group in
                        // AGS4, under their PTYP fields.
                        pipeCoversAGS3.Add(new Tuple<PropertyDefinition, string>(pipeCoverProperty, "MONP_PTYP"));
                        pipeCoversAGS4.Add(new Tuple<PropertyDefinition, string>(pipeCoverProperty, "MONG_PTYP"));

                        var pipeCoverConnector = "Pipe Cover Connector";
                        var pipeCap = "Pipe Cap";
                        var pipePlug = "Pipe Plug";
                        var pipeCover = "Pipe Cover";
                        var pipeCoverSymbolNames = new List<string> { pipeCap, pipePlug, pipeCover, pipeCoverConnector };
                        var pipeCoverSymbols = ServiceLocator.CPM.VectorSymbols.GetSymbols(pipeCoverSymbolNames);
                        // The connector symbol is looked up once and set on every entry. "Pipe
                        // Cover Connector" is both a connector and an entry of its own.
                        var connectorSymbol = pipeCoverSymbols == null ? null : pipeCoverSymbols.FirstOrDefault(x => x.Name == pipeCoverConnector);
                        foreach (var pipeCoverSymbolName in pipeCoverSymbolNames)
                        {
                            var pickList = new Model.PickList(pipeCoverSymbolName, pipeCoverSymbolName, pickListGroupDefinition);

                            var symbol = pipeCoverSymbols == null ? null : pipeCoverSymbols.FirstOrDefault(x => x.Name == pipeCoverSymbolName);
                            if (symbol != null)
                            {
                                // Each entry gets the symbol with its own name as the top symbol.
                                // A missing symbol leaves this unset.
                                pickList.uui_VectorSymbolTop = symbol.Id;
                            }
                            if (connectorSymbol != null)
                            {
                                // Every entry shares the same connector symbol, and none gets it
                                // when the connector is missing.
                                pickList.uui_VectorSymbolConnector = connectorSymbol.Id;
                            }

                            ServiceLocator.CPM.Manager.SetConfigPackId(pickList);
                            ServiceLocator.CPM.PickList.AddPickList(pickList);
                        }
                    }
                }

            }

            var pipeElevation = "PipeElevation";
            var pipeElevationName = "Pipe Elevation";
            // The fallback searches by PropertyName within the already loaded properties, not
            // through GetProperty. The code is matched and created without the ID prefix.
            PropertyDefinition pipeElevationProperty = monitoringProperties.FirstOrDefault(property => string.Equals(property.DisplayNameShort, pipeElevationName));
            if (pipeElevationProperty == null)
            {
                // The bare code found here is the name the height expression below refers to.
                pipeElevationProperty = monitoringProperties.FirstOrDefault(property => string.Equals(property.PropertyName, pipeElevation));
                if (pipeElevationProperty == null)
                {
                    // A decimal property created with the arguments 19 and 10, and shown with two
                    // decimals through the "F2" format.
                    pipeElevationProperty = PropertyDefinition.NewPropertyDecimal(monitoringEntity, pipeElevation, 19, 10);
                    pipeElevationProperty.DisplayNameShort = pipeElevationName;
                    pipeElevationProperty.DisplayNameLong = "Pipe Elevation If Above Ground";
                    // The elevation sits between height (+0.1) and pipe cover (+0.3).
                    pipeElevationProperty.Order = order + 0.2M;
                    pipeElevationProperty.DisplayFormat = "F2";
                    // Borrows the final-depth units captured earlier. Both stay null when the
                    // location entity has no final-depth property.
                    pipeElevationProperty.uui_unitDefinition = depthUnitDefinition;
                    pipeElevationProperty.uui_SecondaryUnitDefinition = depthSecondUnitDefinition;
                    ServiceLocator.CPM.Manager.SetConfigPackId(pipeElevationProperty);
                    ServiceLocator.CPM.Model.AddProperty(pipeElevationProperty);

                    // Elevation maps to the PELV field in both the AGS3 and AGS4 monitoring
                    // groups.
                    pipeCoversAGS3.Add(new Tuple<PropertyDefinition, string>(pipeElevationProperty, "MONP_PELV"));
                    pipeCoversAGS4.Add(new Tuple<PropertyDefinition, string>(pipeElevationProperty, "MONG_PELV"));
                }
            }

            var pipeHeight = "PipeHeight";
            var pipeHeightName = "Pipe Height";
            PropertyDefinition pipeHeightProperty = monitoringProperties.FirstOrDefault(property => string.Equals(property.DisplayNameShort, pipeHeightName));
            if (pipeHeightProperty == null)
            {
                pipeHeightProperty = monitoringProperties.FirstOrDefault(property => string.Equals(property.PropertyName, pipeHeight));
                if (pipeHeightProperty == null)
                {
                    // Built the same way as elevation: same type, arguments, format and units, but
                    // placed first at order +0.1.
                    pipeHeightProperty = PropertyDefinition.NewPropertyDecimal(monitoringEntity, pipeHeight, 19, 10);
                    pipeHeightProperty.DisplayNameShort = pipeHeightName;
                    pipeHeightProperty.DisplayNameLong = "Pipe Cover Height Above Ground";
                    pipeHeightProperty.Order = order + 0.1M;
                    pipeHeightProperty.DisplayFormat = "F2";
                    pipeHeightProperty.uui_unitDefinition = depthUnitDefinition;
                    pipeHeightProperty.uui_SecondaryUnitDefinition = depthSecondUnitDefinition;
                    // Height is derived as pipe elevation minus ground level. For example, an
                    // elevation of 10.50 and a ground level of 9.80 give 0.70. Changing the
                    // PipeElevation code would break this expression.
                    pipeHeightProperty.Expression = "PipeElevation - [LocationDetails.GroundLevel]";
                    ServiceLocator.CPM.Manager.SetConfigPackId(pipeHeightProperty);
                    ServiceLocator.CPM.Model.AddProperty(pipeHeightProperty);

                    // Height maps to the HIGT field in both the AGS3 and AGS4 monitoring groups.
                    pipeCoversAGS3.Add(new Tuple<PropertyDefinition, string>(pipeHeightProperty, "MONP_HIGT"));
                    pipeCoversAGS4.Add(new Tuple<PropertyDefinition, string>(pipeHeightProperty, "MONG_HIGT"));
                }
            }

            // Checking only the AGS4 list is enough, because every addition above is made to both
            // lists at once.
            if (addLocationMapping || pipeCoversAGS4?.Count > 0)
            {
                AddImportExportMappingsForWellStickups(addLocationMapping, wellCapProperty, pipeCoversAGS4, pipeCoversAGS3);
            }
        }

        /// <summary>
        /// Adds AGS mappings for the newly created properties to each mapping set, both import and
        /// export. The well cap maps to a location field, and each pipe-cover tuple maps to its
        /// monitoring field.
        /// </summary>
        private static void AddImportExportMappingsForWellStickups(
            bool addLocationMapping,
            PropertyDefinition wellCapDefinition,
            List<Tuple<PropertyDefinition, string>> pipeCoversAGS4,
            List<Tuple<PropertyDefinition, string>> pipeCoversAGS3)
        {
            // All five sets are fetched up front and shared by both blocks below.
            var exportAGS4Mappings = ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ExportAGS4, true);
            var exportAGS3Mappings = ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ExportAGS31, true);
            // The ExportAGS4_NZ set is stored in exportAGS2Mappings. It receives the same LOCA and
            // MONG bindings as the plain AGS4 export.
            var exportAGS2Mappings = ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ExportAGS4_NZ, true);
            var importAGS4Mappings = ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ImportAGS4, true);
            var importAGS3Mappings = ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ImportAGS31, true);

            // AGS4 mappings use the LOCA group and the LOCA_WELL field. AGS3.1 mappings use the
            // HOLE group and the HOLE_WELL field.
            if (addLocationMapping)
            {
                UpdateXMLExportMappingForWellCaps(
                    wellCapDefinition,
                    exportAGS4Mappings,
                    "LOCA",
                    "LOCA_WELL",
                    false);
                UpdateXMLExportMappingForWellCaps(
                    wellCapDefinition,
                    exportAGS2Mappings,
                    "LOCA",
                    "LOCA_WELL",
                    false);
                // The AGS3.1 export uses HOLE rather than LOCA, matching the HOLE group used for
                // the AGS3.1 import below.
                UpdateXMLExportMappingForWellCaps(
                    wellCapDefinition,
                    exportAGS3Mappings,
                    "HOLE",
                    "HOLE_WELL",
                    false);

                UpdateXMLExportMappingForWellCaps(
                    wellCapDefinition,
                    importAGS4Mappings,
                    "LOCA",
                    "LOCA_WELL",
                    true);
                UpdateXMLExportMappingForWellCaps(
                    wellCapDefinition,
                    importAGS3Mappings,
                    "HOLE",
                    "HOLE_WELL",
                    true);
            }

            // AGS4-style sets get the MONG tuples, and AGS3.1 sets get the MONP tuples. This is
            // why the two lists are built in step.
            if (pipeCoversAGS4?.Count > 0)
            {
                UpdateXMLMappingForWellCaps(
                    pipeCoversAGS4,
                    exportAGS4Mappings,
                    "MONG",
                    false);
                UpdateXMLMappingForWellCaps(
                    pipeCoversAGS4,
                    exportAGS2Mappings,
                    "MONG",
                    false);
                // The AGS3 list carries MONP field codes, so it is passed with the MONP group.
                UpdateXMLMappingForWellCaps(
                    pipeCoversAGS3,
                    exportAGS3Mappings,
                    "MONP",
                    false);

                UpdateXMLMappingForWellCaps(
                    pipeCoversAGS4,
                    importAGS4Mappings,
                    "MONG",
                    true);
                UpdateXMLMappingForWellCaps(
                    pipeCoversAGS3,
                    importAGS3Mappings,
                    "MONP",
                    true);
            }
        }


        /// <summary>
        /// Binds one property to one group and field in each mapping definition of the set. The
        /// import flag chooses whether input or output rows are checked for the group.
        /// </summary>
        private static void UpdateXMLExportMappingForWellCaps(
            PropertyDefinition wellCapDefinition,
            IList<XMLMappingDefinition> exportAgsMappings,
            string group,
            string field,
            bool import)
        {
            // A null or empty set returns without any calls, including the CSV registration.
            if (exportAgsMappings != null && exportAgsMappings.Any())
            {
                foreach (var exportAgsMapping in exportAgsMappings)
                {
                    // Import definitions are checked on InputMappings and export definitions on
                    // OutputMappings. The field is bound only if that side already has a row for
                    // the group.
                    var isGroupPresent = import ?
                        exportAgsMapping.InputMappings.Any(x => x.Group == group)
                        : exportAgsMapping.OutputMappings.Any(x => x.Group == group);
                    if (isGroupPresent)
                    {
                        // The null argument is passed in the fourth position as given. The field
                        // code comes last.
                        ServiceLocator.CPM.XMLMapping.UpdateField(exportAgsMapping, wellCapDefinition, group, null, field);
                    }
                    // Runs for every definition in the set, whether or not the group was present,
                    // so it is called once per definition.
                    ServiceLocator.CPM.XMLMapping.AddPropertyOnCSV(wellCapDefinition, true);
                }
            }
        }

        /// <summary>
        /// Does the same as the single-field method but for a list of property and field-code
        /// pairs, using one group for the whole list.
        /// </summary>
        private static void UpdateXMLMappingForWellCaps(
            List<Tuple<PropertyDefinition, string>> pipeCovers,
            IList<XMLMappingDefinition> exportAgsMappings,
            string group,
            bool import)
        {
            if (exportAgsMappings != null && exportAgsMappings.Any())
            {
                foreach (var exportAgsMapping in exportAgsMappings)
                {
                    // Group presence is worked out once per definition and reused for every pair.
                    var isGroupPresent = import ?
                        exportAgsMapping.InputMappings.Any(x => x.Group == group)
                        : exportAgsMapping.OutputMappings.Any(x => x.Group == group);
                    // Each tuple carries the property in Item1 and its field code in Item2, for
                    // example the pipe height with MONG_HIGT.
                    foreach (var pipeCover in pipeCovers)
                    {
                        if (isGroupPresent)
                        {
                            ServiceLocator.CPM.XMLMapping.UpdateField(exportAgsMapping, pipeCover.Item1, group, null, pipeCover.Item2);
                        }
                        // As in the single-field method, this runs for each pair in each
                        // definition, even when the group is absent.
                        ServiceLocator.CPM.XMLMapping.AddPropertyOnCSV(pipeCover.Item1, true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds eight symbols from inline XAML drawing groups and saves only those whose names
        /// are not already stored. Existing symbols with the same names are left unchanged.
        /// </summary>
        private static void AddWellStickupSymbols()
        {
            // The Name is the key that the pick-list code above uses to find this symbol, so
            // renaming it breaks that link.
            var wellCapPipeCap = new Model.ConfigurationPack.VectorSymbols.VectorSymbol
            {
                Name = "Pipe Cap",
                // 0,0 to 14,6
                XamlDrawingGroup =
@"<DrawingGroup BitmapEffect=""{ x:Null}"" BitmapEffectInput=""{x:Null}"" ClipGeometry=""{x:Null}"" GuidelineSet=""{x:Null}"" OpacityMask=""{x:Null}"" Transform=""{x:Null}"" Opacity=""1"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""><GeometryDrawing Brush = ""#FFFFFFFF"" Geometry=""F1M0,0L14,0 14,6 0,6z""><GeometryDrawing.Pen><Pen Brush = ""#FF000000"" DashCap=""Square"" EndLineCap=""Flat"" LineJoin=""Round"" MiterLimit=""10"" StartLineCap=""Flat"" Thickness=""0.5""><Pen.DashStyle><DashStyle Dashes = """" Offset=""0"" /></Pen.DashStyle></Pen></GeometryDrawing.Pen></GeometryDrawing></DrawingGroup>"
            };

            var wellCapPipePlug = new Model.ConfigurationPack.VectorSymbols.VectorSymbol
            {
                Name = "Pipe Plug",
                // 0,0 to 8,6
                XamlDrawingGroup =
@"<DrawingGroup BitmapEffect=""{ x:Null}"" BitmapEffectInput=""{x:Null}"" ClipGeometry=""{x:Null}"" GuidelineSet=""{x:Null}"" OpacityMask=""{x:Null}"" Transform=""{x:Null}"" Opacity=""1"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""><GeometryDrawing Brush = ""#FF000000"" Geometry=""F1M0,0L8,0 8,6 0,6z""><GeometryDrawing.Pen><Pen Brush = ""#FF000000"" DashCap=""Square"" EndLineCap=""Flat"" LineJoin=""Round"" MiterLimit=""10"" StartLineCap=""Flat"" Thickness=""0.5""><Pen.DashStyle><DashStyle Dashes = """" Offset=""0"" /></Pen.DashStyle></Pen></GeometryDrawing.Pen></GeometryDrawing></DrawingGroup>"
            };

            var wellCapPipeCover = new Model.ConfigurationPack.VectorSymbols.VectorSymbol
            {
                Name = "Pipe Cover",
                // 0, 0 to 12, 10
                XamlDrawingGroup =
@"<DrawingGroup BitmapEffect=""{ x:Null}"" BitmapEffectInput=""{x:Null}"" ClipGeometry=""{x:Null}"" GuidelineSet=""{x:Null}"" OpacityMask=""{x:Null}"" Transform=""{x:Null}"" Opacity=""1"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""><GeometryDrawing Brush = ""{x:Null}"" Geometry=""F1M0,10L0,0 12,0 12,10""><GeometryDrawing.Pen><Pen x:Name=""__ReferenceID0"" Brush=""#FF000000"" DashCap=""Square"" EndLineCap=""Flat"" LineJoin=""Round"" MiterLimit=""10"" StartLineCap=""Flat"" Thickness=""0.5""><Pen.DashStyle><DashStyle Dashes = """" Offset=""0"" /></Pen.DashStyle></Pen></GeometryDrawing.Pen></GeometryDrawing><GeometryDrawing Brush = ""{x:Null}"" Pen=""{x:Reference __ReferenceID0}"" Geometry=""F1M2,10L2,2"" /><GeometryDrawing Brush = ""{x:Null}"" Pen=""{x:Reference __ReferenceID0}"" Geometry=""F1M10,2L10,10"" /></DrawingGroup>"
            };

            var wellCapPipeCoverConnector = new Model.ConfigurationPack.VectorSymbols.VectorSymbol
            {
                Name = "Pipe Cover Connector",
                // 0, 0 to 8, 10
                XamlDrawingGroup =
@"<DrawingGroup BitmapEffect=""{ x:Null}"" BitmapEffectInput=""{x:Null}"" ClipGeometry=""{x:Null}"" GuidelineSet=""{x:Null}"" OpacityMask=""{x:Null}"" Transform=""{x:Null}"" Opacity=""1"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""><GeometryDrawing Brush = ""{x:Null}"" Geometry=""F1M0,0L0,10z""><GeometryDrawing.Pen><Pen x:Name=""__ReferenceID0"" Brush=""#FF000000"" DashCap=""Square"" EndLineCap=""Flat"" LineJoin=""Round"" MiterLimit=""10"" StartLineCap=""Flat"" Thickness=""0.5""><Pen.DashStyle><DashStyle Dashes = """" Offset=""0"" /></Pen.DashStyle></Pen></GeometryDrawing.Pen></GeometryDrawing><GeometryDrawing Brush = ""{x:Null}"" Pen=""{x:Reference __ReferenceID0}"" Geometry=""F1M8,0L8,10z"" /></DrawingGroup>"
            };

            var wellCapBoxCover = new Model.ConfigurationPack.VectorSymbols.VectorSymbol
            {
                Name = "Box Cover",
                // 0,0 to 20,10
                XamlDrawingGroup =
@"<DrawingGroup BitmapEffect=""{ x:Null}"" BitmapEffectInput=""{x:Null}"" ClipGeometry=""{x:Null}"" GuidelineSet=""{x:Null}"" OpacityMask=""{x:Null}"" Transform=""{x:Null}"" Opacity=""1"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""><GeometryDrawing Brush = ""{x:Null}"" Geometry=""F1M0,0L20,0 20,10 0,10z""><GeometryDrawing.Pen><Pen Brush = ""#FF000000"" DashCap=""Square"" EndLineCap=""Flat"" LineJoin=""Round"" MiterLimit=""10"" StartLineCap=""Flat"" Thickness=""0.5""><Pen.DashStyle><DashStyle Dashes = """" Offset=""0"" /></Pen.DashStyle></Pen></GeometryDrawing.Pen></GeometryDrawing></DrawingGroup>"
            };

            var wellCapSteelCover = new Model.ConfigurationPack.VectorSymbols.VectorSymbol
            {
                Name = "Steel Cover",
                // 0,0 to 20,10
                XamlDrawingGroup =
@"<DrawingGroup BitmapEffect=""{ x:Null}"" BitmapEffectInput=""{x:Null}"" ClipGeometry=""{x:Null}"" GuidelineSet=""{x:Null}"" OpacityMask=""{x:Null}"" Transform=""{x:Null}"" Opacity=""1"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""><GeometryDrawing Brush = ""{x:Null}"" Geometry=""F1M4,0L16,0 16,10 4,10z""><GeometryDrawing.Pen><Pen x:Name=""__ReferenceID0"" Brush=""#FF000000"" DashCap=""Square"" EndLineCap=""Flat"" LineJoin=""Round"" MiterLimit=""10"" StartLineCap=""Flat"" Thickness=""0.5""><Pen.DashStyle><DashStyle Dashes = """" Offset=""0"" /></Pen.DashStyle></Pen></GeometryDrawing.Pen></GeometryDrawing><GeometryDrawing Pen = ""{x:Reference __ReferenceID0}"" Brush=""#FF000000"" Geometry=""F1M2,0L4,0 4,10 0,10 0,8 2,8z"" /><GeometryDrawing Pen = ""{x:Reference __ReferenceID0}"" Brush=""#FF000000"" Geometry=""F1M18,0L16,0 16,10 20,10 20,8 18,8z"" /></DrawingGroup>"
            };

            var wellCapConcreteCover = new Model.ConfigurationPack.VectorSymbols.VectorSymbol
            {
                Name = "Concrete Cover",
                // 0, 0 to 20, 10
                // NOTE:
                // Pen.Brush has been hardcoded to #FF000000 which is Color.Black, as Brush="{x:Reference __ReferenceID0}" not working during onload in the designer
                XamlDrawingGroup =
@"<DrawingGroup BitmapEffect=""{ x:Null}"" BitmapEffectInput=""{x:Null}"" ClipGeometry=""{x:Null}"" GuidelineSet=""{x:Null}"" OpacityMask=""{x:Null}"" Transform=""{x:Null}"" Opacity=""1"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""><GeometryDrawing Brush = ""{x:Null}"" Geometry=""F1M5,0L15,0 15,10 5,10z""><GeometryDrawing.Pen><Pen x:Name=""__ReferenceID0"" Brush=""#FF000000"" DashCap=""Square"" EndLineCap=""Flat"" LineJoin=""Round"" MiterLimit=""10"" StartLineCap=""Flat"" Thickness=""0.5""><Pen.DashStyle><DashStyle Dashes = """" Offset=""0"" /></Pen.DashStyle></Pen></GeometryDrawing.Pen></GeometryDrawing><GeometryDrawing Pen = ""{x:Reference __ReferenceID0}"" Brush=""#FF000000"" Geometry=""F1M5,0L0,10 5,10z"" /><GeometryDrawing Pen = ""{x:Reference __ReferenceID0}"" Brush=""#FF000000"" Geometry=""F1M15,0L20,10 15,10z"" /></DrawingGroup>"
            };

            var wellCapSunkenFlushCover = new Model.ConfigurationPack.VectorSymbols.VectorSymbol
            {
                Name = "Sunken Flush Cover",
                // 0,0 to 20,10
                // NOTE:
                // Pen.DashStyle has been hardcoded to Dashes = "" Offset="0" and Pen.Brush to #FFFFFFFF which is Color.White, as 
                // DashStyle="{x:Reference __ReferenceID0}" not working during onload in the designer
                XamlDrawingGroup =
@"<DrawingGroup BitmapEffect=""{ x:Null}"" BitmapEffectInput=""{x:Null}"" ClipGeometry=""{x:Null}"" GuidelineSet=""{x:Null}"" OpacityMask=""{x:Null}"" Transform=""{x:Null}"" Opacity=""1"" xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""><GeometryDrawing Brush = ""#FF000000"" Geometry=""F1M0,7L20,7 20,10 0,10z""><GeometryDrawing.Pen><Pen Brush = ""#FF000000"" DashCap=""Square"" EndLineCap=""Flat"" LineJoin=""Round"" MiterLimit=""10"" StartLineCap=""Flat"" Thickness=""0.5""><Pen.DashStyle><DashStyle x:Name=""__ReferenceID0"" Dashes="""" Offset=""0"" /></Pen.DashStyle></Pen></GeometryDrawing.Pen></GeometryDrawing><GeometryDrawing Brush = ""#FFFFFFFF"" Geometry=""F1M0,0L20,0 20,7 0,7z""><GeometryDrawing.Pen><Pen DashStyle = ""{x:Reference __ReferenceID0}"" Brush=""#FFFFFFFF"" DashCap=""Square"" EndLineCap=""Flat"" LineJoin=""Round"" MiterLimit=""10"" StartLineCap=""Flat"" Thickness=""0.5"" /></GeometryDrawing.Pen></GeometryDrawing></DrawingGroup>"
            };

            // The order here has no effect on lookups, which match by name only.
            var wellStickupSymbols = new List<Model.ConfigurationPack.VectorSymbols.VectorSymbol>();
            wellStickupSymbols.Add(wellCapPipeCap);
            wellStickupSymbols.Add(wellCapPipePlug);
            wellStickupSymbols.Add(wellCapPipeCover);
            wellStickupSymbols.Add(wellCapPipeCoverConnector);
            wellStickupSymbols.Add(wellCapBoxCover);
            wellStickupSymbols.Add(wellCapSteelCover);
            wellStickupSymbols.Add(wellCapConcreteCover);
            wellStickupSymbols.Add(wellCapSunkenFlushCover);

            // Filtering on existing names makes repeat runs add nothing.
            var symbolNamesAll = ServiceLocator.CPM.VectorSymbols.GetSymbolNames();
            // ToArray never returns null, so only the Any check decides whether anything is saved.
            var newSymbols = wellStickupSymbols.Where(x => !symbolNamesAll.Contains(x.Name)).ToArray();
            if (newSymbols != null && newSymbols.Any())
            {
                // The config pack ID is set on every new symbol.
                foreach (var newSymbol in newSymbols)
                {
                    ServiceLocator.CPM.Manager.SetConfigPackId(newSymbol);
                }
                // All new symbols are saved in one call, after each has received its config pack
                // ID.
                ServiceLocator.CPM.VectorSymbols.SaveOrUpdateVectorSymbols(newSymbols);
            }
        }
        #endregion
    }
}
