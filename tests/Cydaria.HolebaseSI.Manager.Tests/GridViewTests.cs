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
    /// A grid's data is read through a database view the grid manager makes for it on first use;
    /// the grid's query reads a pick-list column's text from the view under its "str_" alias.
    /// </summary>
    public class GridViewTests
    {
        public GridViewTests()
        {
            Start.Initialise();
        }

        [Fact]
        public void AGridsViewHoldsAPickListColumnUnderBothItsAliases()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            var location = new EntityDefinition("LocationDetails", "Location Details");
            sql.Add(project, location);
            var locationId = Key(PropertyDefinition.NewPropertyString(location, "LocationID", 50, DisplayType.ShortText));
            var locationType = PropertyDefinition.NewPropertyPickList(location, "uui_LocationType");
            sql.Add(Link(project, "LocationDetails", location, isCollection: true), Link(location, "uui_Project", project, isCollection: false), locationId, locationType);
            ReadModel();
            var grid = new GridDefinition("Location") { EntityName = "LocationDetails" };
            sql.Add(grid);
            sql.Add(new GridColumnDefinition(locationId) { uui_GridDefinition = grid.Id }, new GridColumnDefinition(locationType) { uui_GridDefinition = grid.Id });
            ServiceLocator.CPM.Grid.Load("Location", out IGridDefinition loaded);

            // the view is made before the data query, which the in-memory database has no connection for
            Record.Exception(() => ServiceLocator.Manager.Grid.GetGridData(loaded, new SearchDefinition(loaded)));

            string view = sql.Statements.First(s => s.StartsWith("CREATE VIEW [GridView_Location_"));
            Assert.Contains(" AS [LocationDetails_uui_LocationType]", view);
            Assert.Contains(" AS [LocationDetails_str_LocationType]", view);
            // its columns are all its own entity's, so the Id it already projects isn't added again
            Assert.Single(Regex.Matches(view, @"\.\[Id\] AS ").Cast<object>());
        }
    }
}
