using System.Linq;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// The project list (ProjectListViewModel) shows the grid named Projects that the new database
    /// holds (SysData.sql), ordered by the signed-in user's Current (ViewProjectUser) and then by
    /// ProjectID; the grid's query is DISTINCT, which SQL Server orders only by what it selects.
    /// </summary>
    public class ProjectListTests
    {
        public ProjectListTests()
        {
            Start.Initialise();
        }

        [Fact]
        public void TheProjectListsQuerySelectsWhatItIsOrderedBy()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            sql.Add(project);
            sql.Add(Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
                PropertyDefinition.NewPropertyString(project, "ProjectTitle", 255, DisplayType.ShortText));
            ReadModel();
            // the grid and its columns' entities and properties as SysData.sql stores them
            var columns = Regex.Matches(ServiceLocator.GetFromDataProject("SysData.sql"), @"\(NEWID\(\), @projects, N'(\w+)', N'(\w+)'").Cast<Match>();
            var projects = new GridDefinition("Projects") { EntityName = "Project" };
            sql.Add(projects);
            sql.Add(columns.Select(c => new GridColumnDefinition(ServiceLocator.CPM.Model.GetProperty(c.Groups[1].Value, c.Groups[2].Value)) { uui_GridDefinition = projects.Id }).ToArray());

            ServiceLocator.CPM.Grid.Load("Projects", out IGridDefinition grid);
            var search = new SearchDefinition(grid);
            search.Orderings.Add(new Ordering(ServiceLocator.CPM.Model.GetProperty("ViewProjectUser", "Current"), false));
            search.Orderings.Add(new Ordering(ServiceLocator.CPM.Model.GetProperty("Project", "ProjectID"), true));
            string query = ServiceLocator.Manager.Model.Build(ServiceLocator.Manager.Grid.GetGridCriteria(grid, search)).DataCriteria.EstimatedExecuteSQL;

            var selected = Regex.Matches(query, @" AS (\[\w+\])").Cast<Match>().Select(m => m.Groups[1].Value);
            string orderBy = query.Substring(query.LastIndexOf("ORDER BY ") + "ORDER BY ".Length);
            Assert.All(orderBy.Split(','), item => Assert.Contains(Regex.Replace(item.Trim(), " (ASC|DESC)$", ""), selected));
        }
    }
}
