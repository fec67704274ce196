using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Tests;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.XYZ;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HoleBASESI_CAD.Manager.Tests
{
    /// <summary>
    /// The layers that stratum and XYZ surfaces are built on, on a fresh drawing of the CAD host
    /// stand-in. The model of locations and their strata is loaded from the in-memory database,
    /// which holds no records, so the surfaces are built without points and the layer names fall
    /// back to the prefix settings.
    /// </summary>
    public class SurfaceLayerTests
    {
        public SurfaceLayerTests()
        {
            FreshDrawing.Open();
        }

        // Both surfaces of a stratum go on its surface layer, the one whose colour and material
        // the hatch manager sets; an XYZ surface goes on the surface layer of its own name.
        [Fact]
        public void StratumSurfacesLandOnTheirStratumLayer()
        {
            var geology = LoadModel();
            var filter = new Filter(geology, Operator.Equals, Guid.NewGuid());

            var top = StrataManager.CreateStrataSurface(true, filter, "CLAY", null);
            var bottom = StrataManager.CreateStrataSurface(false, filter, "CLAY", null);
            var rockhead = XYZManager.CreateSurface(new SurfaceGroupMetadata("Rockhead", "Rockhead", "Rockhead", DateTime.Now, Guid.NewGuid(), Guid.NewGuid()) { XYZOptions = new XYZOptions { SearchDefinition = new SearchDefinition(new EntityDefinition("Location")) } }, new List<XYZMVPointValues>());

            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                string Layer(ObjectId id) => ((TinSurface)transaction.GetObject(id, OpenMode.ForRead)).Layer;
                var clayLayer = Settings.Settings.GetSurfaceNameWithPrefix("CLAY");
                Assert.Equal((clayLayer, clayLayer), (Layer(top), Layer(bottom)));
                Assert.Equal(Settings.Settings.GetSurfaceNameWithPrefix("Rockhead"), Layer(rockhead));
            }
        }

        // A drawing where no locations were placed has no master location group: the ground
        // surface command makes no surface and gives its name, and the upgrade of older models
        // has nothing to move.
        [Fact]
        public void DrawingWithoutMasterLocationGroupGivesGroundSurfaceName()
        {
            Assert.Equal(Resources.UI.Modelling.BoundariesViewOld.GroundSurfacesLabel, COGOPointsManager.CreateGroundLevelSurface());
            COGOPointsManager.UpdatedPre2_8_0_8();
        }

        /// <summary>
        /// Projects of locations with their inclination and strata, read from the in-memory database
        /// by the configuration pack's own loading and mapped as Reset maps it; returns the strata's
        /// geology pick list.
        /// </summary>
        private static PropertyDefinition LoadModel()
        {
            var sql = new InMemorySqlManager();
            // The session's audit, which reads the server's time, is made once it has connected.
            var persistance = StartRecording(sql, audit: true);
            persistance.Held.Add(new About { Key = AboutKey.DatabaseId, Value = Guid.NewGuid().ToString() });

            var project = new EntityDefinition("Project", "Project");
            var location = new EntityDefinition(ModelNames.Location.EntityName, "Location");
            var orientation = new EntityDefinition("OrientationAndInclination", "Orientation");
            var stratum = new EntityDefinition("StratumDetails", "Stratum");
            var geology = PropertyDefinition.NewPropertyPickList(stratum, "Geology");
            sql.Add(project, location, orientation, stratum);
            sql.Add(
                Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
                Link(project, ModelNames.Location.EntityName, location, isCollection: true),
                Link(location, "uui_Project", project, isCollection: false),
                Key(PropertyDefinition.NewPropertyString(location, ModelNames.Location.LOCATION_ID, 50, DisplayType.ShortText)),
                PropertyDefinition.NewPropertyDecimal(location, ModelNames.Location.EASTING, 12, 2),
                PropertyDefinition.NewPropertyDecimal(location, ModelNames.Location.NORTHING, 12, 2),
                PropertyDefinition.NewPropertyDecimal(location, ModelNames.Location.GROUND_LEVEL, 12, 2),
                Link(location, "OrientationAndInclination", orientation, isCollection: true),
                Link(orientation, "uui_LocationDetails", location, isCollection: false),
                PropertyDefinition.NewPropertyDecimal(orientation, "Inclination", 5, 2),
                PropertyDefinition.NewPropertyDecimal(orientation, "Orientation", 5, 2),
                Link(location, "StratumDetails", stratum, isCollection: true),
                Link(stratum, "uui_LocationDetails", location, isCollection: false),
                PropertyDefinition.NewPropertyDecimal(stratum, "DepthTop", 10, 2),
                PropertyDefinition.NewPropertyDecimal(stratum, "DepthBase", 10, 2),
                geology);
            ReadModel();
            // The surfaces are downloaded into the open project.
            ServiceLocator.Manager.Project.GetCurrentProject = () => new DynamicModel("Project", Guid.NewGuid());
            return ServiceLocator.CPM.Model.GetProperty(stratum, "Geology");
        }
    }
}
