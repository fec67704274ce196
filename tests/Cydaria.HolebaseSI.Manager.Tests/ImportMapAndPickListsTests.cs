using System;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// What an import does beyond making rows: the pick lists' criteria its new pick-list entries go
    /// through, on the in-memory database.
    /// </summary>
    public class ImportMapAndPickListsTests
    {
        public ImportMapAndPickListsTests()
        {
            Start.Initialise();
        }

        // The import asks whether a property has a pick list before it adds an entry (ExistsFor); a
        // group is kept from deletion while a project's definition uses it: both join by name
        [Fact]
        public void ThePickListsCriteriaJoinDefinitionsAndGroupsWithTheMapping()
        {
            var persistance = StartRecording(new InMemorySqlManager(), audit: false);
            var group = new PickListGroupDefinition("Geology");
            persistance.Held.Add(new PickListDefinition("StratumDetails", "GeologyCode", group));

            Assert.True(ServiceLocator.CPM.PickList.ExistsFor(new PropertyDefinition(new EntityDefinition("StratumDetails"), "uui_GeologyCode")));
            Assert.Empty(ServiceLocator.CPM.PickList.GetPickListsForGroupAndProjectCustomProperties(group));
        }
    }
}
