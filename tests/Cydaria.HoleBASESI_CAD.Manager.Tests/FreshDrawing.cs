using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Document;

namespace Cydaria.HoleBASESI_CAD.Manager.Tests
{
    /// <summary>
    /// Test helper: a fresh drawing of the CAD host stand-in made the open document, under the
    /// product code that Constants.Initialise sets at start-up (its theme colour needs WPF).
    /// </summary>
    public static class FreshDrawing
    {
        public static void Open()
        {
            HolebaseSI.Manager.IOC.ServiceLocator.ProductCode = HolebaseSI.Model.License.ProductCode.CIVIL3D_EXTENSION;
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dwg");
            new Database(true, false).SaveAs(path, DwgVersion.Newest);
            Application.DocumentManager.MdiActiveDocument = Application.DocumentManager.Open(path, false);
            DocumentManager.Reset();
        }
    }
}
