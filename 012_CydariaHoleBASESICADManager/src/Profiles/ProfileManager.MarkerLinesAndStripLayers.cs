/*
 * Draws vertical marker polylines on a Civil 3D profile view at the stations of plan points, and
 * erases them again. It also switches projected strip entities (projected COGO points and the
 * objects linked to them) between their own layers and transparent "_Edit" copies of those layers.
 * Before moving an entity to its "_Edit" layer, the code stores the entity's layer id in an
 * xrecord, and the solid-layer path reads that record back, so the transparent move must run
 * first. GetMasterPointsFromProfileView builds the master-to-projected map that both layer moves
 * take. GetFixedPoints places plan locations that lie near the alignment onto the profile's X
 * axis.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    using Extensions;
    using Model.HBSIEntities;
    using Modelling;
    using Settings;
    using System;
    using Autodesk.AutoCAD.Colors;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.Civil.DatabaseServices;
    using COGOPoints;
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using ACADObject;
    using ExtendedTransactions;
    using System.Collections.Generic;
    using Autodesk.Civil.ApplicationServices;
    using System.Linq;

    public static partial class ProfileManager
    {
        #region Public Methods

        /// <summary>
        /// Returns null when no point could be projected, including for empty input. Otherwise it
        /// returns one two-vertex polyline per projected point, all created inside a
        /// NestedAcadTransaction.
        /// </summary>
        public static List<ObjectId> ProjectMarkerLines(ObjectId profileViewId, IEnumerable<Point3d> points, string layerName)
        {
            // Stays null when no position was found, so callers get null rather than an empty
            // list.
            List<ObjectId> markerLines = null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                Alignment alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                var positions = new List<double>();
                // Each point is projected on its own. A failure is logged and that point is
                // skipped, so the result can be shorter than the input and its indexes need not
                // match the points.
                foreach (var point in points)
                {
                    try
                    {
                        var pos = GetXPositionOnProfileView(profileView, alignment, point);
                        positions.Add(pos);
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception xEx)
                    {
                        Log.Error(string.Format("Failed to project boundary/alignment lines. Point: {0}, layer: {1} AutoCAD exception", point, layerName),
                            xEx);
                    }
                    catch (System.Exception ex)
                    {
                        Log.Error(string.Format("Failed to project boundary/alignment lines. Point: {0}, layer: {1} Exception", point, layerName), ex);
                    }
                }

                if (positions.Count > 0)
                {
                    markerLines = new List<ObjectId>();
                    // Each line spans the full vertical extent of the view's geometry at its
                    // projected X.
                    Extents3d extents = profileView.GeometricExtents;
                    for (var i = 0; i < positions.Count; i++)
                    {
                        var line = new Polyline(2);
                        // Example: projected X 1250 with extents Y 100 to 340 gives vertices
                        // (1250, 340) then (1250, 100). The bulge of 0 makes a straight segment.
                        line.AddVertexAt(0, new Point2d(positions[i], extents.MaxPoint.Y), 0.0, -1.0, -1.0);
                        line.AddVertexAt(1, new Point2d(positions[i], extents.MinPoint.Y), 0.0, -1.0, -1.0);
                        line.Layer = layerName;
                        // The id returned for each saved line is collected in the same order as
                        // the projected positions.
                        markerLines.Add(transaction.Save(line));
                    }
                }
            }

            return markerLines;
        }

        /// <summary>
        /// Erases the given polylines and returns only the ids actually erased. Count is read
        /// directly, so the list must not be null, although ProjectMarkerLines returns null when
        /// nothing was projected. The database comes from the first id, so all ids are expected to
        /// belong to that one database.
        /// </summary>
        public static List<ObjectId> DeleteMarkerLines(List<ObjectId> markerLines)
        {
            var database = markerLines.Count > 0
                               ? markerLines.FirstOrDefault().Database
                               : null;
            var result = new List<ObjectId>();

            if (database != null)
            {
                using (IndependedAcadTransaction transaction = new IndependedAcadTransaction(database))
                {
                    foreach (var markerLineId in markerLines)
                    {
                        // Ids that no longer exist, or that do not open as a Polyline, are skipped
                        // and left out of the result.
                        if (markerLineId.Exist())
                        {
                            var markerLine = transaction.GetObject(markerLineId, OpenMode.ForWrite) as Polyline;
                            if (markerLine != null)
                            {
                                markerLine.Erase();
                                result.Add(markerLineId);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// GetStationAndOffset supplies the distance along the alignment. The profile view then
        /// maps that station and the point's Z elevation to drawing coordinates, and only X is kept
        /// because marker lines span the whole height.
        /// </summary>
        private static double GetXPositionOnProfileView(ProfileView profileView, Alignment alignment, Point3d point)
        {
            var (_, distAlongAlignment, _) = alignment.GetStationAndOffset(point);

            double posX = 0.0;
            double posY = 0.0;
            profileView.FindXYAtStationAndElevation(distAlongAlignment, point.Z, ref posX, ref posY);

            return posX;
        }

        /// <summary>
        /// Works in a plain transaction on the working database. If the helper throws, the
        /// transaction is disposed without Commit and its changes are discarded.
        /// </summary>
        public static void MoveStripsToTransparentLayer(ObjectId profileViewId, Dictionary<ObjectId, ObjectId> masterToProjected)
        {
            using (var transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                var alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;

                MoveStripsToTransparentLayers(profileView, alignment, masterToProjected, transaction);

                transaction.Commit();
            }
        }

        /// <summary>
        /// Reverses MoveStripsToTransparentLayer by restoring the layers recorded in each entity's
        /// previous-layer xrecord.
        /// </summary>
        public static void MoveStripsToSolidLayer(ObjectId profileViewId, Dictionary<ObjectId, ObjectId> masterToProjected)
        {
            using (var transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                var alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;

                MoveStripsToPreviousLayers(profileView, alignment, masterToProjected, transaction);

                transaction.Commit();
            }
        }

        /// <summary>
        /// Groups the selected entities by their present layer and finds or creates a "_Edit" copy
        /// of each layer. It records every entity's current layer before reassigning it. Only
        /// layers created in this call are added to the strip layer group.
        /// </summary>
        private static void MoveStripsToTransparentLayers(ProfileView profileView, Alignment alignment, Dictionary<ObjectId, ObjectId> masterToProjected, Transaction transaction)
        {
            var entities = GetOffsetEntities(profileView, alignment, masterToProjected, transaction);
            if (entities != null)
            {
                var groupedByCurrentLayer = GroupByCurrentLayers(entities, transaction);

                var layerTable = transaction.GetObject(Document.DocumentManager.Database.LayerTableId,
                    OpenMode.ForWrite) as LayerTable;
                var newLayers = new List<ObjectId>();
                // Alpha 128 out of 255, so roughly half opaque. It is applied only to newly
                // created layers.
                var transparence = new Transparency(128);
                foreach (var grouped in groupedByCurrentLayer)
                {
                    // Renaming affects only the clone, so layer "Strata" gives "Strata_Edit". The
                    // clone is added to the table only when no layer of that name exists.
                    var solidLayer = (transaction.GetObject(grouped.Key, OpenMode.ForRead) as LayerTableRecord).Clone() as LayerTableRecord;
                    solidLayer.Name += "_Edit";
                    // Built once per group, so every entity in the group records the same layer it
                    // is leaving.
                    var currentLayer = ExtensionDictionary.ExtensionDictionaryManager.CreateObjectIdXValue(grouped.Key);
                    ObjectId newLayerId = default(ObjectId);
                    // An existing "_Edit" layer is reused as it is, and its transparency is not
                    // changed here.
                    if (layerTable.Has(solidLayer.Name))
                    {
                        newLayerId = layerTable[solidLayer.Name];

                        SetTransparentLayer(transaction, grouped, currentLayer, newLayerId);
                    }
                    else
                    {
                        newLayerId = layerTable.Add(solidLayer);
                        transaction.AddNewlyCreatedDBObject(solidLayer, true);
                        newLayers.Add(newLayerId);

                        solidLayer.Transparency = transparence;
                    }

                    SetTransparentLayer(transaction, grouped, currentLayer, newLayerId);
                }

                // Skipping the call when no layer was created avoids touching the group at all.
                if (newLayers.Count > 0)
                {
                    Common.Layer.AddStripLayersToTheGroup(newLayers, Settings.ProfileStripLayerGroupName);
                }
            }
        }

        /// <summary>
        /// The entities must already be open for write; GetOffsetEntities opens them with ForWrite.
        /// The xrecord is written before the layer change so the layer being left is what gets
        /// stored.
        /// </summary>
        private static void SetTransparentLayer(Transaction transaction, KeyValuePair<ObjectId, List<Entity>> grouped, TypedValue currentLayerValue, ObjectId transparentLayerId)
        {
            foreach (var entity in grouped.Value)
            {
                var solidLayerXrecord = ExtensionDictionary.ExtensionDictionaryManager.CreateXRecord(currentLayerValue);
                ExtensionDictionary.ExtensionDictionaryManager.AddXRecord(PROFILE_STRIP_COMPONENT_PREVIOUS_LAYER_XREF, entity, solidLayerXrecord, transaction);
                entity.LayerId = transparentLayerId;
            }
        }

        /// <summary>
        /// Entities with no stored previous layer are dropped during grouping, so they keep their
        /// current layer.
        /// </summary>
        private static void MoveStripsToPreviousLayers(ProfileView profileView, Alignment alignment, Dictionary<ObjectId, ObjectId> masterToProjected, Transaction transaction)
        {
            var entities = GetOffsetEntities(profileView, alignment, masterToProjected, transaction);
            if (entities != null)
            {
                var groupedByPreviousLayer = GroupByPreviousLayers(entities, transaction);
                MoveStripsToPreviousLayers(groupedByPreviousLayer);
            }
        }

        /// <summary>
        /// Groups whose recorded layer is null or erased are skipped, leaving those entities where
        /// they are. The stored xrecords are not removed here.
        /// </summary>
        private static void MoveStripsToPreviousLayers(Dictionary<ObjectId, List<Entity>> groupedByPreviousLayer)
        {
            foreach (var grouped in groupedByPreviousLayer)
            {
                var originalLayer = grouped.Key;
                if (originalLayer != default(ObjectId) && !originalLayer.IsErased && !originalLayer.IsEffectivelyErased)
                {
                    foreach (var val in grouped.Value)
                    {
                        val.LayerId = originalLayer;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the map is null or empty, and otherwise a list that may be empty. A
        /// master point qualifies only when it lies farther from the alignment than StripOffset.
        /// Its projected point and the objects linked to it are returned, all opened for write.
        /// </summary>
        private static List<Entity> GetOffsetEntities(ProfileView profileView, Alignment alignment, Dictionary<ObjectId, ObjectId> masterToProjected, Transaction transaction)
        {
            List<Entity> entities = null;

            if (masterToProjected != null && masterToProjected.Count > 0)
            {
                entities = new List<Entity>();
                var profileOptions = GetStripsOptionsFromExtensionDictionary(profileView, transaction);
                // For a dynamic view, the option's OriginalLocations are replaced by the map's
                // keys so GetStaticIdPairs works on exactly these masters. The change is made only
                // to the in-memory options; this method does not save it.
                if (profileOptions.Dynamic)
                {
                    profileOptions.OriginalLocations = masterToProjected.Keys.ToList();
                }
                var pointIdPairs = GetStaticIdPairs(profileView, profileOptions, alignment, transaction);
                var stripOffset = Document.DocumentManager.CrosSectionSettingsInEditMode.StripOffset;

                foreach (var point in pointIdPairs)
                {
                    if (masterToProjected.ContainsKey(point.ObjectId))
                    {
                        var cogoPoint = transaction.GetObject(point.ObjectId,
                            OpenMode.ForRead) as CogoPoint;

                        // The offset is taken from the master point's plan position, not from the
                        // projected point.
                        var (found, _, dist) = alignment.GetStationAndOffset(cogoPoint);
                        // Example: with StripOffset 5, an offset of -7.2 qualifies, while 3 or
                        // exactly 5 does not. Points the alignment cannot station (found false)
                        // are excluded.
                        if (found && Math.Abs(dist) > stripOffset)
                        {
                            var projected = transaction.GetObject(masterToProjected[point.ObjectId], OpenMode.ForWrite) as CogoPoint;
                            entities.Add(projected);
                            // Linked objects are stored as an ObjectId list under
                            // HBSI_PROJECTED_OBJECTS_XREF on the projected point. Ids that do not
                            // open as an Entity are ignored.
                            var projectedObjects = ExtensionDictionary.ExtensionDictionaryManager.GetXRecordAsObjectIds(projected, HBSI_PROJECTED_OBJECTS_XREF, transaction);
                            if (projectedObjects != null && projectedObjects.Count > 0)
                            {
                                foreach (var projectedObject in projectedObjects)
                                {
                                    if (transaction.GetObject(projectedObject, OpenMode.ForWrite) is Entity entity)
                                    {
                                        entities.Add(entity);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return entities;
        }

        /// <summary>
        /// Keys are the layer ids read back from each entity's previous-layer xrecord. Entities
        /// without such a record give the default id and are left out.
        /// </summary>
        private static Dictionary<ObjectId, List<Entity>> GroupByPreviousLayers(List<Entity> entities, Transaction transaction)
        {
            var groupedByPreviousLayer = new Dictionary<ObjectId, List<Entity>>();

            foreach (var entity in entities)
            {
                var previousLayer = ExtensionDictionary.ExtensionDictionaryManager.GetXRecordAsObjectId(entity, PROFILE_STRIP_COMPONENT_PREVIOUS_LAYER_XREF, transaction);
                if (previousLayer != default(ObjectId))
                {
                    if (!groupedByPreviousLayer.ContainsKey(previousLayer))
                    {
                        groupedByPreviousLayer.Add(previousLayer, new List<Entity>());
                    }

                    groupedByPreviousLayer[previousLayer].Add(entity);
                }
            }

            return groupedByPreviousLayer;
        }

        /// <summary>
        /// Same grouping as GroupByPreviousLayers, but keyed on the layer each entity is on now;
        /// the local variable names say "previous" but hold the current layer.
        /// </summary>
        private static Dictionary<ObjectId, List<Entity>> GroupByCurrentLayers(List<Entity> entities, Transaction transaction)
        {
            var groupedByPreviousLayer = new Dictionary<ObjectId, List<Entity>>();

            foreach (var entity in entities)
            {
                var previousLayer = entity.LayerId;
                if (previousLayer != default(ObjectId))
                {
                    if (!groupedByPreviousLayer.ContainsKey(previousLayer))
                    {
                        groupedByPreviousLayer.Add(previousLayer, new List<Entity>());
                    }

                    groupedByPreviousLayer[previousLayer].Add(entity);
                }
            }

            return groupedByPreviousLayer;
        }

        /// <summary>
        /// For each location, first looks for an alignment station lying on the point's plan
        /// position within the global equal-point tolerance. If one is found, its RawStation and
        /// the plan point are used. Otherwise the point is projected to the closest point on the
        /// alignment and skipped when farther than fixedPointsDistance. Elevation 0 is passed
        /// because only the profile X is used.
        /// </summary>
        public static List<FixedLocationOnProfile> GetFixedPoints(ObjectId profileViewId, IEnumerable<ObjectId> locations, double fixedPointsDistance)
        {
            var fixedPoints = new List<FixedLocationOnProfile>();
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                var profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                var alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                // Only stations from this set can match exactly; any other point takes the
                // closest-point path.
                var stations = alignment.GetStationSet(StationTypes.All);
                foreach (var pointId in locations)
                {
                    var planPoint = transaction.GetObject(pointId, OpenMode.ForRead) as
                            CogoPoint;
                    var location = COGOPointsManager.GetLocationFromExtensionDictionary(planPoint, transaction);
                    // Easting is compared with Location.X and Northing with Location.Y, both
                    // against the same tolerance.
                    var station = stations.FirstOrDefault(x => Math.Abs((x.Location.X - planPoint.Easting)) < Tolerance.Global.EqualPoint &&
                                                               Math.Abs((x.Location.Y - planPoint.Northing)) < Tolerance.Global.EqualPoint);

                    var plan3dPoint = new Point3d(planPoint.Easting, planPoint.Northing, 0);
                    if (station == null)
                    {
                        // Passing false means the closest point is searched only on the alignment
                        // itself, without extending it.
                        var closestPoint = alignment.GetClosestPointTo(plan3dPoint, Vector3d.ZAxis, false);
                        // Example: with fixedPointsDistance 2, a point 1.5 from the alignment is
                        // kept and one 2.5 away is skipped.
                        if ((plan3dPoint - closestPoint).Length > fixedPointsDistance)
                        {
                            continue;
                        }

                        // Calculates the station of the closest point
                        var pointStation = alignment.GetDistAtPoint(closestPoint);

                        // In this branch Point becomes the point on the alignment rather than the
                        // plan point, and RawStation is left unset.
                        var eventualPoint = alignment.GetPointAtDistance(pointStation);

                        double profileX = 0.0;
                        double profileY = 0.0;

                        profileView.FindXYAtStationAndElevation(pointStation, 0, ref profileX, ref profileY);
                        var fixedPoint = new FixedLocationOnProfile
                        {
                            Point = eventualPoint,
                            Location = location,
                            PositionX = profileX
                        };
                        fixedPoints.Add(fixedPoint);

                        continue;
                    }

                    double posX = 0.0;
                    double posY = 0.0;
                    profileView.FindXYAtStationAndElevation(station.RawStation, 0, ref posX, ref posY);
                    var fixedLocationOnProfile = new FixedLocationOnProfile
                    {
                        Point = plan3dPoint,
                        Location = location,
                        PositionX = posX,
                        RawStation = station.RawStation
                    };
                    fixedPoints.Add(fixedLocationOnProfile);
                }
            }

            return fixedPoints;
        }

        /// <summary>
        /// Returns null when the profile view has no strip-label point group, the group is erased,
        /// or it holds no points. Each point in the group is taken as a projected point whose
        /// xrecord names its master. Dictionary.Add throws if two projected points name the same
        /// master.
        /// </summary>
        public static Dictionary<ObjectId, ObjectId> GetMasterPointsFromProfileView(ObjectId profileViewId)
        {
            Dictionary<ObjectId, ObjectId> masterToProjected = null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                var groupId = ExtensionDictionary.ExtensionDictionaryManager.GetXRecordAsObjectId(
                    transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView,
                    HBSI_STRIP_LABELS_GROUP_ID_XREF,
                    transaction);
                if (groupId != default(ObjectId) && !groupId.IsErased)
                {
                    var pointGroup = transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup;
                    // Update refreshes the group's membership before its point numbers are read.
                    pointGroup.Update();

                    var pointNumbers = pointGroup.GetPointNumbers();

                    if (pointNumbers != null && pointNumbers.Length > 0)
                    {
                        masterToProjected = new Dictionary<ObjectId, ObjectId>();
                        for (var i = 0; i < pointNumbers.Length; i++)
                        {
                            // Point numbers are resolved through the active Civil document's point
                            // collection.
                            var projectedCogoId = CivilApplication.ActiveDocument.CogoPoints.GetPointByPointNumber(pointNumbers[i]);
                            var masterCogoId = ExtensionDictionary.ExtensionDictionaryManager.GetXRecordAsObjectId(
                                transaction.GetObject(projectedCogoId, OpenMode.ForRead) as CogoPoint,
                                HBSI_MASTER_COGO_POINT_ID_XREF,
                                transaction);
                            // Projected points with no master record, or whose master is erased,
                            // are left out of the map.
                            if (masterCogoId != ObjectId.Null && !masterCogoId.IsErased)
                            {
                                masterToProjected.Add(masterCogoId, projectedCogoId);
                            }
                        }
                    }
                }
            }

            return masterToProjected;
        }

        #endregion
    }
}
