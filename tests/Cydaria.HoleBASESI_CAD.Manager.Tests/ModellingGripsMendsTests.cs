using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Xunit;

namespace Cydaria.HoleBASESI_CAD.Manager.Tests
{
    /// <summary>
    /// Grips of a modelling line on a fresh drawing of the CAD host stand-in.
    /// </summary>
    public class ModellingGripsMendsTests
    {
        public ModellingGripsMendsTests()
        {
            FreshDrawing.Open();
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
                modelledId = FeatureLine.Create("Modelled", transaction.Save(new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(new[] { new Point3d(0, 50, 10), new Point3d(100, 50, 10) }), false)), siteId);
                FeatureLine.Create("Crossing", transaction.Save(new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(new[] { new Point3d(40, 70, 20), new Point3d(40, 60, 20) }), false)), siteId);
            }
            var profileId = Profile.CreateFromSurface("Ground", alignmentId, surfaceId, ObjectId.Null, ObjectId.Null, ObjectId.Null);
            var viewId = ProfileView.Create(alignmentId, new Point3d(0, -100, 0), "Section A", ObjectId.Null, ObjectId.Null);
            var line = new ModellingLine { FeatureLineId1 = modelledId, ProfileId = profileId, ProjectedPolylineId = modelledId };

            var grips = new ModellingGripsData(new List<ModellingLine> { line }, viewId) { StateLineId = modelledId };
            grips.InitialiseVerticalPoints(line);

            Assert.Equal(40, Assert.Single(grips.VerticalPoints).X, 6);
        }
    }
}
