using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.XYZ;
using Xunit;

namespace Cydaria.HoleBASESI_CAD.Manager.Tests
{
    /// <summary>
    /// The layers that stratum and XYZ surfaces are built on, on a fresh drawing of the CAD host
    /// stand-in. No database is connected, so the points are given as the query would return them
    /// and the layer names fall back to the prefix settings.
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
            ObjectId layerId;
            using (var transaction = new NestedAcadTransaction())
            {
                layerId = StrataManager.GetLayerId(DocumentManager.Get3dStickComponent(), "CLAY", transaction, out _, out _);
            }
            var top = XYZManager.CreateSurface(StratumGroup("CLAY - Top", true), Points(47), layerId);
            var bottom = XYZManager.CreateSurface(StratumGroup("CLAY - Base", false), Points(44), layerId);
            var rockhead = XYZManager.CreateSurface(new SurfaceGroupMetadata("Rockhead", "Rockhead", "Rockhead", DateTime.Now, Guid.NewGuid(), Guid.NewGuid()) { XYZOptions = new XYZOptions { SearchDefinition = new SearchDefinition(new EntityDefinition("Location")) } }, Points(30));

            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                string Layer(ObjectId id) => ((TinSurface)transaction.GetObject(id, OpenMode.ForRead)).Layer;
                var clayLayer = Settings.Settings.GetSurfaceNameWithPrefix("CLAY");
                Assert.Equal((clayLayer, clayLayer), (Layer(top), Layer(bottom)));
                Assert.Equal(Settings.Settings.GetSurfaceNameWithPrefix("Rockhead"), Layer(rockhead));
            }
        }

        private static StrataGroupMetadata StratumGroup(string name, bool isTop)
        {
            // A download stamps its groups from the database, which is not here.
            return new StrataGroupMetadata(name, name, name, DateTime.Now, Guid.NewGuid(), Guid.NewGuid())
            {
                XYZOptions = new XYZOptions { SearchDefinition = new SearchDefinition(new EntityDefinition("StratumDetails")) },
                StratumId = new StratumSurfaceId { StratumId = Guid.NewGuid(), IsTop = isTop }
            };
        }

        private static System.Collections.Generic.List<XYZMVPointValues> Points(double level)
        {
            return new[] { (0, 0), (100, 0), (0, 100), (100, 100) }
                .Select(p => new XYZMVPointValues { LocationDBId = Guid.NewGuid(), LocationId = $"P{p.Item1}_{p.Item2}", X = p.Item1, Y = p.Item2, Z = level, Vs = new object[0] })
                .ToList();
        }
    }
}
