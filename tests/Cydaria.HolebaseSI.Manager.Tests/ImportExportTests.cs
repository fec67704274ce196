/*
 * Tests reading AGS and CSV files and checking them, finding a mapped field's source unit,
 * converting file text to the model's types, checking a documents file against stored records,
 * exporting AGS, and zipping a folder. Small helpers write text files into fresh temporary
 * folders, build AGS groups line by line, and supply a LOCA to LocationDetails mapping and a units
 * table that several tests share. The documents tests run inside WithDocumentsProject, which swaps
 * the service locator's current-project delegate and puts it back in a finally block, so that
 * shared state does not leak into later tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Cydaria.AGS;
using Cydaria.HolebaseSI.Manager.Export;
using Cydaria.HolebaseSI.Manager.Import.Documents;
using Cydaria.HolebaseSI.Manager.Import.Formats.AGS;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.UnitConversion;
using Cydaria.HolebaseSI.Manager.Import.Validation.AGS;
using Cydaria.HolebaseSI.Manager.Import.Validation.CSV;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    public class ImportExportTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Start.Initialise runs before every test,
        /// not once per class.
        /// </summary>
        public ImportExportTests()
        {
            Start.Initialise();
        }

        /// <summary>
        /// The exact text SiteFile writes for the last GEOL data row, so a test can find that row's
        /// index and spoil it.
        /// </summary>
        private const string GRAVEL = "\"DATA\",\"BH2\",\"0.00\",\"2.00\",\"Gravel\"";

        /// <summary>
        /// Each call gets its own folder named by a fresh Guid (32 hex digits in "N" format), so
        /// tests writing the same file name never share a file; the name matters, as the CSV table
        /// is named after it.
        /// </summary>
        private static string Write(string name, IEnumerable<string> lines)
        {
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            string path = Path.Combine(directory, name);
            // Lines are joined with CRLF and the last line also gets one, so the file ends with a
            // line break.
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n");
            return path;
        }

        /// <summary>
        /// Builds one AGS group as GROUP, HEADING, UNIT and TYPE lines, then a DATA line per row,
        /// then a blank line to end the group.
        /// </summary>
        private static IEnumerable<string> Group(string name, string headings, string units, string types, params string[] rows)
        {
            // Puts the descriptor first and quotes every cell; splitting on commas keeps empty
            // cells, so the units ",m" give "UNIT","","m", one cell per heading. A cell holding a
            // comma can't be written this way.
            Func<string, string, string> line = (descriptor, cells) => string.Join(",", new[] { descriptor }.Concat(cells.Split(',')).Select(c => "\"" + c + "\""));
            return new[] { line("GROUP", name), line("HEADING", headings), line("UNIT", units), line("TYPE", types) }
                .Concat(rows.Select(row => line("DATA", row))).Concat(new[] { "" });
        }

        private static List<string> SiteFile()
        {
            // The last GEOL row is the one GRAVEL matches. The UNIT and TYPE groups declare every
            // unit and type the other groups use, such as "yyyy-mm-dd", "ID" and "2DP".
            return Group("PROJ", "PROJ_ID,PROJ_NAME", ",", "ID,X", "P1,Test site")
                .Concat(Group("TRAN", "TRAN_ISNO,TRAN_DATE,TRAN_PROD,TRAN_STAT,TRAN_AGS,TRAN_DLIM,TRAN_RCON", ",yyyy-mm-dd,,,,,", "X,DT,X,X,X,X,X", "1,2024-01-02,Site,Draft,4.0,|,+"))
                .Concat(Group("UNIT", "UNIT_UNIT,UNIT_DESC", ",", "X,X", "m,metre", "yyyy-mm-dd,date"))
                .Concat(Group("TYPE", "TYPE_TYPE,TYPE_DESC", ",", "X,X", "ID,Identifier", "X,Text", "DT,Date", "2DP,Two decimal places"))
                .Concat(Group("LOCA", "LOCA_ID,LOCA_FDEP", ",m", "ID,2DP", "BH1,10.00", "BH2,12.50"))
                .Concat(Group("GEOL", "LOCA_ID,GEOL_TOP,GEOL_BASE,GEOL_DESC", ",m,m,", "ID,2DP,2DP,X", "BH1,0.00,1.20,Clay", "BH1,1.20,3.00,Sand", "BH2,0.00,2.00,Gravel"))
                .ToList();
        }

        /// <summary>
        /// One LOCA input read into LocationDetails, keyed on LocationID: four fields are copied
        /// from a source heading and DoubleDepth is computed by an expression, so it names no
        /// single source field.
        /// </summary>
        private static Mappings LocationMappings()
        {
            var xml = new XmlDocument();
            xml.LoadXml("<mapping><input group=\"LOCA\"><output group=\"LocationDetails\"><row>"
                + "<field mode=\"Copy\" source=\"LOCA_ID\" destination=\"LocationID\" key=\"true\"/>"
                + "<field mode=\"Copy\" source=\"LOCA_STAR\" destination=\"DateStart\"/>"
                + "<field mode=\"Copy\" source=\"LOCA_DUR\" destination=\"Duration\"/>"
                + "<field mode=\"Copy\" source=\"LOCA_FDEP\" destination=\"FinalDepth\"/>"
                + "<field mode=\"Evaluate\" expression=\"LOCA_FDEP * 2\" destination=\"DoubleDepth\"/>"
                + "</row></output></input></mapping>");
            return Mappings.Read(xml);
        }

        /// <summary>
        /// Arguments come as name and unit pairs, one row each; an odd count makes the last i + 1
        /// read past the array's end.
        /// </summary>
        private static DataSet UnitsStore(params string[] fieldsAndUnits)
        {
            var data = new DataSet();
            DataTable units = data.Tables.Add("UNITS_STORE");
            units.Columns.Add("FIELD_NAME");
            units.Columns.Add("UNIT");
            for (int i = 0; i < fieldsAndUnits.Length; i += 2)
            {
                units.Rows.Add(fieldsAndUnits[i], fieldsAndUnits[i + 1]);
            }
            return data;
        }

        [Fact]
        public void AgsFileIsReadIntoItsGroupsAndABadlyFormedRowIsReported()
        {
            List<string> lines = SiteFile();
            // IndexOf counts from zero and the validator's line numbers from one, hence the + 1.
            int badLine = lines.IndexOf(GRAVEL) + 1;
            // Leaves the last cell unquoted so exactly one row is badly formed.
            lines[badLine - 1] = "\"DATA\",\"BH2\",\"0.00\",\"2.00\",Gravel";
            string path = Write("site.ags", lines);

            ValidationResult result;
            Assert.False(new AgsValidator(path, SourceFormat.AGS4).IsValid(out result));
            ValidationResultEntry error = Assert.Single(result.Entries, e => e.Type == ValidationResultEntry.EntryType.Error);
            Assert.Equal(badLine, error.Line);

            // The converter still reads the file; the spoiled Gravel row is left out, so GEOL
            // keeps only the two BH1 strata.
            DataSet data = new AgsConverter(path).Convert();
            Assert.Equal(new[] { "Clay", "Sand" }, data.Tables["GEOL"].Rows.Cast<DataRow>().Select(r => (string)r["GEOL_DESC"]));
            // LOCA_FDEP's unit comes from the LOCA group's UNIT line, ",m".
            Assert.Equal("m", data.Tables["UNITS_STORE"].Select("FIELD_NAME = 'LOCA_FDEP'")[0]["UNIT"]);
            // Only the groups and the units table are kept, not the reader's own tables.
            Assert.False(data.Tables.Contains("LINE_REFERENCE"));
        }

        [Fact]
        public void CsvFileIsReadIntoItsTableAndARowOfTheWrongWidthIsReported()
        {
            // The BH2 row has three cells under two headings; the file is named so its table is
            // "LocationDetails".
            string path = Write("LocationDetails.csv", new[] { "LocationID,FinalDepth", "BH1,10.5", "BH2,3,7", "BH3,7" });

            ValidationResult result;
            Assert.False(new CsvValidator(path).IsValid(out result));
            Assert.Equal(ValidationResultEntry.EntryType.Error, Assert.Single(result.Entries).Type);
            // The wide row is reported once and left out of the data, while the rows around it are
            // kept.
            Assert.Equal(new[] { "BH1", "BH3" }, result.Data.Tables["LocationDetails"].Rows.Cast<DataRow>().Select(r => (string)r["LocationID"]));
        }

        [Fact]
        public void SourceUnitOfAMappedFieldIsFoundInTheAgsAndTheCsvUnitTables()
        {
            var locator = new AgsSourceUnitLocator();
            // The lookup is keyed by the mapping's output group, then by destination field.
            Dictionary<string, FieldInputDetails> fields = locator.GetReverseLookupTable(LocationMappings())["LocationDetails"];
            // Only copied fields name a source whose unit can be looked up.
            Assert.False(fields.ContainsKey("DoubleDepth"));
            FieldInputDetails depth = fields["FinalDepth"];

            // The field's source is LOCA_FDEP, whose row in the units table gives "ft".
            Assert.Equal("ft", locator.LocateUnit(UnitsStore("LOCA_ID", "", "LOCA_FDEP", "ft"), depth));

            var csv = new DataSet();
            DataTable unitMappings = csv.Tables.Add("UnitMappings");
            unitMappings.Columns.Add("Group");
            unitMappings.Columns.Add("Field");
            unitMappings.Columns.Add("Units");
            // LOCA_FDEP is listed under two groups; only the LOCA row, the mapping's input group,
            // should answer, giving "ft" and not the GEOL row's "m".
            unitMappings.Rows.Add("GEOL", "LOCA_FDEP", "m");
            unitMappings.Rows.Add("LOCA", "LOCA_FDEP", "ft");
            Assert.Equal("ft", new CsvSourceUnitLocator().LocateUnit(csv, depth));
        }

        [Fact]
        public void ValuesAreConvertedToTheModelsTypesByTheUnitsTheFileGives()
        {
            // Units given per source field: a day-first date, hours and minutes, and metres.
            var converter = new AgsModelValueConverter(UnitsStore("LOCA_STAR", "dd/mm/yyyy", "LOCA_DUR", "hh:mm", "LOCA_FDEP", "m"), LocationMappings());
            var location = new EntityDefinition("LocationDetails");
            PropertyDefinition depth = PropertyDefinition.NewPropertyDecimal(location, "FinalDepth", 10, 2);
            object value;

            Assert.True(converter.TryConvertToModelType(PropertyDefinition.NewPropertyDateTime(location, "DateStart"), "05/03/2024", out value));
            // With "dd/mm/yyyy", "05/03/2024" reads as 5 March 2024, not 3 May.
            Assert.Equal(new DateTime(2024, 3, 5), value);
            Assert.True(converter.TryConvertToModelType(PropertyDefinition.NewPropertyTimeSpan(location, "Duration"), "01:30", out value));
            // "01:30" in "hh:mm" is 90 minutes, 5400 seconds, so 5,400,000 milliseconds, returned
            // as a long.
            Assert.Equal(5400000L, value);
            Assert.True(converter.TryConvertToModelType(depth, "12.50", out value));
            Assert.Equal(12.50m, value);
            // A placeholder for "no value" is accepted as null; other text is refused.
            Assert.True(converter.TryConvertToModelType(depth, "NA", out value));
            Assert.Null(value);
            Assert.False(converter.TryConvertToModelType(depth, "deep", out value));
        }

        // Sets up a project with locations and the documents' pick lists, then runs the test with
        // project P1 open (DocumentsImportManager.TryGetEntries, against the database)
        private static void WithDocumentsProject(Action test)
        {
            // A project entity keyed by "Project ID" as its display name and a location keyed by
            // LocationID and linked to its project, with no rows stored.
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            var location = new EntityDefinition("LocationDetails", "Location");
            sql.Add(project, location);
            sql.Add(Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText, "Project ID")),
                Link(location, "uui_Project", project, isCollection: false),
                Key(PropertyDefinition.NewPropertyString(location, "LocationID", 50, DisplayType.ShortText)));
            // the documents' category and status pick lists
            var documents = new PickListGroupDefinition("Documents");
            sql.Add(documents);
            sql.Add(new PickListDefinition("DocumentMetaData", "Category", documents), new PickListDefinition("DocumentMetaData", "Status", documents));
            ReadModel();
            // Kept so the finally block can put the original delegate back even if the test
            // throws.
            Func<DynamicModel> current = ServiceLocator.Manager.Project.GetCurrentProject;
            // The open project is P1 with a random configuration pack id; no P1 row exists in the
            // database.
            ServiceLocator.Manager.Project.GetCurrentProject = () => new DynamicModel("Project", Guid.NewGuid()) { ["ProjectID"] = "P1", ["uui_ConfigPack"] = Guid.NewGuid() };
            try
            {
                test();
            }
            finally
            {
                ServiceLocator.Manager.Project.GetCurrentProject = current;
            }
        }

        // A documents file none of whose rows is found among the stored records is not valid: each
        // row is reported missing
        [Fact]
        public void ADocumentsFileWhoseRowsMatchNothingStoredIsNotValid()
        {
            WithDocumentsProject(() =>
            {
                // One BH1 row; nothing is stored for BH1, so it can't match.
                string path = Write("LocationDetails.csv", new[] { "LocationID,Name,Category,Status,Path", "BH1,Log,Report,Final,log.pdf" });
                bool valid = new DocumentsImportManager().TryGetEntries(path, out _, out var entries, out var missing);

                Assert.False(valid);
                Assert.Empty(entries);
                // The one missing record carries one key field, the BH1 read from the file.
                Assert.Equal("BH1", Assert.Single(Assert.Single(missing).KeyFields).Value);
            });
        }

        // Location ids given for a file with no LocationID column, such as the project's own
        // documents, filter nothing: its rows are still checked
        [Fact]
        public void ADocumentsFileWithNoLocationColumnIsCheckedWhenLocationIdsAreGiven()
        {
            WithDocumentsProject(() =>
            {
                // The file is named after the project entity and its heading matches the key's
                // display name "Project ID".
                string path = Write("Project.csv", new[] { "Project ID,Name,Category,Status,Path", "P1,Brief,Report,Final,brief.pdf" });
                // BH1 is passed as a location id although the file has no LocationID column.
                new DocumentsImportManager().TryGetEntries(path, out var errors, out _, out var missing, locationIDs: new[] { "BH1" });

                Assert.Single(missing);
                Assert.DoesNotContain(errors, e => e.Message.StartsWith("Unknown error"));
            });
        }

        [Fact]
        public void AgsExportWritesTheTransmissionDetailsIntoTheTranGroup()
        {
            var reader = new AGSAnalyser();
            reader.CreateSubmission("site", true);
            // The SiteFile text goes through the analyser's submission steps (create, load, store)
            // to get the dataset the export takes.
            reader.LoadFiles(new[] { Write("site.ags", SiteFile()) }, "site");
            reader.StoreFiles("site");
            DataSet source = reader.GetSubmissionDataset("site");
            // With TRAN emptied, the row read back can only be the one the export writes from the
            // options.
            source.Tables["TRAN"].Rows.Clear();
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ags");

            new ExportManager().WriteAgs4(source, output, new HolebaseSI.Model.Export.TransmissionOptions
            {
                IssueSequenceNumber = 3,
                Producer = "Tests",
                Status = "Final",
                Description = "First line" + Environment.NewLine + "second line"
            });

            DataSet written = new AgsConverter(output).Convert();
            DataRow tran = Assert.Single(written.Tables["TRAN"].Rows.Cast<DataRow>());
            Assert.Equal("3", tran["TRAN_ISNO"]);
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), tran["TRAN_DATE"]);
            Assert.Equal("Tests", tran["TRAN_PROD"]);
            // The description's line break is written as a single space.
            Assert.Equal("First line second line", tran["TRAN_DESC"]);
            Assert.Equal("4.0", tran["TRAN_AGS"]);
            Assert.Equal("|", tran["TRAN_DLIM"]);
            // LOCA depths keep their text as read, "10.00" and "12.50".
            Assert.Equal(new[] { "10.00", "12.50" }, written.Tables["LOCA"].Rows.Cast<DataRow>().Select(r => (string)r["LOCA_FDEP"]));
        }

        // Data read beforehand and handed to the export (ExportManager.Export) is written to one AGS
        // file, typed by its columns' properties
        [Fact]
        public async Task PrereadDataIsExportedWithItsTypes()
        {
            var sql = new InMemorySqlManager();
            RecordingPersistance persistance = StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            var location = new EntityDefinition("LocationDetails", "Location");
            // Three decimal places and format "F3" give the column its AGS type below.
            PropertyDefinition depth = PropertyDefinition.NewPropertyDecimal(location, "FinalDepth", 10, 3);
            depth.DisplayFormat = "F3";
            sql.Add(project, location);
            sql.Add(Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
                Link(location, "uui_Project", project, isCollection: false),
                Key(PropertyDefinition.NewPropertyString(location, "LocationID", 50, DisplayType.ShortText)), depth);
            ReadModel();
            var xml = new XmlDocument();
            // The mapping runs the other way here, from LocationDetails into LOCA.
            xml.LoadXml("<mapping><input group=\"LocationDetails\"><output group=\"LOCA\"><row>"
                + "<field mode=\"Copy\" source=\"LocationID\" destination=\"LOCA_ID\" key=\"true\"/>"
                + "<field mode=\"Copy\" source=\"FinalDepth\" destination=\"LOCA_FDEP\"/>"
                + "</row></output></input></mapping>");
            var mapping = new XMLMappingDefinition { Populated = true };
            // The XML is turned into a mapping definition and saved so that Export can find it by
            // its id.
            ServiceLocator.CPM.XMLMapping.XMLToCPM(mapping, xml);
            persistance.Save(mapping);
            var preread = new DataSet();
            DataTable locations = preread.Tables.Add("LocationDetails");
            locations.Columns.Add("LocationID");
            locations.Columns.Add("FinalDepth");
            // Values are strings, as if read beforehand; the type must come from FinalDepth's
            // property, not the column.
            locations.Rows.Add("BH1", "10.500");
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ags");

            await new ExportManager().Export(Guid.NewGuid(), SourceFormat.AGS4, mapping.Id, output, null, prereadSource: preread);

            string[] lines = File.ReadAllLines(output);
            // The lines after GROUP are HEADING, UNIT, TYPE and the first DATA, at offsets 1 to 4.
            int loca = Array.IndexOf(lines, "\"GROUP\",\"LOCA\"");
            // The index counts the descriptor cell as 0, and so does every other line split the
            // same way.
            int column = Array.IndexOf(lines[loca + 1].Split(','), "\"LOCA_FDEP\"");
            // Three decimal places gives the type "3DP", and the first row keeps "10.500".
            Assert.Equal("\"3DP\"", lines[loca + 3].Split(',')[column]);
            Assert.Equal("\"10.500\"", lines[loca + 4].Split(',')[column]);
        }

        [Fact]
        public void ZippedFolderKeepsItsSubfolderPaths()
        {
            string input = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Two subfolders holding files of the same name, which only their paths keep apart.
            Directory.CreateDirectory(Path.Combine(input, "BH1"));
            Directory.CreateDirectory(Path.Combine(input, "BH2"));
            File.WriteAllText(Path.Combine(input, "BH1", "data.csv"), "clay");
            File.WriteAllText(Path.Combine(input, "BH2", "data.csv"), "sand");
            // The zip and output folder sit beside the input folder, not inside the folder being
            // zipped.
            string zip = input + ".zip", output = input + "-out";

            new Common.ZipUtil().ZipFiles(input, zip, null);
            Common.ZipUtil.UnZipFiles(zip, output, null, false);

            // Each file comes back in its own subfolder with its own text.
            Assert.Equal("clay", File.ReadAllText(Path.Combine(output, "BH1", "data.csv")));
            Assert.Equal("sand", File.ReadAllText(Path.Combine(output, "BH2", "data.csv")));
        }
    }
}
