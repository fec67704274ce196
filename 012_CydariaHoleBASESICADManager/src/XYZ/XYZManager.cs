/*
 * Converts XYZ query rows into point values, then into points, a point group and a TIN surface
 * tagged in its extension dictionary so that later code can tell add-in surfaces and their strata
 * apart. Whether a location's point counts toward a surface is held only in the point's
 * description: the group's own description keeps it in, and the excluded description built from it
 * leaves it out. The include and exclude paths switch points between those two descriptions. The
 * report-driven methods erase, replace and insert points inside a transaction the caller owns.
 * UpdateGroups and the visibility methods open their own transaction, refresh the affected groups
 * and rebuild only the surfaces whose point group definitions use one of those groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Classification;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.DatabaseSynchronisation;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HolebaseSI.Model.XYZ;

namespace Cydaria.HoleBASESI_CAD.Manager.XYZ
{
    /// <summary>
    /// Turns XYZ query rows into drawing points, point groups and surfaces, and keeps the points of
    /// shown and hidden locations in or out of the groups the surfaces are built from.
    /// </summary>
    public static class XYZManager
    {
        /// <summary>
        /// Marks a surface built by the add-in.
        /// </summary>
        private const string HBSI_SURFACE_XREF = "CYTEZA_HBSI_Surface";

        /// <summary>
        /// The stratum id and whether the surface is its top, for surfaces built from a stratum.
        /// </summary>
        private const string HBSI_STRATUM_ID_XREF = "CYTEZA_Stratum_Id";

        /// <summary>
        /// One point value a row. Rows without X or Y, or with a Z column but no Z, are skipped.
        /// Depths become levels below ground level unless the options ask for depths.
        /// </summary>
        public static List<XYZMVPointValues> TransformToXYZMVResults(XYZMVResult result)
        {
            var values = new List<XYZMVPointValues>();
            var map = result.Map;
            // V column indices are taken in ascending order, so each point's Vs array lines up
            // with the sorted keys; with no V map the array is empty.
            var vIndices = map.VIndices?.Keys.OrderBy(x => x).ToList() ?? new List<int>();

            foreach (object[] row in result.ResultsList)
            {
                // A row without X or Y can't be placed. A row whose Z column is present but empty
                // is skipped rather than drawn at zero, while a query with no Z column at all
                // gives every point Z 0.
                if (row[map.XIndex] == null || row[map.YIndex] == null || (map.ZIndex.HasValue && row[map.ZIndex.Value] == null))
                {
                    continue;
                }

                double z = 0;
                if (map.ZIndex.HasValue)
                {
                    z = Convert.ToDouble(row[map.ZIndex.Value]);
                    // Level from depth: with a ground level of 25.0 and a depth of 3.5, the point
                    // gets Z 21.5. When the ground level cell is empty or there is no ground level
                    // column, the depth is kept as Z unchanged.
                    if (!result.XYZOptions.IsDepth && map.GlIndex.HasValue && row[map.GlIndex.Value] != null)
                    {
                        z = Convert.ToDouble(row[map.GlIndex.Value]) - z;
                    }
                }

                // The id column must hold a Guid, as the cast throws otherwise; LocationId becomes
                // null when that cell isn't a string.
                values.Add(new XYZMVPointValues
                {
                    LocationDBId = (Guid)row[map.IdIndex],
                    LocationId = row[map.LocationIdIndex] as string,
                    X = Convert.ToDouble(row[map.XIndex]),
                    Y = Convert.ToDouble(row[map.YIndex]),
                    Z = z,
                    Vs = vIndices.Select(index => row[index]).ToArray()
                });
            }

            return values;
        }

        public static Point3d GetPointFromXYZ(XYZMVPointValues xyzmv)
        {
            return new Point3d(xyzmv.X, xyzmv.Y, xyzmv.Z);
        }

        /// <summary>
        /// Adds a point for each value, a point group holding them and a TIN surface built from the
        /// group. Points of excluded locations get the hidden description, so the group leaves them
        /// out until the location is shown again. The surface goes on the given layer, or else on
        /// the surface layer of its own name. Returns the surface id.
        /// </summary>
        public static ObjectId CreateSurface(GroupMetadataBase group, List<XYZMVPointValues> values, ObjectId layerId = default(ObjectId))
        {
            ObjectId surfaceId;
            // The classification is created before the document is locked, and every point this
            // call adds uses it.
            var classification = ClassificationManager.CreateBoreholeGroupClassification();
            using (DocumentManager.Document.LockDocument())
            {
                // A default ObjectId means no layer was given, so the layer named after the group
                // is looked up through the 3D stick component in a short nested transaction of its
                // own.
                if (layerId.IsNull)
                {
                    using (var layerTransaction = new NestedAcadTransaction())
                    {
                        layerId = StrataManager.GetLayerId(DocumentManager.Get3dStickComponent(), group.GetName(), layerTransaction, out _, out _);
                    }
                }

                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    // With no include/exclude record, every location counts as shown.
                    var excluded = COGOPointsManager.GetIncludedExcludedLocations(transaction)?.Excluded ?? new HashSet<Guid>();
                    // The name is resolved before the group and the surface are made, since both
                    // take group.GetName().
                    COGOPointsManager.ResolvePointGroupName(group);
                    AddPoints(values, group.GroupDescription, excluded, classification, null, transaction);

                    var groupId = COGOPointsManager.CreatePointGroup(group, transaction);

                    surfaceId = TinSurface.Create(DocumentManager.Database, group.GetName());
                    var surface = transaction.GetObject(surfaceId, OpenMode.ForWrite) as TinSurface;
                    surface.StyleId = StyleManager.GetGeotechnicalSurfaceStyle();
                    surface.LayerId = layerId;
                    // The group is added before Rebuild so that the surface is triangulated from
                    // that group's points.
                    surface.PointGroupsDefinition.AddPointGroup(groupId);
                    // Only a strata group carries a stratum id, so surfaces from other groups get
                    // the surface flag alone.
                    MarkSurface(surface, (group as StrataGroupMetadata)?.StratumId, transaction);
                    surface.Rebuild();

                    transaction.Commit();
                }
            }

            return surfaceId;
        }

        public static bool IsHBSISurface(this TinSurface surface, Transaction transaction)
        {
            // Comparing with true makes a missing or non-true record read as false.
            return ExtensionDictionaryManager.GetXRecordAsBool(surface, HBSI_SURFACE_XREF, transaction) == true;
        }

        /// <summary>
        /// Same test for callers working with the add-in's AcadTransaction.
        /// </summary>
        public static bool IsHBSISurface(this TinSurface surface, AcadTransaction transaction)
        {
            return ExtensionDictionaryManager.GetXRecordAsBool(surface, HBSI_SURFACE_XREF, transaction) == true;
        }

        /// <summary>
        /// Null when the surface was not built from a stratum.
        /// </summary>
        public static StratumSurfaceId GetStratumIdInExtensionDictionary(this TinSurface surface, Transaction transaction)
        {
            return ToStratumSurfaceId(ExtensionDictionaryManager.GetXRecord(surface, HBSI_STRATUM_ID_XREF, transaction));
        }

        public static StratumSurfaceId GetStratumIdInExtensionDictionary(this TinSurface surface, AcadTransaction transaction)
        {
            return ToStratumSurfaceId(ExtensionDictionaryManager.GetXRecord(surface, HBSI_STRATUM_ID_XREF, transaction));
        }

        /// <summary>
        /// Gives the hidden points of the locations back to their groups and rebuilds the surfaces.
        /// </summary>
        public static void IncludePoints(HashSet<string> locationIds)
        {
            // true moves points from the hidden description back to the visible one.
            SetPointsVisibility(locationIds, true);
        }

        /// <summary>
        /// Takes the points of the locations out of their groups and rebuilds the surfaces.
        /// </summary>
        public static void ExcludePoints(HashSet<string> locationIds)
        {
            SetPointsVisibility(locationIds, false);
        }

        public static void RemoveExistingPoints(SurfaceUpdateReport report, GroupClassificationProperties properties, Transaction transaction)
        {
            // Each erased id is recorded in report.ErasedPoints by ErasePoint.
            foreach (var pointId in report.Remove)
            {
                ErasePoint(report, pointId, transaction);
            }
        }

        /// <summary>
        /// A changed point is replaced by a new one carrying the new value.
        /// </summary>
        public static void UpdateExistingPoints(SurfaceUpdateReport report, GroupClassificationProperties properties, Transaction transaction)
        {
            // All old points are erased before any replacement is added, and each erased id lands
            // in report.ErasedPoints.
            foreach (var update in report.Update)
            {
                ErasePoint(report, update.PointId, transaction);
            }

            // Replacements are built from the update entries' XYZValue with the report's V columns
            // and exclusions, in the same way as inserted points.
            AddPoints(report, report.Update.Select(x => x.XYZValue), properties, transaction);
        }

        public static void InsertNewPoints(SurfaceUpdateReport report, GroupClassificationProperties properties, Transaction transaction)
        {
            AddPoints(report, report.Insert, properties, transaction);
        }

        /// <summary>
        /// Refreshes the groups of the reports and stamps them with the reports' dates.
        /// </summary>
        public static void UpdateGroups(IEnumerable<SurfaceUpdateReport> surfaceUpdates)
        {
            UpdateGroups(surfaceUpdates, false);
        }

        /// <summary>
        /// Refreshes the groups of the reports, then rebuilds the surfaces built from them.
        /// </summary>
        public static void UpdateGroupsAndSurfaces(IEnumerable<SurfaceUpdateReport> surfaceUpdates)
        {
            UpdateGroups(surfaceUpdates, true);
        }

        private static void UpdateGroups(IEnumerable<SurfaceUpdateReport> surfaceUpdates, bool rebuildSurfaces)
        {
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // A set, so a group shared by several reports is passed to the rebuild only once.
                // The timestamp is still written for every report, so the last report in the
                // sequence writes its date last.
                var groupIds = new HashSet<ObjectId>();
                foreach (var report in surfaceUpdates)
                {
                    var group = COGOPointsManager.GetUpToDatePointGroupFromSettings(report.GroupSettings, transaction);
                    // A report whose group can't be found is skipped and adds nothing to rebuild.
                    if (group != null)
                    {
                        COGOPointsManager.UpdateGroupTimestamp(group, report.MaxDate, transaction);
                        groupIds.Add(group.ObjectId);
                    }
                }

                if (rebuildSurfaces)
                {
                    // Rebuilding runs in the same transaction, so the timestamps and the rebuilt
                    // surfaces commit together.
                    RebuildSurfaces(groupIds, transaction);
                }

                transaction.Commit();
            }
        }

        private static void ErasePoint(SurfaceUpdateReport report, ObjectId pointId, Transaction transaction)
        {
            // GetObject fails on an erased id, so a point that is already erased is skipped and
            // not recorded again.
            if (!pointId.IsErased)
            {
                transaction.GetObject(pointId, OpenMode.ForWrite).Erase();
                report.ErasedPoints.Add(pointId);
            }
        }

        private static void AddPoints(SurfaceUpdateReport report, IEnumerable<XYZMVPointValues> values, GroupClassificationProperties properties, Transaction transaction)
        {
            Dictionary<int, UDP> udps = null;
            var xyzOptions = (report.GroupSettings as IXYZGroup)?.XYZOptions;
            // V values are only written when the report has V columns and its settings are an XYZ
            // group with options. Otherwise udps stays null and points are made without V values.
            if (report.VIndices != null && report.VIndices.Count > 0 && xyzOptions != null)
            {
                ClassificationManager.CreatePointGroupClassification(xyzOptions.MainEntity.EntityName, report.VIndices, out udps);
            }

            // No include/exclude record means no point gets the hidden description.
            AddPoints(values, report.GroupSettings.GroupDescription, report.IncludeExcludeLocations?.Excluded ?? new HashSet<Guid>(), properties, udps, transaction);
        }

        /// <summary>
        /// Adds a point for each value; points of excluded locations get the group's hidden
        /// description. The point carries the query's V values when udps are given.
        /// </summary>
        private static void AddPoints(IEnumerable<XYZMVPointValues> values, string visibleDescription, HashSet<Guid> excluded, GroupClassificationProperties properties, Dictionary<int, UDP> udps, Transaction transaction)
        {
            // The hidden description is derived once from the visible one and reused for every
            // value.
            var hiddenDescription = COGOPointsManager.BuildExcludedPointsDescription(visibleDescription);
            foreach (var value in values)
            {
                // Exclusion is matched on the location's database Guid, not on its LocationId
                // string.
                var description = excluded.Contains(value.LocationDBId) ? hiddenDescription : visibleDescription;
                var point = udps == null
                    ? COGOPointsManager.CreatePointForPointGroup(value, description, properties, transaction)
                    : COGOPointsManager.CreatePointForPointGroup(value, description, properties, udps, transaction);
                // Each new point is downgraded to read before the next one is created.
                point.DowngradeOpen();
            }
        }

        private static void SetPointsVisibility(HashSet<string> locationIds, bool visible)
        {
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var changedGroups = new HashSet<ObjectId>();
                // The points of the master excluded group are read once; with none recorded, the
                // list is empty.
                var hiddenPoints = COGOPointsManager.GetMasterPointNumbers(MasterGroupType.Excluded, transaction) ?? new uint[0];

                foreach (ObjectId groupId in COGOPointsManager.PointGroups)
                {
                    var group = transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup;
                    // Only XYZ groups made by the add-in are touched; other groups, and objects
                    // that aren't point groups, are passed over.
                    if (group == null || !COGOPointsManager.IsHBSIXYZGroup(group, transaction))
                    {
                        continue;
                    }

                    // The group is updated first so that its description and GetPointNumbers
                    // reflect the current points.
                    group.Update();
                    var visibleDescription = group.Description;
                    var hiddenDescription = COGOPointsManager.BuildExcludedPointsDescription(visibleDescription);
                    var from = visible ? hiddenDescription : visibleDescription;
                    var to = visible ? visibleDescription : hiddenDescription;
                    // Showing scans the excluded points, since hidden points sit outside the
                    // group; hiding scans the group's own points. A hidden point matches only the
                    // hidden description of the group it came from, so each point returns to its
                    // own group even though every group scans the same list.
                    var pointNumbers = visible ? hiddenPoints : group.GetPointNumbers();

                    foreach (var pointNumber in pointNumbers)
                    {
                        var point = transaction.GetObject(COGOPointsManager.Points.GetPointByPointNumber(pointNumber), OpenMode.ForRead) as CogoPoint;
                        // A point changes only when its description exactly equals from and it
                        // belongs to one of the given locations. Points already in the target
                        // state, and points of other groups, are left alone.
                        if (point != null && point.FullDescription == from && IsPointOfLocations(point, locationIds, transaction))
                        {
                            point.UpgradeOpen();
                            point.RawDescription = to;
                            point.DowngradeOpen();
                            changedGroups.Add(groupId);
                        }
                    }
                }

                // Changed groups are updated again so their membership follows the new
                // descriptions before any surface is rebuilt from them.
                foreach (var groupId in changedGroups)
                {
                    (transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup).Update();
                }

                // The excluded master group is refreshed so it takes in or gives up the points
                // just changed.
                COGOPointsManager.UpdateExcludedGroup(transaction);
                // Only surfaces that use a changed group are rebuilt, all within this transaction
                // before the commit.
                RebuildSurfaces(changedGroups, transaction);
                transaction.Commit();
            }
        }

        private static bool IsPointOfLocations(CogoPoint point, HashSet<string> locationIds, Transaction transaction)
        {
            COGOPointsManager.GetLocationsIds(point, transaction, out string locationId);
            // Locations are matched by their LocationId string; a point with no location id never
            // matches.
            return locationId != null && locationIds.Contains(locationId);
        }

        private static void RebuildSurfaces(HashSet<ObjectId> groupIds, Transaction transaction)
        {
            // When nothing changed, no surface is opened.
            if (groupIds.Count == 0)
            {
                return;
            }

            foreach (var surfaceId in StrataManager.GetSurfaceIds())
            {
                // Ids that don't open as a TIN surface are skipped.
                var surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                if (surface == null)
                {
                    continue;
                }

                var definition = surface.PointGroupsDefinition;
                for (int i = 0; i < definition.Count; i++)
                {
                    // The loop breaks after the first matching group, so a surface built from
                    // several changed groups is rebuilt once.
                    if (groupIds.Contains(definition[i].PointGroupId))
                    {
                        surface.UpgradeOpen();
                        surface.Rebuild();
                        surface.DowngradeOpen();
                        break;
                    }
                }
            }
        }

        private static void MarkSurface(TinSurface surface, StratumSurfaceId stratumId, Transaction transaction)
        {
            // Every surface built here gets the flag that IsHBSISurface reads.
            ExtensionDictionaryManager.AddXRecord(HBSI_SURFACE_XREF, surface, ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateBoolXValue(true)), transaction);
            if (stratumId != null)
            {
                // The Guid is written before the bool, the order in which ToStratumSurfaceId reads
                // them back.
                var stratumRecord = ExtensionDictionaryManager.CreateXRecord(
                    ExtensionDictionaryManager.CreateGuidXValue(stratumId.StratumId),
                    ExtensionDictionaryManager.CreateBoolXValue(stratumId.IsTop));
                ExtensionDictionaryManager.AddXRecord(HBSI_STRATUM_ID_XREF, surface, stratumRecord, transaction);
            }
        }

        private static StratumSurfaceId ToStratumSurfaceId(TypedValue[] record)
        {
            StratumSurfaceId result = null;
            // A record with fewer than two values, or with either value failing to read as its
            // type, gives null, the same as a surface with no stratum.
            if (record != null && record.Length > 1)
            {
                var stratumId = ExtensionDictionaryManager.GetXRecordAsGuid(record[0]);
                var isTop = ExtensionDictionaryManager.GetXRecordAsBool(record[1]);
                if (stratumId.HasValue && isTop.HasValue)
                {
                    result = new StratumSurfaceId { StratumId = stratumId.Value, IsTop = isTop.Value };
                }
            }

            return result;
        }
    }
}
