/*
 * Tests modelling interactions on a new drawing whose editor prompts are answered from a queue
 * that Answer fills in order. The areas covered are picking points with Undo, reading back saved
 * cross-section settings, colour indexes, well-known text parsing under a comma-decimal culture,
 * vertical grips from crossing feature lines, and replacing a section's modelling line. The grip
 * and section tests build an alignment, a flat TIN surface, a profile and a profile view through
 * the platform's API before handing them to the manager code.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.Manager.Modelling.EditCrossSection;
using Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Xunit;

namespace Cydaria.HoleBASESI_CAD.Manager.Tests
{
    /// <summary>
    /// Picking, stored settings, boundary text and grips of the modelling work, on a fresh drawing
    /// whose command line is answered from a queue.
    /// </summary>
    public class ModellingDrawingTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own drawing and an
        /// empty answer queue.
        /// </summary>
        public ModellingDrawingTests()
        {
            FreshDrawing.Open();
        }

        /// <summary>
        /// The answers are consumed one per prompt, in the order given, so their order must match
        /// the order of the prompts.
        /// </summary>
        private static void Answer(params object[] answers)
        {
            foreach (var answer in answers)
            {
                DocumentManager.Editor.Answers.Enqueue(answer);
            }
        }

        [Fact]
        public void PickedPointsStartEmptyAndGoOnAfterUndo()
        {
            // A single null answer at the first prompt ends picking with no points.
            Answer((object)null);
            Assert.Empty(new TransientPolyline().GetPoints());

            // The picks are 0, 10 and 20. Undo removes (20,5,0), then 30 is picked and "" ends,
            // which leaves three points.
            Answer(Point3d.Origin, new Point3d(10, 0, 0), new Point3d(20, 5, 0), "Undo", new Point3d(30, 0, 0), "");
            Assert.Equal(new[] { Point3d.Origin, new Point3d(10, 0, 0), new Point3d(30, 0, 0) }, new TransientPolyline().GetPoints());
        }

        // Escape at the first prompt picks nothing (a null answer would take the whole line), and
        // Undo there adds no point of its own.
        [Fact]
        public void SegmentPickHoldsOnlyPickedPoints()
        {
            // A local helper queues the answers and then runs one two-point pick. The selector is
            // disposed after each pick.
            List<Point3d> Pick(params object[] answers)
            {
                Answer(answers);
                using (var selector = new TransientSegmentSelector())
                {
                    // The extents span 0–100 by 0–50, and the two given points are the line that
                    // the vertical lines are measured against.
                    return selector.GetTwoPointsWithVerticalLines(new Extents3d(new Point3d(0, 0, 0), new Point3d(100, 50, 0)), new List<Point3d> { new Point3d(0, 10, 0), new Point3d(100, 20, 0) });
                }
            }

            Assert.Empty(Pick((object)null));
            // The returned points are exactly the picked points (Y 0), not points moved onto the
            // given line.
            Assert.Equal(new[] { new Point3d(20, 0, 0), new Point3d(60, 0, 0) }, Pick("Undo", new Point3d(20, 0, 0), new Point3d(60, 0, 0), ""));
        }

        [Fact]
        public void SavedTransparenciesAreReadBack()
        {
            var manager = new EditCrossSectionSettingsManager();
            // The strip offset is saved as well, but the check below covers only the three
            // transparencies.
            manager.SaveEditCrossSectionSettings(new EditCrossSectionSettings { StripOffset = 2, StripTransparency = 90, SelectedStratumTransparency = 200, StrataTransparency = 10 });

            var settings = manager.GetEditCrossSectionSettings();

            // 200 comes back unchanged, so no range is enforced on the way in or out.
            Assert.Equal((90, 200, 10), (settings.StripTransparency, settings.SelectedStratumTransparency, settings.StrataTransparency));
        }

        [Fact]
        public void ByLayerColourKeepsItsIndex()
        {
            // ByLayer is index 256, and the conversion keeps that index rather than resolving it
            // to a real colour.
            Assert.Equal(256, ColourManager.GetColourAsInt(Color.FromColorIndex(ColorMethod.ByLayer, 256)));
        }

        [Fact]
        public void BoundaryTextIsReadAsStandardText()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as the decimal separator, so text such as "0.5" and "10.25" only
            // parses correctly if it is read with a fixed culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var points = WellKnownTextManager.GetPointsFromWKTSinglePolygon("POLYGON ((0.5 0, 10 0, 10 10.25, 0.5 0), (2 2, 3 2, 3 3, 2 2))");

                // Only the outer ring's four points are returned; the inner ring (2 2 … 2 2) is
                // dropped.
                Assert.Equal(new[] { new Point3d(0.5, 0, 0), new Point3d(10, 0, 0), new Point3d(10, 10.25, 0), new Point3d(0.5, 0, 0) }, points.Cast<Point3d>());
            }
            finally
            {
                // The culture is restored even if an assertion fails, so later tests on this
                // thread are not affected.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LineStringTextIsWrittenAsStandardText()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var points = new Point3dCollection(new[] { new Point3d(0.5, 1, 2.25), new Point3d(10, 10.5, 3) });

                // Writing and then reading back under de-DE must give the same points, Z included,
                // so both directions use the same separator.
                Assert.Equal(points.Cast<Point3d>(), WellKnownTextManager.GetPointsFromWKTLineString(WellKnownTextManager.CreateWKTLineString(points)).Cast<Point3d>());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // A feature line of the site that stops short of the modelled one, at another level, gets
        // a vertical grip where its extension crosses the modelled line.
        [Fact]
        public void ShortCrossingFeatureLineGivesAVerticalGrip()
        {
            ObjectId alignmentId, surfaceId, siteId, modelledId;
            using (var transaction = new NestedAcadTransaction())
            {
                var polyline = new Polyline();
                polyline.AddVertexAt(0, new Point2d(0, 50), 0, 0, 0);
                polyline.AddVertexAt(1, new Point2d(100, 50), 0, 0, 0);
                alignmentId = ProfileManager.CreateAlignment(transaction.Save(polyline), "A", true);
                surfaceId = TinSurface.Create(DocumentManager.Database, "Ground");
                ((TinSurface)transaction.GetObject(surfaceId, OpenMode.ForWrite)).AddVertices(new Point3dCollection(new[] { new Point3d(0, 0, 10), new Point3d(100, 0, 10), new Point3d(0, 100, 10), new Point3d(100, 100, 10) }));
                siteId = Site.Create(CivilApplication.ActiveDocument, "Modelling");
                // The modelled line runs along Y 50 from X 0 to X 100 at level 10, directly above
                // the alignment.
                modelledId = FeatureLine.Create("Modelled", transaction.Save(new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(new[] { new Point3d(0, 50, 10), new Point3d(100, 50, 10) }), false)), siteId);
                // The crossing line lies at X 40 and runs from Y 70 to Y 60 at level 20. It stops
                // 10 short of Y 50, and its extension meets the modelled line at X 40.
                FeatureLine.Create("Crossing", transaction.Save(new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(new[] { new Point3d(40, 70, 20), new Point3d(40, 60, 20) }), false)), siteId);
            }
            var profileId = Profile.CreateFromSurface("Ground", alignmentId, surfaceId, ObjectId.Null, ObjectId.Null, ObjectId.Null);
            var viewId = ProfileView.Create(alignmentId, new Point3d(0, -100, 0), "Section A", ObjectId.Null, ObjectId.Null);
            // The modelled feature line also serves as the projected polyline, so the grips are
            // measured against the same line.
            var line = new ModellingLine { FeatureLineId1 = modelledId, ProfileId = profileId, ProjectedPolylineId = modelledId };

            var grips = new ModellingGripsData(new List<ModellingLine> { line }, viewId) { StateLineId = modelledId };
            grips.InitialiseVerticalPoints(line);

            // The single grip lies at X 40, checked to 6 decimal places.
            Assert.Equal(40, Assert.Single(grips.VerticalPoints).X, 6);
        }

        // Points drawn wholly before the modelled line are joined to it along the profile's PVIs
        // in the gap; the points handed in stay as they were, for the second feature line and
        // the crossing lines to read.
        [Fact]
        public void PointsBeforeTheModelledLineStayAsGiven()
        {
            ObjectId alignmentId, surfaceId;
            using (var transaction = new NestedAcadTransaction())
            {
                var polyline = new Polyline();
                polyline.AddVertexAt(0, new Point2d(0, 50), 0, 0, 0);
                polyline.AddVertexAt(1, new Point2d(100, 50), 0, 0, 0);
                alignmentId = ProfileManager.CreateAlignment(transaction.Save(polyline), "A", true);
                surfaceId = TinSurface.Create(DocumentManager.Database, "Ground");
                ((TinSurface)transaction.GetObject(surfaceId, OpenMode.ForWrite)).AddVertices(new Point3dCollection(new[] { new Point3d(0, 0, 10), new Point3d(100, 0, 10), new Point3d(0, 100, 10), new Point3d(100, 100, 10) }));
            }
            Profile.CreateFromSurface("Ground", alignmentId, surfaceId, ObjectId.Null, ObjectId.Null, ObjectId.Null);
            var viewId = ProfileView.Create(alignmentId, new Point3d(0, -100, 0), "Section A", ObjectId.Null, ObjectId.Null);
            // Disposing the model at the end of the block releases whatever it holds for the
            // edited view.
            using (var model = new SectionProfileModel2 { ProfileViewId = viewId })
            {
                model.Edit(viewId);
                // The first call sets a modelling line from station 60 to 90 at level 8. Its
                // return value is the line that is replaced next.
                var line = model.ReplaceModellingLine(new List<FeatureLineVertex> { new FeatureLineVertex(Point3d.Origin, 60, 8), new FeatureLineVertex(Point3d.Origin, 90, 8) }, model.SectionLines.Single(), surfaceId, false);
                // The new points span stations 10–20 at level 6, so they lie wholly before the
                // 60–90 line.
                var points = new List<FeatureLineVertex> { new FeatureLineVertex(Point3d.Origin, 10, 6), new FeatureLineVertex(Point3d.Origin, 20, 6) };
                // The copy holds the same items, so the check below catches any item that is
                // added, removed or reordered in the list that was passed in.
                var given = points.ToList();

                model.ReplaceModellingLine(points, line, surfaceId, false);

                Assert.Equal(given, points);
            }
        }
    }
}
