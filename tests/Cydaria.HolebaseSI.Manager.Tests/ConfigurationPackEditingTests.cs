using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.LogReportProfiles;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.LogReportProfiles;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using Cydaria.HolebaseSI.Model.Dynamic;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// The configuration pack's model, grids, trigger sets and pack import on the in-memory
    /// database, where a plain pack or edit used to crash or pass in silence.
    /// </summary>
    public class ConfigurationPackEditingTests
    {
        public ConfigurationPackEditingTests()
        {
            Start.Initialise();
        }

        // A group may refer to itself beside another group (ModelCPM.LoadMapping)
        [Fact]
        public void AGroupReferringToItselfAndToAnotherGroupLoads()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var laboratory = new EntityDefinition("Laboratory", "Laboratory");
            var sample = new EntityDefinition("Sample", "Sample");
            sql.Add(new EntityDefinition("Project", "Project"), laboratory, sample);
            sql.Add(Reference(sample, laboratory), Reference(sample, sample));

            ServiceLocator.CPM.Model.LoadMapping(null);

            Assert.Equal(new[] { "Laboratory", "Sample" }, ServiceLocator.CPM.Model.GetReferencePropertiesForEntity(sample).Select(p => p.NHibernateType));
        }

        // A new view grid, as a report view's import saves it, is checked before its view's group
        // is in the model (GridCPM.Validate)
        [Fact]
        public void ANewViewGridIsCheckedBeforeItsGroupExists()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            sql.Add(new EntityDefinition("Project", "Project"));
            ReadModel();

            var errors = ServiceLocator.CPM.Grid.ValidateForSave(new ViewGridDefinition { Name = "Holes", ViewName = "HoleView", EntityName = "HoleView" });

            // the in-memory database holds no views
            Assert.Contains(errors, e => e.Property == "ViewName");
        }

        // A record is saved under an active level that has no theme yet (TriggerSetCPM.RunTriggerSet)
        [Fact]
        public void ALevelWithoutAThemeGivesCodeNought()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var set = new TriggerSetDefinition("Contamination") { EntityName = "Sample", TriggerValuePropertyName = "Lead", PrimaryPropertyName = "NotSet", TriggerUnitPropertyName = "NotSet" };
            sql.Add(set);
            sql.Add(new TriggerLevelDefinition(set) { From = 0m, To = 10m, IsActive = true });
            ServiceLocator.CPM.TriggerSet.Initialise();
            var record = new DynamicModel("Sample", Guid.NewGuid());
            record["Lead"] = 5m;

            ServiceLocator.CPM.TriggerSet.RunTriggerSet(ServiceLocator.CPM.TriggerSet.GetTriggerSets().Single(), record);

            Assert.Equal(0m, record["Contamination"]);
        }

        // A pack's field on a group the model lacks, and its reference to such a group, are reported
        // (CPMModelImportFunctions.ImportProperties)
        [Fact]
        public void APacksFieldsOnMissingGroupsAreReported()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            sql.Add(project);
            ReadModel();
            var type = new CPMEntityImportType(typeof(PropertyDefinition), "Field", true);
            var package = new CPMImportPackage(new MemoryStream(), new string[0]);
            package.Items.Add(new CPMImportPackageItem(PropertyDefinition.NewPropertyDecimal(new EntityDefinition("Borehole", "Borehole"), "Depth", 10, 2), type));
            package.Items.Add(new CPMImportPackageItem(Reference(project, new EntityDefinition("Client", "Client")), type));

            Assert.Equal(2, CPMModelImportFunctions.ImportProperties(package).Count);
        }

        // A pack's report template whose document is not in the pack is reported, and its profile
        // and templates are left as they were (CPMReportProfileImportFunctions.ImportProfiles)
        [Fact]
        public void AReportTemplateWhoseDocumentIsNotInThePackIsReported()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            sql.Add(new EntityDefinition("Project", "Project"));
            ReadModel();
            var profile = new LogReportProfile { Name = "Logs" };
            var package = new CPMImportPackage(new MemoryStream(), new string[0]);
            package.Items.Add(new CPMImportPackageItem(profile, new CPMEntityImportType(typeof(LogReportProfile), "Report Profile", true)));
            package.Items.Add(new CPMImportPackageItem(new LogReportTemplate { uui_LogReportProfile = profile.Id, uui_Document = Guid.NewGuid() }, new CPMEntityImportType(typeof(LogReportTemplate), "Report Template", true)));

            Assert.Single(CPMReportProfileImportFunctions.ImportProfiles(package));
            Assert.DoesNotContain(sql.Statements, s => s.StartsWith("INSERT", StringComparison.OrdinalIgnoreCase));
        }

        // A group's node moved to another folder is listed under that folder only
        // (TreeCPM.SetTreeNodeForEntity)
        [Fact]
        public void AGroupsNodeMovedToAnotherFolderIsListedThereOnly()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var sample = new EntityDefinition("Sample", "Sample");
            sql.Add(new EntityDefinition("Project", "Project"), sample);
            ReadModel();
            var field = new TreeNodeDefinition { Title = "Field", NodeType = TreeNodeDefinition.NodeTypes.folder };
            var laboratory = new TreeNodeDefinition { Title = "Laboratory", NodeType = TreeNodeDefinition.NodeTypes.folder };
            sql.Add(field, laboratory, new TreeNodeDefinition { Title = "Sample", NodeType = TreeNodeDefinition.NodeTypes.grid, EntityName = "Sample", ParentId = field.Id });
            var tree = ServiceLocator.CPM.Tree;
            tree.Init();

            tree.SetTreeNodeForEntity(laboratory, sample);

            Assert.Empty(tree.GetChildNodes(field));
            Assert.Equal(new[] { "Sample" }, tree.GetChildNodes(laboratory).Select(n => n.EntityName));
        }

        // The saved searches and reports folders, both at the top of the tree, are found by name
        // (TreeCPM.GetReportFolderNode)
        [Fact]
        public void TheTopSavedSearchesAndReportsFoldersAreFoundByName()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            sql.Add(new EntityDefinition("Project", "Project"));
            ReadModel();
            var reports = new TreeNodeDefinition { Title = "Reports", NodeType = TreeNodeDefinition.NodeTypes.folder };
            var searches = new TreeNodeDefinition { Title = "Saved Searches", NodeType = TreeNodeDefinition.NodeTypes.folder };
            sql.Add(reports, searches);
            var tree = ServiceLocator.CPM.Tree;
            tree.Init();

            Assert.Equal(new Guid?[] { reports.Id, searches.Id }, new[] { "Reports", "Saved Searches" }.Select(n => tree.GetReportFolderNode(n)?.Id));
        }

        // A report profile's delete that fails at the database is reported, not passed as done
        // (LogReportProfilesCPM.DeleteReportProfile)
        [Fact]
        public void AReportProfileDeleteThatFailsIsReported()
        {
            StartPersistance();

            // no database is connected
            Assert.Throws<LogReportProfileException>(() => ServiceLocator.CPM.LogReportProfiles.DeleteReportProfile(new LogReportProfile()));
        }

        // A quick list group's save that fails at the database is reported, not passed as done
        // (QuickListCPM.AddQuickListGroup)
        [Fact]
        public void AQuickListGroupSaveThatFailsIsReported()
        {
            StartPersistance();

            // no database is connected
            Assert.ThrowsAny<Exception>(() => ServiceLocator.CPM.QuickList.AddQuickListGroup(new QuickListGroupDefinition { Name = "Soils" }, new List<QuickListGroupLinkDefinition>()));
        }

        private static PropertyDefinition Reference(EntityDefinition from, EntityDefinition to)
        {
            return new PropertyDefinition(from, "uui_" + to.EntityName) { NHibernateType = to.EntityName, IsReference = true, IsNullable = true, DisplayType = DisplayType.None };
        }
    }
}
