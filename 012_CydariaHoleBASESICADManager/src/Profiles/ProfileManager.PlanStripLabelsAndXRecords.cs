using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HolebaseSI.Manager;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI_CAD.Manager.Classification;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.Serialisation;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HoleBASESI_CAD.Model;
using AcadException = Autodesk.AutoCAD.Runtime.Exception;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    /// <summary>
    /// Holebase SI Profiles Manager. Adds GeotechnicalProfiles to ProfileViews, manages those
    /// GeotechnicalProfiles and allows to populate DrillHole profiles.
    /// </summary>
    public static partial class ProfileManager
    {
        /// <summary>
        /// Projects plan strip labels using an exiting point group
        /// </summary>
        private static void ProjectPlanStripLabels(PlanStripsOptions stripOptions, ref ProjectedStripIds projectedObjectsMap)
        {
            //Retrieve the UDP Definition Required
            PlanStripClassificationProperties planStripProperties = ClassificationManager.CreatePlanStripClassification();
            //Ensure Point Group exists
            ObjectId pointGroupId = EnsurePlanStripsGroup(stripOptions.GroupSettings);

            // If the point group cannot be ensured, the method returns without creating anything
            // and without logging.
            if (pointGroupId != ObjectId.Null)
            {
                string layer = PLAN_STRIPS_LAYER_NAME;
                PlanStrip2dComponent style = stripOptions.StyleComponent;
                ObjectId defaultLabelStyleId = StyleManager.GetPlanStripHeaderPointLabelStyle();

                if (style != null && style.DefaultPlanStripStyle != null && !string.IsNullOrWhiteSpace(style.DefaultPlanStripStyle.HeaderStyleName))
                {
                    ObjectId tempLabelStyleId = StyleManager.GetStripHeaderPointLabelStyle(style.DefaultPlanStripStyle.HeaderStyleName);

                    if (tempLabelStyleId != ObjectId.Null)
                    {
                        defaultLabelStyleId = tempLabelStyleId;
                    }
                }
                LayerNamingSettings civilLayer = DocumentManager.GetLayerNamingSettings();
                string headerLayer = civilLayer.GetStripLayerNames(CivilObject.PlanStrips)?.HeaderLabelLayer;
                // An empty layer name from the naming settings falls back to the plan strips
                // layer.
                if (string.IsNullOrEmpty(headerLayer))
                {
                    headerLayer = PLAN_STRIPS_LAYER_NAME;
                }

                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    try
                    {


                        //Create Master Points
                        if (stripOptions.StripHeaders != null && stripOptions.StripHeaders.Count > 0)
                        {
                            // Each location type resolves its label style only once. The order is
                            // the type's own header style, then the default strip style's header
                            // style, then the built-in plan strip header style.
                            var stripTypeLabelStyleMap = new Dictionary<string, ObjectId>(); // cache of the label style per location type

                            ObjectId labelStyleId = ObjectId.Null;

                            foreach (PlanStripHeader stripHeader in stripOptions.StripHeaders)
                            {

                                //Apply Label Style and Description based on default style component
                                if (!stripTypeLabelStyleMap.ContainsKey(stripHeader.LocationType))
                                {

                                    var headerStyle = style?.GetPlanStripStyle(stripHeader.LocationType);
                                    if (headerStyle != null && !string.IsNullOrWhiteSpace(headerStyle.HeaderStyleName))
                                    {
                                        ObjectId tempLabelStyleId = StyleManager.GetStripHeaderPointLabelStyle(headerStyle.HeaderStyleName);

                                        //Ensure there is an id - Default Style
                                        stripTypeLabelStyleMap.Add(stripHeader.LocationType, tempLabelStyleId == ObjectId.Null
                                            ? defaultLabelStyleId
                                            : tempLabelStyleId);

                                    }
                                    else
                                    {
                                        stripTypeLabelStyleMap.Add(stripHeader.LocationType, defaultLabelStyleId);

                                    }
                                }
                                labelStyleId = stripTypeLabelStyleMap[stripHeader.LocationType];


                                // PLAN_STRIPS_LAYER_NAME goes in as the point description and
                                // headerLayer as the point's layer, which matches the order of
                                // CreatePlanViewCogoPoint's parameters.
                                var projectedPoint = CreatePlanViewCogoPoint(stripHeader.IdPair.ObjectId, stripHeader, layer, planStripProperties, labelStyleId, headerLayer, transaction);

                                // Every header's DbId must be a key in OrderedStrata. A missing
                                // key throws, the catch below aborts the transaction, and none of
                                // the labels from this call are kept.
                                AddProjectedObjects(projectedPoint, stripHeader.IdPair.DbId, stripOptions.OrderedStrata[stripHeader.IdPair.DbId], ref projectedObjectsMap, transaction);
                            }
                        }

                        //Update Point Group
                        var cogoPointGroup = transaction.GetObject(pointGroupId, OpenMode.ForRead) as PointGroup;
                        // The group is refreshed after all points are created and before commit,
                        // so its membership includes the new headers.
                        cogoPointGroup.Update();

                        transaction.Commit();
                    }
                    catch (AcadException acadEx)
                    {
                        // A failure here is logged and the whole transaction is aborted, so no
                        // partial set of labels is left. The exception is not passed to the
                        // caller.
                        Log.Error("Failed to Project Labels on Plan Strips. ACAD Exception: ", acadEx);
                        transaction.Abort();
                    }
                    catch (System.Exception ex)
                    {
                        Log.Error("Failed to Project Labels on Plan Strips: ", ex);
                        transaction.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Creates Plan Strips COGO point for the current view. Returns point's id.
        /// </summary>
        private static ObjectId CreatePlanViewCogoPoint(ObjectId masterCogoPoint, PlanStripHeader strip, string pointGroupDescription, PlanStripClassificationProperties properties, ObjectId labelStyleId, string layer, Transaction transaction)
        {

            // The header is placed at its position plus its strip offset, flattened to zero
            // elevation. For example, X 100 with an XOffset of 5 gives 105.
            CogoPoint point = COGOPointsManager.CreatePoint(new Point3d(strip.X + strip.XOffset, strip.Y + strip.YOffset, 0), pointGroupDescription, transaction, true);
            point.LabelStyleId = labelStyleId;
            point.Layer = layer;

            // Set Plan Strips UDP Values
            point.SetUDPValue(properties.LocationId, strip.LocationId);

            // Nullable values are written only when present, so a missing ground level or depth
            // leaves that UDP unset rather than zero.
            if (strip.GroundLevel.HasValue)
            {
                point.SetUDPValue(properties.GroundLevel, (double)strip.GroundLevel);
            }

            if (strip.FinalDepth.HasValue)
            {
                point.SetUDPValue(properties.FinalDepth, (double)strip.FinalDepth);
            }
            if (strip.LocationType != null)
            {
                point.SetUDPValue(properties.LocationType, strip.LocationType);
            }

            point.SetUDPValue(properties.Orientation, strip.Orientation);
            point.SetUDPValue(properties.Inclination, strip.Inclination);

            // Back-link from the projected strip point to its master point, stored in the strip
            // point's extension dictionary.
            var xrecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(masterCogoPoint));

            ExtensionDictionaryManager.AddXRecord(HBSI_MASTER_COGO_POINT_ID_XREF, point, xrecord, transaction);

            // Forward link from the master point to this strip point. ShowHidePlanStrip reads this
            // link to find the strip, so both directions have to be written.
            LinkPlanViewCogoPointToTheMasterPoint(masterCogoPoint, point.Id, transaction);

            return point.Id;
        }


        private static void LinkPlanViewCogoPointToTheMasterPoint(ObjectId masterPointId, ObjectId planStripId, Transaction transaction)
        {
            var masterPoint = transaction.GetObject(masterPointId, OpenMode.ForRead) as CogoPoint;
            COGOPointsManager.SetStripHeaderIdInExtensionDictionary(masterPoint, planStripId, transaction);
        }

        /// <summary>
        /// Removes plan strips and labels
        /// </summary>
        public static void RemoveExistingPlanStrips()
        {
            // Erased label ids are collected inside the lock and the transaction. Memory is
            // reclaimed only after the commit and after the lock is released.
            List<ObjectId> labelIdsToErase = null;
            using (var documentLock = DocumentManager.Document.LockDocument())
            {
                using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    ObjectId groupId = DocumentManager.GetPlanStripsGroupId(transaction);

                    if (!groupId.IsNull)
                    {
                        PointGroup group = transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup;
                        // Refreshed before reading point numbers so the removal sees current
                        // membership. It is refreshed again after removal so the group drops the
                        // erased points.
                        group.Update();

                        //Remove Both Plan Strips and Labels
                        labelIdsToErase = RemoveExistingPlanStripsAndLabels(group.GetPointNumbers(), transaction);

                        //Update Group
                        group.Update();

                        //Update ExtensionDictionary
                        DateTime timestamp = ServiceLocator.Audit.GetServerTimestamp();
                        // The group timestamp comes from the server clock, not the local machine.
                        COGOPointsManager.UpdateGroupTimestamp(group, timestamp, transaction);
                    }

                    transaction.Commit();
                }
            }

            //Reclaim Memory
            if (labelIdsToErase != null
                && labelIdsToErase.Count > 0)
            {
                // Only runs when something was actually erased.
                DocumentManager.ReclaimMemoryFromErasedObjects(labelIdsToErase);
            }
        }

        /// <summary>
        /// Toggles the plan strip requested.
        /// Returns false if the Plan Strip couldn't be found in the document.
        /// </summary>
        public static bool TogglePlanStrip(Transaction transaction, ACADLocation extendedLocation, bool visible)
        {
            // Defaults to true when the location is hidden, so the caller still treats the toggle
            // as done and updates the type. For a visible location, the result comes from
            // ShowHidePlanStrip. If the master point is null or erased, nothing else runs and this
            // default is returned.
            bool stripWasFound = !extendedLocation.IsLocationVisible; // default no, since the strip isn't visible and we need to signal the toggle has worked so that type gets updated

            // ensure the master point has been found
            if (extendedLocation.CogoPointId != ObjectId.Null)
            {
                // ensure the master point hasn't been erased
                if (!extendedLocation.CogoPointId.IsErased)
                {
                    var masterPoint = transaction.GetObject(extendedLocation.CogoPointId, OpenMode.ForRead) as CogoPoint;

                    if (extendedLocation.IsLocationVisible)
                    {
                        stripWasFound = ShowHidePlanStrip(transaction, masterPoint, visible);
                    }
                    // The visibility flag is written to the master point whenever it exists, even
                    // when no strip was found for it. Reading the strip state later then matches
                    // the requested state.
                    COGOPointsManager.SetStripVisibilityInExtensionDictionary(masterPoint, visible, transaction);
                }
            }

            return stripWasFound;
        }

        /// <summary>
        /// Toggles the Plan Strip and Labels for the master COGO Point. Returns true if a plan strip was found for the master point.
        /// </summary>
        public static bool ShowHidePlanStrip(Transaction transaction, CogoPoint masterPoint, bool visible)
        {
            bool planStripWasFound = false;

            ObjectId planStripId = COGOPointsManager.GetStripHeaderIdFromExtensionDictionary(masterPoint, transaction);

            if (planStripId != ObjectId.Null
                && !planStripId.IsErased)
            {
                planStripWasFound = TogglePlanStripsAndLabels(planStripId, visible, transaction);
            }

            return planStripWasFound;
        }

        /// <summary>
        /// Toggles the Plan Strip Group and Labels Groups.
        /// </summary>
        /// <param name="planStripId">COGO Point of the strip to be updated.</param>
        /// <param name="visible">Visible determines whether any object is to be visible or hidden.</param>
        private static bool TogglePlanStripsAndLabels(ObjectId planStripId, bool visible, Transaction transaction)
        {
            bool toggled = false;

            var stripPoint = transaction.GetObject(planStripId, OpenMode.ForRead) as CogoPoint;


            // The projected group id is expected as the first value of the strip point's XRecord.
            // This link is what ties a strip header point to its group of projected objects.
            ObjectId groupId = ExtensionDictionaryManager.GetXRecordAsObjectId(stripPoint, HBSI_PROJECTED_GROUPS_XREF, transaction, 0);

            if (groupId != ObjectId.Null && !groupId.IsErased)
            {
                // Erased objects are not opened, but objects on a locked layer are, so a locked
                // label layer does not stop the group from being hidden or shown.
                Group group = transaction.GetObject(groupId, OpenMode.ForWrite, false, true) as Group;

                if (group != null)
                {


                    group.SetVisibility(visible);
                    // The group was only opened for write to change visibility, so it goes back to
                    // read once that is done.
                    group.DowngradeOpen();
                    toggled = true;
                }
            }

            return toggled;
        }

        /// <summary>
        /// Returns a newly created GeotechnicalProfiles instance with information retrieved from the sent ProfileView. If null, this means the ProfileView wasn't created with API. Will create a stratum and surface profiles list from pre-processed isolated XRecords.
        /// </summary>
        public static GeotechnicalProfiles GetExistingProfileSet(ProfileView profileView, AcadTransaction transaction)
        {
            GeotechnicalProfiles profileSet = null;

            List<StratumProfile> strataProfileSet = GetStrataProfileSetFromExtensionDictionary(profileView, transaction);// Get Strata Profile Set from Extension Dictionary
            List<SurfaceProfile> surfaceProfileSet = GetSurfaceProfileSetFromExtensionDictionary(profileView, transaction);// Get Surface Profile Set from Extension Dictionary
            SurfaceProfile groundSurface = GetGroundSurfaceProfileSetFromExtensionDictionary(profileView, transaction);

            // Null is returned only when none of the three records exist. Any single record is
            // enough to build a set.
            if (strataProfileSet != null
                || surfaceProfileSet != null
                || groundSurface != null)
            {
                //Create instance of GeotechnicalProfiles set
                profileSet = new GeotechnicalProfiles();

                //Create list of profiles in view.
                HashSet<ObjectId> profilesInView = new HashSet<ObjectId>();

                foreach (ProfileOverride profileOverride in profileView.GraphOverrides)
                {
                    // Only overrides marked to draw count as shown, so a profile that is present
                    // but hidden gets Draw false.
                    if (profileOverride.Draw)
                    {
                        profilesInView.Add(profileOverride.ProfileId);
                    }
                }

                //Add Strata Profile Set
                if (strataProfileSet != null)
                {
                    //Add ProfilesDraw and Hatched property
                    foreach (StratumProfile profile in strataProfileSet)
                    {
                        profile.TopDraw = profilesInView.Contains(profile.TopProfileId);
                        profile.BaseDraw = profilesInView.Contains(profile.BaseProfileId);
                        // A stratum counts as hatched when the view has a hatch area bounded by
                        // its top and base profiles.
                        profile.Hatched = GetHatchAreaName(profileView, new ObjectId[] { profile.TopProfileId, profile.BaseProfileId }) != null;
                    }

                    //Add Strata Profiles
                    profileSet.StrataProfiles = strataProfileSet;
                }

                //Add Surface Profile Set
                if (surfaceProfileSet != null)
                {
                    foreach (SurfaceProfile profile in surfaceProfileSet)
                    {
                        profile.Draw = profilesInView.Contains(profile.ProfileId);
                    }
                    profileSet.SurfaceProfiles = surfaceProfileSet;
                }

                if (groundSurface != null)
                {
                    groundSurface.Draw = profilesInView.Contains(groundSurface.ProfileId);
                    profileSet.GroundSurface = groundSurface;
                }
            }

            return profileSet;
        }

        /// <summary>
        /// Returns the XRecord in the protileView extension diccionary isolated with HBSI_STRATA_PROFILES_XREF key as a list of StratumProfile Objects
        /// </summary>
        public static List<StratumProfile> GetStrataProfileSetFromExtensionDictionary(ProfileView profileView, AcadTransaction transaction)
        {
            return ExtensionDictionaryManager.GetXRecordAsStrataProfilesList(profileView, HBSI_STRATA_PROFILES_XREF, transaction);
        }

        /// <summary>
        /// Returns the XRecord in the protileView extension diccionary isolated with HBSI_SURFACE_PROFILES_XREF key as a list of SurfaceProfile Objects
        /// </summary>
        public static List<SurfaceProfile> GetSurfaceProfileSetFromExtensionDictionary(ProfileView profileView, AcadTransaction transaction)
        {
            return ExtensionDictionaryManager.GetXRecordAsSurfaceProfilesList(profileView, HBSI_SURFACE_PROFILES_XREF, transaction);
        }

        /// <summary>
        /// Returns the XRecord in the protileView extension diccionary isolated with HBSI_GROUND_SURFACE_PROFILES_XREF key as a SurfaceProfile Objects
        /// </summary>
        public static SurfaceProfile GetGroundSurfaceProfileSetFromExtensionDictionary(ProfileView profileView, AcadTransaction transaction)
        {
            var profiles = ExtensionDictionaryManager.GetXRecordAsSurfaceProfilesList(profileView, HBSI_GROUND_SURFACE_PROFILES_XREF, transaction);
            if (profiles != null && profiles.Count > 0)
            {
                // Only the first entry is used. The ground surface record is written with exactly
                // one profile.
                return profiles.FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Adds the strataProfileSet list to the ProfileView extension dictionary as XRecord.
        /// </summary>
        public static void AddStrataProfileSetToExtensionDictionary(List<StratumProfile> profiles, ProfileView profileView, AcadTransaction transaction)
        {
            // A null or empty list removes the record instead of storing an empty one, so readers
            // get null rather than an empty list.
            if (profiles != null && profiles.Count > 0)
            {
                TypedValue[] profilesArray = ExtensionDictionaryManager.CreateStrataProfileXValues(profiles);

                ExtensionDictionaryManager.AddXRecord(HBSI_STRATA_PROFILES_XREF, profileView, ExtensionDictionaryManager.CreateXRecord(profilesArray), transaction);
            }
            else
            {
                ExtensionDictionaryManager.RemoveXRecord(HBSI_STRATA_PROFILES_XREF, profileView, transaction);
            }
        }

        /// <summary>
        /// Adds the surface profiles list to the ProfileView extension dictionary as XRecord.
        /// </summary>
        public static void AddSurfaceProfileSetToExtensionDictionary(List<SurfaceProfile> profiles, ProfileView profileView, AcadTransaction transaction)
        {
            // Same rule as strata: nothing to store means the record is removed.
            if (profiles != null && profiles.Count > 0)
            {
                TypedValue[] profilesArray = ExtensionDictionaryManager.CreateSurfaceProfileXValues(profiles);

                ExtensionDictionaryManager.AddXRecord(HBSI_SURFACE_PROFILES_XREF, profileView, ExtensionDictionaryManager.CreateXRecord(profilesArray), transaction);
            }
            else
            {
                ExtensionDictionaryManager.RemoveXRecord(HBSI_SURFACE_PROFILES_XREF, profileView, transaction);
            }
        }

        /// <summary>
        /// Adds the ground surface profile to the ProfileView extension dictionary as XRecord.
        /// </summary>
        public static void AddGroundSurfaceProfileSetToExtensionDictionary(SurfaceProfile profile, ProfileView profileView, AcadTransaction transaction)
        {
            // A null profile removes the record, so GetExistingProfileSet stops reporting a ground
            // surface.
            if (profile != null)
            {
                TypedValue[] profilesArray = ExtensionDictionaryManager.CreateSurfaceProfileXValues(new List<SurfaceProfile> { profile });

                ExtensionDictionaryManager.AddXRecord(HBSI_GROUND_SURFACE_PROFILES_XREF, profileView, ExtensionDictionaryManager.CreateXRecord(profilesArray), transaction);
            }
            else
            {
                ExtensionDictionaryManager.RemoveXRecord(HBSI_GROUND_SURFACE_PROFILES_XREF, profileView, transaction);
            }
        }

        /// <summary>
        /// Flags profile view as HBSI profile view (needed for sections)
        /// </summary>
        private static void MarkProfileViewAsHBSIProfileView(ObjectId profileViewId, Transaction transaction)
        {
            //Add X record controlling that this ProfileView was created by HBSI Axis
            TypedValue xTypedValue = ExtensionDictionaryManager.CreateBoolXValue(true);
            ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;

            // The record holds a single true value. Its presence is what marks the view.
            ExtensionDictionaryManager.AddXRecord(HBSI_PROFILE_VIEW_XREF, profileView, ExtensionDictionaryManager.CreateXRecord(xTypedValue), transaction);
        }

        private static void MarkProfileViewAsEditable(ObjectId profileViewId, Transaction transaction)
        {
            //Add X record holding the editable version of this ProfileView
            TypedValue xTypedValue = ExtensionDictionaryManager.CreateDoubleXValue(EDITABLE_VERSION); // For new hbsi profile views, the version is always #1!
            ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;

            ExtensionDictionaryManager.AddXRecord(HBSI_PROFILE_VIEW_EDITABLE_VERSION_XREF, profileView, ExtensionDictionaryManager.CreateXRecord(xTypedValue), transaction);
        }

        /// <summary>
        /// Adds value to the ProfileView extension dictionary.
        /// </summary>
        private static void AddBandSetToProfileView(ProfileView profileView, ObjectId profileViewBandSetId, AcadTransaction transaction)
        {
            // An empty id is the same as ObjectId.Null. In that case nothing is written and any
            // earlier band set record stays as it was.
            if (profileViewBandSetId != new ObjectId())
            {
                TypedValue xObjectIdValue = ExtensionDictionaryManager.CreateObjectIdXValue(profileViewBandSetId);

                ExtensionDictionaryManager.AddXRecord(HBSI_BAND_SET_XREF, profileView, ExtensionDictionaryManager.CreateXRecord(xObjectIdValue), transaction);
            }
        }

        /// <summary>
        /// Adds strips options to the profile view extension dictionary.
        /// </summary>
        private static void AddStripsOptionsToExtensionDictionary(ObjectId profileViewId, StripsOptions options, Transaction transaction)
        {
            ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;

            AddSelectedLocationsToExtensionDictionary(profileView, options.OriginalLocations, transaction);
            AddBufferToExtensionDictionary(profileView, options.Buffer, transaction);
            AddDynamicToExtensionDictionary(profileView, options.Dynamic, transaction);

            // When no style or search definition is given, any record from an earlier call is left
            // untouched.
            if (options.StripsStyle.HasValue)
            {
                AddStyleToExtensionDictionary(profileView, options.StripsStyle.Value, transaction);
            }
            if (options.SearchDefinition != null)
            {
                AddLocationsSearchDefinitionToExtensionDictionary(profileView, options.SearchDefinition, transaction);
            }
        }

        /// <summary>
        /// Selected locations are only used in case of strips.
        /// Adds a list of location ids to the profile view extension dictionary.
        /// </summary>
        private static void AddSelectedLocationsToExtensionDictionary(ProfileView profileView, List<ObjectId> locations, Transaction transaction)
        {
            // get point group
            string groupDescription; // not used, but required for the method out parameter
            // The locations are stored on the profile view's own point group, not on the profile
            // view itself.
            var selectedPointsGroupId = EnsureProfileViewPointGroup(profileView.Id, out groupDescription);
            var selectedPointGroup = transaction.GetObject(selectedPointsGroupId, OpenMode.ForRead) as PointGroup;

            // An empty or null list removes the record from the group.
            if (locations != null && locations.Count > 0)
            {
                TypedValue[] locationsArray = new TypedValue[locations.Count];
                for (int i = 0; i < locations.Count; i++)
                {
                    locationsArray[i] = ExtensionDictionaryManager.CreateObjectIdXValue(locations[i]);
                }

                ExtensionDictionaryManager.AddXRecord(HBSI_MASTER_COGO_POINTS_XREF, selectedPointGroup, ExtensionDictionaryManager.CreateXRecord(locationsArray), transaction);
            }
            else
            {
                ExtensionDictionaryManager.RemoveXRecord(HBSI_MASTER_COGO_POINTS_XREF, selectedPointGroup, transaction);
            }
        }

        /// <summary>
        /// Buffer is only used in case of strips.
        /// Adds a buffer to the profile view extension dictionary.
        /// </summary>
        private static void AddBufferToExtensionDictionary(ProfileView profileView, double? buffer, Transaction transaction)
        {
            // A null buffer removes any stored buffer rather than writing a default.
            if (buffer != null)
            {
                TypedValue bufferValue = ExtensionDictionaryManager.CreateDoubleXValue(buffer.Value);

                ExtensionDictionaryManager.AddXRecord(HBSI_STRIPS_BUFFER_XREF, profileView, ExtensionDictionaryManager.CreateXRecord(bufferValue), transaction);
            }
            else
            {
                ExtensionDictionaryManager.RemoveXRecord(HBSI_STRIPS_BUFFER_XREF, profileView, transaction);
            }
        }

        /// <summary>
        /// Dynamic is only used in case of strips.
        /// Adds a dynamic setting to the profile view extension dictionary.
        /// </summary>
        private static void AddDynamicToExtensionDictionary(ProfileView profileView, bool isDynamic, Transaction transaction)
        {
            // Always written, unlike the buffer, so false overwrites an earlier true.
            TypedValue dynamicValue = ExtensionDictionaryManager.CreateBoolXValue(isDynamic);

            ExtensionDictionaryManager.AddXRecord(HBSI_STRIPS_DYNAMIC_XREF, profileView, ExtensionDictionaryManager.CreateXRecord(dynamicValue), transaction);
        }

        /// <summary>
        /// Adds the plan strip style id to the profile view extension dictionary.
        /// </summary>
        public static void AddStyleToExtensionDictionary(ProfileView profileView, Guid stripStyle, Transaction transaction)
        {
            TypedValue profilesArray = ExtensionDictionaryManager.CreateGuidXValue(stripStyle);

            ExtensionDictionaryManager.AddXRecord(HBSI_STRIPS_STYLE_XREF, profileView, ExtensionDictionaryManager.CreateXRecord(profilesArray), transaction);
        }

        /// <summary>
        /// Add search definition used to filter the strips.
        /// </summary>
        private static void AddLocationsSearchDefinitionToExtensionDictionary(ProfileView profileView, SearchDefinition searchDefinition, Transaction transaction)
        {
            // The search definition is stored as DataContract text and has to be read back with
            // the same serialiser.
            TypedValue profilesArray = ExtensionDictionaryManager.CreateTextXValue(DataContractSerialisation.WriteObjectToString(searchDefinition));

            ExtensionDictionaryManager.AddXRecord(HBSI_LOCATIONS_SEARCH_DEFINITION_XREF, profileView, ExtensionDictionaryManager.CreateXRecord(profilesArray), transaction);
        }
    }
}
