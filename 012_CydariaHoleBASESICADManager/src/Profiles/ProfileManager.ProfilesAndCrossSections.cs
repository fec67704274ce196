/*
 * Keeps Civil 3D profile views, their profiles and the strip points drawn on them in step with
 * geotechnical data. CreateProfiles builds ground, stratum and surface profiles for an alignment
 * and records top/base pairings as extension-dictionary xrecords through AddProfilesMetadata.
 * GetCrossSectionFromMetadata later reads those xrecords back to rebuild CrossSection objects.
 * RepositionStrips moves the strip points of a profile view, and the entities projected from them,
 * to where their master COGO points now fall along the alignment. The other helpers change which
 * profiles a view draws, toggle dynamic profiles, register the ProfileView overrule and queue
 * modified views in the shared _modifiedProfileViews set, subscribing to the editor's
 * EnteringQuiescentState event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using AcRx = Autodesk.AutoCAD.Runtime;
using AcAp = Autodesk.AutoCAD.ApplicationServices;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcGe = Autodesk.AutoCAD.Geometry;
using AeccAp = Autodesk.Civil.ApplicationServices;
using AeccDb = Autodesk.Civil.DatabaseServices;
using System.Windows;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    public static partial class ProfileManager
    {
        /// <summary>
        /// Works in two phases. The first transaction maps master point ids to strip points and
        /// gets the strip pairs from GetStaticIdPairs and RemoveLockedStrips. The second recomputes
        /// each strip's XY from its master point's station and elevation and moves strips whose
        /// position changed. Nothing happens when the view has no live strip-labels point group or
        /// the group holds no points.
        /// </summary>
        private static void RepositionStrips(AeccDb.ProfileView profileView, AeccDb.Alignment alignment)
        {
            // Keyed by master COGO point id, valued by the strip point that labels it. Filled in
            // the first transaction and used in the second to find the strip for each returned
            // pair.
            Dictionary<AcDb.ObjectId, AeccDb.CogoPoint> stripPointsDict = new Dictionary<AcDb.ObjectId, AeccDb.CogoPoint>();

            // Retrieve the Strip Label Points Group Reference
            AeccDb.PointGroup pointGroup = null;
            uint[] groupPointNumbers = null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                // The point group id is stored as an xrecord on the profile view. A default id
                // means none was recorded, and an erased group is treated the same way, so
                // pointGroup stays null.
                AcDb.ObjectId pointGroupId = profileView.GetXRecordAsObjectId(HBSI_STRIP_LABELS_GROUP_ID_XREF, transaction);
                if (pointGroupId != default(AcDb.ObjectId) && (!pointGroupId.IsErased))
                {
                    pointGroup = transaction.GetObject(pointGroupId, AcDb.OpenMode.ForRead) as AeccDb.PointGroup;
                    // Update refreshes the group's membership before its point numbers are read,
                    // so points added since the last update are included.
                    pointGroup.Update();
                    groupPointNumbers = pointGroup.GetPointNumbers();
                }
            }



            // The point numbers read while the group's transaction was open are used here.
            uint[] pointNumbers = null;
            if (pointGroup != null)
            {
                pointNumbers = groupPointNumbers;
            }

            if (pointNumbers != null && pointNumbers.Length > 0)
            {
                // Setup the dictionary where the key is the ObjectId of the referenced master point and the value is the XY ObjectId of the strip point (that has the original station and offset)
                List<ObjectIdToDbId> strips = null;

                // A plain database transaction, so it can be committed or aborted explicitly
                // below. If a failure comes before GetStaticIdPairs returns, strips stays null and
                // the second phase is skipped.
                using (AcDb.Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Each point number is resolved to its COGO point in the active Civil
                        // document. The strip point's xrecord names the master point it was
                        // projected from.
                        for (int i = 0; i < pointNumbers.Length; i++)
                        {
                            var id = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.CogoPoints.GetPointByPointNumber(pointNumbers[i]);
                            var stpoint = transaction.GetObject(id, AcDb.OpenMode.ForRead) as AeccDb.CogoPoint;
                            var masterPointId = stpoint.GetXRecordAsObjectId(HBSI_MASTER_COGO_POINT_ID_XREF, transaction);
                            // Strip points with no recorded master, or whose master was erased,
                            // are left out and are never moved. Two strip points naming the same
                            // master make Add throw, which lands in the catch below and aborts
                            // this phase.
                            if (masterPointId != AcDb.ObjectId.Null && !masterPointId.IsErased)
                                stripPointsDict.Add(masterPointId, stpoint);
                        }

                        // If points are Dynamic retrieve the original stations along with point ids
                        StripsOptions stripOptions = GetStripsOptionsFromExtensionDictionary(profileView, transaction);
                        // For dynamic strips, the live master ids are set as the original
                        // locations before pairs are computed. For static strips the options are
                        // used as read.
                        if (stripOptions.Dynamic)
                            stripOptions.OriginalLocations = stripPointsDict.Keys.ToList();

                        // Find the new X,Y from the original station and offset
                        strips = GetStaticIdPairs(profileView, stripOptions, alignment, transaction);
                        // The list is handed to RemoveLockedStrips before the commit, and only the
                        // pairs it leaves are repositioned below.
                        RemoveLockedStrips(strips, profileView, transaction);
                        transaction.Commit();
                    }
                    catch (AcRx.Exception e)
                    {
                        // Both handlers log and abort, so a failure anywhere in this phase rolls
                        // back everything it did.
                        Log.Error("Failed to Project Strips on Profile View. ACAD Exception: ", e);
                        transaction.Abort();
                    }
                    catch (Exception e)
                    {
                        Log.Error("Failed to Project Strips on Profile View: ", e);
                        transaction.Abort();
                    }
                }

                // Write the new coordinates for strip locations and project to profile view
                if (strips?.Count > 0)
                {
                    using (AcadTransaction transaction = new NestedAcadTransaction())
                    {
                        try
                        {
                            foreach (ObjectIdToDbId strip in strips)
                            {
                                // Only pairs whose ObjectId is a master point gathered above are
                                // handled. The dictionary then supplies the strip point to move.
                                if (stripPointsDict.ContainsKey(strip.ObjectId))
                                {
                                    AeccDb.CogoPoint masterPoint = transaction.GetObject(strip.ObjectId, AcDb.OpenMode.ForRead) as AeccDb.CogoPoint;
                                    (bool valid, double projectedStation, double projectedOffset) = alignment.GetStationAndOffset(masterPoint);
                                    // When GetStationAndOffset reports the master cannot be placed
                                    // on the alignment, its strip is left where it is.
                                    if (valid)
                                    {

                                        double x = 0.0;
                                        double y = 0.0;
                                        // The master's station and its own elevation are converted
                                        // to drawing X,Y inside the profile view's graph. x and y
                                        // start at zero and are written through ref.
                                        profileView.FindXYAtStationAndElevation(projectedStation, masterPoint.Elevation, ref x, ref y);
                                        AeccDb.CogoPoint stripPoint = stripPointsDict[strip.ObjectId];
                                        // Exact comparison: a strip already at the computed XY is
                                        // never opened for write, so unchanged strips cause no
                                        // modification.
                                        if (stripPoint.Easting != x || stripPoint.Northing != y)
                                        {
                                            // The strip point is reopened by Id for write in this
                                            // transaction before its coordinates change.
                                            stripPoint = transaction.GetObject(stripPoint.Id, AcDb.OpenMode.ForWrite) as AeccDb.CogoPoint;

                                            AcGe.Point3d oldStripPointLocation = new AcGe.Point3d(stripPoint.Easting, stripPoint.Northing, 0.0);
                                            // The displacement is taken in the XY plane, with both
                                            // ends at Z 0, before the coordinates are overwritten.
                                            // For example, a strip at (10, 5) moving to (12, 8)
                                            // gives an offset of (2, 3).
                                            AcGe.Vector3d offset = oldStripPointLocation.GetVectorTo(new AcGe.Point3d(x, y, 0));
                                            
                                            // Only Easting and Northing are set, so the strip
                                            // point's elevation is kept.
                                            stripPoint.Easting = x;
                                            stripPoint.Northing = y;


                                            // Move the projected strip location
                                            List<AcDb.ObjectId> projectedEntities = stripPoint.GetXRecordAsObjectIds(HBSI_PROJECTED_OBJECTS_XREF, transaction);
                                            // Entities listed in the strip point's
                                            // projected-objects xrecord are shifted by the same
                                            // offset so they keep their place relative to it. A
                                            // missing or empty list moves nothing, and ids that
                                            // don't open as an Entity are skipped.
                                            if (projectedEntities != null && projectedEntities.Count > 0)
                                            {
                                                foreach (AcDb.ObjectId entityId in projectedEntities)
                                                {
                                                    AcDb.Entity entity = transaction.GetObject(entityId, AcDb.OpenMode.ForWrite) as AcDb.Entity;
                                                    if (entity != null)
                                                    {
                                                        entity.TransformBy(AcGe.Matrix3d.Displacement(offset));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (AcRx.Exception e)
                        {
                            Log.Error("Failed to Project Strips on Profile View. ACAD Exception: ", e);
                        }
                        catch (Exception e)
                        {
                            Log.Error("Failed to Project Strips on Profile View: ", e);
                        }
                    }
                }
            }
        }

        public static void InitialiseOverrule()
        {
            // The HasOverrule check keeps repeated calls from registering ProfileViewOverrule for
            // the ProfileView class a second time.
            if (!AcRx.Overrule.HasOverrule(ProfileViewOverrule, AcRx.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.ProfileView))))
            {
                AcRx.Overrule.AddOverrule(AcRx.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.ProfileView)), ProfileViewOverrule, true);
            }

            // Overruling is a global switch for every overrule in the session. It is turned on on
            // each call, even when the overrule was already registered.
            AcRx.Overrule.Overruling = true;
        }

        /// <summary>
        /// Adds the id to the list of profile views that have been modified. 
        /// These will get regenerated when the document goes into a quiescent state
        /// </summary>
        /// <param name="profileView"></param>
        internal static void SetProfileViewId(Autodesk.Civil.DatabaseServices.ProfileView profileView)
        {
            // Null views and ids that don't exist in the database are ignored.
            if (profileView != null && profileView.Id.Exist())
            {
                // The quiescent-state handler is attached only when the set is empty, that is for
                // the first view queued. Later views join the same pending set without attaching
                // it again.
                if(_modifiedProfileViews.Count == 0)
                {
                    DocumentManager.Editor.EnteringQuiescentState += Editor_EnteringQuiescentState;
                }

                // Each view id appears in the set once, however often it is reported.
                if (!_modifiedProfileViews.Contains(profileView.Id))
                {
                    _modifiedProfileViews.Add(profileView.Id);
                }
            }
        }

        /// <summary>
        /// Opens the alignment in its own nested transaction and collects the cross-sections found
        /// among all of its profiles.
        /// </summary>
        public static List<CrossSection> GetCrossSectionsFromMetadata(AcDb.ObjectId alignmentId)
        {
            var result = new List<CrossSection>();

            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                Autodesk.Civil.DatabaseServices.Alignment alignment = transaction.GetObject(alignmentId, AcDb.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Alignment;
                

                result = ProfileManager.GetCrossSectionsFromMetadata(alignment.GetProfileIds(), transaction);                
            }

            return result;                
        }


        /// <summary>
        /// Each profile is tried as a top profile. Profiles that don't yield a pair return null and
        /// are dropped, so each pair is listed once, under its top profile.
        /// </summary>
        public static List<CrossSection> GetCrossSectionsFromMetadata(AcDb.ObjectIdCollection profileIds, AcadTransaction transaction)
        {
            var result = new List<CrossSection>();

            foreach (AcDb.ObjectId profileId in profileIds)
            {
                CrossSection crossSection = GetCrossSectionFromMetadata(profileIds, profileId, transaction);
                if (crossSection != null) result.Add(crossSection);
            }

            return result;
        }

        /// <summary>
        /// A profile forms a cross-section only when its base-id xrecord points to a profile in the
        /// same collection. For example, top A recording base B counts only if B is among
        /// profileIds.
        /// </summary>
        public static CrossSection GetCrossSectionFromMetadata(AcDb.ObjectIdCollection profileIds, AcDb.ObjectId profileId, AcadTransaction transaction)
        {
            CrossSection result = null;

            var topProfile = transaction.GetObject(profileId, AcDb.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Profile;
            var baseProfileId = topProfile.GetXRecordAsObjectId(PROFILE_BASE_ID_XREF, transaction);
            if (baseProfileId != AcDb.ObjectId.Null && profileIds.Contains(baseProfileId))
            {
                // The stratum-name xrecord, written from the section's ShapeStyle by
                // AddProfilesMetadata, becomes the new section's shape style.
                string shapeStyle = topProfile.GetXRecordAsText(PROFILE_STRATUM_NAME_XREF, transaction);
                result = new CrossSection(profileId, baseProfileId, shapeStyle);
            }

            return result;
        }

        /// <summary>
        /// Writes the pairing that GetCrossSectionFromMetadata reads back. The top profile gets the
        /// base's id, the base gets the top's id so each side can find the other, and the top also
        /// gets the stratum name. Both profiles are opened for write in one nested transaction.
        /// </summary>
        private static void AddProfilesMetadata(List<CrossSection> sections)
        {
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                foreach (CrossSection section in sections)
                {
                    Autodesk.Civil.DatabaseServices.Profile topProfile = transaction.GetObject(section.TopProfile, AcDb.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Profile;
                    Autodesk.Civil.DatabaseServices.Profile baseProfile = transaction.GetObject(section.BaseProfile, AcDb.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Profile;
                    var topProfileIdata = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(topProfile.Id));
                    var baseProfileIdata = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(baseProfile.Id));
                    // The base id goes on the top profile and the top id on the base profile;
                    // swapping them would break the lookup in GetCrossSectionFromMetadata.
                    ExtensionDictionaryManager.AddXRecord(PROFILE_BASE_ID_XREF, topProfile, baseProfileIdata, transaction);
                    ExtensionDictionaryManager.AddXRecord(PROFILE_TOP_ID_XREF, baseProfile, topProfileIdata, transaction);

                    var stratumName = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateTextXValue(section.ShapeStyle));
                    ExtensionDictionaryManager.AddXRecord(PROFILE_STRATUM_NAME_XREF, topProfile, stratumName, transaction);
                }
            }
        }


        /// <summary>
        /// Builds an alignment from the polyline with no site (site id Null), on the current layer,
        /// using the document's first alignment style and first alignment label set style. Returns
        /// ObjectId.Null when an AutoCAD exception is raised; other exception types propagate to
        /// the caller.
        /// </summary>
        public static AcDb.ObjectId CreateAlignment(AcDb.ObjectId polylineId, string alignmentName, bool eraseExistingEntity)
        {
            AcDb.ObjectId alignmentId = AcDb.ObjectId.Null;
            var workingDatabase = AcDb.HostApplicationServices.WorkingDatabase;
            AcDb.ObjectId layerId = workingDatabase.Clayer;
            // EraseExistingEntities decides whether the source polyline is erased once the
            // alignment exists.
            Autodesk.Civil.DatabaseServices.PolylineOptions options = new Autodesk.Civil.DatabaseServices.PolylineOptions
            {
                EraseExistingEntities = eraseExistingEntity,
                PlineId = polylineId
            };

            var alignmentStyle = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Styles.AlignmentStyles.FirstOrDefault();
            var alignmentLabelSetStyle = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Styles.LabelSetStyles.AlignmentLabelSetStyles.FirstOrDefault();

            try
            {
                alignmentId = Autodesk.Civil.DatabaseServices.Alignment.Create(Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument, options, alignmentName,
                                                                         AcDb.ObjectId.Null,
                                                                         layerId,
                                                                         alignmentStyle,
                                                                         alignmentLabelSetStyle);
            }
            catch (AcRx.Exception e)
            {
                Log.Error("[Alignment] Could not create an alignment. Error: ", e);
            }

            return alignmentId;
        }

        /// <summary>
        /// Set all profiles in the descendant to false
        /// </summary>
        /// <param name="profileViewId"></param>
        public static void HideAllProfiles(AcDb.ObjectId profileViewId)
        {
            // The view is opened for write because the Draw flags of its overrides are changed.
            // Overrides whose id doesn't open as a Profile are left as they are.
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                Autodesk.Civil.DatabaseServices.ProfileView view = transaction.GetObject(profileViewId, AcDb.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.ProfileView;
                foreach (Autodesk.Civil.DatabaseServices.ProfileOverride profileOverride in view.GraphOverrides)
                {
                    if (transaction.GetObject(profileOverride.ProfileId, AcDb.OpenMode.ForRead) is Autodesk.Civil.DatabaseServices.Profile profile)
                    {
                        profileOverride.Draw = false;
                    }
                }
            }
        }

        /// <summary>
        /// Set all profiles in the descident to false excepting those in the exclude enumerable. 
        /// </summary>
        /// <param name="profileViewId"></param>
        /// <param name="exclude"></param>
        public static void HideProfiles(AcDb.ObjectId profileViewId, HashSet<AcDb.ObjectId> exclude)
        {
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                Autodesk.Civil.DatabaseServices.ProfileView view = transaction.GetObject(profileViewId, AcDb.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.ProfileView;
                foreach (Autodesk.Civil.DatabaseServices.ProfileOverride profileOverride in view.GraphOverrides)
                {
                    // The exclude set is checked first, so excluded ids are never opened. exclude
                    // must not be null.
                    if (!exclude.Contains(profileOverride.ProfileId) && transaction.GetObject(profileOverride.ProfileId, AcDb.OpenMode.ForRead) is Autodesk.Civil.DatabaseServices.Profile profile)
                    {
                        profileOverride.Draw = false;
                    }
                }
            }
        }

        /// <summary>
        /// Return  a list of the strata profiles that are visible in the profile wrapper document.
        /// </summary>
        /// <returns></returns>
        public static List<AeccDb.Profile> GetVisibleProfiles(List<AeccDb.Profile> profiles, Autodesk.Civil.DatabaseServices.ProfileView profileView)
        {
            List<AeccDb.Profile> visibleProfiles = new List<AeccDb.Profile>();
            // Where is deferred, so the drawn overrides are enumerated again for every profile,
            // and cost grows as profiles times overrides. The input order of profiles is kept.
            var collection = profileView.GraphOverrides.Where(x => x.Draw);
            // The result holds the passed-in profiles whose override is drawn.
            foreach (var profile in profiles)
            {
                if (collection.Any(x => x.ProfileId == profile.Id))
                {
                    visibleProfiles.Add(profile);
                }
            }

            return visibleProfiles;
        }

        /// <summary>
        /// Returns a list of all the profiles on the profile view that are visible (based on their graph overrides)
        /// </summary>
        /// <returns></returns>
        public static List<AcDb.ObjectId> GetAllVisibleProfiles(AeccDb.ProfileView profileView)
        {
            List<AcDb.ObjectId> visibleProfiles = new List<AcDb.ObjectId>();
            var collection = profileView.GraphOverrides.Where(x => x.Draw);
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                foreach (var profileOverride in collection)
                {
                    // Null, invalid, erased and effectively erased ids, such as ones whose owner
                    // was erased, are skipped, so GetObject is only asked for live objects.
                    if (profileOverride != null && profileOverride.ProfileId != AcDb.ObjectId.Null && profileOverride.ProfileId.IsValid && !profileOverride.ProfileId.IsErased && !profileOverride.ProfileId.IsEffectivelyErased)
                    {
                        // Only ids that open as a Profile are returned, as ids rather than opened
                        // objects.
                        Autodesk.Civil.DatabaseServices.Profile profile = transaction.GetObject(profileOverride.ProfileId, AcDb.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Profile;
                        if (profile != null)
                        {
                            visibleProfiles.Add(profileOverride.ProfileId);
                        }
                    }
                }
            }

            return visibleProfiles;
        }

        /// <summary>
        /// Refreshes the Profiles for the selected profile view wrappers.
        /// </summary>
        public static void RefreshProfiles(IEnumerable<AcDb.ObjectId> profileViewIds, AcadTransaction transaction)
        {
            // Each view is opened for read in the caller's transaction and refreshed through the
            // private overload.
            foreach (var profileViewId in profileViewIds)
            {
                Autodesk.Civil.DatabaseServices.ProfileView profileView = transaction.GetObject(profileViewId, AcDb.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileView;
                RefreshProfiles(profileView, transaction);
            }
        }

        public static void SetNewProfileViewStripsPointGroup(List<AcDb.ObjectId> profileViewIds)
        {
            string either_PointNumberRange_Or_PointGroupName = null;
            var pointGroupId = AcDb.ObjectId.Null;
            // All views share one transaction committed at the end. An exception before Commit
            // leaves none of them changed, since disposing an uncommitted transaction aborts it.
            using (var transaction = AcDb.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foreach (var profileViewId in profileViewIds)
                {
                    AeccDb.ProfileView profileView = transaction.GetObject(profileViewId, AcDb.OpenMode.ForRead) as AeccDb.ProfileView;
                    SetNewProfileViewPointGroup(out either_PointNumberRange_Or_PointGroupName, out pointGroupId, transaction, profileView);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Refresh the Visible Profiles for the given Profile View.
        /// </summary>
        private static List<AeccDb.Profile> RefreshProfiles(AeccDb.ProfileView profileView, AcadTransaction transaction)
        {
            List<AeccDb.Profile> visibleProfiles = new List<AeccDb.Profile>();
            // Only drawn overrides are considered, and each profile is opened for write because
            // its update mode may change.
            foreach (var profileOverride in profileView.GraphOverrides.Where(x => x.Draw))
            {
                AeccDb.Profile profile = transaction.GetObject(profileOverride.ProfileId, AcDb.OpenMode.ForWrite) as AeccDb.Profile;
                if (profile != null && profile.UpdateMode == AeccDb.ProfileUpdateType.Dynamic)
                {
                    // A dynamic profile is switched to static and straight back to dynamic, which
                    // is how this refresh is triggered. Static profiles are left alone.
                    profile.UpdateMode = AeccDb.ProfileUpdateType.Static;
                    profile.UpdateMode = AeccDb.ProfileUpdateType.Dynamic;
                }
            }

            return visibleProfiles;
        }

        /// <summary>
        /// Returns a list of profile view ids that exist in the working database for the given alignment ids 
        /// </summary>
        /// <param name="alignmentIds"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static List<AcDb.ObjectId> GetProfileViews(IEnumerable<AcDb.ObjectId> alignmentIds, AcadTransaction transaction)
        {
            List<AcDb.ObjectId> result = new List<AcDb.ObjectId>();

            foreach (var alignmentId in alignmentIds)
            {
                // Ids are appended in alignment order. Each id must open as an Alignment in the
                // caller's transaction.
                AeccDb.Alignment alignment = transaction.GetObject(alignmentId, AcDb.OpenMode.ForRead) as AeccDb.Alignment;
                result.AddRange(alignment.GetProfileViewIds().ToList());
            }

            return result;
        }

        /// <summary>
        /// Replaces all profiles in the alignment provided in the ProfileViewOptions with strata and surface profiles, creates new profile views if required.
        /// </summary>
        public static void CreateProfiles(ref ProfileViewOptions options)
        {
            var alignmentId = options.Alignment.Id;
            //// Return profiles by crossection
            List<CrossSection> crossSections = new List<CrossSection>();
            List<StratumProfile> stratumProfiles = new List<StratumProfile>();
            List<SurfaceProfile> surfaceProfiles = new List<SurfaceProfile>();
            List<CrossSection> invertedStrataToCreateCrossSectionsMetadata = new List<CrossSection>();
            //// Get Defaults for new profiles
            StrataProfilesCreationOptions strataProfilesCreationOptions = null;
            // Defaults are read in a short nested transaction and then shared by every profile
            // created below.
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                strataProfilesCreationOptions = GetStrataProfilesCreationOptions(alignmentId, transaction);
            }

            //// Select surface profiles if any was selected
            GeotechnicalProfiles newGeotechnicalProfiles = new GeotechnicalProfiles();
            // Nothing is created unless surfaces were checked. The options still receive a fresh
            // GeotechnicalProfiles and an empty cross-section list.
            if (options.CheckedGeotechnicalSurfaces.HasValue)
            {
                //// Create New Ground Surface Profile

                var surface = options.CheckedGeotechnicalSurfaces.GroundSurface;
                if (surface != null)
                {
                    // A separate options object built from the defaults carries the ground style.
                    // strataProfilesCreationOptions keeps its own StyleId for the strata and
                    // surfaces below.
                    StrataProfilesCreationOptions surfaceProfileCreationOptions = new StrataProfilesCreationOptions(strataProfilesCreationOptions);
                    // A default id means no ground surface profile style was found, so the style
                    // taken from the defaults stays.
                    AcDb.ObjectId styleId = GetGroundSurfaceProfileStyle();
                    if (styleId != default(AcDb.ObjectId))
                    {
                        surfaceProfileCreationOptions.StyleId = styleId;
                    }
                    newGeotechnicalProfiles.GroundSurface = CreateSurfaceProfile(surfaceProfileCreationOptions, surface);
                }

                //// Geotechnical Geology
                foreach (var item in options.CheckedGeotechnicalSurfaces.Geologies)
                {
                    // CreateStratumProfiles appends to all three lists through ref. Only the third
                    // list, the inverted strata, gets cross-section metadata written below.
                    CreateStratumProfiles(item, strataProfilesCreationOptions, ref crossSections, ref stratumProfiles, ref invertedStrataToCreateCrossSectionsMetadata);
                }

                //// Geotechnical Surfaces
                foreach (var selectedSurface in options.CheckedGeotechnicalSurfaces.Surfaces)
                {
                    //// Create New Surface Profile
                    SurfaceProfile surfaceProfile = CreateSurfaceProfile(strataProfilesCreationOptions, selectedSurface);
                    surfaceProfiles.Add(surfaceProfile);
                }
            }

            //// A profile is created from the GroundSurface already
            if (stratumProfiles.Count > 0)
            {
                // Lists are assigned only when non-empty, so otherwise GeotechnicalProfiles keeps
                // what its constructor set.
                newGeotechnicalProfiles.StrataProfiles = stratumProfiles;
            }

            if (surfaceProfiles.Count > 0)
            {
                newGeotechnicalProfiles.SurfaceProfiles = surfaceProfiles;
            }

            // Metadata is written after every profile has been created, since it records the ids
            // of both the top and base profiles.
            AddProfilesMetadata(invertedStrataToCreateCrossSectionsMetadata);

            // Because options is passed by ref, these results reach the caller whether
            // ProfileViewOptions is a class or a struct.
            options.NewProfiles = newGeotechnicalProfiles;
            options.CrossSections = crossSections;
        }


    }
}
