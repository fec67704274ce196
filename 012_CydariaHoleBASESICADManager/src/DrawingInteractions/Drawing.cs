/*
 * Turns either user-picked points or an existing line into an alignment. CreateAlignment collects
 * points through TransientPolyline (via DrawPolyline), writes them as a lightweight polyline in
 * the current space, and hands that polyline to ProfileManager.CreateAlignment.
 * CreateAlignmentFromLine reads an existing feature line or polyline instead. Both methods return
 * ObjectId.Null when nothing is created, and refresh the editor screen after an alignment is made.
 * Polylines are written inside a NestedAcadTransaction that is supplied by the calling method.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions
{
    public static class Drawing
    {
        /// <summary>
        /// Returns ObjectId.Null when DrawPolyline produced nothing, for example after Esc or fewer
        /// than two picks. The third argument is true here, the same flag CreateAlignmentFromLine
        /// passes as erase for a polyline it created itself.
        /// </summary>
        public static ObjectId CreateAlignment(string alignmentName)
        {
            var featureLine = ObjectId.Null;
            var alignmentId = ObjectId.Null;
            featureLine = DrawPolyline();
            if (featureLine != ObjectId.Null)
            {
                alignmentId = ProfileManager.CreateAlignment(featureLine, alignmentName, true);
                DocumentManager.Editor.UpdateScreen();
            }
            return alignmentId;
        }
        /// <summary>
        /// Interactively draws a polyline into the current Database
        /// </summary>
        public static ObjectId DrawPolyline()
        {

            // Any exception from picking or writing is logged, and ObjectId.Null is returned, so
            // callers only need to test the result.
            ObjectId id = ObjectId.Null;
            try
            {

                var transientPolyline = new TransientPolyline();
                var points = transientPolyline.GetPoints();
                // At least two points are needed to form one segment; a null or single-point
                // result writes nothing.
                if (points != null && points.Count > 1)
                {
                    using (var transaction = new NestedAcadTransaction())
                    {
                        id = CreatePolyline(points, transaction);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Failed to draw polyline: ", ex);
            }
            return id;
        }
        
        /// <summary>
        /// Creates the polyline using the current database.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="transaction">The transaction.</param>
        private static ObjectId CreatePolyline(List<Point3d> points,  AcadTransaction transaction)
        {
            // The caller owns the transaction; this method only opens the current space (model or
            // paper) for write through it and adds one entity.
            var database = HostApplicationServices.WorkingDatabase;

            var space = transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
            var polyline = new Polyline();

            // Takes layer, colour and similar properties from the current database settings before
            // vertices are added.
            polyline.SetDatabaseDefaults();

            for (int i = 0; i < points.Count; i++)
            {
                Point3d point = points[i];
                var point2d = new Point2d(point.X, point.Y);
                // Z is dropped and segments are straight (bulge 0), e.g. (10,5,3) becomes vertex
                // (10,5); start and end widths both use the database's default polyline width.
                polyline.AddVertexAt(i, point2d, 0, database.Plinewid, database.Plinewid);
            }

            var id = space.AppendEntity(polyline);
            // Must follow AppendEntity so the transaction tracks the new polyline.
            transaction.AddNewlyCreatedDBObject(polyline, true);
            return id;
        }

        /// <summary>
        /// A FeatureLine is copied into a new polyline, and erase stays true because that copy was
        /// made here. A Polyline, Polyline2d or Polyline3d is used as-is with erase false, so the
        /// user's own line is passed unchanged. Any other entity type leaves featureLine as Null,
        /// and the method returns Null.
        /// </summary>
        public static ObjectId CreateAlignmentFromLine(string alignmentName, ObjectId lineId)
        {
            var featureLine = ObjectId.Null;
            var alignmentId = ObjectId.Null;

            var erase = true;

            List<Point3d> points = null;
            using (var transaction = new NestedAcadTransaction())
            {
                var lineEntity = transaction.GetObject(lineId, OpenMode.ForRead);

                if (lineEntity is FeatureLine)
                {
                    points = (lineEntity as FeatureLine).GetPoints(FeatureLinePointType.AllPoints).ToList();
                    if (points?.Count > 0)
                    {
                        featureLine = CreatePolyline(points, transaction);
                    }
                }
                else if (lineEntity is Polyline || lineEntity is Polyline2d || lineEntity is Polyline3d)
                {
                    featureLine = lineId;
                    erase = false;
                }
            }

            // ObjectId.Null is not valid, so an unsupported entity or an empty feature line skips
            // alignment creation.
            if (featureLine.IsValid)
            {
                alignmentId = ProfileManager.CreateAlignment(featureLine, alignmentName, erase);
                DocumentManager.Editor.UpdateScreen();
            }

            return alignmentId;
        }
    }
}
