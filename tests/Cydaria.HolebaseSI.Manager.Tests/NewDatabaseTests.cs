using System;
using System.Linq;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Xunit;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// Connect on a new database: what StartUpManager.LoadInitalDBContent sends from the start-up
    /// data assembly, the project list's grid and view, and a later start on the model it stored.
    /// </summary>
    public class NewDatabaseTests
    {
        public NewDatabaseTests()
        {
            Start.Initialise();
        }

        /// <summary>
        /// ExecuteScript sends each batch alone; SQL Server refuses a GO line inside one.
        /// </summary>
        [Fact]
        public void EachStartUpScriptIsSentBatchByBatch()
        {
            foreach (var script in new[] { "Schema.sql", "SysData.sql", "InitModel.sql", "MapCPM.sql" })
            {
                var sql = new InMemorySqlManager();
                sql.ExecuteScript(ServiceLocator.GetFromDataProject(script));
                Assert.NotEmpty(sql.Statements);
                Assert.DoesNotContain(sql.Statements, s => Regex.IsMatch(s, @"^\s*GO\s*$", RegexOptions.Multiline));
            }
        }

        /// <summary>
        /// ProjectListViewModel loads the grid named Projects; its columns are read by the column
        /// GridCPM's SQL names, which the mapping and the new database's scripts must share.
        /// </summary>
        [Fact]
        public void TheProjectListsGridReadsItsColumnsByTheColumnTheScriptsFill()
        {
            var sql = StartModel(out _);
            sql.Add(new GridDefinition("Projects") { EntityName = "Project" });

            ServiceLocator.CPM.Grid.Load("Projects", out GridDefinition _);

            string key = Regex.Match(sql.Statements.Single(s => s.Contains("FROM CPM_GridColumnDefinition")), @"WHERE \((\w+) = ").Groups[1].Value;
            Assert.Contains(ServiceLocator.Persistance.GetMappedPropertiesForType(typeof(GridColumnDefinition)), c => c.PropertyName == "uui_GridDefinition" && c.ColumnName == key);
            Assert.Matches(@"CREATE TABLE \[CPM_GridColumnDefinition\] \([^\r\n]*\[" + key + @"\] UNIQUEIDENTIFIER", ServiceLocator.GetFromDataProject("Schema.sql"));
            Assert.Matches(@"INSERT INTO \[CPM_GridColumnDefinition\] \([^)]*\[" + key + @"\]", ServiceLocator.GetFromDataProject("SysData.sql"));
        }

        /// <summary>
        /// The project list (ProjectListViewModel, AuthManager.GetProjectsForUser) shows the
        /// projects of the signed-in user's rows in VIEW_ViewProjectUser, ordered by Current. SQL
        /// Server doesn't run here: the view the script makes is read for what its rows come from.
        /// </summary>
        [Fact]
        public void TheProjectUsersViewGivesAUserItsGroupsProjectsAndAnAdministratorEveryProject()
        {
            var sql = new InMemorySqlManager();
            sql.ExecuteScript(ServiceLocator.GetFromDataProject("Schema.sql"));
            string view = Regex.Replace(sql.Statements.Single(s => s.StartsWith("CREATE VIEW [VIEW_ViewProjectUser]")), @"\s+", " ");

            // the links AddProject writes (LinkUsersToNewProject), or every project for a system administrator
            Assert.Contains("FROM [COR_AuthUser] u INNER JOIN [COR_Project] p ON u.[IsSysAdmin] = 1 OR EXISTS (SELECT 1 FROM [SYS_AuthUserGroup] g WHERE g.[AuthUser] = u.Id AND g.[Project] = p.Id", view);
            Assert.Contains("ISNULL(pu.[Current], 0) AS [Current]", view);
            Assert.Contains("LEFT JOIN [SYS_ProjectUser] pu ON pu.[User] = u.Id AND pu.[Project] = p.Id", view);
        }

        /// <summary>
        /// Each start's Reset loads the model anew from the rows the start before it stored.
        /// </summary>
        [Fact]
        public void ASecondStartLeavesTheStoredModelAndItsTablesAsTheyWere()
        {
            var sql = StartModel(out var persistance);
            var entities = new[] { new EntityDefinition("Project", "Project"), new EntityDefinition("AuthUser", "User") };
            sql.Add(entities);
            ServiceLocator.CPM.Model.LoadMapping();
            // LoadMapping reads the properties of the stored entities (joined on CPM_EntityDefinition)
            sql.Add(persistance.Written.OfType<PropertyDefinition>().Where(p => entities.Any(e => e.Id == p.uui_entityDefinition)).ToArray());
            persistance.Written.Clear();
            sql.Statements.Clear();

            ServiceLocator.CPM.Model = new ModelCPM();
            ServiceLocator.CPM.Model.LoadMapping();

            Assert.Empty(persistance.Written);
            Assert.DoesNotContain(sql.Statements, s => s.StartsWith("alter table", StringComparison.OrdinalIgnoreCase));
        }

        private static InMemorySqlManager StartModel(out RecordingPersistance persistance)
        {
            ServiceLocator.CPM.Model = new ModelCPM();
            var mapping = new HBPersistance();
            mapping.Init();
            ServiceLocator.Persistance = persistance = new RecordingPersistance(mapping);
            var sql = new InMemorySqlManager();
            ServiceLocator.DirectSQLManager = sql;
            return sql;
        }
    }
}
