using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HolebaseSI.Model.Dynamic;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// The subclasses' tables as the schema update makes them on a new database, and the given SQL
    /// sent to them: each table holds the columns read in it.
    /// </summary>
    public class SubclassTablesTests : IDisposable
    {
        private static readonly string[] AUDITED = { "sysAction", "sysActionDesc", "sysDate", "sysUser", "Snapshot" };
        private readonly Func<DynamicModel> _currentProject = ServiceLocator.Manager.Project.GetCurrentProject;
        private readonly Guid? _configPackId = ServiceLocator.ConfigPackId;

        public SubclassTablesTests()
        {
            Start.Initialise();
        }

        public void Dispose()
        {
            ServiceLocator.Manager.Project.GetCurrentProject = _currentProject;
            ServiceLocator.ConfigPackId = _configPackId;
        }

        // The audit triggers (AuditManager.ApplyTriggers) read the sys columns and Snapshot in every
        // table but SYS_DocumentMetaData and CPM_UnitDefinition; PressureMeterUpgrade reads the XML
        // mappings' parents and groups
        [Fact]
        public void EachSubclassTableHoldsTheColumnsTheTriggersAndTheGivenSqlRead()
        {
            var tables = Tables(StartPersistance());

            var read = new Dictionary<string, string[]>
            {
                { "CPM_XMLMappingInputDefinition", new[] { "XMLMappingDefinition", "Group" } },
                { "CPM_XMLMappingOutputDefinition", new[] { "XMLMappingDefinition", "XMLMappingInputDefinition", "Group" } },
                { "CPM_XMLMappingRowDefinition", new[] { "XMLMappingOutputDefinition" } },
                { "CPM_XMLMappingFieldDefinition", new[] { "XMLMappingRowDefinition" } },
                { "CPM_GraphSeriesStyleDefinitionForSource", new string[0] }, { "CPM_ReportViewDefinition", new string[0] },
                { "CPM_DxfMapDatasetIndex", new string[0] }, { "CPM_ShpMapDatasetIndex", new string[0] }, { "CPM_GeologyLineStyleDetails", new string[0] },
                { "CPM_CivilElementTerm", new[] { "Project", "ConfigPack" } }, { "CPM_CivilObjectTerm", new[] { "Project", "ConfigPack" } }
            };
            Assert.All(read, t => Assert.Empty(AUDITED.Concat(t.Value).Except(tables[t.Key], StringComparer.OrdinalIgnoreCase)));
            // the abstract group and the documents' link data, read by DocumentsManager's own queries, have no table
            Assert.DoesNotContain("CPM_XMLMappingGroup", tables.Keys);
            Assert.DoesNotContain("SYS_DocumentEntityLinkData", tables.Keys);
        }

        // The pack import's CivilLayersManager.Insert checks the term is unique on its own table
        [Fact]
        public void TheCivilTermsUniquenessQueryReadsColumnsOfItsTable()
        {
            var tables = Tables(StartPersistance());
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            ServiceLocator.ConfigPackId = Guid.NewGuid();

            ServiceLocator.CPM.CivilLayers.Insert(new CivilObjectTerm { ObjectName = CivilObject.PlanBoreholes, Term = "Boreholes" });

            string sent = Assert.Single(sql.Statements, s => s.Contains("FROM [CPM_CivilObjectTerm] cpmTbl"));
            Assert.Empty(Named(sent, "cpmTbl").Except(tables["CPM_CivilObjectTerm"], StringComparer.OrdinalIgnoreCase));
        }

        // The units are read (UnitCPM.Reset on opening a project, GetUnitDefinition) with the configuration pack's filter on their pick lists
        [Fact]
        public void TheUnitsConfigPackFilterReadsColumnsOfItsTables()
        {
            var tables = Tables(StartPersistance());
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new DynamicModel("Project", Guid.NewGuid());
            project["uui_ConfigPack"] = Guid.NewGuid();
            ServiceLocator.Manager.Project.GetCurrentProject = () => project;

            ServiceLocator.CPM.Unit.GetUnitDefinition(Guid.NewGuid());

            string sent = sql.Statements.Single();
            var from = Regex.Matches(sent, @"(?:FROM|JOIN) \[(\w+)\] as (t\d)").Cast<Match>().Select(m => Tuple.Create(m.Groups[1].Value, m.Groups[2].Value)).Distinct().ToList();
            Assert.NotEmpty(from);
            Assert.All(from, t => Assert.Empty(Named(sent, t.Item2).Except(tables[t.Item1], StringComparer.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// The columns of each table the schema update makes on a new database.
        /// </summary>
        private static Dictionary<string, List<string>> Tables(Persistance.HBPersistance persistance)
        {
            return NewDatabase.UpdateSchema(persistance).Select(s => Regex.Match(s, @"^create table \[(\w+)\] \((.*)\)$")).Where(m => m.Success)
                .ToDictionary(m => m.Groups[1].Value, m => Regex.Matches(m.Groups[2].Value, @"(?:^|, )\[?(\w+)\]? ").Cast<Match>().Select(c => c.Groups[1].Value).ToList());
        }

        private static IEnumerable<string> Named(string sql, string alias)
        {
            return Regex.Matches(sql, @"\b" + alias + @"\.\[?(\w+)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct();
        }
    }
}
