/*
 * Reads the name of a Civil 3D TIN surface from its ObjectId, either inside the caller's
 * transaction or inside a NestedAcadTransaction that it opens for the one read.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;

namespace Cydaria.HoleBASESI_CAD.Manager.Common
{
    public static class Surface
    {
        public static string GetName(ObjectId surfaceObjectId)
        {
            string result = null;

            using (var transaction = new NestedAcadTransaction())
            {
                result = GetName(surfaceObjectId, transaction);
            }

            return result;
        }

        public static string GetName(ObjectId surfaceObjectId, AcadTransaction transaction)
        {
            string result = null;

            // Returns null when the id refers to anything other than a TinSurface, including other
            // kinds of surface.
            var surface = transaction.GetObject(surfaceObjectId, OpenMode.ForRead) as TinSurface;

            if (surface != null)
            {
                result = surface.Name;
            }

            return result;
        }
    }
}
