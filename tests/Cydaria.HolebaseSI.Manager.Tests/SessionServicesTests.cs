using System;
using System.IO;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Cydaria.HolebaseSI.Model.Persistance;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// The session's connection list and task service, where a plain step used to throw.
    /// </summary>
    public class SessionServicesTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "hb-services-" + Guid.NewGuid().ToString("N"));
        private readonly string _previousFolder;
        private readonly string _previousConfig;

        public SessionServicesTests()
        {
            Start.Initialise();
            _previousFolder = ServiceLocator.ProgramDataDirectory;
            _previousConfig = ServiceLocator.DefaultConfigPath;
            ServiceLocator.ProgramDataDirectory = _folder;
            ServiceLocator.DefaultConfigPath = Path.Combine(_folder, "HoleBASE.config");
            ServiceLocator.SetConfigPath(ServiceLocator.DefaultConfigPath);
        }

        public void Dispose()
        {
            ServiceLocator.ProgramDataDirectory = _previousFolder;
            ServiceLocator.DefaultConfigPath = _previousConfig;
            ServiceLocator.SetConfigPath(_previousConfig);
            Directory.Delete(_folder, true);
        }

        // The default connection is deleted, and a web connection is replaced by a SQL one of
        // the same name (DatabaseConnectionManager.DeleteDatabaseConnection)
        [Fact]
        public void ConnectionsAreFoundAfterTheDefaultIsDeletedAndAWebConnectionIsReplaced()
        {
            var connections = ServiceLocator.Manager.DatabaseConnection;
            connections.SaveDatabaseConnection(new DatabaseConnectionSQL("Old", "localhost", "HB0", "hb", "secret", true));
            connections.SaveDatabaseConnection(new DatabaseConnectionSQL("Site", "localhost", "HB", "hb", "secret", false));
            connections.DeleteDatabaseConnection("Old");

            Assert.Equal("Site", connections.GetDefaultDatabaseConnection().Name);

            connections.SaveDatabaseConnection(new DatabaseConnectionWeb("Cloud", "customer", TargetDatabase.Main));
            connections.SaveDatabaseConnection(new DatabaseConnectionSQL("Cloud", "localhost", "HB2", "hb", "secret", false), "Cloud");

            Assert.Equal("HB2", ((DatabaseConnectionSQL)connections.GetDatabaseConnection("Cloud")).Database);
        }

        // A connection saved in memory is listed with the saved ones, and is not written to the
        // config file (DatabaseConnectionManager.SaveInMemoryDatabaseConnection)
        [Fact]
        public void AConnectionSavedInMemoryIsListed()
        {
            var connections = ServiceLocator.Manager.DatabaseConnection;
            connections.SaveDatabaseConnection(new DatabaseConnectionSQL("Site", "localhost", "HB", "hb", "secret", true));
            connections.SaveInMemoryDatabaseConnection(new DatabaseConnectionSQL("Local", "localhost", "HB2", "hb", "secret", false));

            Assert.Equal(new[] { "Site", "Local" }, connections.GetDatabaseConnectionNames());
            Assert.DoesNotContain("Local", File.ReadAllText(ServiceLocator.DefaultConfigPath));
        }

        // Tasks are listed from a time on, and a pending task has no results yet (TaskManager)
        [Fact]
        public void TasksAreListedFromATimeAndAPendingTaskHasNoResults()
        {
            StartRecording(new InMemorySqlManager(), audit: false);

            Assert.Empty(ServiceLocator.Manager.Tasks.GetTasks(DateTime.Today));
            Assert.False(ServiceLocator.Manager.Tasks.TryGetResults(ServiceLocator.Manager.Tasks.CreateTask(Guid.NewGuid()), out _));
        }
    }
}
