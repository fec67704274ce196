using System;
using System.IO;
using System.Linq;
using System.Xml;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Upgrade;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// What the new database's set-up (StartUpManager.LoadInitalDBContent, ConfigPackManager.
    /// CreateConfigPack) reads from the start-up data assembly and does with it, on the in-memory
    /// database. CreateConfigPack can't run whole here: SaveConfigPack inserts the pack through a
    /// transaction of its own on the server, and the pack import's later steps read back what its
    /// earlier ones wrote (the pick-list definitions look their groups up by name), which the
    /// recording persistence doesn't hold; so its steps are called as it calls them.
    /// </summary>
    public class DefaultPackTests
    {
        public DefaultPackTests()
        {
            Start.Initialise();
        }

        // The pack is of the code's version, so the set-up's upgrade has nothing to do; the import's
        // package and model steps give the model the entities and properties that the plug-in's
        // commands read by name, and the pack holds their pick lists, the layer terms and the AGS 4
        // import mapping.
        [Fact]
        public void TheDefaultPackGivesTheModelWhatTheCommandsRead()
        {
            StartModel(new ConfigPack { Name = "default" }, packImported: false);
            var model = ServiceLocator.CPM.Model;
            using (Stream pack = ServiceLocator.GetResourceStream("default.hbp"))
            {
                Assert.Equal(ServiceLocator.VersionNumber.ToString(), ServiceLocator.CPM.ComponentImport.ReadComponentMetaData(pack).CodeVersion);
                CPMImportPackage package = ImportDefaultPack();

                Assert.Equal(new[] { "Project", "LocationDetails", "LocationDetails", "Project", "LocationDetails", "SampleInformation" },
                    new[] { "LocationDetails", "StratumDetails", "OrientationAndInclination", "TestingSchedule", "SampleInformation", "EnvironmentalContainerDetails" }.Select(e => model.GetParentForEntity(model.GetEntity(e)).EntityName));
                var read = new[]
                {
                    Tuple.Create("LocationDetails", "LocationID", DataType.String), Tuple.Create("LocationDetails", "uui_LocationType", DataType.PickList),
                    Tuple.Create("LocationDetails", "Easting", DataType.Decimal), Tuple.Create("LocationDetails", "Northing", DataType.Decimal),
                    Tuple.Create("LocationDetails", "GroundLevel", DataType.Decimal), Tuple.Create("LocationDetails", "FinalDepth", DataType.Decimal),
                    Tuple.Create("LocationDetails", "LatitudeNumeric", DataType.Decimal), Tuple.Create("LocationDetails", "LongitudeNumeric", DataType.Decimal),
                    Tuple.Create("StratumDetails", "DepthTop", DataType.Decimal), Tuple.Create("StratumDetails", "DepthBase", DataType.Decimal),
                    Tuple.Create("StratumDetails", "uui_GeologyCode", DataType.PickList),
                    Tuple.Create("OrientationAndInclination", "DepthTop", DataType.Decimal), Tuple.Create("OrientationAndInclination", "DepthBase", DataType.Decimal),
                    Tuple.Create("OrientationAndInclination", "Inclination", DataType.Decimal), Tuple.Create("OrientationAndInclination", "Orientation", DataType.Decimal),
                    Tuple.Create("SampleInformation", "SampleID", DataType.String), Tuple.Create("SampleInformation", "SampleReference", DataType.String),
                    Tuple.Create("SampleInformation", "DepthTop", DataType.Decimal), Tuple.Create("SampleInformation", "uui_Type", DataType.PickList),
                    Tuple.Create("EnvironmentalContainerDetails", "ContainerID", DataType.String)
                };
                Assert.Equal(read, read.Select(p => Tuple.Create(p.Item1, p.Item2, model.GetProperty(p.Item1, p.Item2)?.Type ?? DataType.None)));
                Assert.True(model.GetProperty("LocationDetails", "LocationID").IsKeyColumn);
                Assert.True(model.GetProperty("StratumDetails", "DepthTop").IsKeyColumn);

                var items = package.Items.Select(i => i.Item).ToList();
                Assert.Equal(new[] { "LocationDetails.LocationType", "StratumDetails.GeologyCode", "SampleInformation.Type" },
                    items.OfType<PickListDefinition>().Select(d => d.EntityName + "." + d.PropertyName));
                Assert.Equal(Enum.GetValues(typeof(CivilObject)).Length + Enum.GetValues(typeof(CivilElement)).Length, items.OfType<CivilTerm>().Count());

                var groups = Mappings.Read(DefaultPackMapping()).Tables;
                Assert.Equal(new[] { "Project", "LocationDetails", "StratumDetails" }, new[] { "PROJ", "LOCA", "GEOL" }.Select(g => groups[g].Single().Group));
                Assert.Contains(groups["GEOL"].Single().Rows.Single().Fields, f => f.Source == "GEOL_GEOL" && f.Destination == "GeologyCode");
            }
        }

        // CreateConfigPack imports both patches once the pack is in.
        [Fact]
        public void ThePatchesAreComponentFiles()
        {
            foreach (string patch in new[] { "HBCPatches.AlControl.hbc", "HBCPatches.TestScheduling.hbc" })
            {
                using (Stream stream = ServiceLocator.GetResourceStream(patch))
                {
                    Assert.Empty(ServiceLocator.CPM.ComponentImport.Import(stream, false));
                }
            }
        }

        // CreateConfigPack's default map themes the locations by their type and shows the projects
        // by their status, both pick lists.
        [Fact]
        public void TheDefaultMapIsMadeOnThePickLists()
        {
            var persistance = StartModel(new ConfigPack { Name = "default" }, packImported: true);

            ServiceLocator.CPM.Map.CreateDefaultMap();

            var themes = persistance.Written.OfType<PointMapLayerTheme>().Select(t => t.Property).ToList();
            Assert.Contains("uui_LocationType", themes);
            Assert.Contains("uui_Status", themes);
        }

        // CreateConfigPack upgrades the pack it has just made and reset onto.
        [Fact]
        public void ThePacksUpgradeRunsOnThatPack()
        {
            var pack = new ConfigPack { Name = "default", HBSIVersion = ServiceLocator.VersionNumber.ToString() };
            StartModel(pack, packImported: true);
            ServiceLocator.Reset(false, pack.Id);

            Assert.Equal(UpgradeStatus.Ok, ServiceLocator.Manager.UpgradeConfigPack.Upgrade());
        }

        /// <summary>
        /// The new database holding the pack being made, the web map's coordinate system (MapCPM.sql)
        /// and the model of projects (InitModel.sql's Project), with their locations once the pack
        /// is in, read from it by the configuration pack's own loading onto that pack.
        /// </summary>
        private static RecordingPersistance StartModel(ConfigPack pack, bool packImported)
        {
            var sql = new InMemorySqlManager();
            // The session's audit, which reads the server's time, is made once it has connected.
            var persistance = StartRecording(sql, audit: true);
            persistance.Held.Add(new About { Key = AboutKey.DatabaseId, Value = Guid.NewGuid().ToString() });
            sql.Persistance = persistance;
            sql.Add(pack);
            sql.Add(new MapCoordinateSystem(ServiceLocator.Manager.Map.BingMapCoordinateSystemKnownGuid) { Crs = "EPSG:3857", IsActive = true, Name = "WGS 84 / Pseudo-Mercator" });

            var project = new EntityDefinition("Project", "Project");
            var location = new EntityDefinition("LocationDetails", "Location Details");
            var projects = new[]
            {
                Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
                PropertyDefinition.NewPropertyString(project, "ProjectTitle", 255, DisplayType.ShortText),
                PropertyDefinition.NewPropertyPickList(project, "uui_Status"),
                PropertyDefinition.NewPropertyPickList(project, "uui_Category"),
                PropertyDefinition.NewPropertyDecimal(project, "Latitude", 19, 10),
                PropertyDefinition.NewPropertyDecimal(project, "Longitude", 19, 10)
            };
            sql.Add(packImported ? new[] { project, location } : new[] { project });
            sql.Add(packImported ? projects.Concat(new[]
            {
                Link(project, "LocationDetails", location, isCollection: true),
                Link(location, "uui_Project", project, isCollection: false),
                Key(PropertyDefinition.NewPropertyString(location, "LocationID", 50, DisplayType.ShortText)),
                PropertyDefinition.NewPropertyPickList(location, "uui_LocationType"),
                PropertyDefinition.NewPropertyDecimal(location, "Easting", 12, 2),
                PropertyDefinition.NewPropertyDecimal(location, "Northing", 12, 2),
                PropertyDefinition.NewPropertyDecimal(location, "FinalDepth", 10, 2)
            }).ToArray() : projects);
            ReadModel(pack.Id);
            return persistance;
        }
    }
}
