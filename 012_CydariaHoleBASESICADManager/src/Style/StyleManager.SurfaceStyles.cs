using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HoleBASESI_CAD.Manager.Document;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public static partial class StyleManager
    {
        /// <summary>
        /// Creates the named surface style for surfaces built from BGS cross sections
        /// </summary>
        private static ObjectId CreateBGSSurfaceStyle(string name)
        {
            return CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.SurfaceStyles.Add(name);
        }

        /// <summary>
        /// Creates the named surface style for strata and XYZ surfaces
        /// </summary>
        private static ObjectId CreateGeotechnicalSurfaceStyle(string name)
        {
            return CivilDocument.GetCivilDocument(DocumentManager.Database).Styles.SurfaceStyles.Add(name);
        }
    }
}
