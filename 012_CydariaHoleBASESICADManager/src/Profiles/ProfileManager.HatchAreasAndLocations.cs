/*
 * Part of the static ProfileManager that turns geotechnical cross-section data into Civil 3D
 * profile view hatch areas and selects which drawing locations lie near an alignment. For
 * hatching, each cross-section's shape style is resolved to a hatch map and one shape style is
 * built per hatch layer. A uniquely named hatch area is then added between the section's top and
 * base profiles, and existing area names are read first so that new names get a fresh index.
 * Location selection either keeps requested COGO points that fall inside a closed buffer polygon
 * around the alignment, or intersects buffered drawing locations with the ids that a database
 * search returns. The static flag _retrieveAllHatches is shared across calls; once it is cleared,
 * pattern lookups use the per-group route.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Strips;

using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Persistance;

using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using ModelNames = Cydaria.HolebaseSI.Manager.Persistance.ModelNames;
using Cydaria.HoleBASESI_CAD.Manager.Classification;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    public static partial class ProfileManager
    {
        #region Private methods

        #region Hatch areas

        /// <summary>
        /// Adds hatch areas to the profile view for each cross-section, and does nothing for a null
        /// list. The view is opened for write inside the caller's transaction, so the new areas
        /// persist only if that transaction commits. Missing hatches are created from the
        /// de-duplicated style names before the hatch map is fetched. Nothing is added when the map
        /// comes back empty.
        /// </summary>
        private static void AddProfileViewHatching(ObjectId profileViewId, List<CrossSection> crossSection, Transaction transaction)
        {
            if (crossSection != null)
            {
                var profileView = transaction.GetObject(profileViewId, OpenMode.ForWrite) as ProfileView;

                Dictionary<string, int> namesFromCrossSectionForMissingHatches = GetNamesFromCrossSectionForMissingHatches(crossSection);
                List<string> namesFromCrossSection = namesFromCrossSectionForMissingHatches.Keys.ToList();

                GeotechnicalHatchManager2.CreateMissingHatches(namesFromCrossSectionForMissingHatches, transaction);
                var dictionary = GeotechnicalHatchManager2.GetGeotechnicalHatchMap(namesFromCrossSection);

                if (dictionary.Count > 0)
                {
                    // Existing names are read once and the dictionary is then updated in place, so
                    // two sections with the same style in one call still get distinct area names.
                    Dictionary<string, int> areaHatchNamesInUse = GetAreaHatchNamesInUse(profileView);
                    HashSet<string> availableHatches = GetAllHatches();
                    foreach (var xSection in crossSection)
                    {
                        // Lookup uses the upper-cased style. A section whose style has no map
                        // entry, or whose entry has null Layers, gets no hatch area.
                        var styleName = xSection.ShapeStyle.ToUpper();
                        if (dictionary.ContainsKey(styleName) && dictionary[styleName].Layers != null)
                        {
                            // layerDepth restarts at 1 for each section and numbers its layers. A
                            // style with three layers yields three areas, all bounded by the same
                            // top and base profiles.
                            int layerDepth = 0;
                            foreach (var layer in dictionary[styleName].Layers)
                            {
                                layerDepth++;
                                var shapeStyleName = Settings.Settings.GetNameWithPrefix(styleName);

                                var shapeStyleId = ShapeStyleManager.GetShapeStyleFromGeotechnicalHatchLayer(shapeStyleName, xSection.ShapeStyle, layer, availableHatches, transaction);

                                // get next Hatch Area Index using previous stored information
                                string hatchAreaName = string.Format("{0}_{1}", shapeStyleName, layerDepth);
                                // Example: if the view already has areas "X_1" and "X_1_2",
                                // GetAreaHatchNamesInUse maps "X_1" to 2. For prefixed style "X"
                                // at depth 1 the count then rises to 3 and the area is named
                                // "X_1_3". An unused name is taken as it is and recorded with 0.
                                if (!areaHatchNamesInUse.ContainsKey(hatchAreaName))
                                {
                                    areaHatchNamesInUse.Add(hatchAreaName, 0);
                                }
                                else
                                {
                                    // Increment the index for the layer
                                    areaHatchNamesInUse[hatchAreaName]++;
                                    // Add the new hatch area name
                                    hatchAreaName = string.Format("{0}_{1}", hatchAreaName, areaHatchNamesInUse[hatchAreaName]);
                                }
                                // The area lies between the section's top and base profile ids and
                                // is drawn with the shape style built for this layer.
                                profileView.HatchAreas.Add(hatchAreaName, xSection.TopProfile, xSection.BaseProfile, shapeStyleId);
                                Log.Debug($"[ProfileView] Profile view hatching parameters: area name: {hatchAreaName}, top id: {xSection.TopProfile}, base id: {xSection.BaseProfile}, style id: {shapeStyleId}");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the names of available hatch patterns. While _retrieveAllHatches is set, the
        /// full list is requested in one call. Any exception from that call is logged and clears
        /// the shared flag, so later calls skip the single request too. The finally block then
        /// rebuilds the set from the separate pattern groups. Exceptions from that group route are
        /// not caught here.
        /// </summary>
        public static HashSet<string> GetAllHatches()
        {
            HashSet<string> availableHatches = new HashSet<string>();
            try
            {
                if (_retrieveAllHatches)
                {
                    availableHatches = GetAllPatterns();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                _retrieveAllHatches = false;

                Log.Error("Get All Hatch patterns crashed. empty collection will be returned. AutoCAD 2018.0.2 bug. Exception: {0}", ex);
            }
            catch (System.Exception ex)
            {
                _retrieveAllHatches = false;

                Log.Error("Get All Hatch patterns crashed. empty collection will be returned. AutoCAD 2018.0.2 bug. Exception: {0}", ex);
            }
            finally
            {
                // The finally block also runs after success, but then the flag is still set and
                // the set from the single call is kept.
                if (!_retrieveAllHatches)
                {
                    Log.Information("Attempting to retrieve groups of patterns individually 1 of 2. Begin");
                    availableHatches = GetAllPatternsSeparately();
                    Log.Information("Attempting to retrieve groups of patterns individually 2 of 2. End");
                }
            }
            return availableHatches;
        }

        /// <summary>
        /// Copies the full pattern list into a set, which drops repeated names.
        /// </summary>
        private static HashSet<string> GetAllPatterns()
        {
            return new HashSet<string>(Autodesk.AutoCAD.Windows.Data.HatchPatterns.Instance.AllPatterns);
        }

        /// <summary>
        /// Concatenates six pattern groups. A name that appears in several groups ends up in the
        /// set once.
        /// </summary>
        private static HashSet<string> GetAllPatternsSeparately()
        {
            List<string> availableHatches = new List<string>();

            availableHatches.AddRange(Autodesk.AutoCAD.Windows.Data.HatchPatterns.Instance.CustomPatterns);
            availableHatches.AddRange(Autodesk.AutoCAD.Windows.Data.HatchPatterns.Instance.GradientPatterns);
            availableHatches.AddRange(Autodesk.AutoCAD.Windows.Data.HatchPatterns.Instance.PredefinedANSIPatterns);
            availableHatches.AddRange(Autodesk.AutoCAD.Windows.Data.HatchPatterns.Instance.PredefinedISOPatterns);
            availableHatches.AddRange(Autodesk.AutoCAD.Windows.Data.HatchPatterns.Instance.PredefinedOtherPatterns);
            availableHatches.AddRange(Autodesk.AutoCAD.Windows.Data.HatchPatterns.Instance.PredefinedPatterns);

            return new HashSet<string>(availableHatches.Distinct());
        }

        /// <summary>
        /// Builds a map from name prefix to the highest numeric index in use, which
        /// AddProfileViewHatching uses to choose the next suffix. Every existing area name is also
        /// a key. Example: areas "CLAY_1", "CLAY_1_2" and "TOP" give CLAY→1, CLAY_1→2, CLAY_1_2→0
        /// and TOP→0.
        /// </summary>
        private static Dictionary<string, int> GetAreaHatchNamesInUse(Autodesk.Civil.DatabaseServices.ProfileView profileView)
        {
            Dictionary<string, int> stylePrefix = new Dictionary<string, int>();
            // Get the Hatch area names currently in use
            foreach (ProfileHatchArea item in profileView.HatchAreas)
            {
                string id = item.Name;
                // The text after the last underscore is treated as a numeric index. With
                // "STYLE_1_2" the prefix is "STYLE_1" and the suffix is "2".
                int lastSeparatorIndex = id.LastIndexOfAny(new char[] { '_' });                // look for last separator
                // A name without an underscore keeps the whole name as prefix and an empty suffix,
                // which then fails to parse, so it is recorded with 0.
                string prefix = lastSeparatorIndex >= 0 ? id.Substring(0, lastSeparatorIndex) : id;                // get id
                string suffix = lastSeparatorIndex >= 0 ? id.Substring(lastSeparatorIndex + 1) : string.Empty;                    // get id assigned
                int layerId = 0;
                // When the suffix is numeric, the prefix keeps the highest index seen and the
                // whole name is also recorded. Otherwise the whole name is recorded with index 0.
                if (int.TryParse(suffix, out layerId))
                {
                    stylePrefix[prefix] = stylePrefix.ContainsKey(prefix) ? Math.Max(stylePrefix[prefix], layerId) : layerId;
                    if (!stylePrefix.ContainsKey(id))
                    {
                        stylePrefix.Add(id, 0);
                    }
                }
                else if (!stylePrefix.ContainsKey(id))
                {
                    // a specific name was assigned
                    stylePrefix.Add(id, 0);
                }
            }
            return stylePrefix;
        }

        /// <summary>
        /// Collects the names of hatch areas whose criteria reference exactly as many profiles as
        /// given, each with a profile id found in profileIds; order does not matter. Returns null,
        /// not an empty list, when nothing matches, so callers must check for null.
        /// </summary>
        private static List<string> GetHatchAreaName(Autodesk.Civil.DatabaseServices.ProfileView profileView, ObjectId[] profileIds)
        {
            // Finds the hatch areas of this profile view that use exactly the given profiles
            List<string> missingHatchAreaName = null;   // List of matching hatch areas in this profile view
            foreach (ProfileHatchArea have in profileView.HatchAreas)
            {
                // Checks the profile Ids of each existing hatch area in the current profile view
                if (profileIds.Length == have.Criteria.Count)
                {
                    bool present = true;
                    foreach (ProfileCriteria criteria in have.Criteria)
                    {
                        // One profile Id was not the same - go to next hatch area
                        if (!profileIds.Contains(criteria.ProfileId))
                        {
                            present = false;
                            break;
                        }
                    }
                    if (present)
                    {
                        if (missingHatchAreaName == null)
                        {
                            missingHatchAreaName = new List<string>();
                        }
                        missingHatchAreaName.Add(have.Name);    // Add hatch area's name to the present list
                    }
                }
            }
            return missingHatchAreaName;
        }

        /// <summary>
        /// Returns the style of every cross-section in input order, with repeats and original
        /// casing kept.
        /// </summary>
        private static List<string> GetNamesFromCrossSection(List<CrossSection> crossSection)
        {
            List<string> shapeStyles = new List<string>();
            foreach (var item in crossSection)
            {
                shapeStyles.Add(item.ShapeStyle);
            }
            return shapeStyles;
        }

        /// <summary>
        /// Maps each distinct shape style to -1. Keys use the default case-sensitive comparer, so
        /// "Clay" and "CLAY" stay separate. This map is what CreateMissingHatches receives in
        /// AddProfileViewHatching.
        /// </summary>
        private static Dictionary<string, int> GetNamesFromCrossSectionForMissingHatches(List<CrossSection> crossSection)
        {
            Dictionary<string, int> shapeStyles = new Dictionary<string, int>();
            foreach (var item in crossSection)
            {
                shapeStyles[item.ShapeStyle] = -1;
            }
            return shapeStyles;
        }

        /// <summary>
        /// Builds the same -1 map from layer names with their prefix removed. Dictionary.Add throws
        /// ArgumentException if two names reduce to the same key.
        /// </summary>
        private static Dictionary<string, int> StripLayerPrefixesForMissingHatches(IEnumerable<string> layerNames)
        {
            Dictionary<string, int> consolidatedNames = new Dictionary<string, int>();
            foreach (var item in layerNames)
            {
                consolidatedNames.Add(Settings.Settings.GetNameWithoutPrefix(item), -1);
            }
            return consolidatedNames;
        }
        #endregion
        #region Aux methods
        /// <summary>
        /// Creates a COGO point at the strip's X and Y with elevation 0 in the given transaction,
        /// then assigns the label style and layer. The strip's values are written into the
        /// user-defined properties named by properties, and the new point's id is returned.
        /// </summary>
        private static ObjectId CreateProfileViewCogoPoint(ObjectId masterCogoPoint, ProfileStripHeader strip, string pointGroupDescription, ProfileStripClassificationProperties properties, ObjectId labelStyleId, string layerName, Transaction transaction)
        {
            CogoPoint cogoPoint = COGOPointsManager.CreatePoint(new Point3d(strip.X, strip.Y, 0), pointGroupDescription, transaction, true);
            cogoPoint.LabelStyleId = labelStyleId;
            cogoPoint.Layer = layerName;

            cogoPoint.SetUDPValue(properties.LocationId, strip.LocationId);
            cogoPoint.SetUDPValue(properties.Offset, strip.Offset);
            cogoPoint.SetUDPValue(properties.Chainage, strip.Chainage);

            // Ground level, final depth and location type are written only when present, so those
            // properties stay unset for a strip without them.
            if (strip.GroundLevel != null)
            {
                cogoPoint.SetUDPValue(properties.GroundLevel, strip.GroundLevel.Value);
            }
            if (strip.FinalDepth != null)
            {
                cogoPoint.SetUDPValue(properties.FinalDepth, strip.FinalDepth.Value);
            }
            if (strip.LocationType != null)
            {
                cogoPoint.SetUDPValue(properties.LocationType, strip.LocationType);
            }

            // Links the new point to its master point by storing the master's ObjectId in an
            // Xrecord under HBSI_MASTER_COGO_POINT_ID_XREF.
            TypedValue value = ExtensionDictionaryManager.CreateObjectIdXValue(masterCogoPoint);
            Xrecord xrecord = ExtensionDictionaryManager.CreateXRecord(value);
            ExtensionDictionaryManager.AddXRecord(HBSI_MASTER_COGO_POINT_ID_XREF, cogoPoint, xrecord, transaction);

            return cogoPoint.Id;
        }

        /// <summary>
        /// Tests the point's easting and northing against the closed buffer polygon in plan,
        /// ignoring elevation. Points outside the bounding extents are rejected without any
        /// intersection call.
        /// </summary>
        private static bool IsPointInsidePolygon(Polyline polygon, CogoPoint point, Extents3d extents, Point3d startPoint, Point3d endPoint)
        {
            bool inside = false;

            Point3d point3d = new Point3d(point.Easting, point.Northing, 0);

            if (point3d.X <= extents.MaxPoint.X && point3d.Y <= extents.MaxPoint.Y && point3d.X >= extents.MinPoint.X && point3d.Y >= extents.MinPoint.Y)
            {
                // Uses ray casting: a ray along +X from the point crosses the boundary an odd
                // number of times when the point is inside. For example, a point in the middle of
                // the buffer gives one crossing, and a point to the left of it gives two.
                Point3dCollection intersectionPath = new Point3dCollection();
                Ray ray = new Ray();
                ray.BasePoint = point3d;
                ray.UnitDir = Vector3d.XAxis;
                polygon.IntersectWith(ray, Intersect.OnBothOperands, intersectionPath, IntPtr.Zero, IntPtr.Zero);
                if (intersectionPath.Count % 2 != 0)
                {
                    inside = true;
                }
                else if (point3d == startPoint || point3d == endPoint)
                {
                    inside = true;
                }
            }

            return inside;
        }

        /// <summary>
        /// Runs the search as a data query that projects only the Location entity's Id, with group
        /// and count information turned off. Returns the Guids of the matching locations.
        /// </summary>
        private static IEnumerable<Guid> GetLocationIdsBySearchDefinition(SearchDefinition searchDefinitionWithBuffer)
        {
            Criteria crit = new Criteria(searchDefinitionWithBuffer);
            crit.IncludeDataCriteria = true;
            crit.IncludeFilteredCountCriteria = false;
            crit.IncludeGroupCount = false;
            crit.IncludeMainEntityId = false;
            crit.IncludeTotalCountCriteria = false;
            crit.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id")));

            return ServiceLocator.Manager.Model.Execute<Guid>(crit).Results;
        }

        /// <summary>
        /// Keeps the drawing object ids whose database id is in the set, in drawing order. A
        /// database id paired with several objects keeps all of them.
        /// </summary>
        private static List<ObjectId> GetLocationIds(HashSet<Guid> locationsFromDb, List<ObjectIdToDbId> locationsFromDrawing)
        {
            List<ObjectId> locationIds = new List<ObjectId>();
            foreach (var item in locationsFromDrawing)
            {
                if (locationsFromDb.Contains(item.DbId))
                {
                    locationIds.Add(item.ObjectId);
                }
            }
            return locationIds;
        }

        /// <summary>
        /// Applies the same filter as GetLocationIds but keeps the whole pair.
        /// </summary>
        private static List<ObjectIdToDbId> GetLocationIdPairs(HashSet<Guid> locationsFromDb, List<ObjectIdToDbId> locationsFromDrawing)
        {
            List<ObjectIdToDbId> locationPairs = new List<ObjectIdToDbId>();
            foreach (var item in locationsFromDrawing)
            {
                if (locationsFromDb.Contains(item.DbId))
                {
                    locationPairs.Add(item);
                }
            }
            return locationPairs;
        }

        /// <summary>
        /// Intersects the search results with the buffered drawing locations, so a location must
        /// both satisfy the search and be present in the drawing list.
        /// </summary>
        private static List<ObjectIdToDbId> GetFilteredLocationsIdPairs(SearchDefinition searchDefinitionWithBuffer, List<ObjectIdToDbId> bufferedLocationsFromDrawing)
        {
            return GetLocationIdPairs(new HashSet<Guid>(GetLocationIdsBySearchDefinition(searchDefinitionWithBuffer)), bufferedLocationsFromDrawing);
        }
        #endregion
        #endregion
        #region Location methods
        /// <summary>
        /// Picks the requested COGO points that have a location key and lie inside the alignment
        /// buffer. A null or empty OriginalLocations list gives an empty result.
        /// </summary>
        private static List<ObjectIdToDbId> GetStaticIdPairs(ProfileView profileView, StripsOptions options, Alignment alignment, Transaction transaction)
        {
            List<ObjectIdToDbId> locationIds = new List<ObjectIdToDbId>();
            if (options.OriginalLocations != null && options.OriginalLocations.Count > 0)
            {
                // The buffer distance is options.Buffer when that is positive; otherwise it is the
                // smaller of the drawing extents' width and height. Example: extents of 500 by 200
                // with no buffer give 200.
                double dist = (options.Buffer ?? 0) > 0 ? options.Buffer.Value : DocumentManager.Database.Extmax.X - DocumentManager.Database.Extmin.X > DocumentManager.Database.Extmax.Y - DocumentManager.Database.Extmin.Y ? DocumentManager.Database.Extmax.Y - DocumentManager.Database.Extmin.Y : DocumentManager.Database.Extmax.X - DocumentManager.Database.Extmin.X;
                Polyline polygon = GetBufferedArea(alignment, dist);
                if (polygon != null && polygon.Bounds != null)
                {
                    Extents3d extents = polygon.Bounds.Value;

                    for (int i = 0; i < options.OriginalLocations.Count; i++)
                    {
                        CogoPoint cogo = transaction.GetObject(options.OriginalLocations[i], OpenMode.ForRead) as CogoPoint;
                        string stationName = null;
                        // Points for which no location key is returned are skipped in both
                        // branches. The station name output is not used here.
                        var objectKey = COGOPointsManager.GetLocationsIds(cogo, transaction, out stationName);

                        if (objectKey != null && IsPointInsidePolygon(polygon, cogo, extents, alignment.StartPoint, alignment.EndPoint))
                        {
                            locationIds.Add(new ObjectIdToDbId(options.OriginalLocations[i], objectKey.Value));
                        }
                    }
                }
                else
                {
                    Log.Error("Could not get extents of the buffer. Alignment used: {0} - {1}. Will use all requested locations", alignment.Name, alignment.Id);
                    for (int i = 0; i < options.OriginalLocations.Count; i++)
                    {
                        CogoPoint cogo = transaction.GetObject(options.OriginalLocations[i], OpenMode.ForRead) as CogoPoint;
                        string stationName = null;
                        var objectKey = COGOPointsManager.GetLocationsIds(cogo, transaction, out stationName);

                        if (objectKey != null)
                        {
                            locationIds.Add(new ObjectIdToDbId(options.OriginalLocations[i], objectKey.Value));
                        }
                    }
                }
            }
            return locationIds;
        }

        /// <summary>
        /// Chooses locations through the database search, limited to the buffer around the view's
        /// alignment. options.Buffer must have a value. Without a SearchDefinition the result is
        /// empty.
        /// </summary>
        private static List<ObjectIdToDbId> GetDynamicIdPairs(ProfileView profileView, StripsOptions options)
        {
            List<ObjectIdToDbId> locationIds = new List<ObjectIdToDbId>();
            List<ObjectIdToDbId> bufferedLocationIds = GetLocationIdsByBuffer(profileView.AlignmentId, options.Buffer.Value);

            Cydaria.HolebaseSI.Model.ConfigurationPack.Model.PropertyDefinition property = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            if (options.SearchDefinition != null)
            {
                // When the search has no filter group, a new one is created holding an Ids filter
                // for the buffered locations, so the database query is limited to them. This
                // change is written into options.SearchDefinition and remains on that object. An
                // existing filter group is used unchanged, and the intersection in
                // GetFilteredLocationsIdPairs still limits the result to buffered locations.
                if (options.SearchDefinition.FilterGroup == null)
                {
                    options.SearchDefinition.FilterGroup = new Cydaria.HolebaseSI.Model.Common.Searching.FilterGroup();
                    options.SearchDefinition.FilterGroup.Filters.Add(StripsOptions.GetIdsFilter(property, ObjectIdToDbId.GetDBIds(bufferedLocationIds).ToArray()));
                }

                locationIds = GetFilteredLocationsIdPairs(options.SearchDefinition, bufferedLocationIds);
            }
            return locationIds;
        }

        /// <summary>
        /// Builds a closed outline around the alignment at the given distance on both sides. The
        /// pieces are the first +offset curve, a segment across the start, the first -offset curve
        /// and a segment across the end, joined into one closed polyline. Exceptions are logged,
        /// not rethrown, and a failure before the clone leaves null, which GetStaticIdPairs checks
        /// for.
        /// </summary>
        public static Polyline GetBufferedArea(Alignment alignment, double offset)
        {
            Polyline polyline = null;
            try
            {
                var clockwise = alignment.GetOffsetCurves(offset);
                var counterClockwise = alignment.GetOffsetCurves(-offset);
                Polyline polylineClockwise = clockwise[0] as Polyline;
                Polyline polylineCounterClockwise = counterClockwise[0] as Polyline;
                // The start segment runs from the +offset curve's start to the -offset curve's
                // start. The end segment runs from the -offset curve's end to the +offset curve's
                // end. Each piece therefore shares an end point with the polyline built so far and
                // can be joined in this order.
                Polyline polylineCloseStart = new Polyline(2);
                polylineCloseStart.Normal = Vector3d.ZAxis;
                polylineCloseStart.AddVertexAt(0, new Point2d(polylineClockwise.StartPoint.X, polylineClockwise.StartPoint.Y), 0, -1, -1);
                polylineCloseStart.AddVertexAt(1, new Point2d(polylineCounterClockwise.StartPoint.X, polylineCounterClockwise.StartPoint.Y), 0, -1, -1);

                Polyline polylineCloseEnd = new Polyline(2);
                polylineCloseEnd.Normal = Vector3d.ZAxis;
                polylineCloseEnd.AddVertexAt(0, new Point2d(polylineCounterClockwise.EndPoint.X, polylineCounterClockwise.EndPoint.Y), 0, -1, -1);
                polylineCloseEnd.AddVertexAt(1, new Point2d(polylineClockwise.EndPoint.X, polylineClockwise.EndPoint.Y), 0, -1, -1);

                polyline = clockwise[0].Clone() as Polyline;
                polyline.JoinEntity(polylineCloseStart);
                polyline.JoinEntity(counterClockwise[0] as Autodesk.AutoCAD.DatabaseServices.Entity);
                polyline.JoinEntity(polylineCloseEnd);
                polyline.Closed = true;
            }
            catch (System.Exception ex)
            {
                Log.Error("Buffer could not be generated. Alignment used: {0} - {1}. Exception: {2}", alignment.Name, alignment.Id, ex);
            }

            return polyline;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Reads the strata surfaces in a short transaction, then builds one Geology entry per
        /// stratum. With picklistFilter set, only strata whose pick list entry belongs to that pick
        /// list group are kept. The stratum name is the pick list value, or empty when no entry is
        /// found.
        /// </summary>
        private static SelectedGeotechnicalProfiles GetGeologiesForQuickSection(bool hatch, Guid? picklistFilter)
        {
            SelectedGeotechnicalProfiles model = new SelectedGeotechnicalProfiles();
            Dictionary<Guid, List<ExistingStratumSurface>> geologies = null;

            //Get Stratigraphies with their topSurfaces and baseSurfaces from autoCAD
            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                geologies = StrataManager.GetStrataSurfaces(transaction);

                // The transaction is committed and disposed before the pick list service is
                // called, so it is not held open during the database lookups.
                transaction.Commit();
            }

            //Set data to Geology Model
            if (geologies != null && geologies.Count > 0)
            {
                var picklists = ServiceLocator.CPM.PickList.GetPickListsFromIDs(geologies.Keys);

                if (picklistFilter != null)
                {
                    Dictionary<Guid, List<ExistingStratumSurface>> filteredGeologies = new Dictionary<Guid, List<ExistingStratumSurface>>();
                    foreach (var item in geologies)
                    {
                        if (picklists.FirstOrDefault(x => x.Id == item.Key && x.uui_pickListGroupDefinition == picklistFilter.Value) != null)
                        {
                            filteredGeologies.Add(item.Key, item.Value);
                        }
                    }
                    geologies = filteredGeologies;
                }

                foreach (var stratum in geologies)
                {
                    ExistingStratumSurface topSurface = null;
                    ExistingStratumSurface baseSurface = null;
                    StrataManager.ExtractTopAndBaseSurfaces(stratum.Value, out topSurface, out baseSurface);
                    var picklist = picklists.FirstOrDefault(x => x.Id == stratum.Key);
                    string stratumName = picklist != null ? picklist.Value : string.Empty;
                    model.Geologies.Add(new Geology()
                    {
                        StratumId = stratum.Key,
                        StratumName = stratumName,
                        TopSurface = topSurface,
                        BaseSurface = baseSurface,
                        Hatch = hatch && (topSurface != null) && (baseSurface != null)
                    });
                }
            }

            return model;
        }
        #endregion
    }
}
