using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.IOC;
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
    }
}
