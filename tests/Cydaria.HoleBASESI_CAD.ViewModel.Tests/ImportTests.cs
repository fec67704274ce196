using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.Documents;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Tests;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HolebaseSI.Model.License;
using Cydaria.HoleBASESI_CAD.ViewModel.Import.GeologyPicklists;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;
using ImportOptions = Cydaria.HolebaseSI.Model.Import.ImportOptions;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tests
{
	/// <summary>
	/// CYTEZA_Import of an AGS 4 file through the shipped pack's mapping "Default", on the in-memory
	/// database holding what a new database's set-up gives it: MapCPM.sql's coordinate systems,
	/// InitModel's projects and users, the pack's entities and pick lists, and a project on the
	/// pack, open, on British National Grid.
	/// </summary>
	public class ImportTests : IDisposable
	{
		private readonly Func<DynamicModel> _currentProject = ServiceLocator.Manager.Project.GetCurrentProject;
		private RecordingPersistance _persistance;
		private XMLMappingDefinition _mapping;
		private DynamicModel _project;

		public void Dispose()
		{
			ServiceLocator.Manager.Project.GetCurrentProject = _currentProject;
		}

		// The wizard's preparation (ImportProcessingStepViewModel runs ImportManager.Import with its
		// options) in a project that makes the pick-list entries it lacks, as the new project and
		// the test project do: through validation, the holes are made in the project with their
		// latitude and longitude worked out from British National Grid and their LocationType
		// entries, the strata in their holes with their GeologyCode entries.
		[Fact]
		public void HolesAndStrataAreMadeInTheProjectWithTheFilesPickListValues()
		{
			Start(createPickListEntries: true);
			var options = new ImportOptions { SkipValidation = true, ImportMode = ImportMode.InsertNewMergeExisting, ConfigureMap = true };

			var result = ServiceLocator.Manager.Import.Import(_project.Id, SourceFormat.AGS4, _mapping, WriteFile(), options);

			Assert.Empty(result.ValidationErrors);
			var holes = result.ModelTable["LocationDetails"].Values.SelectMany(m => m).ToList();
			var strata = result.ModelTable["StratumDetails"].Values.SelectMany(m => m).ToList();
			Assert.Equal(new[] { "BH01", "BH02", "TP01" }, holes.Select(h => h["LocationID"]));
			Assert.All(holes, h => Assert.Equal(_project.Id, h["uui_Project"]));
			Assert.Equal(new[] { 51.50m, -0.13m }, new[] { "LatitudeNumeric", "LongitudeNumeric" }.Select(p => Math.Round((decimal)holes[0][p], 2)));
			var holeIds = holes.ToDictionary(h => (string)h["LocationID"], h => h.Id);
			Assert.Equal(new[] { "BH01", "BH01", "BH01", "BH02", "BH02" }.Select(h => (object)holeIds[h]), strata.Select(s => s["uui_LocationDetails"]));
			var entries = _persistance.Written.OfType<PickList>().ToDictionary(e => e.Id, e => e.Value);
			Assert.Equal(new[] { "CP", "WS", "TP" }, holes.Select(h => entries[(Guid)h["uui_LocationType"]]));
			Assert.Equal(new[] { "MG", "CLAY", "SAND", "CLAY", "SAND" }, strata.Select(s => entries[(Guid)s["uui_GeologyCode"]]));
		}

		// Manage PickLists makes two geology columns pick lists of the strata; the import then adds
		// the file's geology codes to the pack's GeologyCode list, passing over the new columns, which
		// have no list yet.
		[Fact]
		public void GeologyCodesAreAddedWithTwoMoreGeologyColumnsManaged()
		{
			Start(createPickListEntries: true);
			_project["RequiresDbRebuild"] = true;
			_project["IsCustomised"] = true;
			new Answers().Register();
			var manager = new ManageGeologyPicklistsViewModel(new Import.ImportOptions { Format = SourceFormat.AGS4, XMLMapping = _mapping },
				new[] { new MissingColumn("GEOL", "GEOL_GEO2"), new MissingColumn("GEOL", "GEOL_GEO3") });
			manager.Headers.ForEach(h => h.Include = true);
			manager.SaveCommand.Execute(null);
			Assert.Equal(3, ServiceLocator.CPM.Model.GetPropertiesForEntity(ServiceLocator.CPM.Model.GetEntity("StratumDetails")).Count(p => p.Type == DataType.PickList));

			var result = ServiceLocator.Manager.Import.Import(_project.Id, SourceFormat.AGS4, _mapping, WriteFile(), new ImportOptions { SkipValidation = true, ImportMode = ImportMode.InsertNewMergeExisting, ConfigureMap = true });

			var entries = _persistance.Written.OfType<PickList>().Where(e => e.uui_pickListGroupDefinition == _persistance.Held.OfType<PickListDefinition>().Single(d => d.PropertyName == "GeologyCode").uui_pickListGroupDefinition).ToDictionary(e => e.Id, e => e.Value);
			Assert.Equal(new[] { "MG", "CLAY", "SAND", "CLAY", "SAND" }, result.ModelTable["StratumDetails"].Values.SelectMany(m => m).Select(s => entries[(Guid)s["uui_GeologyCode"]]));
		}

		private void Start(bool createPickListEntries)
		{
			ServiceLocator.ProductCode = ProductCode.CIVIL3D_EXTENSION;
			var pack = new ConfigPack { Name = "default" };
			var sql = new InMemorySqlManager();
			_persistance = StartRecording(sql, audit: true);
			string systems = new StreamReader(ServiceLocator.GetResourceStream("MapCPM.sql")).ReadToEnd();
			sql.Add(Regex.Matches(systems, @"\('([-\w]+)', N'([^']*)', (\d), N'([^']*)', N'([^']*)'\)").Cast<Match>().Select(m => new MapCoordinateSystem(Guid.Parse(m.Groups[1].Value))
				{ Crs = m.Groups[2].Value, IsActive = m.Groups[3].Value == "1", Name = m.Groups[4].Value, Proj = m.Groups[5].Value }).ToArray());
			sql.Add(pack);
			// The rules that CreateConfigPack switches on in every pack.
			sql.Add(new ValidationDefinition { Name = "Duplicate Sample IDs", ClassName = "DistinctSampleIDsRule", IsActive = true },
				new ValidationDefinition { Name = "Duplicate Sample Container Barcodes", ClassName = "DistinctCTANContainerIDsRule", IsActive = true });
			var project = new EntityDefinition("Project", "Project");
			var user = new EntityDefinition("AuthUser", "User");
			sql.Add(project, user);
			string users = new StreamReader(ServiceLocator.GetResourceStream("InitModel.sql")).ReadToEnd();
			sql.Add(Regex.Matches(users, @"N'AuthUser', N'(\w+)', N'string'").Cast<Match>().Select(m => PropertyDefinition.NewPropertyString(user, m.Groups[1].Value, 255, DisplayType.ShortText))
				.Concat(new[] { Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)) }).ToArray());
			ReadModel(pack.Id);

			// As the set-up imports the program's own pack; its pick lists as the import leaves them.
			var items = ImportDefaultPack().Items.Select(i => i.Item).ToList();
			sql.Add(items.OfType<PickListGroupDefinition>().ToArray());
			sql.Add(items.OfType<PickListDefinition>().ToArray());
			_persistance.Held.AddRange(items.OfType<PickListDefinition>());
			ServiceLocator.Persistance.LoadDynamicMapping();
			_mapping = new XMLMappingDefinition { Name = "Default", Type = XMLMappingType.ImportAGS4 };
			ServiceLocator.CPM.XMLMapping.XMLToCPM(_mapping, DefaultPackMapping());

			_project = new DynamicModel("Project", Guid.NewGuid());
			_project["ProjectID"] = "P1";
			_project["uui_ConfigPack"] = pack.Id;
			_project["uui_MapCoordinateSystem"] = Guid.Parse("9D0E3B23-6E2B-4F09-99B3-40319186D582");
			_project["AutomaticallyImportAbbreviations"] = false;
			_project["AutomaticallyCreateUndefinedPicklistEntries"] = createPickListEntries;
			sql.Add(_project);
			ServiceLocator.Manager.Project.GetCurrentProject = () => _project;
			// The documents' own database is not connected: the import reads only the extensions.
			ServiceLocator.Manager.Document = new DocumentsManager();
		}

		private static string WriteFile()
		{
			Func<string, string, string> line = (descriptor, cells) => string.Join(",", new[] { descriptor }.Concat(cells.Split(',')).Select(c => "\"" + c + "\""));
			Func<string, string, string, string, string[], string> group = (name, headings, units, types, rows) => string.Join("\r\n",
				new[] { line("GROUP", name), line("HEADING", headings), line("UNIT", units), line("TYPE", types) }.Concat(rows.Select(r => line("DATA", r))).Concat(new[] { "" }));
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ags");
			File.WriteAllText(path, string.Join("\r\n",
				group("PROJ", "PROJ_ID,PROJ_NAME", ",", "ID,X", new[] { "P1,Site" }),
				group("TRAN", "TRAN_ISNO,TRAN_DATE,TRAN_PROD,TRAN_STAT,TRAN_AGS,TRAN_RCON", ",yyyy-mm-dd,,,,", "X,DT,X,X,X,X", new[] { "1,2024-01-02,Site,Draft,4.0,+" }),
				group("UNIT", "UNIT_UNIT,UNIT_DESC", ",", "X,X", new[] { "m,metre", "yyyy-mm-dd,date" }),
				group("TYPE", "TYPE_TYPE,TYPE_DESC", ",", "X,X", new[] { "ID,Identifier", "X,Text", "DT,Date", "PA,Text listed in ABBR", "2DP,Two decimal places" }),
				group("ABBR", "ABBR_HDNG,ABBR_CODE,ABBR_DESC", ",,", "X,X,X", new[] { "LOCA_TYPE,CP,Cable percussion", "LOCA_TYPE,TP,Trial pit", "LOCA_TYPE,WS,Window sample" }),
				group("LOCA", "LOCA_ID,LOCA_TYPE,LOCA_NATE,LOCA_NATN,LOCA_GL,LOCA_FDEP", ",,m,m,m,m", "ID,PA,2DP,2DP,2DP,2DP",
					new[] { "BH01,CP,530000.00,180000.00,12.00,10.00", "BH02,WS,530050.00,180020.00,11.50,5.00", "TP01,TP,530100.00,180040.00,11.00,3.00" }),
				group("GEOL", "LOCA_ID,GEOL_TOP,GEOL_BASE,GEOL_DESC,GEOL_GEOL,GEOL_GEO2,GEOL_GEO3", ",m,m,,,,", "ID,2DP,2DP,X,PA,PA,PA",
					new[] { "BH01,0.00,1.20,Made ground,MG,,", "BH01,1.20,6.00,Clay,CLAY,,", "BH01,6.00,10.00,Sand,SAND,,", "BH02,0.00,2.00,Clay,CLAY,,", "BH02,2.00,5.00,Sand,SAND,," })));
			return path;
		}
	}
}
