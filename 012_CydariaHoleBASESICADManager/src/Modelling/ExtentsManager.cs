/*
 * Reads a stored geometry for a record from the database as WKT, builds a closed 3D polyline from
 * it in the current space, and tags that polyline with the record's Guid in an Xrecord on its
 * extension dictionary. The public CreateExtents drives the path: BoundaryWKT picks a table and
 * column from the GeometryProperty and queries it, GetBoundsPointCollections parses the polygon,
 * GetExtents builds the polyline, the private CreateExtents appends it, and the Guid is then
 * saved. That Guid tag is what GetExtentGroupsFromExtentsionDictionary later reads to map drawn
 * polylines back to their records and visibility. DeleteBoundary and ToggleExtentsVisibility act
 * on an already drawn polyline by its ObjectId.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Map;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public static class ExtentsManager
    {
        /// <summary>
        /// Xrecord key under which the Guid is stored; the save and both read methods must use this
        /// same key or tagged polylines will not be found.
        /// </summary>
        const string HBSI_GROUP_EXTENTS_XREF = "HBSI_Group_Extents";

        /// <summary>
        /// Column names chosen in BoundaryWKT depending on whether the property is a bounds or a
        /// centroid geometry.
        /// </summary>
        private static string BOUNDS_GEOMETRY_COLUMN = "Bounds";
        private static string CENTROID_GEOMETRY_COLUMN = "Centroid";

        /// <summary>
        /// Opens the entity for write inside a NestedAcadTransaction and erases it; the id must
        /// refer to an Entity.
        /// </summary>
        public static void DeleteBoundary(ObjectId polylineId)
        {
            using (var acadTransaction = new NestedAcadTransaction())
            {
                var polyline = acadTransaction.GetObject(polylineId, OpenMode.ForWrite) as Entity;
                
                polyline.Erase();
            }
        }

        /// <summary>
        /// Hiding keeps the polyline in the drawing, and GetExtentGroupsFromExtentsionDictionary
        /// reports this Visible flag alongside its id.
        /// </summary>
        public static void ToggleExtentsVisibility(ObjectId polylineId, bool isVisible)
        {
            using (var acadTransaction = new NestedAcadTransaction())
            {
                var polyline = acadTransaction.GetObject(polylineId, OpenMode.ForWrite) as Entity;

                polyline.Visible = isVisible;
            }
        }

        /// <summary>
        /// Returns the default ObjectId when no polyline could be built (no WKT string, or fewer
        /// than three points), so callers can compare against new ObjectId(); the Guid tag is only
        /// written once a polyline has been appended.
        /// </summary>
        public static ObjectId CreateExtents(GeometryProperty geometryProperty, Guid id)
        {
            ObjectId boundaryPolylineID = new ObjectId();
                        
            //Here we have to get the Point<Collection from WKT
            Polyline3d boundaryPolyline = GetExtents(geometryProperty, id);
            if (boundaryPolyline != null)
            {
                //Draw it 
                boundaryPolylineID = CreateExtents(boundaryPolyline);

                // The tag is written in a separate, committed transaction after the polyline has
                // been appended and given its ObjectId.
                SaveExtentsGroupToExtentsionDictionary(boundaryPolylineID, id);
            }
            return boundaryPolylineID;

        }

        /// <summary>
        /// Runs its own transaction and commits it; when the id does not open as an Entity nothing
        /// is written but the transaction still commits.
        /// </summary>
        public static void SaveExtentsGroupToExtentsionDictionary(ObjectId entityId, Guid id)
        {
            using (var transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var entity = transaction.GetObject(entityId, OpenMode.ForWrite) as Entity;
                if (entity != null)
                {
                    SaveExtentsGroupToExtentsionDictionary(entity, id, transaction);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Wraps the Guid in a TypedValue and Xrecord and stores it under HBSI_GROUP_EXTENTS_XREF
        /// using the caller's transaction, so the caller decides when it commits.
        /// </summary>
        private static void SaveExtentsGroupToExtentsionDictionary(Entity entity, Guid id, Transaction transaction)
        {
            TypedValue xValue = ExtensionDictionaryManager.CreateGuidXValue(id);
            Xrecord xrecord = ExtensionDictionaryManager.CreateXRecord(xValue);
            ExtensionDictionaryManager.AddXRecord(HBSI_GROUP_EXTENTS_XREF, entity, xrecord, transaction);
        }

        /// <summary>
        /// Returns whatever GetXRecordAsGuid reads under the extents key, or null when it yields
        /// none.
        /// </summary>
        public static Guid? GetExtentsGroupFromExtentsionDictionary(Entity entity)
        {
            Guid? id = null;
            using (var transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                id = ExtensionDictionaryManager.GetXRecordAsGuid(entity, HBSI_GROUP_EXTENTS_XREF, transaction);
                transaction.Commit();
            }
            return id;
        }

        /// <summary>
        /// Builds a map from tag Guid to (ObjectId, Visible); a null list gives an empty map, and
        /// erased ids, non-entities and untagged entities are skipped. If two polylines carry the
        /// same Guid, the later one in the list overwrites the earlier because the indexer is used
        /// rather than Add.
        /// </summary>
        public static Dictionary<Guid, Tuple<ObjectId, bool>> GetExtentGroupsFromExtentsionDictionary(List<ObjectId> extentIds)
        {
            Dictionary<Guid, Tuple<ObjectId, bool>> ids = new Dictionary<Guid, Tuple<ObjectId, bool>>();
            if (extentIds != null)
            {
                using (var transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    foreach (var extentId in extentIds)
                    {
                        if (!extentId.IsErased)
                        {
                            var entity = transaction.GetObject(extentId, OpenMode.ForRead) as Entity;
                            if (entity != null)
                            {
                                Guid? id = ExtensionDictionaryManager.GetXRecordAsGuid(entity, HBSI_GROUP_EXTENTS_XREF, transaction);
                                if (id.HasValue)
                                {
                                    ids[id.Value] = Tuple.Create(extentId, entity.Visible);
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
            return ids;
            
        }

        /// <summary>
        /// Runs the same query as creation, so it is true exactly when a string WKT value comes
        /// back, even if that polygon would have too few points to draw.
        /// </summary>
        public static bool HasBoundary(GeometryProperty geometryProperty, Guid id)
        {
            return BoundaryWKT(geometryProperty, id) != null;
        }

        /// <summary>
        /// Appends to the working database's current space, so the result lands in whichever of
        /// model or paper space is active; the polyline passed in must not already belong to a
        /// database.
        /// </summary>
        private static ObjectId CreateExtents(Polyline3d extents)
        {
            var boundaryPolylineID = new ObjectId();
            using (var transaction = new NestedAcadTransaction())
            {      
                boundaryPolylineID = (transaction.GetObject(HostApplicationServices.WorkingDatabase.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord).AppendEntity(extents);
                // Registering the new object with the transaction is what makes it part of the
                // committed changes.
                transaction.AddNewlyCreatedDBObject(extents, true);
            }
            return boundaryPolylineID;
            
        }

        /// <summary>
        /// Fewer than three points returns null because a closed polygon needs at least three
        /// vertices; the last constructor argument closes the polyline back to its first point.
        /// </summary>
        private static Polyline3d GetExtents(GeometryProperty geometryProperty, Guid id)
        {
            Polyline3d extents = null;
            var points = GetBoundsPointCollections(geometryProperty, id);
            if (points != null && points.Count > 2)
            {
                extents = new Polyline3d(Poly3dType.SimplePoly, points, true);
            }
            return extents;
        }

        /// <summary>
        /// Maps the property to a table and column and returns the geometry's WKT via the SQL
        /// Server STAsText method, or null when the scalar is not a string; any other
        /// GeometryProperty throws NotImplementedException.
        /// </summary>
        private static string BoundaryWKT(GeometryProperty geometryProperty, Guid id)
        {
            string tableName;
            bool isBounds;
            switch (geometryProperty)
            {
                case GeometryProperty.LocationCentroid:
                    tableName = ModelNames.Location.EntityName;
                    isBounds = false;
                    break;
                // LocationGroupBounds reads the group's Bounds column, not Centroid, so a group outline
                // is its stored bounds polygon.
                case GeometryProperty.LocationGroupBounds:
                    tableName = "LocationGroup";
                    isBounds = true;
                    break;
                case GeometryProperty.ProjectBounds:
                    tableName = "Project";
                    isBounds = true;
                    break;
                case GeometryProperty.ProjectCentroid:
                    tableName = "Project";
                    isBounds = false;
                    break;
                default:
                    throw new NotImplementedException();
            }
            // Example: ProjectCentroid with id g becomes "Select Centroid.STAsText() as asWKT FROM
            // [dbo].[COR_Project] WHERE[Id] = 'g'".
            string geometryColumn = isBounds ? BOUNDS_GEOMETRY_COLUMN: CENTROID_GEOMETRY_COLUMN;
            string boundsQuery = string.Format("Select {0}.STAsText() as asWKT FROM [dbo].[COR_{1}] WHERE[Id] = '{2}'", geometryColumn, tableName, id.ToString());
            return ServiceLocator.DirectSQLManager.ExecuteScalar(boundsQuery) as string;
        }

        /// <summary>
        /// Returns null when no WKT was found; otherwise parses the text as a single polygon into
        /// points.
        /// </summary>
        private static Point3dCollection GetBoundsPointCollections(GeometryProperty geometryProperty, Guid id)
        {
            Point3dCollection points = null;
            var boundsWkt = BoundaryWKT(geometryProperty, id);
            if (boundsWkt != null)
            {
                points = WellKnownTextManager.GetPointsFromWKTSinglePolygon(boundsWkt);               
            }
            return points;
        }
    }
}
