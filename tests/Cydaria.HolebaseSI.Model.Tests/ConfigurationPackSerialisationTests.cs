using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Xunit;

namespace Cydaria.HolebaseSI.Model.Tests
{
    public class ConfigurationPackSerialisationTests
    {
        // The configuration pack export writes each list of entities with DataContractSerializer, and
        // the import reads it back as a list of CPMEntity with the entity types as known types.
        [Fact]
        public void EntityDefinitionRoundTripsThroughTheExportContract()
        {
            var entity = new EntityDefinition
            {
                EntityName = "Sample", Title = "Samples", IsCustom = true, IsActive = true,
                KeyId = Guid.NewGuid(), uui_CanEditRole = Guid.NewGuid(), uui_ConfigPack = Guid.NewGuid(), AGS_Name = "SAMP"
            };
            var serializer = new DataContractSerializer(typeof(List<CPMEntity>), new[] { typeof(EntityDefinition) });
            var stream = new MemoryStream();

            serializer.WriteObject(stream, new List<CPMEntity> { entity });
            stream.Position = 0;
            var read = Assert.IsType<EntityDefinition>(Assert.Single((List<CPMEntity>)serializer.ReadObject(stream)));

            Assert.Equal(entity.Id, read.Id);
            Assert.Equal(entity.KeyId, read.KeyId);
            Assert.Equal(entity.uui_CanEditRole, read.uui_CanEditRole);
            Assert.Equal(("Sample", "Samples", true, true), (read.EntityName, read.Title, read.IsCustom, read.IsActive));
            // Outside the contract: the import assigns the pack itself, and the AGS name is not exported.
            Assert.Null(read.uui_ConfigPack);
            Assert.Null(read.AGS_Name);
        }
    }
}
