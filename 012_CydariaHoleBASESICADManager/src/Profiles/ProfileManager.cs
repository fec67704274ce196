/*
 * Projects borehole strips onto Civil 3D profile views and keeps them in step with the drawing.
 * ProjectObjects is the main path: it uses the metadata stored on a view to choose between a full
 * requery and redraw and a plain reposition. A requery first picks the COGO points to project, in
 * static or dynamic mode, and drops locked strips. RedrawStrips then builds and draws one strip
 * per point that lies on the alignment, gathering headers, ordered strata, hatch collections and
 * scale limits for the caller. The other public methods are helpers for profile styles, point
 * lists and location ids, and they open objects through the transaction passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HoleBASESI_CAD.Manager.Strips.SymbolsManagement;
using Cydaria.HoleBASESI_CAD.Model;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    public static partial class ProfileManager
    {
        private const int EDITABLE_VERSION = 1;

        private const string HBSI_BAND_SET_XREF = "CYTEZA_HBSI_BandSet_Id";
        private const string HBSI_STRATA_PROFILES_XREF = "CYTEZA_HBSI_Strata_Profiles_Ids";
        private const string HBSI_SURFACE_PROFILES_XREF = "CYTEZA_HBSI_Surface_Profiles_Ids";
        private const string HBSI_GROUND_SURFACE_PROFILES_XREF = "CYTEZA_HBSI_Ground_Surface_Profiles_Ids";
        public const string HBSI_PROFILE_VIEW_XREF = "CYTEZA_HBSI_ProfileView";
        private const string HBSI_PROFILE_VIEW_EDITABLE_VERSION_XREF = "CYTEZA_HBSI_Profile_View_Editable_Version";
        private const string HBSI_PROJECTED_OBJECTS_XREF = "CYTEZA_HBSI_Projected_Objects";
        private const string HBSI_PROJECTED_GROUPS_XREF = "CYTEZA_HBSI_Projected_Groups";
        private const string HBSI_PROJECTED_ORDERED_STRATA_XREF = "CYTEZA_HBSI_Projected_Ordered_Strata";
        private const string HBSI_MASTER_COGO_POINTS_XREF = "CYTEZA_HBSI_Master_Cogo_Points";
        private const string HBSI_STRIPS_STYLE_XREF = "CYTEZA_HBSI_Strips_Style";
        private const string HBSI_STRIPS_BUFFER_XREF = "CYTEZA_HBSI_Strips_Buffer";
        private const string HBSI_STRIPS_DYNAMIC_XREF = "CYTEZA_HBSI_Strips_Dynamic";
        private const string HBSI_LOCATIONS_SEARCH_DEFINITION_XREF = "CYTEZA_HBSI_Locations_SearchDefinition";
        private const string HBSI_STRIP_LABELS_GROUP_ID_XREF = "CYTEZA_HBSI_Strip_Labels_Group_Id";
        private const string HBSI_MASTER_COGO_POINT_ID_XREF = "CYTEZA_HBSI_Master_Point_Id";
        private const string PLAN_STRIPS_LAYER_NAME = "CYTEZA_Plan_Strips";
        private const string PROFILE_STRIPS_LAYER_NAME = "CYTEZA_Profile_Strips";
        private const string PROFILE_OFFSET_STRIPS_LAYER_NAME = "CYTEZA_Profile_Offset_Strips";
        private const string PROFILE_STRIP_COMPONENT_PREVIOUS_LAYER_XREF = "CYTEZA_Profile_Strip_Component_Previous_Layer";
        private const string GROUND_SURFACE_PROFILE_STYLE_ID = "CYTEZA_Ground_Surface_Profile_Style_Id";
        private const string PROFILE_TOP_ID_XREF = "CYTEZA_Profile_Top_Id";
        private const string PROFILE_BASE_ID_XREF = "CYTEZA_Profile_Base_Id";
        private const string PROFILE_STRATUM_NAME_XREF = "CYTEZA_Profile_Stratum_Name";

        /// <summary>
        /// Both profile strip layer names, kept together so code can match either one.
        /// </summary>
        private static string[] _profileStripsLegacyLayerNames = new string[] { PROFILE_STRIPS_LAYER_NAME, PROFILE_OFFSET_STRIPS_LAYER_NAME };
        private static bool _retrieveAllHatches = true;
        private static Dictionary<string, Point3d> _previousPlanStripLocations = new Dictionary<string, Point3d>();
        /// <summary>
        /// The public property below returns this same list instance, so callers that add or remove
        /// entries change the shared static state directly.
        /// </summary>
        private static List<ObjectId> _modifiedProfileViews = new List<ObjectId>();
        public static List<ObjectId> ModifiedProfileViews { get { return _modifiedProfileViews; } }
        private static ProfileViewOverrule _overrule;
        /// <summary>
        /// Created on first access and reused after that, so every caller shares one
        /// ProfileViewOverrule instance.
        /// </summary>
        private static ProfileViewOverrule ProfileViewOverrule { get { if (_overrule == null) { _overrule = new ProfileViewOverrule(); } return _overrule; } }

        private static Action _exitEditModeAction;
        /// <summary>
        /// A settable hook kept in static state; it holds whatever delegate was last assigned, or
        /// null if none was set.
        /// </summary>
        public static Action ExitEditModeAction { get { return _exitEditModeAction; } set { _exitEditModeAction = value; } }

        /// <summary>
        /// Returns null unless a requery runs and both transactions succeed. The hatch dictionaries
        /// and projectedMap are passed on to RedrawStrips, which fills them. reprojected is set as
        /// soon as a requery starts with a connection, so it can be true even when the redraw later
        /// fails.
        /// </summary>
        private static StripHeaderStyleMetadata ProjectObjects(ObjectId profileViewId, ProfileMetadata metadata,
            ref Dictionary<string, ObjectIdCollection> hatchedObjectsByStyle,
            ref Dictionary<Autodesk.AutoCAD.Colors.Color, ObjectIdCollection> hatchedObjectsByColour,
            ref ProjectedStripIds projectedMap, out bool reprojected)
        {
            StripHeaderStyleMetadata result = null;
            ProfileView profileView = null;
            Alignment alignment = null;
            reprojected = false;
            StripsOptions profileOptions = null;

            // The view and alignment are read here first, so both branches below can use them
            // without opening them again.
            using (AcadTransaction acadTransaction = new NestedAcadTransaction())
            {
                profileView = acadTransaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                alignment = acadTransaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
            }
            // A requery needs a live data connection. Without one, nothing is drawn, the metadata
            // is not saved and null is returned.
            if (metadata.Requery)
            {
                if (DocumentManager.HasConnection())
                {
                    reprojected = true;
                    List<ObjectIdToDbId> idPairs = new List<ObjectIdToDbId>();
                    // This transaction only works out the strip options and the list of points to
                    // draw. The drawing happens in a separate transaction below.
                    using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            profileOptions = GetProfileViewOptions(profileView, alignment, out idPairs, transaction);
                            // Must follow GetProfileViewOptions, because it trims the idPairs list
                            // that call produced.
                            RemoveLockedStrips(idPairs, profileView, transaction);
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception exception)
                        {
                            Log.Error("Failed to Project Strips on Profile View. ACAD Exception: ", exception);
                            // After a failure here the redraw is skipped and the metadata is not
                            // saved, so the view is requeried next time.
                            transaction.Abort();
                            return result;
                        }
                        catch (Exception exception)
                        {
                            Log.Error("Failed to Project Strips on Profile View: ", exception);
                            transaction.Abort();
                            return result;
                        }
                    }

                    using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            var style = transaction.GetObject(profileView.StyleId, OpenMode.ForRead) as ProfileViewStyle;
                            result = RedrawStrips(profileView, profileOptions, style, alignment, idPairs, ref hatchedObjectsByStyle, ref hatchedObjectsByColour, ref projectedMap, transaction);
                            // The metadata is saved in the same transaction as the redraw, so an
                            // abort rolls back both together and the view is requeried next time.
                            metadata.SaveMetadataInExtensionDictionay(profileView);
                            transaction.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception exception)
                        {
                            Log.Error("Failed on projecting strips, CAD exception", exception);
                            transaction.Abort();
                        }
                        catch (Exception exception)
                        {
                            Log.Error("Failed on projecting strips", exception);
                            transaction.Abort();
                        }
                    }
                }
            }
            else if (metadata.Reposition)
            {
                RepositionStrips(profileView, alignment);
                metadata.SaveMetadataInExtensionDictionay(profileView);
            }

            return result;
        }

        /// <summary>
        /// Loads the metadata stored on the view and compares it with the current alignment, view
        /// and style. When no metadata is stored yet, a new object is built from those three. On an
        /// exception the transaction aborts and the value assigned before the failure is returned,
        /// which may be null.
        /// </summary>
        private static ProfileMetadata GetProfileMetadata(ObjectId profileViewId)
        {
            ProfileMetadata metadata = null;
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                    Alignment alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                    metadata = ProfileMetadata.GetProfileMetadataFromProfileView(profileView, transaction);
                    var style = transaction.GetObject(profileView.StyleId, OpenMode.ForRead) as ProfileViewStyle;
                    if (metadata == null)
                    {
                        metadata = new ProfileMetadata(alignment, profileView, style, true);
                    }
                    else
                    {
                        // Checks the stored metadata against the current alignment, view and
                        // style, which is where the Requery and Reposition flags read by
                        // ProjectObjects come from.
                        metadata.CheckForChanges(alignment, profileView, style);
                    }

                    transaction.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception exception)
                {
                    Log.Error("Failed to Project Strips on Profile View. ACAD Exception: ", exception);
                    transaction.Abort();
                }
                catch (Exception exception)
                {
                    Log.Error("Failed to Project Strips on Profile View: ", exception);
                    transaction.Abort();
                }
            }
            return metadata;
        }

        /// <summary>
        /// Removes from idPairs every point whose strip is locked on this view, so RedrawStrips
        /// does not draw it in this pass. For example, if "BH1" is locked and GetStripLocationIds
        /// maps "BH1" to guid G, the pair whose DbId is G is removed. Locked names with no matching
        /// point are ignored.
        /// </summary>
        private static void RemoveLockedStrips(List<ObjectIdToDbId> idPairs, ProfileView profileView, Transaction transaction)
        {
            var lockedStrips = StripLockManager.GetLockedStripLocationIds(profileView.ObjectId);
            if (lockedStrips != null && lockedStrips.Count() > 0)
            {
                Dictionary<string, Guid> locationPoints = GetStripLocationIds(idPairs, transaction);
                if (locationPoints?.Count > 0)
                {
                    foreach (string lockedStrip in lockedStrips)
                    {
                        if (locationPoints.ContainsKey(lockedStrip))
                        {
                            idPairs.Remove(idPairs.Find(x => x.DbId == locationPoints[lockedStrip]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches the view to a user-specified elevation range and fixes its maximum at 50.0
        /// drawing units. The minimum is left unchanged.
        /// </summary>
        public static void SetMaxProfileElevation(ObjectId profileId)
        {
            using (AcadTransaction acadTransaction = new NestedAcadTransaction())
            {
                var profileView = acadTransaction.GetObject(profileId, OpenMode.ForWrite) as ProfileView;
                profileView.ElevationRangeMode = ElevationRangeType.UserSpecified;
                profileView.ElevationMax = 50.0;
            }
        }

        /// <summary>
        /// Dynamic mode needs both the Dynamic flag and a buffer above zero. For example, Dynamic
        /// true with Buffer null or 0.0 falls back to the static search along the alignment.
        /// </summary>
        private static StripsOptions GetProfileViewOptions(ProfileView profileView, Alignment alignment,
            out List<ObjectIdToDbId> idPairs, Transaction transaction)
        {
            StripsOptions profileOptions = GetStripsOptionsFromExtensionDictionary(profileView, transaction);

            if (profileOptions.Dynamic && (profileOptions.Buffer != null && profileOptions.Buffer > 0.0))
            {
                idPairs = GetDynamicIdPairs(profileView, profileOptions);
            }
            else
            {
                idPairs = GetStaticIdPairs(profileView, profileOptions, alignment, transaction);
            }

            return profileOptions;
        }

        /// <summary>
        /// Returns the location names that would be projected on the view, without drawing
        /// anything. It uses the same dynamic or static choice as GetProfileViewOptions, so the two
        /// should be changed together. Locked strips are not removed here. On any failure the list
        /// returned is empty.
        /// </summary>
        public static IEnumerable<string> GetProfileViewLocationIds(ObjectId selectedProfileView)
        {
            List<string> ids = new List<string>();
            List<ObjectIdToDbId> idPairs = new List<ObjectIdToDbId>();

            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    ProfileView profileView = transaction.GetObject(selectedProfileView, OpenMode.ForRead) as ProfileView;
                    Alignment alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                    StripsOptions profileOptions = GetStripsOptionsFromExtensionDictionary(profileView, transaction);

                    if (profileOptions.Dynamic && (profileOptions.Buffer != null && profileOptions.Buffer > 0.0))
                    {
                        idPairs = GetDynamicIdPairs(profileView, profileOptions);
                    }
                    else
                    {
                        idPairs = GetStaticIdPairs(profileView, profileOptions, alignment, transaction);
                    }

                    ids = GetStripLocationIds(idPairs, transaction).Keys.ToList();

                    transaction.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception exception)
                {
                    Log.Error("Failed to find Strips for Profile View. ACAD Exception: ", exception);
                    transaction.Abort();
                }
                catch (Exception exception)
                {
                    Log.Error("Failed to find Strips for Profile View: ", exception);
                    transaction.Abort();
                }
            }
            return ids;
        }

        /// <summary>
        /// Draws one strip for each point in idPairs that lies on the alignment within the buffer.
        /// Points are grouped by the style they need, and one StripBuilder is used per style. The
        /// hatch dictionaries passed in are shared with every builder, so hatches from all styles
        /// collect in the caller's collections. With null or empty idPairs, an empty
        /// StripHeaderStyleMetadata is returned, not null.
        /// </summary>
        private static StripHeaderStyleMetadata RedrawStrips(ProfileView profileView, StripsOptions profileOptions, ProfileViewStyle style, Alignment alignment, List<ObjectIdToDbId> idPairs,
            ref Dictionary<string, ObjectIdCollection> hatchedByStyleObjects,
            ref Dictionary<Autodesk.AutoCAD.Colors.Color, ObjectIdCollection> solidHatchObjects,
            ref ProjectedStripIds projectedMap, Transaction transaction)
        {
            var result = new StripHeaderStyleMetadata();
            // The starting values are the extremes, so the first value a builder reports always
            // replaces them through Math.Min and Math.Max below.
            double maxDepth = double.MaxValue;
            double maxHeight = double.MinValue;
            if (idPairs != null && idPairs.Count > 0)
            {
                var dbIdMap = ObjectIdToDbId.GetGuidToPairMap(idPairs);
                Strip2dComponent styleComponent = GeotechnicalStyleDrawingUtilities.GetGeotechnicalStripComponents(profileOptions.StripsStyle);
                Dictionary<string, HashSet<string>> mapOfRequiredStyles = null;
                var typedLocationNames = ProfileUtilities.GetTypedLocations(ObjectIdToDbId.GetDBIds(idPairs), styleComponent, out mapOfRequiredStyles);
                double verticalExaggeration = style.GraphStyle.VerticalExaggeration;
                // Caches pick list values by guid, so each distinct location type is looked up
                // once per redraw. A guid with no pick list entry is cached as the null type.
                Dictionary<Guid, string> locationTypes = new Dictionary<Guid, string>();
                Dictionary<Guid, List<OrderedStrata>> projectedStrata = new Dictionary<Guid, List<OrderedStrata>>();
                List<ProfileStripHeader> stripHeaders = new List<ProfileStripHeader>();
                var stripServiceSettings = DocumentManager.GetLayerNamingSettings();
                // If no layer naming settings are available, layerNames is null and the builders
                // receive null.
                StripLayerNames layerNames = stripServiceSettings?.GetStripLayerNames(CivilObject.ProfileStrips);
                SymbolCache symbolCache = new SymbolCache(transaction);

                foreach (var styleDefinition in mapOfRequiredStyles)
                {
                    StripBuilder stripBuilder = new StripBuilder();
                    stripBuilder.LayerNames = layerNames;
                    stripBuilder.InitialiseTemplate(styleDefinition.Key, verticalExaggeration);
                    foreach (string locationType in styleDefinition.Value)
                    {
                        stripBuilder.SetLocations(typedLocationNames[locationType]);
                        stripBuilder.HatchedObjectsByStyle = hatchedByStyleObjects;
                        stripBuilder.HatchObjectsByColour = solidHatchObjects;
                        stripBuilder.SymbolCache = symbolCache;
                        // Scale 100 is used unless a strip style has the same name as the location
                        // type. In that case its own strip and text scales replace the defaults.
                        double stripScale = 100.0;
                        double textScale = 100.0;
                        foreach (GeotechnicalStripStyle stripStyle in styleComponent.StripStyles.Values)
                        {
                            if (stripStyle.Name == locationType)
                            {
                                stripScale = Convert.ToDouble(stripStyle.StripScale);
                                textScale = Convert.ToDouble(stripStyle.TextScale);
                                break;
                            }
                        }
                        foreach (Guid id in typedLocationNames[locationType])
                        {
                            // Selects the location that the GetLocation, DrawStrip and
                            // OrderedStrata calls below refer to.
                            stripBuilder.SetStripIndex(id);
                            ObjectIdToDbId idPair = dbIdMap[id];
                            double stationOfProjection = 0.0;
                            double offsetOfProjection = 0.0;
                            CogoPoint cogoPoint = transaction.GetObject(idPair.ObjectId, OpenMode.ForRead) as CogoPoint;
                            try
                            {
                                bool isOnAlignment = false;
                                (bool onAlignment, double station, double offset) = alignment.GetStationAndOffset(cogoPoint, profileOptions.Buffer);
                                isOnAlignment = onAlignment;
                                stationOfProjection = station;
                                offsetOfProjection = offset;
                                if (isOnAlignment)
                                {
                                    double xLocation = 0.0;
                                    double yLocation = 0.0;
                                    // Converts the station and the point's elevation into drawing
                                    // coordinates on the view. Both the strip and its header are
                                    // placed there.
                                    profileView.FindXYAtStationAndElevation(stationOfProjection, cogoPoint.Elevation, ref xLocation, ref yLocation);
                                    var cogoLocationId = stripBuilder.GetLocation(id)[ModelNames.Location.LOCATION_ID] as string;
                                    var cogoLocationType = Common.Constants.NULL_TYPE;

                                    var pickListId = stripBuilder.GetLocation(id)[ModelNames.Location.TYPE] as Guid?;
                                    if (pickListId != null)
                                    {
                                        if (locationTypes.ContainsKey((Guid)pickListId))
                                        {
                                            cogoLocationType = locationTypes[(Guid)pickListId];
                                        }
                                        else
                                        {
                                            if (ServiceLocator.CPM.PickList.GetFromId((Guid)pickListId) != null)
                                            {
                                                cogoLocationType = ServiceLocator.CPM.PickList.GetFromId((Guid)pickListId).Value;
                                            }
                                            locationTypes.Add((Guid)pickListId, cogoLocationType);
                                        }
                                    }

                                    double? locationGroundLevel = ToNullableDouble(stripBuilder.GetLocation(id)[ModelNames.Location.GROUND_LEVEL]);
                                    double? locationFinalDepth = ToNullableDouble(stripBuilder.GetLocation(id)[ModelNames.Location.FINAL_DEPTH]);

                                    stripHeaders.Add(new ProfileStripHeader(idPair, cogoLocationId, xLocation, yLocation, offsetOfProjection, stationOfProjection)
                                    {
                                        GroundLevel = locationGroundLevel,
                                        FinalDepth  = locationFinalDepth,
                                        LocationType = cogoLocationType
                                    });
                                    double? direction;
                                    // The direction is optional, and the value from the alignment
                                    // at this station is handed straight to DrawStrip.
                                    direction = stripBuilder.GetOrientationAndInclination().GetAlignmentDirectionAtStation(alignment, stationOfProjection);
                                    stripBuilder.DrawStrip(xLocation, yLocation, stripScale, textScale, direction, transaction);
                                    // Records the strata the builder has for this location after
                                    // drawing, keyed by the point's guid.
                                    projectedStrata.Add(id, stripBuilder.OrderedStrata);
                                }
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception exception)
                            {
                                Log.Error("Strip could not be displayed", exception);
                            }
                        }
                    }
                    // The first builder's map becomes the shared map, unless the caller passed one
                    // in. Maps from later builders are merged into it.
                    if (projectedMap == null)
                    {
                        projectedMap = stripBuilder.ProjectedObjectsMap;
                    }
                    else
                    {
                        projectedMap.AddProjectedStrips(stripBuilder.ProjectedObjectsMap);
                    }

                    var tempMaxDepth = stripBuilder.GetMaxScaleDepth();
                    var tempMaxHeight = stripBuilder.GetMaxScaleHeight();

                    if (tempMaxDepth.HasValue)
	                {
                        maxDepth = Math.Min((double)tempMaxDepth, maxDepth);
	                }
                    if (tempMaxHeight.HasValue)
                    {
                        maxHeight = Math.Max((double)tempMaxHeight, maxHeight);
                    }
                }

                locationTypes = null;

                result = new StripHeaderStyleMetadata()
                {
                    StripHeaders = stripHeaders,
                    StyleComponent = styleComponent,
                    OrderedStrata = projectedStrata
                };

                // The scale limits are set only when both were reported and the height is not
                // below the depth. For example, depths 12 and 8 give 8, heights 3 and 10 give 10,
                // and 10 - 8 = 2, so both are set. If no height is reported, MinValue minus the
                // depth is negative, so neither is set.
                if (maxHeight - maxDepth >= 0.0)
                {
                    result.ScaleMaxDepth = maxDepth;
                    result.ScaleMaxHeight = maxHeight;
                }
            }

            return result;
        }


        /// <summary>
        /// Returns point1 and point2 ordered by X, with every point lying strictly between them in
        /// X placed in between. For example, with X values 0, 5, 10 and 15, point1 at X 12 and
        /// point2 at X 3, the result is 3, 5, 10, 12. Points whose X equals an endpoint are left
        /// out. The middle points keep their input order, so the caller must sort them by X.
        /// </summary>
        public static List<Point3d> GetSegment(List<Point3d> orderedPoints, Point3d point1, Point3d point2)
        {
            List<Point3d> segment = new List<Point3d>();
            Point3d startPoint = point1;
            Point3d endPoint = point2;
            if (point1.X > point2.X)
            {
                startPoint = point2;
                endPoint = point1;
            }

            segment.Add(startPoint);
            segment.AddRange(orderedPoints.Where(x => x.X > startPoint.X && x.X < endPoint.X));
            segment.Add(endPoint);

            return segment;
        }

        /// <summary>
        /// A polyline gives its own vertices. A profile gives its PVIs, converted from station and
        /// elevation into view coordinates with Z set to 0. Any other curve type, or a profile
        /// without PVIs, returns null.
        /// </summary>
        public static List<Point3d> GetPointsFromCurve(Curve curve, ObjectId profileViewId, AcadTransaction transaction)
        {
            List<Point3d> points = null;
            if (curve is Polyline)
            {
                points = (curve as Polyline).GetPoint3dList();
            }
            else if (curve is Profile)
            {
                Profile profile = curve as Profile;
                if (profile.PVIs.Count > 0)
                {
                    points = new List<Point3d>();
                    ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                    foreach (ProfilePVI pvi in profile.PVIs)
                    {
                        double x = 0.0;
                        double y = 0.0;
                        profileView.FindXYAtStationAndElevation(pvi.Station, pvi.Elevation, ref x, ref y);
                        points.Add(new Point3d(x, y, 0.0));
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// Maps each location name to the guid returned for its COGO point. Points that return no
        /// id are skipped. If two points share a location name, the later one overwrites the
        /// earlier.
        /// </summary>
        private static Dictionary<string, Guid> GetStripLocationIds(IEnumerable<ObjectIdToDbId> idPairs, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
            //guid is the strip id - not the location id
            Dictionary<string, Guid> locationPoints = new Dictionary<string, Guid>();
            string location;
            foreach (var pair in idPairs)
            {
                Guid? id = COGOPointsManager.GetLocationsIds(transaction.GetObject(pair.ObjectId, OpenMode.ForRead) as CogoPoint, transaction, out location);
                if (id != null)
                {
                    locationPoints[location] = (Guid)id;
                }
            }
            return locationPoints;
        }

        /// <summary>
        /// Returns the replaced style id so the caller can put it back later. The profile is
        /// downgraded to read after the change, so it stays open in the caller's transaction.
        /// </summary>
        public static void SetProfileStyle(ObjectId profileId, ObjectId styleId, AcadTransaction transaction, out ObjectId originalStyleId)
        {
            Profile profile = transaction.GetObject(profileId, OpenMode.ForWrite) as Profile;
            originalStyleId = profile.StyleId;
            profile.StyleId = styleId;
            profile.DowngradeOpen();
        }

        /// <summary>
        /// Same as the overload above, but the old style id is not returned.
        /// </summary>
        public static void SetProfileStyle(ObjectId profileId, ObjectId styleId, AcadTransaction transaction)
        {
            Profile profile = transaction.GetObject(profileId, OpenMode.ForWrite) as Profile;
            profile.StyleId = styleId;
            profile.DowngradeOpen();
        }

        public static ObjectId GetProfileStyle(ObjectId profileId, AcadTransaction transaction)
        {
            Profile profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile;
            return profile.StyleId;
        }

        private static double? ToNullableDouble(object value)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            return Convert.ToDouble(value);
        }
    }
}
