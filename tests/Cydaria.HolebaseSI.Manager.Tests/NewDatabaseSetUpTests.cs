using System;
using System.Linq;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Xunit;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// Connect on a new database, set-up to its end: the tables and rows the start-up scripts give
    /// what CreateConfigPack and SetupTestProject then write and read.
    /// </summary>
    public class NewDatabaseSetUpTests
    {
        public NewDatabaseSetUpTests()
        {
            Start.Initialise();
        }

        // CreateConfigPack stores the pack's option templates; AddProject copies them.
        [Fact]
        public void ThePacksOptionTemplatesHaveTheTableTheirSqlNames()
        {
            var sql = new InMemorySqlManager();
            ServiceLocator.DirectSQLManager = sql;

            ServiceLocator.CPM.Option.SetProjectTemplateOption(OptionKey.CSVDelimiter, ",");

            var insert = Regex.Match(sql.Statements.Single(), @"INSERT \[(\w+)\] \(([^)]*)\)");
            string table = Regex.Match(ServiceLocator.GetFromDataProject("Schema.sql"), @"CREATE TABLE \[" + insert.Groups[1].Value + @"\] \([^\r\n]*").Value;
            Assert.All(insert.Groups[2].Value.Split(','), column => Assert.Contains(column.Trim() + " ", table));
        }

        // ProjectManager.LoadProjectConfigPack copies the templates into CPM_OptionDefinition
        // without an Id.
        [Fact]
        public void AProjectsOptionsTakeTheirIdFromTheTable()
        {
            var sql = new InMemorySqlManager();
            sql.ExecuteScript(ServiceLocator.GetFromDataProject("Schema.sql"));

            Assert.StartsWith("CREATE TABLE [CPM_OptionDefinition] (Id UNIQUEIDENTIFIER NOT NULL PRIMARY KEY DEFAULT ", sql.Statements.Single(s => s.Contains("TABLE [CPM_OptionDefinition]")));
        }

        // The project screen with no project open, and StartUpManager before the pack exists, read
        // the system's Status and Category lists; SetupTestProject gives the test project these
        // entries.
        [Fact]
        public void TheProjectsStatusAndCategoryAreTheSystemsWithTheTestProjectsEntries()
        {
            string script = ServiceLocator.GetFromDataProject("InitModel.sql");

            foreach (var list in new[] { Tuple.Create("Status", "F7D35E30-6D4C-44F8-B8CF-A11800A4ACD7"), Tuple.Create("Category", "BEE0D9FA-E41C-4867-9568-80D265CEBE56") })
            {
                string group = Regex.Match(script, @"N'Project', N'" + list.Item1 + @"', (@\w+)").Groups[1].Value;
                Assert.Matches("'" + list.Item2 + @"', N'\w+', N'\w+', " + group + ", ", script);
            }
        }
    }
}
