/*
 * Checks stratum boundary layering, which profiles a new profile view shows, and that exporting
 * plan boreholes leaves the drawing's points unchanged. Every test runs on a new drawing opened by
 * the constructor. Line supplies a 100-unit horizontal polyline, used both as a boundary and as an
 * alignment path. StratumSurface builds a flat XYZ surface at a given level for a stratum's top or
 * base, which feeds the profile test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.XYZ;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Xunit;
using HBSI = Cydaria.HoleBASESI_CAD.Model.HBSIEntities;

namespace Cydaria.HoleBASESI_CAD.Manager.Tests
{
    /// <summary>
    /// Stratum boundaries, profile views and the export of plan boreholes, each on a fresh drawing
    /// of the CAD host stand-in with no database connected.
    /// </summary>
    public class ProfileAndStrataTests
    {
        public ProfileAndStrataTests()
        {
            // Runs before each test, since xUnit builds a new instance per test.
            FreshDrawing.Open();
        }

        // A boundary coloured by its stratum goes on that stratum's surface layer.
        [Fact]
        public void BoundaryColouredByStratumGoesOnItsSurfaceLayer()
        {
            // Settings cached by an earlier test are dropped; this drawing has none stored.
            DocumentManager.ResetLayerNamingSettings();
            var boundaryId = Line();

            // Colours the boundary for stratum "CLAY" with colour 3; the test then checks only
            // which layer the boundary ended up on.
            StrataManager.AddColourToBoundary("CLAY", 3, boundaryId);

            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // The expected name comes from the same settings helper, so the test does not
                // depend on the prefix the settings produce.
                Assert.Equal(Settings.Settings.GetSurfaceNameWithPrefix("CLAY"), ((Curve)transaction.GetObject(boundaryId, OpenMode.ForRead)).Layer);
            }
        }

        // A new profile view draws every profile of its alignment, so all of them are visible.
        [Fact]
        public void EveryProfileDrawnInTheViewIsVisible()
        {
            var stratumId = Guid.NewGuid();
            var alignmentId = ProfileManager.CreateAlignment(Line(), "BH1 - BH2", true);
            var options = new ProfileViewOptions { Alignment = new ObjectIdToName(alignmentId, "BH1 - BH2") };
            // One stratum with a top at level 47 and a base at level 44, which gives two stratum
            // surfaces to profile.
            options.CheckedGeotechnicalSurfaces.Geologies.Add(new Geology { StratumId = stratumId, StratumName = "CLAY", TopSurface = StratumSurface(stratumId, true, 47), BaseSurface = StratumSurface(stratumId, false, 44) });
            // Passed by ref, so the options object may be replaced by the call.
            ProfileManager.CreateProfiles(ref options);
            var styles = CivilApplication.ActiveDocument.Styles;
            // Uses the first band set style and the first view style in the drawing.
            var viewId = ProfileView.Create(alignmentId, new Point3d(0, -100, 0), "Section A", styles.ProfileViewBandSetStyles.First(), styles.ProfileViewStyles.First());

            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var alignment = (Alignment)transaction.GetObject(alignmentId, OpenMode.ForRead);
                var profiles = alignment.GetProfileIds().Cast<ObjectId>().Select(id => (Profile)transaction.GetObject(id, OpenMode.ForRead)).ToList();

                var visible = ProfileManager.GetVisibleProfiles(profiles, (ProfileView)transaction.GetObject(viewId, OpenMode.ForRead));

                // Two profiles, one for each surface of the stratum; the alignment starts with
                // none of its own.
                Assert.Equal(2, profiles.Count);
                // List equality compares element by element, so the visible profiles must also
                // keep the alignment's order.
                Assert.Equal(profiles, visible);
            }
        }

        // Exporting the plan boreholes leaves the drawing's own points as they were.
        [Fact]
        public void ExportingPlanBoreholesAddsNoPointsToTheDrawing()
        {
            var group = new LocationGroupMetadata("Locations", "CYTEZA_Locations", DateTime.Now, Guid.NewGuid(), Guid.NewGuid());
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // Committed so the master point group is stored before the points are added to it.
                DocumentManager.StoreMasterGroups(COGOPointsManager.CreatePointGroup(group, transaction), ObjectId.Null);
                transaction.Commit();
            }
            var location = new HBSI.Location { Id = Guid.NewGuid(), LocationId = "BH1", LocationType = "CP", Easting = 100, Northing = 200, GroundLevel = 50 };
            // A single borehole, BH1, at easting 100, northing 200 and ground level 50.
            COGOPointsManager.AddMasterCOGOPoints(LocationManager.GetLocationsAsBoreholes(new[] { location }, Settings.Settings.VerticalExaggeration), group);
            var source = DocumentManager.Database;
            // Counts CogoPoints that are not erased in the current space of the drawing captured
            // in source.
            int Points()
            {
                using (var transaction = source.TransactionManager.StartTransaction())
                {
                    var space = (BlockTableRecord)transaction.GetObject(source.CurrentSpaceId, OpenMode.ForRead);
                    return space.Cast<ObjectId>().Count(id => !id.IsErased && transaction.GetObject(id, OpenMode.ForRead) is CogoPoint);
                }
            }
            var before = Points();

            // A new file name in the temp folder keeps separate runs from writing to the same
            // file.
            var exported = StrataExportManager.Export(new StrataExportOptions { Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".dwg"), PlanBoreholes = true });

            Assert.True(exported);
            // One point before the export shows the borehole was added; one point after shows the
            // export added none to this drawing.
            Assert.Equal((1, 1), (before, Points()));
        }

        /// <summary>
        /// Builds a two-vertex polyline from (0,50) to (100,50) and returns its saved id.
        /// </summary>
        private static ObjectId Line()
        {
            using (var transaction = new NestedAcadTransaction())
            {
                var polyline = new Polyline();
                polyline.AddVertexAt(0, new Point2d(0, 50), 0, 0, 0);
                polyline.AddVertexAt(1, new Point2d(100, 50), 0, 0, 0);
                return transaction.Save(polyline);
            }
        }

        private static ExistingStratumSurface StratumSurface(Guid stratumId, bool isTop, double level)
        {
            // Four corners of a 100 by 100 square, all at the given level, give a flat surface;
            // the location ids run from P0_0 to P100_100.
            var values = new[] { (0, 0), (100, 0), (0, 100), (100, 100) }
                .Select(p => new XYZMVPointValues { LocationDBId = Guid.NewGuid(), LocationId = $"P{p.Item1}_{p.Item2}", X = p.Item1, Y = p.Item2, Z = level, Vs = new object[0] })
                .ToList();
            var name = isTop ? "CLAY - Top" : "CLAY - Base";
            // The one name fills all three name parameters of the group metadata.
            var group = new StrataGroupMetadata(name, name, name, DateTime.Now, Guid.NewGuid(), Guid.NewGuid())
            {
                XYZOptions = new XYZOptions { SearchDefinition = new SearchDefinition(new EntityDefinition("StratumDetails")) },
                StratumId = new StratumSurfaceId { StratumId = stratumId, IsTop = isTop }
            };
            // The surface keeps the group's stratum id, so it pairs with the top or base it was
            // built for.
            return new ExistingStratumSurface { StratumId = group.StratumId, SurfaceId = XYZManager.CreateSurface(group, values), SurfaceName = name };
        }
    }
}
