/*
 * Reads and writes the metadata that marks a Civil 3D profile view as one this manager handles;
 * the metadata sits in extension dictionary Xrecords on the view, on its linked point group and on
 * COGO points. GetExistingProfileViewOptions collects the view's stored settings, band set, lock
 * state, editable version and strip options into a ProfileViewOptions for editing.
 * ProjectProfileStripLabels makes sure the view has a linked point group, clears the old strip
 * labels, creates one COGO point per strip header with a resolved label style and layer, and
 * records the projected objects and strata on each point. GroupStrip then puts each point and its
 * related objects in an anonymous AutoCAD group. RemoveProfileStripsForAllProfileViews clears
 * strips from every live view of an alignment, and the name helpers build the name sets used to
 * give profiles unique counter-suffixed names.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Classification;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Model;
using Autodesk.Civil.ApplicationServices;
using Group = Autodesk.AutoCAD.DatabaseServices.Group;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Autodesk.AutoCAD.Runtime;
using Cydaria.HoleBASESI_CAD.Resources;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    public static partial class ProfileManager
    {
        #region extenadbility components to DIA
        /// <summary>
        /// Reads in two separate transactions. The nested AcadTransaction reads the view's own
        /// properties and Xrecords, and a plain transaction on the working database then reads the
        /// strip options. The profile view id must refer to a ProfileView, since the cast result is
        /// dereferenced straight away.
        /// </summary>
        public static ProfileViewOptions GetExistingProfileViewOptions(ObjectId profileViewId)
        {
            //Get the metadata for this profile view
            ProfileViewOptions profileViewOptions = new ProfileViewOptions();
            // Marks the returned options as describing a view that already exists; every value
            // below is read from that view.
            profileViewOptions.Modifying = true;

            StripsOptions stripsOptions = null;
            //NOTE: This transaction is a NestedAcadTransaction because this method may be called from the Profile View Wizard (which uses a nested one)
            // and we want to keep the style options up to date with anything the user has done in the Profile View Wizard.
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                double? editableVersion = null;
                ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                profileViewOptions.ProfileViewName = profileView.Name;
                profileViewOptions.ProfileViewStyle = new ObjectIdToName(profileView.StyleId, profileView.StyleName);
                // Only the band set id is stored in the Xrecord, so the current selection starts
                // equal to the previous one and has an empty name.
                ObjectId previousBandSet = GetProfileViewBandSet(profileView, transaction);
                profileViewOptions.PreviousProfileViewBandSet = previousBandSet;
                profileViewOptions.ProfileViewBandSet = new ObjectIdToName(previousBandSet, string.Empty);
                profileViewOptions.Alignment = new ObjectIdToName(profileView.AlignmentId, profileView.AlignmentName);
                profileViewOptions.HasLockedStrips = StripLockManager.HasLockedStrips(profileViewId);

                // The out value is set whether or not the view is editable, so Version holds
                // whatever version number is stored, or null when none is.
                profileViewOptions.IsEditable = IsHBSIProfileViewEditable(profileView, transaction, out editableVersion);
                profileViewOptions.Version = editableVersion;
                profileViewOptions.IsHBSIProfileView = IsHBSIProfileView(profileView, transaction);
                // The profiles the view already shows, which an update keeps, replaces or removes.
                profileViewOptions.PreviousProfiles = GetExistingProfileSet(profileView, transaction);
            }

            using (Transaction transaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                // Returns null for views without the marker flag, so StripsOptions is left null
                // for such views.
                stripsOptions = GetStripsOptionsFromExtensionDictionary(transaction.GetObject( profileViewId, OpenMode.ForRead) as ProfileView, transaction);
                transaction.Commit();
            }
            profileViewOptions.StripsOptions = stripsOptions;
            //Return the Profile View Id WITHOUT the StripId in it
            profileViewOptions.ProfileViewId = profileViewId;
            // ProfileViewId is set from the parameter after both transactions have closed.
            return profileViewOptions;
        }
        /// <summary>
        /// Builds strip options only for a view whose marker Xrecord holds true; for any other view
        /// it returns null. The locations, buffer and style are taken as the Xrecord getters return
        /// them, so a missing record gives whatever the getter yields for absent data.
        /// </summary>
        public static StripsOptions GetStripsOptionsFromExtensionDictionary(ProfileView profileView, Transaction transaction)
        {
            StripsOptions stripsOptions = null;
            if (IsHBSIProfileView(profileView, transaction))
            {
                stripsOptions = new StripsOptions();
                // Can be null when the view has no linked point group or the id does not open as a
                // PointGroup.
                stripsOptions.OriginalLocations = GetLocationsFromExtensionDictionary(profileView, transaction);
                var dynamic = ExtensionDictionaryManager.GetXRecordAsBool(profileView, HBSI_STRIPS_DYNAMIC_XREF, transaction);
                // A missing dynamic record leaves Dynamic at the StripsOptions default instead of
                // forcing false.
                if (dynamic.HasValue)
                {
                    stripsOptions.Dynamic = dynamic.Value;
                }
                stripsOptions.Buffer = ExtensionDictionaryManager.GetXRecordAsDouble(profileView, HBSI_STRIPS_BUFFER_XREF, transaction);
                stripsOptions.StripsStyle = ExtensionDictionaryManager.GetXRecordAsGuid(profileView, HBSI_STRIPS_STYLE_XREF, transaction);
                string profileViewSearchDefinitionString = ExtensionDictionaryManager.GetXRecordAsText(profileView, HBSI_LOCATIONS_SEARCH_DEFINITION_XREF, transaction);
                // The serialised search definition is applied only when it is non-blank text, so
                // an empty or whitespace record leaves the options' own default search definition
                // in place.
                if (!string.IsNullOrWhiteSpace(profileViewSearchDefinitionString))
                {
                    stripsOptions.SetSerialisedSearchDefinition(profileViewSearchDefinitionString);
                }
            }
            return stripsOptions;
        }
        /// <summary>
        /// Overload that opens the view ForRead inside the caller's transaction and delegates to
        /// the ProfileView version.
        /// </summary>
        private static StripsOptions GetStripsOptionsFromExtensionDictionary(ObjectId profileViewId, Transaction transaction)
        {
            return GetStripsOptionsFromExtensionDictionary(transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView, transaction);
        }
        /// <summary>
        /// Follows two Xrecords. The view stores the id of its linked point group, and that group
        /// stores the list of master COGO point ids. The method returns null if either link is
        /// missing.
        /// </summary>
        private static List<ObjectId> GetLocationsFromExtensionDictionary(ProfileView profileView, Transaction transaction)
        {
            List<ObjectId> locationIds = null;
            ObjectId groupId = ExtensionDictionaryManager.GetXRecordAsObjectId(profileView, HBSI_STRIP_LABELS_GROUP_ID_XREF, transaction);
            if (groupId != ObjectId.Null)
            {
                PointGroup pointGroup = transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup;
                // The cast guards against an id that opens as something other than a PointGroup.
                if (pointGroup != null)
                {
                    locationIds = ExtensionDictionaryManager.GetXRecordAsObjectIds(pointGroup, HBSI_MASTER_COGO_POINTS_XREF, transaction);
                }
            }
            return locationIds;
        }

        /// <summary>
        /// Returns the band set id stored on the view as the Xrecord getter reads it; no band set
        /// object is opened.
        /// </summary>
        public static ObjectId GetProfileViewBandSet(ProfileView profileView, AcadTransaction transaction)
        {
            return ExtensionDictionaryManager.GetXRecordAsObjectId(profileView, HBSI_BAND_SET_XREF, transaction);
        }
        private static bool IsHBSIProfileView(ObjectId profileViewId, Transaction transaction)
        {
            return IsHBSIProfileView(transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView, transaction);
        }
        /// <summary>
        /// A missing or false flag both count as not managed; only a stored true marks the view.
        /// </summary>
        private static bool IsHBSIProfileView(ProfileView profileView, Transaction transaction)
        {
            var isHBSIProfileView = ExtensionDictionaryManager.GetXRecordAsBool(profileView, HBSI_PROFILE_VIEW_XREF, transaction);
            return isHBSIProfileView.HasValue && isHBSIProfileView.Value;
        }

        /// <summary>
        /// Editable only when the stored version equals EDITABLE_VERSION exactly. A view with any
        /// other stored version returns false but still reports that version through the out value,
        /// and a view with no record reports null.
        /// </summary>
        private static bool IsHBSIProfileViewEditable(ProfileView profileView, AcadTransaction transaction, out double? editableVersion)
        {
            editableVersion = ExtensionDictionaryManager.GetXRecordAsDouble(profileView, HBSI_PROFILE_VIEW_EDITABLE_VERSION_XREF, transaction);
            return editableVersion.HasValue && editableVersion.Value == EDITABLE_VERSION;
        }
        /// <summary>
        /// Clears the four strip option records only. The point group id Xrecord and the view's
        /// other Xrecords stay, so the view keeps its link to its point group.
        /// </summary>
        private static void RemoveStripsOptionsFromExtensionDictionary(ObjectId profileViewId, Transaction transaction)
        {
            ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
            ExtensionDictionaryManager.RemoveXRecord(HBSI_LOCATIONS_SEARCH_DEFINITION_XREF, profileView, transaction);
            ExtensionDictionaryManager.RemoveXRecord(HBSI_STRIPS_BUFFER_XREF, profileView, transaction);
            ExtensionDictionaryManager.RemoveXRecord(HBSI_STRIPS_DYNAMIC_XREF, profileView, transaction);
            ExtensionDictionaryManager.RemoveXRecord(HBSI_STRIPS_STYLE_XREF, profileView, transaction);
        }
        /// <summary>
        /// Walks every alignment of the active Civil document and every profile view under it.
        /// Because the result is a HashSet, two views with the same name give a single entry.
        /// </summary>
        public static HashSet<string> GetAllProfileViewNames()
        {
            HashSet<string> existingProfileNames = new HashSet<string>();
            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId alignmentId in CivilApplication.ActiveDocument.GetAlignmentIds())
                {
                    Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                    foreach (ObjectId pvId in alignment.GetProfileViewIds())
                    {
                        // Invalid or erased ids from GetProfileViewIds are skipped so only live
                        // views contribute names.
                        if (pvId.IsValid && !pvId.IsErased)
                        {
                            ProfileView pv = transaction.GetObject(pvId, OpenMode.ForRead) as ProfileView;
                            existingProfileNames.Add(pv.Name);
                        }
                    }
                }
                // The transaction only reads objects; it is committed before the set is returned.
                transaction.Commit();
            }
            return existingProfileNames;
        }
        /// <summary>
        /// Same walk as GetAllProfileViewNames, but it stops at the alignments and collects their
        /// names.
        /// </summary>
        public static HashSet<string> GetAllAlignmentNames()
        {
            HashSet<string> existingAlignmentNames = new HashSet<string>();
            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId alignmentId in CivilApplication.ActiveDocument.GetAlignmentIds())
                {
                    Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                    existingAlignmentNames.Add(alignment.Name);
                }
                transaction.Commit();
            }
            return existingAlignmentNames;
        }
        /// <summary>
        /// Uses the caller's transaction; every id in the collection must open as a Profile, since
        /// the cast result is dereferenced.
        /// </summary>
        private static HashSet<string> GetProfileNames(ObjectIdCollection profileIds, AcadTransaction transaction)
        {
            HashSet<string> existingProfileNames = new HashSet<string>();
            for (int i = 0; i < profileIds.Count; i++)
            {
                Profile profile = transaction.GetObject(profileIds[i], OpenMode.ForRead) as Profile;
                existingProfileNames.Add(profile.Name);
            }
            return existingProfileNames;
        }
        /// <summary>
        /// For example, name "Clay" and counter "3" give "Clay (3)".
        /// </summary>
        private static string BuildProfileNameWithCounter(string name, string counter)
        {
            return string.Format("{0} ({1})", name, counter);
        }

        /// <summary>
        /// Always adds a counter, even for a name not yet taken: the first try is "(1)", then
        /// counting goes upward. The chosen name is added to the shared ExistingProfileNames set,
        /// so later calls with the same options cannot hand it out again.
        /// </summary>
        private static string GetProfileName(StrataProfilesCreationOptions profileCreationOptions, string potentialName)
        {
            HashSet<string> existingProfileNames = profileCreationOptions.ExistingProfileNames;
            int count = 1;
            string tmpName = BuildProfileNameWithCounter(potentialName, count.ToString());
            // Trace: with "Clay (1)" and "Clay (2)" already taken, count goes to 2, the loop finds
            // "Clay (2)" taken, moves to 3, and "Clay (3)" is free, so it is returned.
            if (existingProfileNames.Contains(tmpName))
            {
                count++;
                tmpName = BuildProfileNameWithCounter(potentialName, count.ToString());
                bool foundUniqueName = false;
                for (int i = 0; i < 100; i++) // A limit to avoid running forever
                {
                    if (existingProfileNames.Contains(tmpName))
                    {
                        count++;
                        tmpName = BuildProfileNameWithCounter(potentialName, count.ToString());
                    }
                    else
                    {
                        foundUniqueName = true;
                        break;
                    }
                }

                // The loop checks counters 2 through 101. If all of them are taken, a new Guid
                // replaces the counter, which gives a unique name without further checks.
                if (!foundUniqueName)
                {
                    tmpName = BuildProfileNameWithCounter(potentialName, Guid.NewGuid().ToString());
                }
            }

            // Records the name so the same options object never produces it twice.
            existingProfileNames.Add(tmpName);
            return tmpName;
        }



        /// <summary>
        /// For each entry in the projected map, creates one anonymous group, adds the entry's
        /// related objects and then its COGO point, and stores the new group id on the entry. The
        /// group dictionary is opened ForWrite once for the whole loop, and the caller's
        /// transaction commits every group.
        /// </summary>
        private static void GroupStrip(ref ProjectedStripIds projectedObjectsMap, Transaction transaction)
        {
            DBDictionary groupDictionary = transaction.GetObject(DocumentManager.Database.GroupDictionaryId, OpenMode.ForWrite) as DBDictionary;
            foreach (var projectedObjects in projectedObjectsMap.ProjectedObjects)
            {
                Group newGroup = new Group();
                // Passing "*" as the key makes AutoCAD create an anonymous group with a generated
                // name, so many groups can be added without name clashes.
                var groupId = groupDictionary.SetAt("*", newGroup);
                // The group must be added to the transaction after SetAt so it becomes
                // database-resident and is committed with the rest.
                transaction.AddNewlyCreatedDBObject(newGroup, true);
                // A failed Append is logged and swallowed. The group still exists and may hold
                // only part of the objects, and the loop goes on with the next entry.
                try
                {
                    if (projectedObjects.Value.GroupedObjects != null && projectedObjects.Value.GroupedObjects.Count > 0)
                    {
                        newGroup.Append(new ObjectIdCollection(projectedObjects.Value.GroupedObjects.ToArray()));
                    }

                    newGroup.Append(projectedObjects.Value.CogoPointId);
                }
                catch
                {
                    // 2019.2 point display is asynch to Core, contructions are being generated as we group the profiles 
                    // missing dispaly error throws when generating HBSI_STRIP on 2019.1.2. The display is generated with incostiency with what HBSI thinks it should have
                    Log.Error("Boreholes could not be group. Issue start occurring for 2019.2 witch AutoCAD core update 2019.1.2");
                }

                // The group id is recorded on the entry even when appending failed.
                projectedObjects.Value.GroupId = groupId;

                // Only points that have related objects get an Xrecord linking them to their
                // group; a point on its own is grouped but not linked.
                if (projectedObjects.Value.GroupedObjects.Count > 0)
                {
                    var cogoPoint = transaction.GetObject(projectedObjects.Value.CogoPointId, OpenMode.ForRead) as CogoPoint;
                    // Any earlier group link is removed first, so the point ends up holding only
                    // the id of the group just created.
                    ExtensionDictionaryManager.RemoveXRecord(HBSI_PROJECTED_GROUPS_XREF, cogoPoint, transaction);
                    ExtensionDictionaryManager.AddXRecord(HBSI_PROJECTED_GROUPS_XREF, cogoPoint, ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(projectedObjects.Value.GroupId)), transaction);
                }
            }
        }
        /// <summary>
        /// Returns the point group linked to the view, creating and linking one if needed; on any
        /// failure the transaction aborts and the null id is returned.
        /// </summary>
        private static ObjectId EnsureProfileViewPointGroup(ObjectId profileViewId, out string description)
        {
            ObjectId groupId = ObjectId.Null;
            description = null;
            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                    //Check if we get a point group
                    groupId = ExtensionDictionaryManager.GetXRecordAsObjectId(profileView, HBSI_STRIP_LABELS_GROUP_ID_XREF, transaction);
                    // An existing group is reused only when its id is live and it yields a
                    // non-blank description.
                    if (groupId.IsValid && !groupId.IsErased)
                    {
                        PointGroup existingGroup = transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup;
                        description = COGOPointsManager.GetProfileViewGroupDescription(existingGroup, transaction);
                    }

                    //If not create a Point group with a random guid
                    if (groupId == ObjectId.Null || string.IsNullOrWhiteSpace(description))
                    {
                        // Also reached when a stored id is erased, because description then stays
                        // null; the view is relinked to a newly created group.
                        SetNewProfileViewPointGroup(out description, out groupId, transaction, profileView);
                    }

                    transaction.Commit();
                }
                catch (System.Exception e)
                {
                    Log.Error("Failed get ProfileView point group: ", e);
                    transaction.Abort();
                    // SetNewProfileViewPointGroup may have assigned an id before the failure; that
                    // group was rolled back by the abort, so it must not be returned.
                    groupId = ObjectId.Null;
                }
            }
            return groupId;
        }

        /// <summary>
        /// Creates the group inside the caller's transaction, which must be committed for the group
        /// and the view's new link to persist. The description is a fixed prefix plus a fresh Guid,
        /// so each new group gets its own description.
        /// </summary>
        private static void SetNewProfileViewPointGroup(out string description, out ObjectId groupId, Transaction transaction, ProfileView profileView)
        {
            description = string.Format("CYTEZA_{0}", Guid.NewGuid().ToString());
            // Called only for its effect; the returned classification is not used here.
            ClassificationManager.CreateProfileStripClassification();
            //Create a name for the PointGroup using the Name of the ProfileView
            string pointGroupName = Settings.Settings.GetNameWithPrefix(profileView.Name);
            // The group name is the profile view's name with the configured settings prefix
            // applied.
            groupId = COGOPointsManager.CreateProfileViewPointGroup(pointGroupName, description, transaction);
            // Removes the old link before adding the new one, so the view points only at this
            // group.
            ExtensionDictionaryManager.RemoveXRecord(HBSI_STRIP_LABELS_GROUP_ID_XREF, profileView, transaction);
            Xrecord groupIdXrecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(groupId));
            ExtensionDictionaryManager.AddXRecord(HBSI_STRIP_LABELS_GROUP_ID_XREF, profileView, groupIdXrecord, transaction);
        }
        /// <summary>
        /// Runs in three stages. The point group is ensured in its own committed transaction. Then,
        /// in one open-close transaction, old strips and labels are removed, one COGO point is
        /// created per strip header, and each is recorded in projectedObjectsMap. Finally the
        /// collected erased objects are reclaimed. If no group can be ensured, nothing is projected
        /// and the map is left unchanged.
        /// </summary>
        private static void ProjectProfileStripLabels(ObjectId profileViewId, StripHeaderStyleMetadata stripsMetadata, ref ProjectedStripIds projectedObjectsMap)
        {
            string description;
            //Get/create the label style to use
            ProfileStripClassificationProperties classification = ClassificationManager.CreateProfileStripClassification();
            ObjectId groupId = EnsureProfileViewPointGroup(profileViewId, out description);
            if (groupId != ObjectId.Null)
            {
                //The default label style to use if all else fails
                Strip2dComponent dataComponent = stripsMetadata.StyleComponent;
                // Label style fallback chain: start with the general strip header style and
                // replace it with the component's default header style only when that name
                // resolves to a non-null id.
                ObjectId pointLabelStyleId = StyleManager.GetStripHeaderPointLabelStyle();
                if (dataComponent != null && dataComponent.DefaultStripStyle != null && !string.IsNullOrWhiteSpace(dataComponent.DefaultStripStyle.HeaderStyleName))
                {
                    ObjectId definedStripHeaderStyle = StyleManager.GetStripHeaderPointLabelStyle(dataComponent.DefaultStripStyle.HeaderStyleName);
                    if (definedStripHeaderStyle != ObjectId.Null)
                    {
                        pointLabelStyleId = definedStripHeaderStyle;
                    }
                }
                //The proxy style for all other strip styles that may be used
                Dictionary<string, ObjectId> pointLabelStyleIdByLocationType = new Dictionary<string, ObjectId>();
                //Set the header label layer to use.
                string layerName = DocumentManager.GetLayerNamingSettings().GetStripLayerNames(CivilObject.ProfileStrips)?.HeaderLabelLayer;
                // IsNullOrEmpty also covers the null produced by the ?. chain when no strip layer
                // names are configured.
                if (string.IsNullOrEmpty(layerName))
                {
                    layerName = PROFILE_STRIPS_LAYER_NAME;
                }
                List<ObjectId> objectsToErase = null;
                // An open-close transaction is used for the whole projection.
                using (Transaction transaction = DocumentManager.Database.TransactionManager.StartOpenCloseTransaction())
                {
                    try
                    {
                        PointGroup pointGroup = transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup;
                        //Make sure the group has exactly the same points as the database storage
                        pointGroup.Update();
                        // Collects the ids of old strips and labels for the group's point numbers
                        // after the first Update; they are reclaimed only after this transaction
                        // closes.
                        objectsToErase = RemoveExistingProfileStripsAndLabels(pointGroup.GetPointNumbers(), transaction, profileViewId);
                        if (stripsMetadata.StripHeaders != null && stripsMetadata.StripHeaders.Count > 0)
                        {
                            foreach (ProfileStripHeader stripHeader in stripsMetadata.StripHeaders)
                            {
                                // Each location type's label style is resolved once and cached. A
                                // type whose named header style is missing falls back to the
                                // default found above. For example, two headers of the same type
                                // do only one lookup.
                                if (!pointLabelStyleIdByLocationType.ContainsKey(stripHeader.LocationType))
                                {
                                    // dataComponent may be null here, in which case the default
                                    // header style is used.
                                    GeotechnicalStripStyle stickStyle = dataComponent?.GetStickStyle(stripHeader.LocationType);
                                    if (stickStyle != null && !string.IsNullOrWhiteSpace(stickStyle.HeaderStyleName))
                                    {
                                        ObjectId definedStripHeaderStyle = StyleManager.GetStripHeaderPointLabelStyle(stickStyle.HeaderStyleName);
                                        pointLabelStyleIdByLocationType.Add(stripHeader.LocationType, definedStripHeaderStyle == ObjectId.Null ? pointLabelStyleId : definedStripHeaderStyle);
                                    }
                                    else
                                    {
                                        pointLabelStyleIdByLocationType.Add(stripHeader.LocationType, pointLabelStyleId);
                                    }
                                }
                                 // Every header's DbId must be a key of OrderedStrata; a missing
                                 // key throws, and the catch below aborts the whole projection.
                                 ObjectId labelStyleId = pointLabelStyleIdByLocationType[stripHeader.LocationType];
                                // The new COGO point is created from the header's object id and
                                // then filed under the header's DbId in the projected map.
                                AddProjectedObjects(CreateProfileViewCogoPoint(stripHeader.IdPair.ObjectId, stripHeader, description, classification, labelStyleId, layerName, transaction), stripHeader.IdPair.DbId, stripsMetadata.OrderedStrata[stripHeader.IdPair.DbId], ref projectedObjectsMap, transaction);
                            }
                        }
                        // Ensure the pointGroup is up to date.
                        pointGroup = transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup;
                        // Updating again makes the group include the points just created before
                        // the commit.
                        pointGroup.Update();
                        transaction.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // AutoCAD exceptions derive from System.Exception, so this handler must
                        // come first. Either handler aborts, so no partial set of labels is kept.
                        Log.Error("Failed to Project Labels on Profile View. ACAD Exception: ", ex);
                        transaction.Abort();
                    }
                    catch (System.Exception e)
                    {
                        Log.Error("Failed to Project Labels on Profile View: ", e);
                        transaction.Abort();
                    }
                }
                if (objectsToErase != null && objectsToErase.Count > 0)
                {
                    // Reclaiming runs only after the transaction has closed.
                    DocumentManager.ReclaimMemoryFromErasedObjects(objectsToErase);
                }
            }
        }

        /// <summary>
        /// It is the responsibility of the caller to commit the transaction
        /// </summary>
        /// <param name="newCogoId"></param>
        /// <param name="dbId"></param>
        /// <param name="projectedObjectsMap"></param>
        /// <param name="transaction"></param>
        private static void AddProjectedObjects(ObjectId newCogoId, Guid dbId, List<OrderedStrata> orderedStrata, ref ProjectedStripIds projectedObjectsMap, Transaction transaction)
        {
            // The point is opened only so Xrecords can be written to it; the caller's transaction
            // must commit them.
            CogoPoint cogoPoint = transaction.GetObject(newCogoId, OpenMode.ForRead) as CogoPoint;
            // The first call for a DbId creates an empty entry. A later call for the same DbId
            // replaces its CogoPointId, so each DbId keeps one point, the most recent.
            if (!projectedObjectsMap.ProjectedObjects.ContainsKey(dbId))
            {
                projectedObjectsMap.ProjectedObjects.Add(dbId, new GroupedStrip());
            }
            GroupedStrip groupedStrip = projectedObjectsMap.ProjectedObjects[dbId];
            groupedStrip.CogoPointId = newCogoId;
            // The old projected objects record is always removed but rewritten only when related
            // objects exist, so a point with none ends up without the record.
            ExtensionDictionaryManager.RemoveXRecord(HBSI_PROJECTED_OBJECTS_XREF, cogoPoint, transaction);
            if (groupedStrip.GroupedObjects.Count > 0)
            {
                ExtensionDictionaryManager.AddRelatedObjectIdsToExtensionDictionary(cogoPoint, groupedStrip.GroupedObjects, HBSI_PROJECTED_OBJECTS_XREF, transaction);
            }

            // The ordered strata are written to the point on every call, whether or not it has
            // related objects.
            AddOrderedStrataToExtensionDictionary(cogoPoint, orderedStrata, transaction);
        }


        /// <summary>
        /// Processes all live views of the alignment in one transaction. It gathers
        /// feature-line-related group ids for the caller and the ids of removed strip objects for
        /// reclaiming. On failure the transaction aborts, but whatever group ids were gathered
        /// before the error are still returned.
        /// </summary>
        public static List<ObjectId> RemoveProfileStripsForAllProfileViews(ObjectId alignmentId)
        {
            List<ObjectId> groupIds = new List<ObjectId>();
            List<ObjectId> objectsToErase = new List<ObjectId>();
            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                try
                {
                    Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                    foreach (ObjectId pvId in alignment.GetProfileViewIds())
                    {
                        if (pvId.IsValid && !pvId.IsErased)
                        {
                            ProfileView pv = transaction.GetObject(pvId, OpenMode.ForRead) as ProfileView;
                            if (pv != null)
                            {
                                // Null or empty results are skipped by the ?. check; only
                                // non-empty lists are merged.
                                List<ObjectId> tmpGroupIds = GetFeatureLinesAssociatedWithProfiles(pv, transaction);
                                if (tmpGroupIds?.Count > 0)
                                {
                                    groupIds.AddRange(tmpGroupIds);
                                }

                                // Each view's removed objects are collected across the loop so
                                // they can all be reclaimed once the transaction has ended.
                                List<ObjectId> tmpObjectsToErase = RemoveProfileStrips(pv, transaction);
                                if (tmpObjectsToErase?.Count > 0)
                                {
                                    objectsToErase.AddRange(tmpObjectsToErase);
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    Log.Error("Failed to Delete Projected Labels on Profile View. ACAD Exception: ", ex);
                    transaction.Abort();
                }
                catch (System.Exception e)
                {
                    Log.Error("Failed to Delete Projected Labels on Profile View: ", e);
                    transaction.Abort();
                }
            }

            if (objectsToErase?.Count > 0)
            {
                // Reclaiming runs after the transaction is disposed, whether it committed or
                // aborted.
                DocumentManager.ReclaimMemoryFromErasedObjects(objectsToErase);
            }
            return groupIds;
        }
        #endregion
    }
}
