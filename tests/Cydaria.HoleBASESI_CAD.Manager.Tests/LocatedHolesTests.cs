/*
 * Checks that reading boreholes for placement skips locations without coordinates, by inspecting
 * the SQL that LocationPersistance.GetBoreholes sends rather than any rows, since the in-memory
 * database holds none. The test builds a minimal project-to-location model, reads it into the
 * configuration pack, calls the read, and matches the last recorded statement against both null
 * checks.
 */
using System.Linq;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Tests;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HoleBASESI_CAD.Manager.Tests
{
    /// <summary>
    /// Opening a project draws its holes at their Easting and Northing (LocationManager.GetBoreholes
    /// reads them through LocationPersistance), so only the holes that have both are read.
    /// </summary>
    public class LocatedHolesTests
    {
        /// <summary>
        /// xunit makes a new instance for each test, so every test starts on its own new drawing
        /// with the document state reset.
        /// </summary>
        public LocatedHolesTests()
        {
            FreshDrawing.Open();
        }

        [Fact]
        public void TheBoreholesReadAreThoseWithAnEastingAndANorthing()
        {
            var sql = new InMemorySqlManager();
            // The statement checked at the end is taken from sql.Statements, so this sql must be
            // the database in use before GetBoreholes runs.
            StartRecording(sql, audit: false);
            // the model is read before a project is opened
            ServiceLocator.Manager.Project.GetCurrentProject = () => null;
            // Entities are added before their properties, which refer to them.
            var project = new EntityDefinition("Project", "Project");
            var location = new EntityDefinition(ModelNames.Location.EntityName, "Location");
            sql.Add(project, location);
            // Project and location are linked both ways: a collection of locations on the project
            // and a uui_Project link back.
            sql.Add(
                Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
                Link(project, ModelNames.Location.EntityName, location, isCollection: true),
                Link(location, "uui_Project", project, isCollection: false),
                Key(PropertyDefinition.NewPropertyString(location, ModelNames.Location.LOCATION_ID, 50, DisplayType.ShortText)),
                PropertyDefinition.NewPropertyPickList(location, ModelNames.Location.TYPE),
                PropertyDefinition.NewPropertyDecimal(location, ModelNames.Location.EASTING, 12, 2),
                PropertyDefinition.NewPropertyDecimal(location, ModelNames.Location.NORTHING, 12, 2),
                PropertyDefinition.NewPropertyDecimal(location, ModelNames.Location.GROUND_LEVEL, 12, 2),
                PropertyDefinition.NewPropertyDecimal(location, ModelNames.Location.FINAL_DEPTH, 12, 2));
            // Reads the definitions just added into the configuration pack's model, so it must
            // follow both Add calls.
            ReadModel();

            // Only the statement sent matters here, not the result, so both arguments are null.
            LocationPersistance.GetBoreholes(null, null);

            // This assumes the borehole select is the final statement GetBoreholes sends.
            string read = sql.Statements.Last();
            // \S* lets any alias or table prefix stand before the bracketed column name.
            Assert.Matches(@"NOT \(\S*\[Easting\] is null\)", read);
            Assert.Matches(@"NOT \(\S*\[Northing\] is null\)", read);
        }
    }
}
