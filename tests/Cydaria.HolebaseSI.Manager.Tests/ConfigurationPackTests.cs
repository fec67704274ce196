/*
 * Tests the configuration pack managers reached through ServiceLocator.CPM. They cover model
 * naming and unit rules, unit conversion, trigger level overlaps, pick list CSV checks and alias
 * diffs, XML mapping type groups and parent key rebuilding, pack and component file reading,
 * geology line thickness and hatch colour conversion. xUnit builds a fresh instance for each test,
 * so the constructor re-initialises the shared service locator before every test. Most tests call
 * the managers directly on objects built in memory. The key-rebuild test first loads a small model
 * into the in-memory database, and the two pack tests zip their files before handing them to the
 * readers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.DataContract;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.DTO;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Geology;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    public class ConfigurationPackTests
    {
        public ConfigurationPackTests()
        {
            Start.Initialise();
        }

        /// <summary>
        /// This password is used by both tests that zip a pack before the import or component
        /// manager reads it back; neither reader is given a password.
        /// </summary>
        private const string PackPassword = "h0lebaseData";

        [Fact]
        public void ModelRulesRefuseBadGroupNamesAndASecondaryUnitWithoutAMainUnit()
        {
            var model = ServiceLocator.CPM.Model;
            // A plain name with a title gives no errors, which is the baseline for the two-error
            // case below.
            Assert.False(model.ValidateEntityDefinition(new EntityDefinition("Borehole", "Borehole")).HasValidationErrors);
            // The name holds a space and a '!', and the title is missing.
            Assert.Equal(2, model.ValidateEntityDefinition(new EntityDefinition("Bore hole!")).Count);

            // The field names a secondary unit but no main unit, so the error must be reported
            // against the secondary unit's property name.
            var field = new PropertyDefinition(new EntityDefinition("Borehole", "Borehole"), "Depth") { uui_SecondaryUnitDefinition = Guid.NewGuid() };
            Assert.Contains(model.ValidatePropertyDefinition(field), e => e.Property == "uui_SecondaryUnitDefinition");
        }

        [Fact]
        public void UnitsConvertThroughTheBaseUnitOfTheirOwnGroupOnly()
        {
            var units = ServiceLocator.CPM.Unit;
            // Metre and millimetre share one unit group, and celsius and kelvin share another;
            // each unit's factor and offset convert it to its group's base unit.
            var metre = new UnitDefinition { Value = "m", uui_UnitGroup = Guid.NewGuid(), ConversionToBaseFactor = 1m, ConversionToBaseOffset = 0m };
            var millimetre = new UnitDefinition { Value = "mm", uui_UnitGroup = metre.uui_UnitGroup, ConversionToBaseFactor = 0.001m, ConversionToBaseOffset = 0m };
            var celsius = new UnitDefinition { Value = "C", uui_UnitGroup = Guid.NewGuid(), ConversionToBaseFactor = 1m, ConversionToBaseOffset = 273.15m };
            var kelvin = new UnitDefinition { Value = "K", uui_UnitGroup = celsius.uui_UnitGroup, ConversionToBaseFactor = 1m, ConversionToBaseOffset = 0m };

            // The expected figures match value × factor + offset into the base unit and the
            // reverse out of it. 1500 mm × 0.001 = 1.5 in the base, which is 1.5 m. 10 C × 1 +
            // 273.15 = 283.15 K. 283.15 K back out gives (283.15 − 273.15) / 1 = 10 C.
            Assert.Equal(1.5m, units.GetUnitConversionFunction(millimetre, metre, 3)(1500m));
            Assert.Null(units.GetUnitConversionFunction(millimetre, metre, 3)(null));
            Assert.Equal(283.15m, units.GetUnitConversionFunction(celsius, kelvin, 2)(10m));
            Assert.Equal(10m, units.GetUnitConversionFunction(kelvin, celsius, 2)(283.15m));
            // Metre and celsius sit in different unit groups, so the call that would build the
            // function throws before any value is converted.
            Assert.Throws<HBPersistanceException>(() => units.GetUnitConversionFunction(metre, celsius, 2));
        }

        [Fact]
        public void TriggerLevelsWithTheSameFiltersMayNotOverlap()
        {
            var triggers = ServiceLocator.CPM.TriggerSet;
            var set = new TriggerSetDefinition("Contamination");
            // Low (0–10) and middle (5–20) overlap on 5–10, so both are flagged. High (20–30) only
            // touches middle at 20, and it is expected to pass, so a shared end point does not
            // count as an overlap.
            var low = new TriggerLevelDefinition(set) { From = 0m, To = 10m };
            var middle = new TriggerLevelDefinition(set) { From = 5m, To = 20m };
            var high = new TriggerLevelDefinition(set) { From = 20m, To = 30m };
            // This level spans all of 0–30 but carries a primary filter the others lack, so it is
            // not counted as overlapping them.
            var otherFilter = new TriggerLevelDefinition(set) { From = 0m, To = 30m, PrimaryFilter = "CLAY" };

            var result = triggers.ValidateTriggerLevels(new List<TriggerLevelDefinition> { low, middle, high, otherFilter }, null, null, null);

            Assert.True(result[low].HasValidationErrors);
            Assert.True(result[middle].HasValidationErrors);
            Assert.False(result[high].HasValidationErrors);
            Assert.False(result[otherFilter].HasValidationErrors);
            // A single level whose From is above its To is refused on its own, with no other
            // levels involved.
            Assert.True(triggers.ValidateTriggerLevelValues(new TriggerLevelDefinition(set) { From = 10m, To = 5m }).HasValidationErrors);
        }

        [Fact]
        public void PickListCsvNeedsValuesAndUniqueAliasesAndAliasEditsAreDiffed()
        {
            // The columns are added without a type, so every cell is a string and the blank cells
            // hold empty strings.
            var table = new DataTable();
            foreach (string column in new[] { "Value", "Description", "Alias1", "Alias2" })
            {
                table.Columns.Add(column);
            }
            table.Rows.Add("CL", "Clay", "C", "");
            table.Rows.Add("", "Sand", "C", "S");
            var picklists = ServiceLocator.CPM.PickList;
            // Row 1 has no value, and alias C is repeated.
            Assert.Equal(2, picklists.ValidatePicklistCsvDataTable(table).Count);

            var clay = new PickList { Value = "CL", Description = "Clay" };
            var known = new[] { new PickListAlias { Value = "A" }, new PickListAlias { Value = "B" } };
            // The stored aliases are A and B, and the edit gives B and C. A is missing from the
            // edit, so it is deleted. C is new, so it is added. B is in both and appears in
            // neither list.
            PickListAliasChanges changes = picklists.GetPickListAliasChanges(clay, new[] { new PickListAlias { Value = "B" }, new PickListAlias { Value = "C" } }, known);
            Assert.Equal(new[] { "A" }, changes.Delete.Select(a => a.Value));
            Assert.Equal(new[] { "C" }, changes.Add.Select(a => a.Value));
        }

        [Fact]
        public void MappingTypesFallIntoTheImportOrExportGroup()
        {
            var mappings = ServiceLocator.CPM.XMLMapping;
            // CSV import belongs to the Import group and the NZ AGS 4 export to the Export group.
            // A type value of 0 names no type, so looking up its group throws.
            Assert.Equal(XMLMappingType.Import, mappings.GetTypeGroup(XMLMappingType.ImportCSV));
            Assert.Equal(XMLMappingType.Export, mappings.GetTypeGroup(XMLMappingType.ExportAGS4_NZ));
            Assert.True(mappings.IsAGSType(XMLMappingType.ImportAGS4));
            Assert.False(mappings.IsAGSType(XMLMappingType.ImportCSV));
            Assert.Throws<XMLMappingCPMException>(() => mappings.GetTypeGroup(0));
        }

        // A sample's own pick list key (stored as uui_Type, mapped as Type) keeps its field when the
        // sample's parent key fields are rebuilt
        [Fact]
        public void RebuildingParentKeyFieldsKeepsTheEntitysOwnPickListKey()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            var location = new EntityDefinition("LocationDetails", "Location");
            var sample = new EntityDefinition("SampleInformation", "Sample");
            sql.Add(project, location, sample);
            sql.Add(
                Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
                Link(location, "uui_Project", project, isCollection: false),
                Key(PropertyDefinition.NewPropertyString(location, "LocationID", 50, DisplayType.ShortText)),
                Link(sample, "uui_LocationDetails", location, isCollection: false),
                Key(PropertyDefinition.NewPropertyString(sample, "SampleReference", 50, DisplayType.ShortText)),
                Key(PropertyDefinition.NewPropertyPickList(sample, "uui_Type")));
            ReadModel();
            var xml = new XmlDocument();
            xml.LoadXml("<mapping><input group=\"LOCA\"><output group=\"LocationDetails\"><row>"
                + "<field mode=\"Copy\" source=\"LOCA_ID\" destination=\"LocationID\" key=\"true\"/></row></output></input>"
                + "<input group=\"SAMP\"><output group=\"SampleInformation\"><row>"
                + "<field mode=\"Copy\" source=\"LOCA_ID\" destination=\"LocationID\" key=\"true\"/>"
                + "<field mode=\"Copy\" source=\"SAMP_REF\" destination=\"SampleReference\" key=\"true\"/>"
                + "<field mode=\"Copy\" source=\"SAMP_TYPE\" destination=\"Type\" key=\"true\"/>"
                + "</row></output></input></mapping>");
            var mapping = new XMLMappingDefinition { Populated = true, Type = XMLMappingType.ImportCSV };
            ServiceLocator.CPM.XMLMapping.XMLToCPM(mapping, xml);

            ServiceLocator.CPM.XMLMapping.RebuildParentKeyFields(mapping, ServiceLocator.CPM.Model.GetEntity("SampleInformation"));

            // Three Parent steps climb from a field through its row and output to the input
            // element, as the XML nests them, so only the SAMP fields are kept. Sorting the
            // destinations keeps the check independent of mapping order.
            Assert.Equal(new[] { "LocationID", "SampleReference", "Type" }, mapping.FieldMappings.Where(f => f.Parent.Parent.Parent.Group == "SAMP").Select(f => f.Destination).OrderBy(d => d));
        }

        [Fact]
        public void PackEntityArraysAreReadBackByTypeWithRepeatsDropped()
        {
            var clay = new PickList { Value = "CL", Description = "Clay" };
            var sand = new PickList { Value = "SA", Description = "Sand" };
            // Clay is written twice. PickList is passed as a known type so that the serialiser can
            // write the derived objects held in a CPMEntity list.
            string xml = DataContractSerialisation.WriteObjectToString(new List<CPMEntity> { clay, sand, clay }, new[] { typeof(PickList) });
            var files = new Dictionary<string, Stream>
            {
                { "PickList.xml", DataContractSerialisation.StringToStream(xml) },
                { "NotAType.xml", new MemoryStream(new byte[] { 1 }) }
            };

            var importer = ServiceLocator.CPM.Import;
            CPMImportPackage package = importer.CreatePackage(ZipUtil.ZipStream(files, PackPassword, 5));
            importer.PopulatePackage(package);

            // The repeated clay is dropped, leaving CL then SA in written order, and the PickList
            // type count is 2, not 3.
            Assert.Equal(new[] { "CL", "SA" }, package.Items.Select(i => ((PickList)i.Item).Value));
            Assert.Equal(2, package.TypeCounts.Single(c => c.Key.CLRType == typeof(PickList)).Value);
        }

        [Fact]
        public void ComponentFileIndexGivesThePackDetailsAndItsDocuments()
        {
            string index = "<files CodeVersion=\"2.3.0.0\" ConfigPack_Author=\"Lab\" ConfigPack_Region=\"UK\">"
                + "<file TypeCode=\"Excel_Report\" FileName=\"Summary.xlsx\" Name=\"Summary\" Version=\"1\" /></files>";
            var files = new Dictionary<string, Stream>
            {
                { "index.xml", new MemoryStream(Encoding.UTF8.GetBytes(index)) },
                { "Summary.xlsx", new MemoryStream(new byte[] { 1, 2 }) }
            };
            // GetDocumentsSummary takes a FileInfo, so the pack is zipped to a temporary file. The
            // finally block deletes that file even when an assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                new ZipUtil().ZipFiles(files, path, PackPassword, 9);
                var components = ServiceLocator.CPM.ComponentImport;
                // This stream is closed before GetDocumentsSummary opens the same file by its
                // path.
                using (Stream stream = File.OpenRead(path))
                {
                    ComponentMetaData metaData = components.ReadComponentMetaData(stream);
                    Assert.Equal("2.3.0.0", metaData.CodeVersion);
                    Assert.Equal("UK", metaData.ConfigPack_Region);
                }
                Assert.Equal(new[] { "Summary (Excel report template)" }, components.GetDocumentsSummary(new FileInfo(path)));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void HeavierGeologyLineWeightsDrawThickerLines()
        {
            var geology = ServiceLocator.CPM.Geology;
            // The thicknesses are Thin 0.5, Double 1, Medium 1.5 and Thick 2. Double draws thinner
            // than Medium, so the inputs are listed by thickness rather than by how heavy their
            // names sound.
            Assert.Equal(new[] { 0.5, 1, 1.5, 2 }, new[] { LineWeight.Thin, LineWeight.Double, LineWeight.Medium, LineWeight.Thick }.Select(geology.GetLineThickness));
        }

        // The palette's last index, 255, is white like index 7
        [Fact]
        public void AHatchOfTheLastPaletteIndexConverts()
        {
            var colour = DTOConverter.ToDTO(new GeotechnicalHatch { Name = "Made ground", Colour = 255 }).Colour;

            Assert.Equal(new[] { 255, 255, 255 }, new[] { colour.R, colour.G, colour.B });
        }
    }
}
