#define TRACE

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.XYZ;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace Cydaria.HoleBASESI_CAD.Manager.COGOPoints
{
    using Classification;
    using Common;
    using Strata;
    using Extensions;
    using Cydaria.HolebaseSI.Manager.Persistance;
    using Cydaria.HolebaseSI.Model.Common.Searching;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
    using Serialisation;
    using Settings;
    /// <summary>
    /// Every member is static, so the class holds no state of its own; everything it reads or
    /// changes lives in the active Civil document and in the transactions handed to it.
    /// </summary>
    public class COGOPointsManager
    {
        #region Constants

        /// <summary>
        /// Xrecord key on a point group whose first value is the PointGroupType enum; IsHBSIGroup
        /// counts a group as one of this program's only when that value parses.
        /// </summary>
        private const string HBSI_GROUP_XREF = "CYTEZA_HBSI_Group";
        /// <summary>
        /// Xrecord key on a point group holding two guids, database id first and project id second;
        /// HasProjectAndDBIdsInExtensionDictionary reads them back in that order.
        /// </summary>
        private const string HBSI_GROUP_PROJID_XREF = "CYTEZA_HBSI_Group_ProjId";
        /// <summary>
        /// Xrecord key on a point group holding its retrieval date; UpdateGroupTimestamp writes it
        /// only for dates that Utilities.IsDateTimeSqlSave accepts.
        /// </summary>
        private const string HBSI_GROUP_TIMESTAMP_XREF = "CYTEZA_HBSI_Group_Timestamp";
        /// <summary>
        /// Xrecord key holding the guid of XYZOptions.MainEntity, written for Surface, Stratum and
        /// PointGroup groups only.
        /// </summary>
        private const string HBSI_GROUP_MAIN_ENTITY_XREF = "CYTEZA_Main_Entity";
        /// <summary>
        /// Xrecord key holding XYZOptions serialised as data contract text;
        /// GetHBSISurfaceSearchMetadata reads it and UpdateSearchMetadataWithLocationGroups
        /// rewrites it when the location filter changes.
        /// </summary>
        private const string HBSI_SURFACE_SEARCH_DEFINITION_XREF = "CYTEZA_Surface_Search_Definition";
        /// <summary>
        /// Xrecord key on a point holding the internal location guid as the first value and the
        /// text location id as the second; GetLocationsIds and
        /// GetInternalLocationIdFromExtensionDictionary depend on that order.
        /// </summary>
        public const string HBSI_LOCATION_IDS_XREF = "CYTEZA_Location_Ids_Group";
        /// <summary>
        /// Xrecord key of the legacy location model, a run of binary values that join into one
        /// BinaryFormatter stream; only the legacy reader uses it, and UpdatedPre2_8_0_8 removes
        /// it.
        /// </summary>
        private const string HBSI_LOCATION_MODEL_XREF = "CYTEZA_Location_Model_Group";
        /// <summary>
        /// Xrecord key of the location model as data contract text, the form
        /// AddModelToExtensionDictionary writes and GetLocationFromExtensionDictionary reads.
        /// </summary>
        private const string HBSI_LOCATION_DATA_CONTRACT_XREF = "CYTEZA_Location_Data_Contract";

        /// <summary>
        /// Xrecord key of the X, Y and Z doubles stored on an XYZ point;
        /// GetXYZPointInformationFromExtensionDictionary accepts the record only when it holds
        /// exactly three values.
        /// </summary>
        private const string HBSI_XYZ_XREF = "CYTEZA_XYZ_Group";
        /// <summary>
        /// Xrecord key holding XYZMVPointValues.Vs as text, one value per index in the same order.
        /// </summary>
        private const string HBSI_MV_XREF = "CYTEZA_MV_Group";
        /// <summary>
        /// Xrecord keys under which ExtensionDictionaryManager keeps lists of object ids for the
        /// blocks, sticks and strips tied to a master point.
        /// </summary>
        public const string HBSI_BLOCK_IDS_XREF = "CYTEZA_Related_Block_Ids";
        public const string HBSI_STICK_IDS_XREF = "CYTEZA_Related_Stick_Ids";
        public const string HBSI_STRIP_IDS_XREF = "CYTEZA_Related_Strip_Ids";

        /// <summary>
        /// Keys of single Bool Xrecords; GetLocationsDirectionViewVisibilityInExtensionDictionary
        /// reads a missing or non-Bool record as false.
        /// </summary>
        public const string HBSI_BLOCK_VISIBLE_XREF = "CYTEZA_Related_Block_Visible";
        public const string HBSI_STICK_VISIBLE_XREF = "CYTEZA_Related_Stick_Visible";
        public const string HBSI_STRIP_VISIBLE_XREF = "CYTEZA_Related_Strip_Visible";
        /// <summary>
        /// Xrecord key holding the object id of the plan strip COGO point linked to a point.
        /// </summary>
        public const string HBSI_STRIP_HEADER_ID_XREF = "CYTEZA_Related_Strip_Header_Id";

        /// <summary>
        /// Bool key on a master point; GetIncludedExcludedLocations puts each location into the
        /// included or the excluded set by this flag.
        /// </summary>
        public const string HBSI_LOCATION_VISIBLE_XREF = "CYTEZA_Location_Visible";
        /// <summary>
        /// BuildExcludedPointsDescription swaps a trailing Visible for Hidden, so both suffixes
        /// describe the same group and must stay in step with the descriptions group metadata
        /// produces.
        /// </summary>
        public const string POINT_GROUP_VISIBLE = "Visible";
        public const string POINT_GROUP_HIDDEN = "Hidden";
        public const string POINT_GROUP_HIDDEN_STRATA = "Hidden_Strata";
        /// <summary>
        /// Xrecord key on the main location group holding the object id of the excluded points
        /// group, written once when the master groups are first created.
        /// </summary>
        private const string HBSI_EXCLUDED_GROUP_XREF = "CYTEZA_Excluded_Locations";
        /// <summary>
        /// Name given to the excluded points group's metadata when AddMasterCOGOPoints creates the
        /// master groups.
        /// </summary>
        public const string EXCLUDED_POINTS = "Excluded_Points";

        /// <summary>
        /// Xrecord key on a stratum group holding the id of its excluded points group;
        /// GetPointGroupSettings reads that group's point numbers through it.
        /// </summary>
        public const string HBSI_EXCLUDED_STRATA_GROUP_XREF = "CYTEZA_Excluded_Strata";

        /// <summary>
        /// Xrecord key on a profile view group holding the description text its query filters on.
        /// </summary>
        private const string HBSI_PROFILEVIEW_DESCRIPTION_XREF = "CYTEZA_ProfileView_Description";

        public const string HBSI_PLAN_STRIPS_GROUP_ID_XREF = "CYTEZA_Plan_Strips_Group_Id";
        #endregion

        #region Public Properties
        /// <summary>
        /// Read from CivilApplication.ActiveDocument on each access, so it always refers to the
        /// document that is active when the call is made, not to one captured earlier.
        /// </summary>
        public static PointGroupCollection PointGroups
        {
            get
            {
                return CivilApplication.ActiveDocument.PointGroups;
            }
        }

        /// <summary>
        /// Like PointGroups, resolved from the active document on every access; point numbers from
        /// the master groups are turned into ids through this collection.
        /// </summary>
        public static CogoPointCollection Points
        {
            get
            {
                return CivilApplication.ActiveDocument.CogoPoints;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Moves the legacy binary location models of the master points into the data contract xrecord
        /// and removes the old xrecords.
        /// </summary>
        public static void UpdatedPre2_8_0_8()
        {
            var verticalExaggeration = Settings.VerticalExaggeration;

            // One transaction covers every master point, so the conversion is committed all at
            // once; an exception before Commit leaves the drawing as it was, since the transaction
            // is disposed uncommitted.
            using (Transaction t = Document.DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // Null when no master locations group exists or it was erased; the loop condition
                // then ends at once and only the empty commit runs.
                var locationIds = GetMasterPointNumbers(MasterGroupType.Locations, t);

                for (int j = 0; locationIds != null && j < locationIds.Length; j++)
                {
                    var pointId = Points.GetPointByPointNumber(locationIds[j]);

                    DBObject pointDbObj = (DBObject)t.GetObject(pointId, OpenMode.ForRead);

                    // Logs and returns null when the legacy record is missing or does not hold a
                    // location; in that case no data contract record is written for this point.
                    var location = GetLocationFromExtensionDictionaryLegacy(pointDbObj, t);

                    if (location != null)
                    {
                        AddModelToExtensionDictionary(pointDbObj, location, t);
                    }

                    // The legacy record is removed for every master point whether or not its
                    // conversion succeeded, so a point whose binary data could not be read keeps
                    // only whatever data contract record it already had.
                    ExtensionDictionaryManager.RemoveXRecord(COGOPointsManager.HBSI_LOCATION_MODEL_XREF, pointDbObj, t);
                }
                t.Commit();
            }     
        }

        /// <summary>
        /// Rewrites the stored data contract model of each master point whose internal location
        /// guid matches one of the given locations, and returns the points it rewrote; points not
        /// in the list are left untouched.
        /// </summary>
        public static List<CogoPoint> RefreshMasterLocationModels(IList<Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location> locations, Transaction transaction)
        {
            // Keyed by Location.Id; two input locations with the same id make Dictionary.Add throw
            // before any point is touched.
            var masterLocations = new Dictionary<Guid, Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location>(locations.Count);
            foreach (var location in locations)
            {
                masterLocations.Add(location.Id, location);
            }

            int found = 0;
            var updated = new List<CogoPoint>();
            var locationIds = GetMasterPointNumbers(MasterGroupType.Locations, transaction);
            if (locationIds != null)
            {
                for (int j = 0; j < locationIds.Length; j++)
                {
                    // Point numbers whose ids are erased or invalid are skipped, since the master
                    // group can still list numbers of points removed from the drawing.
                    var pointId = Points.GetPointByPointNumber(locationIds[j]);

                    if (pointId.IsErased || !pointId.IsValid)
                    {
                        continue;
                    }

                    var point = transaction.GetObject(pointId, OpenMode.ForRead) as CogoPoint;
                    // Points without a readable ids record give Guid.Empty after logging, which
                    // matches no location unless one in the list has an empty id.
                    Guid internalLocationId = GetInternalLocationIdFromExtensionDictionary(point, transaction);
                    if (!masterLocations.ContainsKey(internalLocationId))
                    {
                        continue;
                    }

                    AddModelToExtensionDictionary(point, masterLocations[internalLocationId], transaction);
                    updated.Add(point);

                    // Counts matched points and stops once it equals the number of locations
                    // given, e.g. 3 locations among 400 master points can end the scan after the
                    // third match instead of reading all 400.
                    found++;
                    if (found == masterLocations.Count)
                    {
                        break;
                    }
                }
            }

            // Empty when the master group is missing or no point matched; never null.
            return updated;
        }

        public static List<ACADLocation> GetLocationsAndMasterPointsFromTheDrawing()
        {
            var boreholes = new List<ACADLocation>();
            // Read once here and passed to every ACADLocation, so all returned boreholes use the
            // same exaggeration.
            var verticalExaggeration = Settings.VerticalExaggeration;

            using (Transaction t = Document.DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var locationIds = GetMasterPointNumbers(MasterGroupType.Locations, t);

                for (int j = 0; locationIds != null && j < locationIds.Length; j++)
                {
                    var pointId = Points.GetPointByPointNumber(locationIds[j]);

                    var borehole = GetACADLocationFromTheDrawing(t.GetObject(pointId, OpenMode.ForRead), verticalExaggeration, t);
                    // Points whose data contract model is missing or cannot be read return null
                    // and are dropped, so the list can be shorter than the master group.
                    if (borehole != null)
                    {
                        boreholes.Add(borehole);
                    }
                }

                t.Commit();
            }
            return boreholes;
        }

        /// <summary>
        /// Retrieves the hbsi location information together with needed cog point information
        /// </summary>
        /// <param name="point"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static ACADLocation GetACADLocationFromTheDrawing(DBObject point, double verticalExaggeration, Transaction transaction)
        {
            ACADLocation borehole = null;
            // Only the data contract record is read here; a point still holding just the legacy
            // binary record yields null until UpdatedPre2_8_0_8 has converted it.
            var location = GetLocationFromExtensionDictionary(point, transaction);

            if (location != null)
            {
                // The borehole is built from the stored model first and the drawing-side ids and
                // flags are copied onto it afterwards, so the drawing state wins over anything the
                // model holds for them.
                borehole = LocationManager.MakeBoreholeFromLocation(location, verticalExaggeration);

                borehole.CogoPointId = point.Id;
                borehole.BlockIds = GetBlockIdsFromExtensionDictionary(point, transaction);
                borehole.StripIds = GetStripIdsFromExtensionDictionary(point, transaction);
                borehole.StickIds = GetStickIdsFromExtensionDictionary(point, transaction);
                borehole.IsBlockVisible = GetBlockVisibilityFromExtensionDictionary(point, transaction);
                borehole.IsStickVisible = GetStickVisibilityFromExtensionDictionary(point, transaction);
                borehole.IsStripVisible = GetStripVisibilityFromExtensionDictionary(point, transaction);
                // Each visibility read falls back to false when its Bool record is missing, so a
                // point created without a flag shows as hidden for that element.
                borehole.IsLocationVisible = GetLocationsVisibilityInExtensionDictionary(point, transaction);
            }

            return borehole;
        }

        public static void AddMasterCOGOPoints(List<ACADLocation> boreholes, LocationGroupMetadata groupSettings)
        {
            // Created once for the whole batch; its LocationId UDP receives each point's text
            // location id in AddMasterCogoPoint.
            var customClassification = ClassificationManager.CreateBoreholeGroupClassification();
            var styles = GeotechnicalStyleDrawingUtilities.GetPlanPointStyles(DocumentManager.GetPlanPointComponent());
            using (Transaction t = Document.DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var pointGroupDescription = groupSettings.GroupDescription;
                // Points are added while the blocks layer from the plan point styles is current,
                // inside the transaction that also creates the groups.
                using (new CurrentLayer(styles.BlocksLayerId))
                {
                    foreach (var extendedLocation in boreholes)
                    {
                        AddMasterCogoPoint(extendedLocation, customClassification, pointGroupDescription, styles, t);
                    }
                }

                // The main master group is created only when DocumentManager has none or it is
                // erased; later calls just add points and leave the existing groups and their
                // styles alone.
                var mainGroupId = DocumentManager.GetMainMasterGroupId(t);
                if (mainGroupId == ObjectId.Null || mainGroupId.IsErased)
                {
                    // The location group is created first so its extension dictionary can record
                    // the id of the excluded group made right after it.
                    var groupId = CreatePointGroup(groupSettings, t);
                    var excludedGroupId = CreateHBSIPointGroup(new ExcludedGroupMetadata(EXCLUDED_POINTS), t);
                    var group = t.GetObject(groupId, OpenMode.ForWrite) as PointGroup;

                    SetExcludedLocationsGroupIds(group, excludedGroupId, t);

                    // Both ids are handed to DocumentManager, which later lookups such as
                    // GetMasterGroup and UpdateExcludedGroup use to find these groups again.
                    DocumentManager.StoreMasterGroups(groupId, excludedGroupId);
                    // The group is still open for write from the GetObject above, so its default
                    // plan styles can be set directly.
                    group.PointStyleId = styles.DefaultStyle.PointStyle;
                    group.PointLabelStyleId = styles.DefaultStyle.LabelStyle;
                }
                t.Commit();
            }
        }

        private static void AddMasterCogoPoint(ACADLocation extendedLocation, GroupClassificationProperties customProperties, string pointGroupDescription, PlanPointStyle planPointStyle, Transaction transaction)
        {
            // The plan style set is chosen by location type; either id may be null, and a null id
            // leaves the point's style as CreatePoint cleared it.
            var style = planPointStyle.GetSetStyle(extendedLocation.Location.LocationType);
            // Master points are created visible with the group description, and come back still
            // open for write.
            var cogoPoint = CreatePoint(extendedLocation.Point, pointGroupDescription, transaction, true);

            if (style.PointStyle != ObjectId.Null)
            {
                cogoPoint.StyleId = style.PointStyle;
            }

            if (style.LabelStyle != ObjectId.Null)
            {
                cogoPoint.LabelStyleId = style.LabelStyle;
            }

            // Writes the text location id into the classification's LocationId UDP while the point
            // is still open for write.
            cogoPoint.SetUDPValue(customProperties.LocationId, extendedLocation.Location.LocationId);
            // Downgraded once the point's own properties are set; the extension dictionary writes
            // that follow go through ExtensionDictionaryManager.
            cogoPoint.DowngradeOpen();

            // remember the LocationIds
            AddLocationIdInformationToExtensionDictionary(cogoPoint, extendedLocation.Location, transaction);
            AddModelToExtensionDictionary(cogoPoint, extendedLocation.Location, transaction);
            // New master points get block, stick and location visibility set to true and the strip
            // and stick ids from the ACADLocation; strip visibility is not written, so it reads as
            // false until set elsewhere.
            AddRelatedObjectsToExtensionDictionary(cogoPoint, extendedLocation, transaction);
        }

        /// <summary>
        /// Adds a point at the given position with the raw description, clears style, label style
        /// and visual style, and returns it still open for write; callers set their own styles and
        /// downgrade it. Points are hidden unless visible is passed as true.
        /// </summary>
        public static CogoPoint CreatePoint(Point3d point, string pointGroupDescription, Transaction transaction, bool visible = false)
        {
            var pointId = CivilApplication.ActiveDocument.CogoPoints.Add(point, pointGroupDescription, true);
            var cogoPoint = transaction.GetObject(pointId, OpenMode.ForWrite) as CogoPoint;
            cogoPoint.StyleId = ObjectId.Null;
            cogoPoint.LabelStyleId = ObjectId.Null;
            cogoPoint.VisualStyleId = ObjectId.Null;
            cogoPoint.Visible = visible;

            return cogoPoint;
        }

        public static CogoPoint CreatePointForPointGroup(XYZMVPointValues xyzmv, string pointGroupDescription, GroupClassificationProperties properties, Transaction transaction)
        {
            // The point position comes from XYZManager.GetPointFromXYZ, while the exact X, Y and Z
            // values are also kept in the XYZ Xrecord.
            var pointId = CreatePoint(XYZManager.GetPointFromXYZ(xyzmv), pointGroupDescription, transaction, true);
            // A null text location id is stored as an empty string so the UDP is always set.
            pointId.SetUDPValue(properties.LocationId, xyzmv.LocationId ?? string.Empty);

            // remember link between XYZ.Location.Id and LocationId
            AddIdsAndXYZInformationToExtensionDictionary(pointId, xyzmv, transaction);

            return pointId;
        }

        /// <summary>
        /// Like the overload above, but also copies selected Vs values into UDPs: the dictionary
        /// maps an index into Vs to the UDP that receives it.
        /// </summary>
        public static CogoPoint CreatePointForPointGroup(XYZMVPointValues xyzmv, string pointGroupDescription, GroupClassificationProperties properties, Dictionary<int, UDP> udps, Transaction transaction)
        {
            var pointId = CreatePoint(XYZManager.GetPointFromXYZ(xyzmv), pointGroupDescription, transaction, true);
            // Each key must be a valid index into Vs; a null value at that index leaves the UDP
            // unset on this point.
            foreach (var index in udps)
            {
                if (xyzmv.Vs[index.Key] != null)
                {
                    if (index.Value.GetType() == typeof(UDPDouble))
                    {
                        var udpDouble = index.Value as UDPDouble;
                        pointId.SetUDPValue(udpDouble, Convert.ToDouble(xyzmv.Vs[index.Key]));
                    }
                    else
                    {
                        var udpString = index.Value as UDPString;
                        pointId.SetUDPValue(udpString, xyzmv.Vs[index.Key].ToString());
                    }
                }
            }

            pointId.SetUDPValue(properties.LocationId, xyzmv.LocationId ?? string.Empty);

            // remember link between XYZ.Location.Id and LocationId
            AddIdsAndXYZInformationToExtensionDictionary(pointId, xyzmv, transaction);
            // All Vs values, not just those mapped to UDPs, are also stored as text so
            // GetXYZMVPointInformationFromExtensionDictionary can rebuild the full row later.
            AddMultipleVInformationToExtensionDictionary(pointId, xyzmv, transaction);

            return pointId;
        }

        /// <summary>
        /// Scans the group's point numbers in order and returns the points whose internal location
        /// guid is in the set, stopping as soon as the number of matches equals the set's size.
        /// </summary>
        public static List<CogoPoint> GetMasterPointsFromList(PointGroup group, HashSet<Guid> locationIds, Transaction transaction)
        {
            int found = 0;
            var masters = new List<CogoPoint>();

            var pointNumbers = group.GetPointNumbers();
            for (int j = 0; j < pointNumbers.Length; j++)
            {
                var pointId = Points.GetPointByPointNumber(pointNumbers[j]);

                // Skips numbers whose ids are erased or invalid, as RefreshMasterLocationModels
                // does.
                if (pointId.IsErased || !pointId.IsValid)
                {
                    continue;
                }

                var point = transaction.GetObject(pointId, OpenMode.ForRead) as CogoPoint;
                Guid internalLocationId = GetInternalLocationIdFromExtensionDictionary(point, transaction);
                if (locationIds.Contains(internalLocationId))
                {
                    masters.Add(point);
                    found++;

                    // With an empty set this never fires and the whole group is scanned, returning
                    // an empty list.
                    if (found == locationIds.Count)
                    {
                        break;
                    }
                }
            }

            return masters;
        }

        /// <summary>
        /// Looks the group up by metadata name and opens it for read without refreshing membership;
        /// a non point group object gives null through the cast.
        /// </summary>
        public static PointGroup GetPointGroupFromSettings(GroupMetadataBase metadata, Transaction transaction)
        {
            return transaction.GetObject(PointGroups[metadata.GroupName], OpenMode.ForRead) as PointGroup;
        }

        /// <summary>
        /// Returns null when the name yields an invalid id; otherwise Update is called so the
        /// group's membership reflects its current query before the caller reads it.
        /// </summary>
        public static PointGroup GetUpToDatePointGroupFromSettings(GroupMetadataBase metadata, Transaction transaction)
        {
            PointGroup pointGroup = null;

            var id = PointGroups[metadata.GroupName];
            if (id.IsValid)
            {
                pointGroup = transaction.GetObject(id, OpenMode.ForRead) as PointGroup;
                if (pointGroup != null)
                {
                    pointGroup.Update();
                }
            }
            return pointGroup;
        }

        /// <summary>
        /// Checks if the PointGroup has HBSI information in its extension dictionary and returns its type
        /// </summary>
        /// <param name="group"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static bool IsHBSIGroup(DBObject group, Transaction transaction, out PointGroupType type)
        {
            bool isHBSIGroup = false;
            // Stays Undefined unless the first value of the type record parses as a
            // PointGroupType.
            type = PointGroupType.Undefined;

            var typedValues = ExtensionDictionaryManager.GetXRecord(group, COGOPointsManager.HBSI_GROUP_XREF, transaction);
            if (typedValues != null && typedValues.Length > 0)
            {
                // Only the first value is read; the result is whatever TryGetXRecordAsEnum
                // reports, so an unparseable value gives false.
                isHBSIGroup = ExtensionDictionaryManager.TryGetXRecordAsEnum<PointGroupType>(typedValues[0], out type);
            }
            return isHBSIGroup;
        }

        /// <summary>
        /// Needs at least two values and both must read as guids; otherwise it returns false and
        /// both outputs stay Guid.Empty.
        /// </summary>
        public static bool HasProjectAndDBIdsInExtensionDictionary(DBObject group, Transaction transaction, out Guid dbId, out Guid projectId)
        {
            bool hasBeenFound = false;
            dbId = new Guid();
            projectId = new Guid();

            var typedValues = ExtensionDictionaryManager.GetXRecord(group, COGOPointsManager.HBSI_GROUP_PROJID_XREF, transaction);
            if (typedValues != null && typedValues.Length > 1)
            {
                var nullableDBId = ExtensionDictionaryManager.GetXRecordAsGuid(typedValues[0]);
                var nullableProjectId = ExtensionDictionaryManager.GetXRecordAsGuid(typedValues[1]);
                if (nullableDBId.HasValue && nullableProjectId.HasValue)
                {
                    dbId = nullableDBId.Value;
                    projectId = nullableProjectId.Value;
                    hasBeenFound = true;
                }
            }

            return hasBeenFound;
        }

        /// <summary>
        /// Checks if the PointGroup represents a surface
        /// </summary>
        /// <param name="group"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static bool IsHBSISurface(DBObject group, Transaction transaction)
        {
            PointGroupType type = PointGroupType.Undefined;
            // A group counts as a surface only when it is marked with this program's type record
            // and that type is Surface.
            return IsHBSIGroup(group, transaction, out type) && type == PointGroupType.Surface;
        }

        /// <summary>
        /// Checks if the PointGroup represents a stratum
        /// </summary>
        /// <param name="group"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private static bool IsHBSIStrata(DBObject group, Transaction transaction)
        {
            PointGroupType type = PointGroupType.Undefined;
            return IsHBSIGroup(group, transaction, out type) && type == PointGroupType.Stratum;
        }

        /// <summary>
        /// True for either stratum or surface groups, the two kinds that sit under surfaces.
        /// </summary>
        public static bool IsHBSIStratumOrSurface(DBObject group, Transaction transaction)
        {
            PointGroupType type = PointGroupType.Undefined;
            return IsHBSIGroup(group, transaction, out type) && (type == PointGroupType.Stratum || type == PointGroupType.Surface);
        }

        /// <summary>
        /// The three types that carry stored XYZ search options; location and plan strip groups are
        /// not included.
        /// </summary>
        public static bool IsHBSIXYZGroup(DBObject group, Transaction transaction)
        {
            PointGroupType type = PointGroupType.Undefined;
            return IsHBSIGroup(group, transaction, out type) && (type == PointGroupType.Stratum || type == PointGroupType.Surface || type == PointGroupType.PointGroup);
        }

        public static void UpdateGroupTimestamp(DBObject group, GroupMetadataBase settings, Transaction transaction)
        {
            // Stamps the group with the metadata's RetrievalDate.
            UpdateGroupTimestamp(group, settings.RetrievalDate, transaction);
        }

        public static void UpdateGroupTimestamp(DBObject group, DateTime time, Transaction transaction)
        {
            // Dates that Utilities.IsDateTimeSqlSave rejects are logged and not written, so any
            // earlier timestamp record on the group stays as it was.
            if (Common.Utilities.IsDateTimeSqlSave(time))
            {
                // The date is wrapped in a single-value Xrecord and stored under the timestamp
                // key, replacing what the key held.
                var tsXrecord = ExtensionDictionaryManager.CreateXRecord(Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary.ExtensionDictionaryManager.CreateDateXValue(time));
                ExtensionDictionaryManager.AddXRecord(HBSI_GROUP_TIMESTAMP_XREF, group, tsXrecord, transaction);
            }
            else
            {
                Log.Error("[Timestamp update] Error while updating updated group's metadata. Tried to set an invalid sql time. Time: {0} will be ignored", time.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Builds a representation of the HBSI point group in the extension dictionary
        /// </summary>
        /// <param name="group"></param>
        /// <param name="transaction"></param>
        /// <param name="surfaceName"> name of the surface this group belongs to if any</param>
        /// <returns></returns>
        public static GroupMetadataBase GetPointGroupSettingsFromExtensionDictionary(PointGroup group, Transaction transaction, string surfaceName = null)
        {
            GroupMetadataBase settings = null;
            Guid holebaseDBId;
            Guid holebaseProjectId;
            DateTime? retrievalDate;
            // Metadata is only built when the group has both a type record with a defined type and
            // a readable pair of database and project guids; anything else returns null.
            if (IsHBSIGroup(group, transaction, out PointGroupType type) && type != PointGroupType.Undefined &&
                HasProjectAndDBIdsInExtensionDictionary(group, transaction, out holebaseDBId, out holebaseProjectId))
            {
                // Reads the first value of the timestamp record; a missing record comes back
                // without a value.
                retrievalDate = ExtensionDictionaryManager.GetXRecordAsDate(group, HBSI_GROUP_TIMESTAMP_XREF, transaction, 0);
                // A missing or unstorable date is logged and replaced by SqlDateTime.MinValue, so
                // every metadata object built below carries a date.
                if (!retrievalDate.HasValue || !Common.Utilities.IsDateTimeSqlSave(retrievalDate.Value))
                {
                    Log.Error("[Timestamp update] Error retrieving timestamp metadata for '{0}' group, will use a fallback sql min value instead of '{1}'", group.Name, retrievalDate.HasValue ? retrievalDate.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : "null");
                    // fallback value only if there is a problem either storing or retrieving the date metadata
                    retrievalDate = Convert.ToDateTime(SqlDateTime.MinValue);
                }

                // Any type without a case here leaves settings null, so such groups are returned
                // as null even though they carry the marker records.
                switch (type)
                {
                    case PointGroupType.LocationGroup:
                        settings = new LocationGroupMetadata(group.Name, group.Description, retrievalDate.Value, holebaseDBId, holebaseProjectId);
                        break;
                    case PointGroupType.PlanStripsGroup:
                        settings = new PlanStripsGroupMetadata(group.Name, group.Description, retrievalDate.Value, holebaseDBId, holebaseProjectId);
                        break;
                    case PointGroupType.Stratum:
                        {
                            // surfaceName is only passed by the surface pass of
                            // GetPointGroupSettings; groups read in the second pass get null here.
                            settings = new StrataGroupMetadata(surfaceName, group.Name, group.Description, retrievalDate.Value, holebaseDBId, holebaseProjectId);

                            ((IXYZGroup)settings).XYZOptions = GetHBSISurfaceSearchMetadata(group, transaction);
                        }
                        break;
                    case PointGroupType.Surface:
                        {
                            settings = new SurfaceGroupMetadata(surfaceName, group.Name, group.Description, retrievalDate.Value, holebaseDBId, holebaseProjectId);
                            ((IXYZGroup)settings).XYZOptions = GetHBSISurfaceSearchMetadata(group, transaction);
                        }
                        break;
                    case PointGroupType.PointGroup:
                        {
                            // Plain XYZ point groups carry search options too, read the same way
                            // as strata and surfaces.
                            settings = new PointGroupMetadata(group.Name, group.Description, retrievalDate.Value, holebaseDBId, holebaseProjectId);
                            ((IXYZGroup)settings).XYZOptions = GetHBSISurfaceSearchMetadata(group, transaction);
                        }
                        break;
                }

                if (settings != null)
                {
                    // Applied after construction for every built type, using the same date the
                    // constructor received.
                    settings.UpdateRetrievalDate(retrievalDate.Value);
                }
            }
            return settings;
        }

        /// <summary>
        /// Opens each id for read in input order; ids that are not COGO points add null entries, so
        /// the list always matches the input length.
        /// </summary>
        public static List<CogoPoint> GetCogoPoints(IEnumerable<ObjectId> cogoPointIds, Transaction transaction)
        {
            var points = new List<CogoPoint>();
            foreach (var pointId in cogoPointIds)
            {
                var cogoPoint = transaction.GetObject(pointId, OpenMode.ForRead) as CogoPoint;
                points.Add(cogoPoint);
            }

            return points;
        }

        /// <summary>
        /// Expects the description to end with the visible suffix: it cuts that many characters off
        /// the end and appends the hidden suffix, e.g. Boreholes_Visible becomes Boreholes_Hidden;
        /// a description shorter than the suffix makes Substring throw.
        /// </summary>
        public static string BuildExcludedPointsDescription(string pointGroupDescription)
        {
            return pointGroupDescription
                .Substring(0, pointGroupDescription.Length - COGOPointsManager.POINT_GROUP_VISIBLE.Length) +  POINT_GROUP_HIDDEN;
        }

        /// <summary>
        /// Creates one visible COGO point per XYZ row and a point group over them, inside a
        /// document lock and one transaction, and returns the new group's id.
        /// </summary>
        public static ObjectId AddVisiblePointsToPointGroup(PointGroupMetadata pointGroupSettings, List<XYZMVPointValues> locations, Dictionary<int, string> vIndices)
        {
            ObjectId groupId;
            var customClassification = ClassificationManager.CreateBoreholeGroupClassification();
            using (Document.DocumentManager.Document.LockDocument())
            {
                using (Transaction t = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
                {
                    // Get a list of excluded location database ids.
                    IncludedExcludedLocations includedExcludedLocations = COGOPointsManager.GetIncludedExcludedLocations(t);
                    
                    // check if such group exists
                    ResolvePointGroupName(pointGroupSettings);

                    var pointGroupDescription = pointGroupSettings.GroupDescription;
                    // Points of excluded locations get the hidden form of the group description,
                    // so they carry a different description from the rest of the group.
                    var pointGroupHiddenDescription = BuildExcludedPointsDescription(pointGroupDescription);

                    UDPClassification udpClassification = null;
                    Dictionary<int, UDP> udps = null;
                    // With value indices, a UDP classification is built for the main entity and
                    // the Vs values mapped by udps are copied onto each point; without them, only
                    // the location id UDP is set.
                    if (vIndices != null && vIndices.Count > 0)
                    {
                        udpClassification = ClassificationManager.CreatePointGroupClassification(pointGroupSettings.XYZOptions.MainEntity.EntityName, vIndices, out udps);

                        foreach (var xyzmv in locations)
                        {
                            string descr;
                            if (includedExcludedLocations.Excluded.Contains(xyzmv.LocationDBId))
                            {
                                descr = pointGroupHiddenDescription;
                            }
                            else
                            {
                                descr = pointGroupDescription;
                            }
                            // Each point is downgraded right after creation because CreatePoint
                            // returns it open for write.
                            CreatePointForPointGroup(xyzmv, descr, customClassification, udps, t).DowngradeOpen();
                        }

                        // The group uses the UDP classification's name instead of the default
                        // classification.
                        groupId = CreatePointGroup(pointGroupSettings, t, udpClassification.Name);
                    }
                    else
                    {
                        foreach (var xyzmv in locations)
                        {
                            string descr;
                            if (includedExcludedLocations.Excluded.Contains(xyzmv.LocationDBId))
                            {
                                descr = pointGroupHiddenDescription;
                            }
                            else
                            {
                                descr = pointGroupDescription;
                            }
                            CreatePointForPointGroup(xyzmv, descr, customClassification, t).DowngradeOpen();
                        }

                        groupId = CreatePointGroup(pointGroupSettings, t);
                    }

                    // Reopened for write because CreateHBSIPointGroup downgrades the group before
                    // returning.
                    var group = t.GetObject(groupId, OpenMode.ForWrite) as PointGroup;

                    // point style should stay on the default one, the rest is for labels when we actually need them
                    group.PointStyleId = StyleManager.GetGeotechnicalPointStyle();
                    // Label style is built from the group name and the UDPs; with no value indices
                    // it gets null for the UDPs.
                    group.PointLabelStyleId = StyleManager.GetGeotechnicalPointLabelStyle(group.Name, udps == null ? null : udps.Values.ToArray());

                    // Refresh the excluded locations group.
                    UpdateExcludedGroup(t);

                    // Everything above, points, group, styles and the excluded group refresh, is
                    // committed together.
                    t.Commit();
                }
            }
            return groupId;
        }

        /// <summary>
        /// Builds a TIN surface from the positions of all master points and returns the surface
        /// name, which is returned even when no surface was made.
        /// </summary>
        public static string CreateGroundLevelSurface()
        {
            string name = Resources.UI.Modelling.BoundariesViewOld.GroundSurfacesLabel;
            using (Transaction t = Document.DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var locationIds = GetMasterPointNumbers(MasterGroupType.Locations, t);

                // No surface is created when the master group is missing or empty.
                if (locationIds != null && locationIds.Length > 0)
                {
                    var surfaceId = TinSurface.Create(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database, name);
                    var groundSurface = t.GetObject(surfaceId, OpenMode.ForWrite) as TinSurface;

                    var groundPoints = new Point3dCollection();
                    for (int j = 0; j < locationIds.Length; j++)
                    {
                        var pointId = Points.GetPointByPointNumber(locationIds[j]);

                        var point = t.GetObject(pointId, OpenMode.ForRead) as CogoPoint;
                        // Each vertex uses the point's Easting, Northing and Elevation.
                        groundPoints.Add(new Point3d(point.Easting, point.Northing, point.Elevation));
                    }

                    groundSurface.AddVertices(groundPoints);
                    groundSurface.StyleId = StyleManager.GetGeotechnicalSurfaceStyle();
                    // Rebuilt after the vertices and style are set so the surface reflects them.
                    groundSurface.Rebuild();
                }
                t.Commit();
            }
            return name;
        }

        /// <summary>
        /// Resolves a free group name, then creates and marks the group; classification defaults to
        /// HoleBASE_SI_Group.
        /// </summary>
        public static ObjectId CreatePointGroup(GroupMetadataBase groupSettings, Transaction transaction, string classification = "HoleBASE_SI_Group" )
        {
            var pointGroupId = ObjectId.Null;
            ResolvePointGroupName(groupSettings);
                
            pointGroupId = CreateHBSIPointGroup(groupSettings, transaction, classification);

            return pointGroupId;
        }

        /// <summary>
        /// Creates a profile view group under a free name, filtered on the given description and
        /// labelled with the strip header label style.
        /// </summary>
        public static ObjectId CreateProfileViewPointGroup(string name, string description, Transaction transaction)
        {
            var profileViewPointGroupId = ObjectId.Null;
            // GetNewNameForPointGroup returns the name or the first free "name (n)"; unlike
            // ResolvePointGroupName it changes no metadata.
            var profileViewPointGroupName = GetNewNameForPointGroup(name);
            var pointLabelStyle = StyleManager.GetStripHeaderPointLabelStyle();

            profileViewPointGroupId = CreateProfileViewPointGroup(profileViewPointGroupName, description, pointLabelStyle, transaction);
            return profileViewPointGroupId;
        }
        /// <summary>
        /// Creates the plan strips group with its own classification and the plan strip header
        /// label style, and returns its id.
        /// </summary>
        public static ObjectId CreatePlanStripPointGroup(PlanStripsGroupMetadata metadata, Transaction transaction)
        {
            var pointGroupId = ObjectId.Null;

            ResolvePointGroupName(metadata);

            // CreateHBSIPointGroup clears the label style for any type other than PointGroup, so
            // the plan strip label style is assigned afterwards.
            pointGroupId = CreateHBSIPointGroup(metadata, transaction, "Geotechnical_Plan_Strip");

            var pointLabelStyleId = StyleManager.GetPlanStripHeaderPointLabelStyle();
            var group = transaction.GetObject(pointGroupId, OpenMode.ForWrite) as PointGroup;
            group.PointLabelStyleId = pointLabelStyleId;
            group.DowngradeOpen();

            return pointGroupId;
        }

        #region Related addin object stuff
        public static void AddStickIdsToExtensionDictionary(CogoPoint point, List<ObjectId> ids, Transaction transaction)
        {
            // Stores the ids as a list under the stick key through ExtensionDictionaryManager,
            // replacing any earlier list.
            ExtensionDictionaryManager.AddRelatedObjectIdsToExtensionDictionary(point, ids, COGOPointsManager.HBSI_STICK_IDS_XREF, transaction);
        }

        public static void AddStripIdsToExtensionDictionary(CogoPoint point, List<ObjectId> ids, Transaction transaction)
        {
            // Stores the ids as a list under the strip key, as the stick variant does.
            ExtensionDictionaryManager.AddRelatedObjectIdsToExtensionDictionary(point, ids, COGOPointsManager.HBSI_STRIP_IDS_XREF, transaction);
        }

        public static List<ObjectId> GetBlockIdsFromExtensionDictionary(DBObject point, Transaction transaction)
        {
            // Block ids have getter and remover here but are not written by any shown method of
            // this class.
            return ExtensionDictionaryManager.GetRelatedObjectIdsFromExtensionDictionary(point, COGOPointsManager.HBSI_BLOCK_IDS_XREF, transaction);
        }

        public static List<ObjectId> GetStripIdsFromExtensionDictionary(DBObject point, Transaction transaction)
        {
            return ExtensionDictionaryManager.GetRelatedObjectIdsFromExtensionDictionary(point, COGOPointsManager.HBSI_STRIP_IDS_XREF, transaction);
        }

        public static List<ObjectId> GetStickIdsFromExtensionDictionary(DBObject point, Transaction transaction)
        {
            return ExtensionDictionaryManager.GetRelatedObjectIdsFromExtensionDictionary(point, COGOPointsManager.HBSI_STICK_IDS_XREF, transaction);
        }

        public static void RemoveBlockIdsFromExtensionDictionary(CogoPoint point, Transaction transaction)
        {
            // Each remover deletes just its own Xrecord, leaving the other keys on the point as
            // they are.
            ExtensionDictionaryManager.RemoveXRecord(COGOPointsManager.HBSI_BLOCK_IDS_XREF, point, transaction);
        }

        public static void RemoveStripIdsFromExtensionDictionary(CogoPoint point, Transaction transaction)
        {
            ExtensionDictionaryManager.RemoveXRecord(COGOPointsManager.HBSI_STRIP_IDS_XREF, point, transaction);
        }

        public static void RemoveStripHeaderIdFromExtensionDictionary(CogoPoint point, Transaction transaction)
        {
            ExtensionDictionaryManager.RemoveXRecord(COGOPointsManager.HBSI_STRIP_HEADER_ID_XREF, point, transaction);
        }
        
        public static void RemoveStickIdsFromExtensionDictionary(CogoPoint point, Transaction transaction)
        {
            ExtensionDictionaryManager.RemoveXRecord(COGOPointsManager.HBSI_STICK_IDS_XREF, point, transaction);
        }

        public static void SetLocationsVisibilityInExtensionDictionary(CogoPoint point, bool visible, Transaction transaction)
        {
            // Writes the location flag as a single Bool value, the format
            // GetLocationsVisibilityInExtensionDictionary reads back.
            var blockXrecord = ExtensionDictionaryManager.CreateXRecord(new TypedValue((int)DxfCode.Bool, visible));

            ExtensionDictionaryManager.AddXRecord(COGOPointsManager.HBSI_LOCATION_VISIBLE_XREF, point, blockXrecord, transaction);
        }

        public static void SetBlocksVisibilityInExtensionDictionary(CogoPoint point, bool visible, Transaction transaction)
        {
            COGOPointsManager.SetLocationsDirectionViewVisibilityInExtensionDictionary(point, COGOPointsManager.HBSI_BLOCK_VISIBLE_XREF, visible, transaction);
        }

        public static void SetStripVisibilityInExtensionDictionary(CogoPoint point, bool visible, Transaction transaction)
        {
            COGOPointsManager.SetLocationsDirectionViewVisibilityInExtensionDictionary(point, COGOPointsManager.HBSI_STRIP_VISIBLE_XREF, visible, transaction);
        }

        public static void SetStripHeaderIdInExtensionDictionary(CogoPoint point, ObjectId planStripCogoId, Transaction transaction)
        {
            // Stores the plan strip point's id as a single object id value under the strip header
            // key.
            var xstripHeaderIdxrecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(planStripCogoId));
            ExtensionDictionaryManager.AddXRecord(COGOPointsManager.HBSI_STRIP_HEADER_ID_XREF, point, xstripHeaderIdxrecord, transaction);
        }

        public static void SetStickVisibilityInExtensionDictionary(CogoPoint point, bool visible, Transaction transaction)
        {
            COGOPointsManager.SetLocationsDirectionViewVisibilityInExtensionDictionary(point, COGOPointsManager.HBSI_STICK_VISIBLE_XREF, visible, transaction);
        }

        /// <summary>
        /// Writes one Bool value under any key, replacing an existing record of that key; the
        /// block, strip and stick setters all go through it.
        /// </summary>
        public static void SetLocationsDirectionViewVisibilityInExtensionDictionary(DBObject point, string key, bool visible, Transaction transaction)
        {
            var xrecord = ExtensionDictionaryManager.CreateXRecord(new TypedValue((int)DxfCode.Bool, visible));
            ExtensionDictionaryManager.AddXRecord(key, point, xrecord, transaction);
        }

        /// <summary>
        /// Writes the same single Bool record as
        /// SetLocationsDirectionViewVisibilityInExtensionDictionary.
        /// </summary>
        public static void LocationsDirectionViewVisibilityInExtensionDictionary(DBObject point, string key, bool visible, Transaction transaction)
        {
            var xrecord = ExtensionDictionaryManager.CreateXRecord(new TypedValue((int)DxfCode.Bool, visible));
            ExtensionDictionaryManager.AddXRecord(key, point, xrecord, transaction);
        }

        public static bool GetBlockVisibilityFromExtensionDictionary(DBObject point, Transaction transaction)
        {
            return COGOPointsManager.GetLocationsDirectionViewVisibilityInExtensionDictionary(point, COGOPointsManager.HBSI_BLOCK_VISIBLE_XREF, transaction);
        }

        public static bool GetStripVisibilityFromExtensionDictionary(DBObject point, Transaction transaction)
        {
            return COGOPointsManager.GetLocationsDirectionViewVisibilityInExtensionDictionary(point, COGOPointsManager.HBSI_STRIP_VISIBLE_XREF, transaction);
        }
        public static ObjectId GetStripHeaderIdFromExtensionDictionary(DBObject point, Transaction transaction)
        {
            // Reads the plan strip point id stored by SetStripHeaderIdInExtensionDictionary; what
            // a missing record gives is decided by
            // ExtensionDictionaryManager.GetXRecordAsObjectId.
            return ExtensionDictionaryManager.GetXRecordAsObjectId(point, COGOPointsManager.HBSI_STRIP_HEADER_ID_XREF, transaction);
        }

        public static bool GetStickVisibilityFromExtensionDictionary(DBObject point, Transaction transaction)
        {
            return COGOPointsManager.GetLocationsDirectionViewVisibilityInExtensionDictionary(point, COGOPointsManager.HBSI_STICK_VISIBLE_XREF, transaction);
        }

        public static bool GetLocationsVisibilityInExtensionDictionary(DBObject point, Transaction transaction)
        {
            // The location flag is read with the same Bool reader as the other flags, so a missing
            // record means not visible.
            return COGOPointsManager.GetLocationsDirectionViewVisibilityInExtensionDictionary(point, COGOPointsManager.HBSI_LOCATION_VISIBLE_XREF, transaction);
        }

        #endregion

        /// <summary>
        /// Builds the settings of all this program's groups in two passes: first the groups behind
        /// this program's surfaces, which get the surface name, then every remaining point group in
        /// the document.
        /// </summary>
        public static PointGroupSettings GetPointGroupSettings()
        {
            PointGroupSettings settings = new PointGroupSettings();
            // Records group ids already read as surface or stratum groups so the second pass does
            // not read them again without their surface name.
            var visited = new HashSet<ObjectId>();

            using (Transaction t = Document.DocumentManager.Database.TransactionManager.StartTransaction())
            {
                foreach (var surfaceId in StrataManager.GetSurfaceIds())
                {
                    var surface = t.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                    // Only surfaces that XYZManager recognises as this program's are walked;
                    // others and non-TIN objects are skipped.
                    if (surface != null && XYZManager.IsHBSISurface(surface, t))
                    {
                        for (int i = 0; i < surface.PointGroupsDefinition.Count; i++)
                        {
                            var groupId = surface.PointGroupsDefinition[i].PointGroupId;

                            // when strata are excluded, a group containing excluded points will not be found
                            if (!visited.Contains(groupId))
                            {
                                var group = t.GetObject(groupId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PointGroup;
                                var groupSettings = GetPointGroupSettingsFromExtensionDictionary(group, t, surface.Name);
                                if (groupSettings != null)
                                {
                                    // Exact type checks, so a subclass of these metadata types
                                    // would not match; a PointGroupMetadata reached through a
                                    // surface is not marked visited and is read again in the
                                    // second pass.
                                    if (groupSettings.GetType() == typeof(SurfaceGroupMetadata))
                                    {
                                        settings.XYZSurfaces.Add(groupSettings as SurfaceGroupMetadata);
                                        visited.Add(groupId);
                                    }
                                    else if (groupSettings.GetType() == typeof(StrataGroupMetadata))
                                    {
                                        // The stratum id comes from the surface's own extension
                                        // dictionary, not from the group, and is only assigned
                                        // when present.
                                        var id = XYZManager.GetStratumIdInExtensionDictionary(surface, t);
                                        if (id != null)
                                        {
                                            (groupSettings as StrataGroupMetadata).StratumId = id;
                                        }
                                        settings.StrataSurfaces.Add(groupSettings as StrataGroupMetadata);
                                        visited.Add(groupId);

                                        // Point numbers of a stratum's excluded group are keyed by
                                        // the stratum group's name; a missing or erased excluded
                                        // group adds nothing.
                                        var excludedPointsGroupId = ExtensionDictionaryManager.GetXRecordAsObjectId(group, HBSI_EXCLUDED_STRATA_GROUP_XREF, t);
                                        if (excludedPointsGroupId != ObjectId.Null && !excludedPointsGroupId.IsErased)
                                        {
                                            var excludedGroup = t.GetObject(excludedPointsGroupId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PointGroup;
                                            settings.ExcludedStratumPoints.Add(groupSettings.GroupName, excludedGroup.GetPointNumbers());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Second pass over all point groups in the document, including those the surface
                // pass did not mark.
                foreach (ObjectId groupId in PointGroups)
                {
                    // it might have been load along with the surfaces if this group is part of the surface (info needed for the Surface dialog)
                    if (!visited.Contains(groupId))
                    {
                        var group = t.GetObject(groupId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PointGroup;
                        var groupSettings = GetPointGroupSettingsFromExtensionDictionary(group, t);

                        if (groupSettings != null)
                        {
                            if (groupSettings.GetType() == typeof(LocationGroupMetadata))
                            {
                                // Only one location and one plan strips group are kept; if several
                                // exist, the last one met in the collection wins.
                                settings.MasterGroup = groupSettings as LocationGroupMetadata;
                            }
                            else if (groupSettings.GetType() == typeof(PointGroupMetadata))
                            {
                                settings.PointGroups.Add(groupSettings as PointGroupMetadata);
                            }
                            else if (groupSettings.GetType() == typeof(PlanStripsGroupMetadata))
                            {
                                settings.PlanStripsGroup = groupSettings as PlanStripsGroupMetadata;
                            }
                        }
                    }
                }
                t.Commit();
            }

            return settings;
        }

        public static uint[] GetExcludedPointNumbers()
        {
            uint[] pointNumbers = null;
            using (Transaction t = Document.DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // Null when the excluded master group is missing or erased.
                pointNumbers = Cydaria.HoleBASESI_CAD.Manager.COGOPoints.COGOPointsManager.GetMasterPointNumbers(MasterGroupType.Excluded, t);
                t.Commit();
            }
            return pointNumbers; 
        }

        public static IncludedExcludedLocations GetIncludedExcludedLocations()
        {
            IncludedExcludedLocations locations = null;
            // Locks the active document around its own transaction, so it can be called when no
            // command holds the lock.
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                using (Transaction t = Document.DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    locations = GetIncludedExcludedLocations(t);
                    t.Commit();
                }
            }
            return locations;
        }

        /// <summary>
        /// Sorts the internal location guids of the master points into included and excluded sets
        /// by each point's location visibility flag; returns null when no master group exists.
        /// </summary>
        public static IncludedExcludedLocations GetIncludedExcludedLocations(Transaction transaction)
        {
            var locationIds = COGOPointsManager.GetMasterPointNumbers(MasterGroupType.Locations, transaction);

            IncludedExcludedLocations locations = null;
            if (locationIds != null)
            {
                var included = new HashSet<Guid>();
                var excluded = new HashSet<Guid>();

                for (int j = 0; j < locationIds.Length; j++)
                {
                    var pointId = COGOPointsManager.Points.GetPointByPointNumber(locationIds[j]);

                    // Invalid ids are skipped; points lacking the ids record contribute Guid.Empty
                    // to whichever set their flag picks.
                    if (pointId.IsValid)
                    {
                        var point = transaction.GetObject(pointId, OpenMode.ForRead);
                        // Should the location be shown on the new Strip Map
                        var internalId = COGOPointsManager.GetInternalLocationIdFromExtensionDictionary(point, transaction);
                            
                        // E.g. three master points flagged true, false, true give two guids in
                        // Included and one in Excluded; the sets drop duplicates.
                        if (COGOPointsManager.GetLocationsVisibilityInExtensionDictionary(point, transaction))
                        {
                            included.Add(internalId);
                        }
                        else
                        {
                            excluded.Add(internalId);
                        }
                    }
                }
                locations = new IncludedExcludedLocations()
                {
                    Included = included,
                    Excluded = excluded,
                };
            }
            return locations;
        }

        /// <summary>
        /// Returns the internal location guid of each master point with a valid id, using the
        /// working database's transaction manager.
        /// </summary>
        public static List<Guid> GetExistingMasterLocationsDbIds()
        {
            var locations = new List<Guid>();
            using (var transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var locationIds = GetMasterPointNumbers(MasterGroupType.Locations, transaction);
                if (locationIds != null)
                {
                    for (int j = 0; j < locationIds.Length; j++)
                    {
                        var pointId = Points.GetPointByPointNumber(locationIds[j]);
                        if (pointId.IsValid)
                        {
                            // Points whose ids record is missing or unreadable add Guid.Empty, and
                            // duplicates are kept, so the list has one entry per valid point.
                            var guid = GetInternalLocationIdFromExtensionDictionary(transaction.GetObject(pointId, OpenMode.ForRead), transaction);
                            locations.Add(guid);
                        }
                    }
                }
                transaction.Commit();
            }

            return locations;
        }

        public static void UpdateExcludedGroup()
        {
            // Runs the refresh in its own transaction on the active document and commits it.
            using (Transaction t = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                UpdateExcludedGroup(t);
                t.Commit();
            }
        }

        /// <summary>
        /// Refreshes the excluded master group so its membership follows its query after points or
        /// descriptions have changed.
        /// </summary>
        public static void UpdateExcludedGroup(Transaction transaction)
        {
            var excludedGroupId = DocumentManager.GetExcludedMasterGroupId(transaction);
            var excludedGroup = transaction.GetObject(excludedGroupId, OpenMode.ForRead) as PointGroup;
            // Nothing happens when the stored id does not open as a point group.
            if (excludedGroup != null)
            {
                excludedGroup.Update();
            }
        }

        public static string GetProfileViewGroupDescription(PointGroup pointGroup, Transaction transaction)
        {
            // Returns the description text written by MarkGroupAsProfileViewInExtensionDictionary
            // for this group.
            return ExtensionDictionaryManager.GetXRecordAsText(pointGroup, HBSI_PROFILEVIEW_DESCRIPTION_XREF, transaction);
        }

        /// <summary>
        /// Decides which location guids need restoring: it counts the master points, asks
        /// LocationPersistance whether a restore is needed for that count and timestamp, and if so
        /// sends the locations already in the drawing along with the filters and geometry the check
        /// gave back. Returns null when no restore is needed.
        /// </summary>
        public static IList<Guid> GetRestoreRequiredLocationIds(LocationGroupMetadata groupSettings, AuditLocationReport report, DateTime timestamp)
        {
            SearchDefinition filtersUsed = null;
            PropertyDefinition geometryUsed = null;

            IList<Guid> restore = null;
            List<Guid> existingLocations = null;
            int savedPointLocations = 0;
            // The count is taken in a short transaction of its own, committed before the
            // persistence check runs.
            using (var transaction = Document.DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // Zero when the master group is missing, so the persistence check then sees no
                // saved points.
                savedPointLocations = (int)GetMasterPointCount(MasterGroupType.Locations, transaction);
                transaction.Commit();
            }

            // Both filtersUsed and geometryUsed come from this check and are only used when it
            // returns true.
            if (LocationPersistance.IsRestoreRequired(timestamp, savedPointLocations, out filtersUsed, out geometryUsed))
            {
                using (var transaction = Document.DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    var masterPointLocations = GetIncludedExcludedLocations(transaction);
                    // When no master group exists, existingLocations stays null and is passed on
                    // as null.
                    if (masterPointLocations != null)
                    {
                        existingLocations = new List<Guid>(masterPointLocations.Included);
                        existingLocations.AddRange(masterPointLocations.Excluded);

                        // Guids the audit report lists as inserted are counted as existing, so
                        // they are not asked for again.
                        if (report != null && report.InsertedItems != null && report.InsertedItems.Count > 0)
                        {
                            existingLocations.AddRange(report.InsertedItems);
                        }
                    }
                    transaction.Commit();
                }

                restore = LocationPersistance.RestoreRequiredLocationIds(filtersUsed, geometryUsed, existingLocations);
            }
            return restore;
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Reads the first value of the record under the given key; only a Bool-typed value counts,
        /// and it is true only when its short value is 1. A missing record or other type gives
        /// false.
        /// </summary>
        private static bool GetLocationsDirectionViewVisibilityInExtensionDictionary(DBObject point, string key, Transaction transaction)
        {
            bool visible = false;

            var typedValues = ExtensionDictionaryManager.GetXRecord(point, key, transaction);
            if (typedValues != null && typedValues.Length > 0 && typedValues[0].TypeCode == (int)DxfCode.Bool)
            {
                visible = ((short) typedValues[0].Value).Equals((short)1);
            }

            return visible;
        }

        /// <summary>
        /// Finds a point group by exact name, skipping the all-points group, refreshes it and
        /// returns its id; the Contains check avoids opening every group when the name is absent.
        /// </summary>
        private static bool DoesPointGroupExist(string name, Transaction transaction, out ObjectId groupId)
        {
            bool exists = false;
            groupId = ObjectId.Null;

            if (PointGroups.Contains(name))
            {
                foreach (ObjectId pointGroupId in PointGroups)
                {
                    var pointGroup = transaction.GetObject(pointGroupId, OpenMode.ForRead) as PointGroup;
                    if (pointGroup != null)
                    {
                        if (!pointGroup.Name.Equals(Autodesk.Civil.DatabaseServices.PointGroup.AllPointsGroupName))
                        {
                            if (pointGroup.Name.Equals(name))
                            {
                                groupId = pointGroupId;
                                // The matching group is refreshed before returning so its
                                // membership reflects its query.
                                pointGroup.Update();
                                exists = true;
                                break;
                            }
                        }
                    }
                }
            }
            return exists;
        }

        /// <summary>
        /// Returns the name as given when free, otherwise the first free numbered form, e.g. with
        /// Profile and Profile (1) taken it returns Profile (2); the name is not reserved, so a
        /// group must be added before another call to stay distinct.
        /// </summary>
        private static string GetNewNameForPointGroup(string name)
        {
            var newName = name;
            if (PointGroups.Contains(name))
            {
                int count = 1;
                while (PointGroups.Contains(string.Format("{0} ({1})", name, count)))
                {
                    count++;
                }

                newName = string.Format("{0} ({1})", name, count);
            }
            return newName;
        }

        /// <summary>
        /// Changes the metadata's name in place until no group has it. The numbered names are built
        /// from the name GetName gave before the loop, while each check reads GroupName, so the
        /// loop relies on SetName changing GroupName; then Strata with Strata and Strata (1) taken
        /// ends as Strata (2).
        /// </summary>
        public static void ResolvePointGroupName(GroupMetadataBase groupSettings)
        {
            int count = 0;
            string currentName = groupSettings.GetName();
            while (PointGroups.Contains(groupSettings.GroupName))
            {
                count++;
                groupSettings.SetName(string.Format("{0} ({1})", currentName, count));
            }
        }

        /// <summary>
        /// Adds the group under the settings' name, which callers make unique first, gives it the
        /// description, classification and query from the settings, refreshes its members and then
        /// writes the marker records.
        /// </summary>
        private static ObjectId CreateHBSIPointGroup(GroupMetadataBase settings, Transaction transaction, string classification = "HoleBASE_SI_Group")
        {
            var pointGroupId = PointGroups.Add(settings.GroupName);
            var group = transaction.GetObject(pointGroupId, OpenMode.ForWrite) as PointGroup;

            group.Description = settings.GroupDescription;

            group.UseCustomClassification(classification);
            group.SetQuery(settings.GetQuery());

            // Only plain XYZ point groups keep the group's styles; every other type has its point
            // and label styles cleared.
            if (settings.Type != PointGroupType.PointGroup)
            {
                group.PointStyleId = ObjectId.Null;
                group.PointLabelStyleId = ObjectId.Null;
            }

            // Update fills the group from its query before it is downgraded and marked.
            group.Update();
            group.DowngradeOpen();

            MarkGroupAsGeneratedByHBSIInExtensionDictionary(group, settings, transaction);

            return pointGroupId;
        }

        /// <summary>
        /// Adds a group whose query includes points with the given full description; the group's
        /// own description is a fixed text, and the filter description is kept in an Xrecord
        /// instead.
        /// </summary>
        private static ObjectId CreateProfileViewPointGroup(string name, string description, ObjectId labelStyle, Transaction transaction)
        {
            var pointGroupId = PointGroups.Add(name);
            var group = transaction.GetObject(pointGroupId, OpenMode.ForWrite) as PointGroup;
            
            group.Description = "Point Group Generated by HBSI Geotechnical Profile View";
            group.UseCustomClassification("Geotechnical_Strip");
            var query = new StandardPointGroupQuery();
            query.IncludeFullDescriptions = description;
            group.SetQuery(query);
            group.PointStyleId = ObjectId.Null;
            group.PointLabelStyleId = labelStyle;
            group.Update();
            group.DowngradeOpen();

            // Stores the filter description so GetProfileViewGroupDescription can recover it
            // later.
            MarkGroupAsProfileViewInExtensionDictionary(group, description, transaction);

            return pointGroupId;
        }

        private static void MarkGroupAsProfileViewInExtensionDictionary(PointGroup pointGroup, string description, Transaction transaction)
        {
            var descriptionXValue = ExtensionDictionaryManager.CreateTextXValue(description);
            ExtensionDictionaryManager.AddXRecord(HBSI_PROFILEVIEW_DESCRIPTION_XREF, pointGroup, ExtensionDictionaryManager.CreateXRecord(descriptionXValue), transaction);
        }

        private static void SetExcludedLocationsGroupIds(DBObject group, ObjectId excludedGroupId, Transaction transaction)
        {
            // Stores the excluded group's id as a single object id value on the main location
            // group.
            var ids = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(excludedGroupId));

            ExtensionDictionaryManager.AddXRecord(COGOPointsManager.HBSI_EXCLUDED_GROUP_XREF, group, ids, transaction);
        }

        /// <summary>
        /// Writes the type, the database and project guids, the search options for XYZ types and
        /// finally the timestamp; IsHBSIGroup and GetPointGroupSettingsFromExtensionDictionary read
        /// these back.
        /// </summary>
        private static void MarkGroupAsGeneratedByHBSIInExtensionDictionary(DBObject group, GroupMetadataBase settings, Transaction transaction)
        {
            var isHBSIPointGroupXRecord = ExtensionDictionaryManager.CreateXRecord(
                                                             new[]
                                                                {
                                                                    ExtensionDictionaryManager.CreateEnumXValue(settings.Type),
                                                                });
            ExtensionDictionaryManager.AddXRecord(HBSI_GROUP_XREF, group, isHBSIPointGroupXRecord, transaction);

            var hbsiIds = ExtensionDictionaryManager.CreateXRecord(new[]
                                                                       {
                                                                           ExtensionDictionaryManager.CreateGuidXValue(settings.DbId),
                                                                           ExtensionDictionaryManager.CreateGuidXValue(settings.ProjectDBId)
                                                                       });
            ExtensionDictionaryManager.AddXRecord(COGOPointsManager.HBSI_GROUP_PROJID_XREF, group, hbsiIds, transaction);


            switch (settings.Type)
            {
                case PointGroupType.Surface:
                case PointGroupType.Stratum:
                case PointGroupType.PointGroup:
                    // For these three types the settings must implement IXYZGroup with XYZOptions
                    // and its MainEntity set, since StoreSurfaceXData reads both.
                    StoreSurfaceXData(group, settings as IXYZGroup, transaction);
                    break;
            }

            // The timestamp uses the settings' RetrievalDate and is skipped with a log entry when
            // that date cannot be stored.
            UpdateGroupTimestamp(group, settings, transaction);
        }

        /// <summary>
        /// Stores the main entity guid in its own record, then the whole options object as
        /// serialised text.
        /// </summary>
        private static void StoreSurfaceXData(DBObject group, IXYZGroup settings, Transaction transaction)
        {
            var searchId = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateGuidXValue(settings.XYZOptions.MainEntity.Id));
            ExtensionDictionaryManager.AddXRecord(HBSI_GROUP_MAIN_ENTITY_XREF, group, searchId, transaction);
            StoreXYZMetadata(group, settings.XYZOptions, transaction);
        }

        private static void StoreXYZMetadata(DBObject group, XYZOptions metadata, Transaction transaction)
        {
            // The options are written as one data contract text value, replacing any earlier
            // record under the search definition key.
            var searchXRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateTextXValue(DataContractSerialisation.WriteObjectToString(metadata)));
            ExtensionDictionaryManager.AddXRecord(HBSI_SURFACE_SEARCH_DEFINITION_XREF, group, searchXRecord, transaction);
        }

        /// <summary>
        /// Reads the options back from the search definition record, or returns null when it is
        /// missing.
        /// </summary>
        private static XYZOptions GetHBSISurfaceSearchMetadata(DBObject surfaceGroup, Transaction transaction)
        {
            XYZOptions searchMetadata = null;
            var xydefinition = ExtensionDictionaryManager.GetXRecord(surfaceGroup, HBSI_SURFACE_SEARCH_DEFINITION_XREF, transaction);
            if (xydefinition != null && xydefinition.Length > 0)
            {
                searchMetadata = DataContractSerialisation.GetObjectFromString<XYZOptions>(ExtensionDictionaryManager.GetXRecordAsText(xydefinition[0]));
                if (searchMetadata.SearchDefinition != null)
                {
                    // The deserialised SearchDefinition is replaced by its own Clone before the
                    // options are handed out.
                    searchMetadata.SearchDefinition = searchMetadata.SearchDefinition.Clone() as SearchDefinition;
                }
            }

            return searchMetadata;
        }


        // Updates search definitions with up to date location group filters
        public static void UpdateSearchDefinitionWithLocationGroups()
        {
            // GetPointGroupSettings runs and commits its own transaction first; the groups are
            // then reopened by name in the transaction below.
            var currentGroupSettings = GetPointGroupSettings();

            using (var transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foreach (var group in currentGroupSettings.PointGroups)
                {
                    // Point groups, strata and XYZ surfaces all get the same filter refresh;
                    // location and plan strip groups are not touched.
                    UpdateSearchMetadataWithLocationGroups(GetPointGroupFromSettings(group, transaction), transaction);
                }

                foreach (var group in currentGroupSettings.StrataSurfaces)
                {
                    UpdateSearchMetadataWithLocationGroups(GetPointGroupFromSettings(group, transaction), transaction);
                }

                foreach (var group in currentGroupSettings.XYZSurfaces)
                {
                    UpdateSearchMetadataWithLocationGroups(GetPointGroupFromSettings(group, transaction), transaction);
                }

                transaction.Commit();
            }
        }

        // Update PointGroup XYZ search metadata xrecord with up to date location group filters
        private static XYZOptions UpdateSearchMetadataWithLocationGroups(DBObject surfaceGroup, Transaction transaction)
        {
            XYZOptions searchMetadata = null;
            var xydefinition = ExtensionDictionaryManager.GetXRecord(surfaceGroup, HBSI_SURFACE_SEARCH_DEFINITION_XREF, transaction);
            if (xydefinition != null && xydefinition.Length > 0)
            {
                searchMetadata = DataContractSerialisation.GetObjectFromString<XYZOptions>(ExtensionDictionaryManager.GetXRecordAsText(xydefinition[0]));

                if (searchMetadata != null)
                {
                    // The stored filter is replaced by the document's selected location groups
                    // filter only when the options do not ignore location filters and the two
                    // differ; otherwise the record is left alone.
                    if (!searchMetadata.IgnoreLocationsFilter && HasFilterChanged(searchMetadata.LocationFilters, DocumentManager.SelectedLocationGroupsFilter))
                    {
                        searchMetadata.LocationFilters = DocumentManager.SelectedLocationGroupsFilter;
                        StoreXYZMetadata(surfaceGroup, searchMetadata, transaction);
                    }
                }
            }

            return searchMetadata;
        }

        /// <summary>
        /// Compares two filter groups position by position on entity name and value, so order
        /// matters: [A=1, B=2] against [B=2, A=1] counts as changed. Two nulls count as unchanged,
        /// one null as changed.
        /// </summary>
        private static bool HasFilterChanged(FilterGroup locationFilters, FilterGroup selectedLocationGroupsFilter)
        {
            if ((locationFilters == null && selectedLocationGroupsFilter == null))
            {
                return false;
            }

            if ((locationFilters == null && selectedLocationGroupsFilter != null) || 
                (locationFilters != null && selectedLocationGroupsFilter == null))
            {
                return true;
            }

            // A different number of filters is a change without comparing entries.
            if (locationFilters.Filters.Count != selectedLocationGroupsFilter.Filters.Count)
            {
                return true;
            }

            for (int i = 0; i < locationFilters.Filters.Count; i++)
            {
                if (!locationFilters.Filters[i].EntityName.Equals(selectedLocationGroupsFilter.Filters[i].EntityName) ||
                    !locationFilters.Filters[i].Value.Equals(selectedLocationGroupsFilter.Filters[i].Value))
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Opens the point by id and rewrites its data contract model.
        /// </summary>
        private static void UpdateModelInExtensionDictionary(ObjectId pointId, Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location location, Transaction transaction)
        {
            var point = transaction.GetObject(pointId, OpenMode.ForRead) as CogoPoint;

            AddModelToExtensionDictionary(point, location, transaction);
        }

        /// <summary>
        /// Serialises the location to data contract text and stores it under the data contract key,
        /// replacing any earlier model on the entity.
        /// </summary>
        private static void AddModelToExtensionDictionary(DBObject entity, Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location location, Transaction transaction)
        {
            var xrecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateTextXValue(DataContractSerialisation.WriteObjectToString(location)));
            ExtensionDictionaryManager.AddXRecord(HBSI_LOCATION_DATA_CONTRACT_XREF, entity, xrecord, transaction);
        }

        private static void AddLocationIdInformationToExtensionDictionary(DBObject entity, Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location location, Transaction transaction)
        {
            AddLocationIdInformationToExtensionDictionary(entity, location.Id, location.LocationId, transaction);
        }

        /// <summary>
        /// Writes the guid first and the text id second; readers take the guid from index 0 and the
        /// text from index 1.
        /// </summary>
        private static void AddLocationIdInformationToExtensionDictionary(DBObject entity, Guid id, string locationId, Transaction transaction)
        {
            var locationIdsXRecord = ExtensionDictionaryManager.CreateXRecord(
                new[]
                {
                    ExtensionDictionaryManager.CreateGuidXValue(id),
                    ExtensionDictionaryManager.CreateTextXValue(locationId)
                }
                );

            ExtensionDictionaryManager.AddXRecord(HBSI_LOCATION_IDS_XREF, entity, locationIdsXRecord, transaction);
        }

        private static void AddMultipleVInformationToExtensionDictionary(DBObject entity, XYZMVPointValues xyzPoint, Transaction transaction)
        {
            // One text value per entry of Vs, in the same order; null entries are passed to
            // CreateTextXValue as null.
            var xValues = new TypedValue[xyzPoint.Vs.Length];
            for (int i = 0; i < xyzPoint.Vs.Length; i++)
            {
                xValues[i] = ExtensionDictionaryManager.CreateTextXValue(xyzPoint.Vs[i] == null ? null : xyzPoint.Vs[i].ToString());
            }

            var mvXYZXRecord = ExtensionDictionaryManager.CreateXRecord(xValues);
            ExtensionDictionaryManager.AddXRecord(HBSI_MV_XREF, entity, mvXYZXRecord, transaction);

        }

        private static void AddIdsAndXYZInformationToExtensionDictionary(DBObject entity, XYZMVPointValues xyzPoint, Transaction transaction)
        {
            // The internal guid here is the row's LocationDBId, the same key later matched against
            // the excluded location set.
            AddLocationIdInformationToExtensionDictionary(entity, xyzPoint.LocationDBId, xyzPoint.LocationId, transaction);

            // The X, Y and Z come from the row itself, not from the point position built from it.
            var stratumXYZPtEntityId = ExtensionDictionaryManager.CreateXRecord(
                                                                            new[]
                                                                                {
                                                                                    ExtensionDictionaryManager.CreateDoubleXValue(xyzPoint.X),
                                                                                    ExtensionDictionaryManager.CreateDoubleXValue(xyzPoint.Y),
                                                                                    ExtensionDictionaryManager.CreateDoubleXValue(xyzPoint.Z)
                                                                                });
            
            ExtensionDictionaryManager.AddXRecord(HBSI_XYZ_XREF, entity, stratumXYZPtEntityId, transaction);
        }

        /// <summary>
        /// Rebuilds a row from a point's records: ids first, then the Vs values, then X, Y and Z;
        /// returns null unless both the ids and the three-value XYZ record are found.
        /// </summary>
        public static XYZMVPointValues GetXYZMVPointInformationFromExtensionDictionary(DBObject entity, Transaction transaction)
        {
            XYZMVPointValues xyzPoint = null;

            string locationId;
            var ids = GetLocationsIds(entity, transaction, out locationId);
            if (ids != null)
            {
                xyzPoint = new XYZMVPointValues{ LocationDBId = ids.Value, LocationId = locationId};
                // Vs may be null when the point has no value record.
                xyzPoint.Vs = COGOPointsManager.GetMVPointInformationFromExtensionDictionary(entity, transaction);
                if (!COGOPointsManager.GetXYZPointInformationFromExtensionDictionary(entity, transaction, ref xyzPoint))
                {
                    xyzPoint = null;
                }
            }
            return xyzPoint;
        }

        /// <summary>
        /// Needs at least two values; the text id is only read when the first value gives a guid.
        /// Returns null otherwise, with the text id left null.
        /// </summary>
        public static Guid? GetLocationsIds(DBObject entity, Transaction transaction, out string locationId)
        {
            Guid? guid = null;
            locationId = null;
            var xyzCogoPointXRecordArray = ExtensionDictionaryManager.GetXRecord(entity, COGOPointsManager.HBSI_LOCATION_IDS_XREF, transaction);
            if (xyzCogoPointXRecordArray != null && xyzCogoPointXRecordArray.Length > 1)
            {
                guid = ExtensionDictionaryManager.GetXRecordAsGuid(xyzCogoPointXRecordArray[0]);
                if (guid.HasValue)
                {
                    locationId = ExtensionDictionaryManager.GetXRecordAsText(xyzCogoPointXRecordArray[1]);
                }
            }

            return guid;
        }

        private static bool GetXYZPointInformationFromExtensionDictionary(DBObject entity, Transaction transaction, ref XYZMVPointValues xyzPoint)
        {
            bool found = false;

            var xyzCogoPointXRecordArray = ExtensionDictionaryManager.GetXRecord(entity, COGOPointsManager.HBSI_XYZ_XREF, transaction);
            // Needs exactly three values; each one that cannot be read as a double becomes 0.
            if (xyzCogoPointXRecordArray != null && xyzCogoPointXRecordArray.Length == 3)
            {
                xyzPoint.X = ExtensionDictionaryManager.GetXRecordAsDoubleOrDefault(xyzCogoPointXRecordArray[0], 0);
                xyzPoint.Y = ExtensionDictionaryManager.GetXRecordAsDoubleOrDefault(xyzCogoPointXRecordArray[1], 0);
                xyzPoint.Z = ExtensionDictionaryManager.GetXRecordAsDoubleOrDefault(xyzCogoPointXRecordArray[2], 0);

                found = true;
            }

            return found;
        }

        /// <summary>
        /// Returns one string per stored value, with null values left null, or null when the record
        /// is missing or empty.
        /// </summary>
        private static string[] GetMVPointInformationFromExtensionDictionary(DBObject entity, Transaction transaction)
        {
            string[] xyzmv = null;
            var mvXRecordArray = ExtensionDictionaryManager.GetXRecord(entity, COGOPointsManager.HBSI_MV_XREF, transaction);

            if (mvXRecordArray != null && mvXRecordArray.Length > 0)
            {
                xyzmv = new string[mvXRecordArray.Length];
                for (int i = 0; i < mvXRecordArray.Length; i++)
                {
                    if (mvXRecordArray[i].Value != null)
                    {
                        xyzmv[i] = mvXRecordArray[i].Value.ToString();
                    }
                }
            }
            return xyzmv;
        }

        private static void AddRelatedObjectsToExtensionDictionary(CogoPoint point, ACADLocation borehole, Transaction transaction)
        {
            // Block, stick and location flags start true while strip visibility is not written, so
            // it reads as false.
            SetBlocksVisibilityInExtensionDictionary(point, true, transaction);
            AddStripIdsToExtensionDictionary(point, borehole.StripIds, transaction);
            AddStickIdsToExtensionDictionary(point, borehole.StickIds, transaction);
            SetStickVisibilityInExtensionDictionary(point, true, transaction);
            SetLocationsVisibilityInExtensionDictionary(point, true, transaction);
        }

        /// <summary>
        /// Reads the first value of the ids record as text and parses it as a guid; a missing
        /// record or unparseable text is logged and gives Guid.Empty.
        /// </summary>
        private static Guid GetInternalLocationIdFromExtensionDictionary(DBObject entity, Transaction transaction)
        {
            Guid internalLocationId = Guid.Empty;

            var typedValues = ExtensionDictionaryManager.GetXRecord(entity, HBSI_LOCATION_IDS_XREF, transaction);
            if (typedValues != null && typedValues.Length > 0)
            {
                var stringGuid = typedValues[0].Value.ToString();
                if (!Guid.TryParse(stringGuid, out internalLocationId))
                {
                    Log.Error("Could not parse location guid from the COGO point. Point ACAD id='{0}', xReference key='{1}', failed guid='{2}'", entity.Id.ToString(), HBSI_LOCATION_IDS_XREF, stringGuid);
                }
            }
            else
            {
                Log.Error("XRecord storing Location guid could not be found. Point ACAD id='{0}', xReference key='{1}'", entity.Id.ToString(), HBSI_LOCATION_IDS_XREF);
            }

            return internalLocationId;
        }

        /// <summary>
        /// Backwards compatible method, older drawings without locationId for the master point worked with these information
        /// </summary>
        /// <returns></returns>
        public static Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location GetLocationFromExtensionDictionaryLegacy(DBObject entity, Transaction transaction)
        {
            Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location location = null;
            // The legacy record keeps the serialised location split over several binary values,
            // which must be joined in order.
            var xrecordArray = ExtensionDictionaryManager.GetXRecord(entity, HBSI_LOCATION_MODEL_XREF, transaction);
            if (xrecordArray != null && xrecordArray.Length > 0)
            {
                var buffer = new List<byte>();
                var binaryValues = new List<byte[]>();

                for (var i = 0; i < xrecordArray.Length; i++)
                {
                    // Each value is taken as a byte array and appended to the buffer, rebuilding
                    // one stream in record order.
                    binaryValues.Add(xrecordArray[i].Value as byte[]);
                    buffer.AddRange(binaryValues.Last());
                }

                // Deserialising through the binder means a stream naming any type outside the
                // location's types throws instead of returning.
                location = BinaryDeserialize(buffer.ToArray());

                if (location == null)
                {
                    // Logs when the stream held no location; the buffer is never null here, so its
                    // length is always given.
                    Log.Error("Failed to deserialise location from the XRecord. Point ACAD id='{0}', xReference key='{1}', byteArray length='{2}'", entity.Id.ToString(), HBSI_LOCATION_MODEL_XREF, buffer != null ? buffer.Count.ToString() : "null");
                }
            }
            else
            {
                Log.Error("XRecord storing serialised location could not be found. Point ACAD id='{0}', xReference key='{1}'", entity.Id.ToString(), HBSI_LOCATION_MODEL_XREF);
            }

            return location;
        }

        public static Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location GetLocationFromExtensionDictionary(DBObject entity, Transaction transaction)
        {
            Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location location = null;
            // Reads the model as text; blank or missing text is logged and gives null without
            // trying to deserialise.
            var xml = ExtensionDictionaryManager.GetXRecordAsText(entity, HBSI_LOCATION_DATA_CONTRACT_XREF, transaction);

            if (!string.IsNullOrWhiteSpace(xml))
            {
                // Null from the deserialiser is logged along with the xml that could not be read.
                location = Serialisation.DataContractSerialisation.GetObjectFromString<Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location>(xml);
                if (location == null)
                {
                    Log.Error("Failed to deserialise data contract location from the XRecord. Point ACAD id='{0}', xReference key='{1}', xml='{2}'", entity.Id.ToString(), HBSI_LOCATION_DATA_CONTRACT_XREF, xml != null ? xml.ToString() : "null");
                }
            }
            else
            {
                Log.Error("XRecord storing serialised data contract location could not be found. Point ACAD id='{0}', xReference key='{1}'", entity.Id.ToString(), HBSI_LOCATION_DATA_CONTRACT_XREF);
            }

            return location;
        }

        public static Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location GetLocationFromExtensionDictionary(DBObject entity, AcadTransaction transaction)
        {
            Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location location = null;
            // Same reading as the Transaction overload, for callers holding an AcadTransaction.
            var xml = ExtensionDictionaryManager.GetXRecordAsText(entity, HBSI_LOCATION_DATA_CONTRACT_XREF, transaction);

            if (!string.IsNullOrWhiteSpace(xml))
            {
                location = Serialisation.DataContractSerialisation.GetObjectFromString<Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location>(xml);
                if (location == null)
                {
                    Log.Error("Failed to deserialise data contract location from the XRecord. Point ACAD id='{0}', xReference key='{1}', xml='{2}'", entity.Id.ToString(), HBSI_LOCATION_DATA_CONTRACT_XREF, xml != null ? xml.ToString() : "null");
                }
            }
            else
            {
                Log.Error("XRecord storing serialised data contract location could not be found. Point ACAD id='{0}', xReference key='{1}'", entity.Id.ToString(), HBSI_LOCATION_DATA_CONTRACT_XREF);
            }

            return location;
        }

        /// <summary>
        /// Serialises a location with BinaryFormatter and splits the stream into 127-byte arrays,
        /// the form the legacy reader joins back together.
        /// </summary>
        private static List<byte[]> BinarySerialize(Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location location)
        {
            byte nByte = 127;
            var buffer = new List<byte[]>(); 
            var formatter = new BinaryFormatter();

            using (var memoryStream = new MemoryStream())
            {
                formatter.Serialize(memoryStream, location);
                memoryStream.Flush();

                // Chunk count rounds up, e.g. a 300-byte stream gives ceil(300 / 127) = 3 chunks
                // holding 127, 127 and 46 bytes; the third array is still 127 long, with its
                // unread tail left as zero bytes.
                var streamIterations = (int)Math.Ceiling(memoryStream.Length / (double)nByte); 
                memoryStream.Position = 0;

                for (var i = 0; i < streamIterations; i++)
                {
                    var locationBinaryCropped = new byte[nByte];
                    memoryStream.Read(locationBinaryCropped, 0, nByte);
                    buffer.Add(locationBinaryCropped);
                }
            }

            return buffer;
        }

        /// <summary>
        /// Reads a location from the given serialised bytes.
        /// </summary>
        /// <param name="buffer"> serialised location bytes. </param>
        /// <returns> The location, or null if the bytes hold no location. Bytes naming a type that is not part of a location throw. </returns>
        private static Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location BinaryDeserialize(byte[] buffer)
        {
            Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location location = null;
            MemoryStream memoryStream = null;

            try
            {
                memoryStream = new MemoryStream(buffer);
                memoryStream.Position = 0;

                // The binder is set before Deserialize so every type name in the stream passes
                // through LocationBinder.BindToType.
                var formatter = new BinaryFormatter { Binder = new LocationBinder() };
                var deserialised = formatter.Deserialize(memoryStream);

                if (deserialised != null)
                {
                    // An allowed root object that is not a Location, such as a Guid, gives null
                    // through the cast.
                    location = deserialised as Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location;
                }
            }
            finally
            {
                // The stream is closed whether deserialising returned or threw; exceptions still
                // reach the caller.
                memoryStream.Close();
            }

            return location;
        }

        /// <summary>
        /// Lets through only the types that BinarySerialize writes a location with, whichever
        /// version of their assembly wrote them; the formatter then loads them as before. Any other
        /// type stops the read with a SerializationException.
        /// </summary>
        private sealed class LocationBinder : SerializationBinder
        {
            /// <summary>
            /// The exact types a location stream may name: the location itself, its geology and
            /// inclination items, the lists holding them and Guid.
            /// </summary>
            private static readonly Type[] LocationTypes =
            {
                typeof(Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Location),
                typeof(Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Geology),
                typeof(Cydaria.HoleBASESI_CAD.Model.HBSIEntities.InclinationAndOrientation),
                typeof(List<Cydaria.HoleBASESI_CAD.Model.HBSIEntities.Geology>),
                typeof(List<Cydaria.HoleBASESI_CAD.Model.HBSIEntities.InclinationAndOrientation>),
                typeof(Guid)
            };

            /// <summary>
            /// Joins type and assembly name the way AssemblyQualifiedName writes them and compares
            /// that, without version, culture and key token, against each allowed type.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                var name = WithoutVersion(typeName + ", " + assemblyName);
                if (!LocationTypes.Any(type => WithoutVersion(type.AssemblyQualifiedName) == name))
                {
                    throw new SerializationException(string.Format("The type '{0}, {1}' is not part of a location.", typeName, assemblyName));
                }
                return null;
            }

            private static string WithoutVersion(string name)
            {
                // Removes each Version, Culture and PublicKeyToken part, e.g. "Ns.Type, Asm,
                // Version=…, Culture=…, PublicKeyToken=…" becomes "Ns.Type, Asm"; stopping at a
                // comma or closing bracket also strips the assembly names nested inside generic
                // type arguments.
                return Regex.Replace(name, @", (Version|Culture|PublicKeyToken)=[^,\]]*", string.Empty);
            }
        }
        #endregion

        #region Master Points group 
        /// <summary>
        /// Refreshes the master group of the given kind and returns its point numbers, or null when
        /// the group is missing or erased.
        /// </summary>
        public static uint[] GetMasterPointNumbers(MasterGroupType type, Transaction transaction)
        {
            uint[] pointNumbers = null;

            var pointGroup = GetMasterGroup(type, transaction);
            
            if (pointGroup != null)
            {
                // Update is called first so the numbers reflect the group's query as it stands
                // now, not as it stood when the group was last built.
                pointGroup.Update();
                pointNumbers = pointGroup.GetPointNumbers();
            }
            return pointNumbers;
        }

        /// <summary>
        /// Returns the refreshed point count, or 0 when the group is missing or erased, so a
        /// missing group cannot be told apart from an empty one.
        /// </summary>
        public static uint GetMasterPointCount(MasterGroupType type, Transaction transaction)
        {
            uint numbers = 0;

            var pointGroup = GetMasterGroup(type, transaction);

            if (pointGroup != null)
            {
                pointGroup.Update();
                numbers = pointGroup.PointsCount;
            }
            return numbers;
        }

        public static void UpdateMasterPointGroupDefaultStyle(PlanPointStyleIds style, Transaction transaction)
        {
            var locationGroup = GetMasterGroup(MasterGroupType.Locations, transaction);
            if (locationGroup != null)
            {
                // GetMasterGroup opens the group for read, so it is upgraded here and downgraded
                // again at the end; only styles that differ are assigned.
                locationGroup.UpgradeOpen();
                if (locationGroup.PointStyleId != style.PointStyle)
                {
                    locationGroup.PointStyleId = style.PointStyle;
                }
                if (locationGroup.PointLabelStyleId != style.LabelStyle)
                {
                    locationGroup.PointLabelStyleId = style.LabelStyle;
                }
                locationGroup.DowngradeOpen();
            }
        }

        /// <summary>
        /// Resolves the id stored with DocumentManager for the given kind and opens it for read;
        /// null ids, erased ids and objects that are not point groups give null.
        /// </summary>
        private static PointGroup GetMasterGroup(MasterGroupType type, Transaction transaction)
        {
            PointGroup pointGroup = null;

            var groupId = DocumentManager.GetMasterGroupId(type, transaction);
            if (groupId != ObjectId.Null && !groupId.IsErased)
            {
                pointGroup = transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup;
            }
            return pointGroup;
        }

        #endregion
    }
}
