using System;
using Cydaria.HolebaseSI.Manager.IOC;
using Xunit;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// For the CAD product codes the managers read the code's version and the new database's
    /// scripts from the start-up data assembly that lies beside them.
    /// </summary>
    public class StartupDataTests
    {
        public StartupDataTests()
        {
            Start.Initialise();
        }

        [Fact]
        public void TheVersionAndTheScriptsComeFromTheCadStartUpDataAssembly()
        {
            Assert.Equal("Cydaria.HoleBASE_CAD.StartupData.DummyClass", ServiceLocator.StartUpDataDummyClass.GetType().FullName);
            Assert.Equal(new Version(10, 0, 0, 0), ServiceLocator.VersionNumber);
            Assert.Contains("CREATE TABLE [CPM_EntityDefinition]", ServiceLocator.GetFromDataProject("Schema.sql"));
        }
    }
}
