using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.Import;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Dynamic;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// What an import does beyond making rows: matching the file's rows to those stored, the pick
    /// lists' criteria its new pick-list entries go through, and the map update it ends with, on the
    /// in-memory database.
    /// </summary>
    public class ImportMapAndPickListsTests
    {
        public ImportMapAndPickListsTests()
        {
            Start.Initialise();
        }

        // A second import of a file matches each of its strata to the one stored in its hole at its
        // depth, by the shipped pack's keys (ImportManager.PopulateTemporaryTable's update)
        [Fact]
        public void AStratumIsMatchedToTheStoredOneByItsHoleAndDepth()
        {
            StartOnDefaultPack();

            string update = ServiceLocator.Manager.Import.PerformTemporaryTableUpdate(Guid.NewGuid(), "StratumDetails", ImportManager.GetHierarchicalKeyFields("StratumDetails").ToList(), "strata");

            Assert.Contains("Round([strata].[DepthTop], 2) = Round([COR_StratumDetails].[DepthTop], 2)", update);
            Assert.Contains("isnull([strata].[LocationID], '') = isnull([COR_LocationDetails].[LocationID], '')", update);
        }

        // A mapping's getdeterminandreverse gives total sulphate (SO4) for TDS tested as SOLID_TOT,
        // and dissolved solids (DISS) for TDS tested otherwise
        [Fact]
        public void TotalSulphateIsFoundInReverseByItsTestType()
        {
            var functions = new AgsFunctionProcessor(null);

            Assert.Equal("SO4", functions.GetDeterminandReverse(new object[] { "TDS", "SOLID_TOT" }));
            Assert.Equal("DISS", functions.GetDeterminandReverse(new object[] { "TDS", "WATER" }));
        }

        // The import asks whether a property has a pick list before it adds an entry (ExistsFor); a
        // group is kept from deletion while a project's definition uses it: both join by name
        [Fact]
        public void ThePickListsCriteriaJoinDefinitionsAndGroupsWithTheMapping()
        {
            var persistance = StartRecording(new InMemorySqlManager(), audit: false);
            var group = new PickListGroupDefinition("Geology");
            persistance.Held.Add(new PickListDefinition("StratumDetails", "GeologyCode", group));

            Assert.True(ServiceLocator.CPM.PickList.ExistsFor(new PropertyDefinition(new EntityDefinition("StratumDetails"), "uui_GeologyCode")));
            Assert.Empty(ServiceLocator.CPM.PickList.GetPickListsForGroupAndProjectCustomProperties(group));
        }

        // The legend, the map's images and the pick lists' check match a pick-list property's values in
        // use to its pick lists by their ids: the values read are those stored, with no pick-list join
        [Fact]
        public void APickListPropertysDistinctValuesAreItsStoredIds()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var stratum = new EntityDefinition("StratumDetails", "Stratum");
            sql.Add(new EntityDefinition("Project", "Project"), stratum);
            var geology = new PropertyDefinition(stratum, "uui_GeologyCode") { Type = DataType.PickList, DisplayType = DisplayType.PickList };
            sql.Add(geology);
            ReadModel();

            ServiceLocator.Manager.Model.GetDistinctValuesForProperty(geology);

            string query = sql.Statements.Last();
            Assert.StartsWith("SELECT DISTINCT [dbo].[COR_StratumDetails].[GeologyCode] AS ", query);
            Assert.DoesNotContain("CPM_PickList", query);
        }

        // Manage PickLists gives a customised project's strata a pick list kept in the project's own
        // table (EXT_<entity>_<project>); Reset maps it joined to the entity's table
        [Fact]
        public void AProjectsOwnPickListIsMappedInItsTableJoinedToTheEntitys()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var stratum = new EntityDefinition("StratumDetails", "Stratum");
            sql.Add(new EntityDefinition("Project", "Project"), stratum);
            var projectId = Guid.NewGuid();
            sql.Add(PropertyDefinition.NewPropertyDecimal(stratum, "DepthTop", 10, 2),
                new PropertyDefinition(stratum, "uui_GEOL_GEO2") { Type = DataType.PickList, DisplayType = DisplayType.PickList, IsCustom = true, uui_Project = projectId });

            ReadModel();

            string table = "EXT_StratumDetails_" + projectId.ToString().Replace("-", "_");
            Assert.Contains(ServiceLocator.Persistance.GetMappedPropertiesForType("StratumDetails"), c => c.PropertyName == "uui_GEOL_GEO2" && c.TableName == table);
        }

        // The import's last step (ImportManager.PerformMapUpdates) on a project without its own
        // longitude and latitude: its bounds and centroid from its holes, then its longitude and latitude
        [Fact]
        public void TheImportsMapUpdateSendsTheProjectsScripts()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            sql.Add(project);
            sql.Add(PropertyDefinition.NewPropertyDecimal(project, "Latitude", 19, 10), PropertyDefinition.NewPropertyDecimal(project, "Longitude", 19, 10));
            ReadModel();
            var row = new DynamicModel("Project", Guid.NewGuid());
            sql.Add(row);

            Assert.True(ServiceLocator.Manager.Map.UpdateProjectCentroid(row.Id));

            Assert.Equal(new[] { Script("TryUpdateProjectBoundsAndCentroid"), Script("UpdateProjectLongLatFromLongLatCentroid") }, sql.Statements.Skip(sql.Statements.Count - 2));
            // what they keep is in the new database's project table
            string table = Regex.Match(ServiceLocator.GetFromDataProject("Schema.sql"), @"CREATE TABLE \[COR_Project\] \([^\r\n]*").Value;
            Assert.All(sql.Statements.Skip(sql.Statements.Count - 2).SelectMany(s => Regex.Matches(s, @"(\[\w+\]) = (?!@)").Cast<Match>()), m => Assert.Contains(m.Groups[1].Value + " ", table));
        }

        private static string Script(string name)
        {
            using (var reader = new StreamReader(typeof(MapManager).Assembly.GetManifestResourceStream("Cydaria.HolebaseSI.Manager.Map.Scripts." + name + ".sql")))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
