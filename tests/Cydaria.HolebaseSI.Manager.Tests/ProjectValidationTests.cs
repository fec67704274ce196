using System;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// A new project validated as AddProject validates it (ProjectManager.ValidateProject), on the
    /// in-memory database holding InitModel's Project.
    /// </summary>
    public class ProjectValidationTests
    {
        public ProjectValidationTests()
        {
            Start.Initialise();
        }

        // The links SetupTestProject gives the test project (its pack and coordinate system, each
        // its parent's Id) are valid; an error comes back prefixed with the project entity's title.
        [Fact]
        public void ANewProjectsLinksAreValidAndItsErrorsNameTheEntity()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            sql.Add(project);
            sql.Add(Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText, "Project ID")));
            ReadModel();
            var section = new DynamicModel("Project");
            section["ProjectID"] = new string('P', 51);
            section["uui_MapCoordinateSystem"] = Guid.NewGuid();
            section["uui_ConfigPack"] = Guid.NewGuid();

            var errors = ServiceLocator.Manager.Project.ValidateProject(section);

            Assert.Equal(new[] { "Project : Project ID is too large." }, errors.Select(e => e.Message));
        }
    }
}
