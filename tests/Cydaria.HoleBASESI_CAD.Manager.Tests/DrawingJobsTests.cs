/*
 * Runs the manager's drawing jobs end to end on a new drawing. Jobs covered include placing
 * location points, building strata sticks, naming and creating layers, building a fence diagram
 * from surfaces and profiles, upgrading older binary point records, making a plan-strip point
 * group, and saving the stick radius. Most tests first place locations through PlaceLocations,
 * which stores a master point group and then reads the points back from the drawing, so later
 * steps work on what the drawing holds. State lives in the open document and in static managers
 * and settings, which is why each test starts on a freshly opened drawing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Fences;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.XYZ;
using Xunit;
using HBSI = Cydaria.HoleBASESI_CAD.Model.HBSIEntities;

namespace Cydaria.HoleBASESI_CAD.Manager.Tests
{
    /// <summary>
    /// The drawing jobs of the CAD manager, each on a fresh drawing of the CAD host stand-in. No
    /// database is connected, so the styles and layers fall back to the ones the manager makes,
    /// and point groups are given the stamps a download would have stored.
    /// </summary>
    public class DrawingJobsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test opens its own drawing and
        /// resets the document manager's state.
        /// </summary>
        public DrawingJobsTests()
        {
            FreshDrawing.Open();
        }

        /// <summary>
        /// Each geology row is linked to the location through the location's Guid, not its
        /// LocationId text. GroundLevel 50 becomes the placed point's Z.
        /// </summary>
        private static HBSI.Location Borehole(string id, decimal easting, decimal northing, params (decimal top, decimal bottom, string type)[] strata)
        {
            var location = new HBSI.Location { Id = Guid.NewGuid(), LocationId = id, LocationType = "CP", Easting = easting, Northing = northing, GroundLevel = 50 };
            location.Geologies.AddRange(strata.Select(s => new HBSI.Geology { LocationId = location.Id, Top = s.top, Base = s.bottom, Type = s.type }));
            return location;
        }

        // The drawing already holds the master point group of an earlier download: a first
        // download has the database stamp its point groups, and the database is not here.
        private static List<ACADLocation> PlaceLocations(params HBSI.Location[] locations)
        {
            var group = new LocationGroupMetadata("Locations", "CYTEZA_Locations", DateTime.Now, Guid.NewGuid(), Guid.NewGuid());
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // The master group is stored in the document before points are added, so that
                // AddMasterCOGOPoints finds a group that is already recorded. The second stored id
                // is null because no other group is involved here.
                DocumentManager.StoreMasterGroups(COGOPointsManager.CreatePointGroup(group, transaction), ObjectId.Null);
                transaction.Commit();
            }
            COGOPointsManager.AddMasterCOGOPoints(LocationManager.GetLocationsAsBoreholes(locations, Settings.Settings.VerticalExaggeration), group);
            // The locations are read back from the drawing rather than taken from the input, so
            // the tests see what was actually stored.
            return COGOPointsManager.GetLocationsAndMasterPointsFromTheDrawing();
        }

        [Fact]
        public void LocationRowsArePlacedAsPointsAndReadBack()
        {
            var placed = PlaceLocations(Borehole("BH1", 100, 200), Borehole("BH2", 160, 210));

            Assert.Equal(new[] { "BH1", "BH2" }, placed.Select(x => x.Location.LocationId).OrderBy(x => x));
            var bh2 = placed.Single(x => x.Location.LocationId == "BH2");
            // Easting and northing become X and Y, and the ground level of 50 becomes Z.
            Assert.Equal(new Point3d(160, 210, 50), bh2.Point);
            Assert.True(bh2.IsLocationVisible);
        }

        // With no layer naming settings each stratum goes on the prefixed layer of its name.
        [Fact]
        public void StrataOfALocationAreBuiltOnTheirStratumLayers()
        {
            // The strata are CLAY 0–2, SAND 2–5 and GRAVEL 5–5. GRAVEL has zero thickness.
            var location = PlaceLocations(Borehole("BH1", 0, 0, (0, 2, "CLAY"), (2, 5, "SAND"), (5, 5, "GRAVEL"))).Single();

            using (var transaction = new SpecialisedTransaction<ShowStickOptions>())
            {
                LocationManager.ShowStick(transaction, location);
            }

            // Only two sticks are built, because the zero-thickness GRAVEL layer gives none.
            Assert.Equal(2, location.StickIds.Count);
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var layers = location.StickIds.Select(id => ((Entity)transaction.GetObject(id, OpenMode.ForRead)).Layer).ToList();
                // The layer order follows the strata order, and each layer is the stratum's name
                // with the CYTEZA_ prefix.
                Assert.Equal(new[] { "CYTEZA_CLAY", "CYTEZA_SAND" }, layers);
                var layerTable = (LayerTable)transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead);
                // The layers must exist in the layer table, not only be named on the entities.
                Assert.All(layers, name => Assert.True(layerTable.Has(name)));
            }
        }

        [Fact]
        public void LayersNamedByTheNamingSettingsAreCreated()
        {
            // The pattern joins prefix, object term, delimiter and element term. For symbols this
            // gives "G-" + "STRIP" + "-" + "SYM", which is "G-STRIP-SYM".
            var settings = new LayerNamingSettings
            {
                NamingPattern = new CivilLayerNamingPattern { Prefix = "G-", Component1 = CivilLayerNamingComponent.Object, Component2 = CivilLayerNamingComponent.Element, Delimiter1 = "-" },
                ObjectTerms = new Dictionary<CivilObject, string> { { CivilObject.PlanStrips, "STRIP" } },
                ElementTerms = new Dictionary<CivilElement, string> { { CivilElement.Symbols, "SYM" }, { CivilElement.Text, "TXT" }, { CivilElement.StripLabels, "LBL" }, { CivilElement.Undefined, "GEN" } }
            };
            DocumentManager.SetLayerNamingSettings(settings);

            var names = DocumentManager.GetLayerNamingSettings().GetStripLayerNames(CivilObject.PlanStrips);

            Assert.Equal(("G-STRIP-SYM", "G-STRIP-TXT", "G-STRIP-LBL", "G-STRIP-GEN"), (names.SymbolsLayer, names.TextLayer, names.HeaderLabelLayer, names.Undefined));
            // Only setting and reading back the naming settings run before this check, yet all
            // four layers must already exist in the drawing.
            Assert.All(new[] { "G-STRIP-SYM", "G-STRIP-TXT", "G-STRIP-LBL", "G-STRIP-GEN" }, name => Assert.True(Common.Layer.Exists(name)));
        }

        // The stratum's top and base surfaces are profiled along an alignment from BH1 to BH2; the
        // band between the profiles is lofted and thickened into one solid.
        [Fact]
        public void FenceDiagramIsBuiltBetweenTwoLocations()
        {
            var stratumId = Guid.NewGuid();
            // The top surface sits flat at 47 and the base surface flat at 44, so the band between
            // the profiles is 3 units deep along the whole alignment.
            var geology = new Geology { StratumId = stratumId, StratumName = "CLAY", Hatch = true, TopSurface = StratumSurface(stratumId, true, 47), BaseSurface = StratumSurface(stratumId, false, 44) };

            ObjectId polylineId;
            using (var transaction = new NestedAcadTransaction())
            {
                var polyline = new Polyline();
                // The line runs across the middle of the 0–100 square that the surfaces cover, so
                // every station lies over both surfaces.
                polyline.AddVertexAt(0, new Point2d(0, 50), 0, 0, 0);
                polyline.AddVertexAt(1, new Point2d(100, 50), 0, 0, 0);
                polylineId = transaction.Save(polyline);
            }
            var alignmentId = ProfileManager.CreateAlignment(polylineId, "BH1 - BH2", true);
            var options = new ProfileViewOptions { Alignment = new ObjectIdToName(alignmentId, "BH1 - BH2") };
            options.CheckedGeotechnicalSurfaces.Geologies.Add(geology);
            // The options are passed by ref, so CreateProfiles can hand back changed options.
            ProfileManager.CreateProfiles(ref options);

            var errors = new FenceCreationErrors();
            var fences = new FenceDiagramManager();
            // Errors are collected into the passed object rather than thrown, so the test must
            // inspect it afterwards.
            fences.CreateLoftedSurface(new FenceDiagramOptions { Thickness = 1, AlignmentIds = new List<ObjectId> { alignmentId } }, alignmentId, errors);

            // A null formatted message means no error was recorded.
            Assert.Null(errors.GetFormattedErrorMessage());
            var fence = fences.GetVerifiedFenceComponentOptionsFromMetadata(alignmentId);
            // The fence's metadata must hold exactly one component and the thickness that was
            // requested.
            Assert.Equal((1, 1.0), (fence.FenceComponentIds.Count, fence.Thickness.Value));
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                Assert.IsType<Solid3d>(transaction.GetObject(fence.FenceComponentIds[0], OpenMode.ForRead));
            }
        }

        private static ExistingStratumSurface StratumSurface(Guid stratumId, bool isTop, double level)
        {
            // A flat surface is built from the four corners of a 100-by-100 square, all at the
            // given level. Each point gets a new database id and a name made from its coordinates.
            var values = new[] { (0, 0), (100, 0), (0, 100), (100, 100) }
                .Select(p => new XYZMVPointValues { LocationDBId = Guid.NewGuid(), LocationId = $"P{p.Item1}_{p.Item2}", X = p.Item1, Y = p.Item2, Z = level, Vs = new object[0] })
                .ToList();
            var name = isTop ? "CLAY - Top" : "CLAY - Base";
            // The stratum id and the top flag tie the surface to its stratum, and the Geology
            // above uses them as its top or base.
            var group = new StrataGroupMetadata(name, name, name, DateTime.Now, Guid.NewGuid(), Guid.NewGuid())
            {
                XYZOptions = new XYZOptions { SearchDefinition = new SearchDefinition(new EntityDefinition("StratumDetails")) },
                StratumId = new StratumSurfaceId { StratumId = stratumId, IsTop = isTop }
            };
            return new ExistingStratumSurface { StratumId = group.StratumId, SurfaceId = XYZManager.CreateSurface(group, values), SurfaceName = name };
        }

        // A drawing of an older release holds each master point's location as binary chunks,
        // which the upgrade moves into the data contract record. A record holding any other type
        // stops the upgrade before that type is built.
        [Fact]
        public void UpgradeReadsTheBinaryLocationOfAnOlderDrawingAndNoOtherType()
        {
            var point = PlaceLocations(Borehole("BH1", 100, 200)).Single();
            var older = Borehole("BH1", 100, 200, (0, 2, "CLAY"));
            older.CadDefId = Guid.NewGuid();
            older.InclinationAndOrientations.Add(new HBSI.InclinationAndOrientation { LocationId = older.Id, Top = 0, Base = 2, Inclination = 80, Orientation = 10 });

            // The older record is written on top of the point that was just placed, so the upgrade
            // reads binary chunks where the new record would be.
            StoreOlderBinaryRecord(point.CogoPointId, older);
            COGOPointsManager.UpdatedPre2_8_0_8();

            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var upgraded = COGOPointsManager.GetLocationFromExtensionDictionary(transaction.GetObject(point.CogoPointId, OpenMode.ForRead), transaction);
                // The Id, CadDefId, geology type and inclination (80) all survive the move into
                // the new record.
                Assert.Equal((older.Id, older.CadDefId, "CLAY", 80m), (upgraded.Id, upgraded.CadDefId, upgraded.Geologies.Single().Type, upgraded.Inclination.Value));
            }

            StoreOlderBinaryRecord(point.CogoPointId, new BuiltWhenRead());
            // The same point now holds a serialized object of an unrelated type, and the upgrade
            // throws instead of reading it.
            Assert.Throws<SerializationException>(() => COGOPointsManager.UpdatedPre2_8_0_8());
            // The callback never ran, so deserialization stopped before an instance was completed.
            Assert.False(BuiltWhenRead.Built);
        }

        [Serializable]
        private sealed class BuiltWhenRead
        {
            /// <summary>
            /// The flag is static because the test cannot reach the instance the formatter would
            /// have made. It stays false only if no such object was deserialized in this process.
            /// </summary>
            public static bool Built;

            [OnDeserialized]
            private void Read(StreamingContext context) => Built = true;
        }

        // As the older release wrote it: the formatter's bytes, naming an older version of the
        // model assembly, in chunks of 127 under group code 310.
        private static void StoreOlderBinaryRecord(ObjectId pointId, object model)
        {
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, model);
            var latin1 = System.Text.Encoding.GetEncoding(28591);
            // Latin-1 maps each byte to one character and back, so the non-text bytes survive the
            // round trip. Both version strings are 7 characters long, so the length-prefixed type
            // names in the stream stay consistent.
            var bytes = latin1.GetBytes(latin1.GetString(stream.ToArray()).Replace("Model, Version=1.0.0.0", "Model, Version=2.8.0.7"));
            // The expression (Length + 126) / 127 rounds up. For example, 300 bytes give 3 chunks,
            // and the last chunk holds 46 bytes followed by zero padding.
            var chunks = Enumerable.Range(0, (bytes.Length + 126) / 127).Select(i =>
            {
                var chunk = new byte[127];
                // The last chunk copies only the bytes that are left, so the copy never reads past
                // the end of the array.
                Array.Copy(bytes, i * 127, chunk, 0, Math.Min(127, bytes.Length - i * 127));
                return new TypedValue(310, chunk);
            });
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                ExtensionDictionaryManager.AddXRecord("CYTEZA_Location_Model_Group", transaction.GetObject(pointId, OpenMode.ForRead), ExtensionDictionaryManager.CreateXRecord(chunks), transaction);
                transaction.Commit();
            }
        }

        // The drawing holds a point group of the plan strip group's name but no record of it,
        // as after the group was brought in from another drawing: the plan strips get a new group.
        [Fact]
        public void PlanStripGroupIsMadeBesideAGroupOfTheSameName()
        {
            // A point group with the plan-strip name already exists, but the document has no
            // record of it.
            var existing = COGOPointsManager.PointGroups.Add("CYTEZA_Plan_Strips_Point_Group");

            var groupId = ProfileManager.EnsurePlanStripsGroup(new PlanStripsGroupMetadata("CYTEZA_Plan_Strips_Point_Group", "CYTEZA_Plan_Strips", DateTime.Now, Guid.NewGuid(), Guid.NewGuid()));

            // The existing group is not reused; a separate group is made.
            Assert.NotEqual(existing, groupId);
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // The document records the new group, so later lookups find the new one and not
                // the one that already existed.
                Assert.Equal(groupId, DocumentManager.GetPlanStripsGroupId(transaction));
            }
        }

        // A drawing without a saved radius gets the default of 7.
        [Fact]
        public void StickRadiusSavedInTheDrawingIsRestored()
        {
            // No radius has been saved in this drawing yet, so restoring gives 7.
            SettingsManager.RestoreSettings();
            Assert.Equal(7.0, Settings.Settings.BoreholeStickRadius);

            Settings.Settings.BoreholeStickRadius = 3.5;
            SettingsManager.PersistSticksRadius();
            // The radius is overwritten with 1 before restoring, so reading back 3.5 proves that
            // the value came from the drawing.
            Settings.Settings.BoreholeStickRadius = 1;
            SettingsManager.RestoreSettings();

            Assert.Equal(3.5, Settings.Settings.BoreholeStickRadius);
        }
    }
}
