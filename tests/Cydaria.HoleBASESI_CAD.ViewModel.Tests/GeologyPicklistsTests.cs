using System;
using System.Linq;
using System.Xml;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Tests;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HoleBASESI_CAD.ViewModel.Import;
using Cydaria.HoleBASESI_CAD.ViewModel.Import.GeologyPicklists;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;
using SourceFormat = Cydaria.HolebaseSI.Model.Import.SourceFormat;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tests
{
	/// <summary>
	/// The import's "Manage PickLists", on a model of locations and their strata read from the
	/// in-memory database by the configuration pack's own loading, with the import's project open.
	/// </summary>
	public class GeologyPicklistsTests : IDisposable
	{
		private readonly Func<DynamicModel> _currentProject = ServiceLocator.Manager.Project.GetCurrentProject;

		// The session may be first made here: its service cache starts a background check that never
		// ends, which xunit would wait for if it were started in the test itself.
		public GeologyPicklistsTests()
		{
			LoadModel();
		}

		public void Dispose()
		{
			ServiceLocator.Manager.Project.GetCurrentProject = _currentProject;
		}

		// The GEOL column the model lacks, once included, becomes a pick list of the strata that
		// the import's AGS 4 mapping fills from that column; the files are then to be validated again.
		[Fact]
		public void IncludedGeologyColumnBecomesAMappedPickListOfTheStrata()
		{
			// The import's project, already customised and awaiting its database's rebuild.
			var project = new DynamicModel("Project", Guid.NewGuid());
			project["RequiresDbRebuild"] = true;
			project["IsCustomised"] = true;
			ServiceLocator.Manager.Project.GetCurrentProject = () => project;
			new Answers().Register();
			var mapping = new XMLMappingDefinition { Type = XMLMappingType.ImportAGS4 };
			var groups = new XmlDocument();
			groups.LoadXml("<inputs><input group=\"GEOL\"><output group=\"StratumDetails\"><row /></output></input></inputs>");
			ServiceLocator.CPM.XMLMapping.XMLToCPM(mapping, groups);
			var manager = new ManageGeologyPicklistsViewModel(new ImportOptions { Format = SourceFormat.AGS4, XMLMapping = mapping }, new[] { new MissingColumn("GEOL", "GEOL_GEO3") });
			manager.Headers.Single().Include = true;

			manager.SaveCommand.Execute(null);

			Assert.True(manager.ModelUpdated);
			var property = ServiceLocator.CPM.Model.GetProperty("StratumDetails", "GEOL_GEO3");
			Assert.Equal(DataType.PickList, property.Type);
			Assert.Equal("GEOL_GEO3", ServiceLocator.CPM.XMLMapping.GetSourceField(mapping, property));
		}

		private static void LoadModel()
		{
			var sql = new InMemorySqlManager();
			// The session's audit, which applies the triggers of a new table, is made once it has connected.
			StartRecording(sql, audit: true);

			var project = new EntityDefinition("Project", "Project");
			var location = new EntityDefinition(ModelNames.Location.EntityName, "Location");
			var stratum = new EntityDefinition("StratumDetails", "Stratum");
			sql.Add(project, location, stratum);
			sql.Add(
				Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
				Link(project, ModelNames.Location.EntityName, location, isCollection: true),
				Link(location, "uui_Project", project, isCollection: false),
				Key(PropertyDefinition.NewPropertyString(location, ModelNames.Location.LOCATION_ID, 50, DisplayType.ShortText)),
				Link(location, "StratumDetails", stratum, isCollection: true),
				Link(stratum, "uui_LocationDetails", location, isCollection: false),
				PropertyDefinition.NewPropertyDecimal(stratum, "DepthTop", 10, 2));
			ReadModel();
		}
	}
}
