/*
 * Keeps the Civil 3D profiles drawn in a profile view in step with the strata, surfaces and ground
 * surface the user has checked, and creates or edits the view itself. CreateProfileView runs
 * CreateProfiles first, asks for an insertion point, builds the view, then hatches, marks and
 * stores metadata on it. UpdateProfileView changes style, bands and name inside one transaction
 * and calls UpdateProfiles. UpdateProfiles compares options.PreviousProfiles with the checked
 * items: it erases profiles that are no longer checked, creates profiles that are missing or
 * invalid, and turns hatching on or off. It reports back through the options object's
 * CrossSections, SelectedProfiles and NewProfiles, which the caller then hatches and writes into
 * the view's extension dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Autodesk.AutoCAD.ApplicationServices;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Autodesk.AutoCAD.Runtime;
using CivilException = Autodesk.AutoCAD.Runtime.Exception;
using Cydaria.HoleBASESI_CAD.Resources;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    public static partial class ProfileManager
    {
        #region Surface Profiles

        /// <summary>
        /// Samples one surface along the alignment into a new Civil profile and returns a
        /// SurfaceProfile that pairs the new profile id with its source surface id. The caller
        /// decides which list the result goes into.
        /// </summary>
        private static SurfaceProfile CreateSurfaceProfile(StrataProfilesCreationOptions profileCreationOptions, SelectedSurfaceProfile geology)
        {
            // The base name joins the alignment and surface names. For alignment "A1" and surface
            // "S1" it is "A1 - S1", and GetProfileName then receives it together with the options.
            // Layer, style and label set all come from the options, so the ground profile takes
            // whatever StyleId its options object carries.
            var profileId = Profile.CreateFromSurface(GetProfileName(profileCreationOptions, $"{profileCreationOptions.AlignmentName} - {geology.SurfaceName}"), profileCreationOptions.AlignmentId, geology.SurfaceId, profileCreationOptions.LayerId, profileCreationOptions.StyleId, profileCreationOptions.LabelSetId);
            var profile = new SurfaceProfile
            {
                ProfileId = profileId,
                SurfaceId = geology.SurfaceId
            };
            return profile;
        }
        #endregion

        #region Update Profiles
        /// <summary>
        /// The three updates run one after another on the same pair of collectors. Strata fill the
        /// StrataProfiles slots, the ground surface fills GroundSurface and the other surfaces fill
        /// SurfaceProfiles, so no update overwrites another's slot.
        /// </summary>
        public static void UpdateProfiles(ref ProfileViewOptions options)
        {
            var alignmentId = options.Alignment.Id;

            var createdProfiles = new GeotechnicalProfiles();
            var selectedProfiles = new GeotechnicalProfiles();

            StrataProfilesCreationOptions profileCreationOptions;
            // Only ids, names and default styles come out of this transaction, and everything
            // after it works from that plain options object.
            using (var transaction = new NestedAcadTransaction())
            {
                profileCreationOptions = GetStrataProfilesCreationOptions(alignmentId, transaction);
            }

            // Every Update* method dereferences PreviousProfiles without a null check, so a first
            // run starts from an empty set. The lists inside it are still null-checked with ?.
            // further down.
            if (options.PreviousProfiles == null)
            {
                options.PreviousProfiles = new GeotechnicalProfiles();
            }

            // This is a separate instance, so setting the ground style on it leaves
            // profileCreationOptions untouched for the strata and surface profiles.
            var strataProfileCreationOptions = new StrataProfilesCreationOptions(profileCreationOptions);

            var groundGeology = options.CheckedGeotechnicalSurfaces.GroundSurface;

            if (groundGeology != null)
            {
                var style = GetGroundSurfaceProfileStyle();
                // When no ground style is found, the ground profile keeps the default profile
                // style taken from the document.
                if (style != ObjectId.Null)
                {
                    strataProfileCreationOptions.StyleId = style;
                }
            }


            // Only newly created stratum pairs that want hatching come back here. Existing pairs
            // whose hatch was switched on are hatched inside UpdateStrataProfiles.
            options.CrossSections = UpdateStrataProfiles(options, options.CheckedGeotechnicalSurfaces.Geologies, profileCreationOptions, ref createdProfiles, ref selectedProfiles);
            UpdateGroundSurfaceProfile(options, groundGeology, strataProfileCreationOptions, ref createdProfiles, ref selectedProfiles);
            UpdateSurfaceProfiles(options, options.CheckedGeotechnicalSurfaces.Surfaces, profileCreationOptions, ref createdProfiles, ref selectedProfiles);

            // SelectedProfiles holds everything that should remain in the view after this run, and
            // the view's metadata is saved from it. NewProfiles holds only the profiles created in
            // this run.
            options.SelectedProfiles = selectedProfiles;
            options.NewProfiles = createdProfiles;
        }

        /// <summary>
        /// Works in three phases. It erases profiles of strata that are no longer checked, creates
        /// or re-hatches the checked strata, and then assembles the selected and new lists. Strata
        /// are matched to previous records by StratumId, and each record holds a top and a base
        /// profile.
        /// </summary>
        private static List<CrossSection> UpdateStrataProfiles(ProfileViewOptions options, IEnumerable<Geology> geologies, StrataProfilesCreationOptions profileCreationOptions, ref GeotechnicalProfiles newProfiles, ref GeotechnicalProfiles selectedProfiles)
        {
            var sectionsToHatch = new List<CrossSection>();
            var sectionsForMetadata = new List<CrossSection>();
            var selectedProfileSections = new List<CrossSection>();

            var profileSetToDelete = new List<StratumProfile>();
            var selectedProfilesForMetadata = new List<StratumProfile>();
            var sectionsToRemoveHatch = new List<StratumProfile>();

            // Delete Profiles
            if (options.PreviousProfiles.StrataProfiles?.Count > 0)
            {
                foreach (var existingProfile in options.PreviousProfiles.StrataProfiles)
                {
                    // Example: previous strata {1, 2} and checked geologies {2, 3}. Stratum 1 is
                    // queued for deletion, stratum 3 is created in the loop below, and stratum 2
                    // is kept or only has its hatch toggled.
                    if (geologies.Any(x => object.Equals(x.StratumId, existingProfile.StratumId)) == false)
                    {
                        profileSetToDelete.Add(existingProfile);
                    }
                }

                if (profileSetToDelete.Count > 0)
                {
                    using (var transaction = new NestedAcadTransaction())
                    {
                        foreach (var profile in profileSetToDelete)
                        {
                            // A deleted pair is also queued for hatch removal, because the view's
                            // hatch areas are looked up from this pair's top and base profile ids.
                            sectionsToRemoveHatch.Add(profile);
                            // Each half is opened only when its id is still valid. A pair whose
                            // profiles were already erased elsewhere therefore only loses its
                            // hatch.
                            if (profile.IsTopValid)
                            {
                                var profileObj = transaction.GetObject(profile.TopProfileId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Profile;
                                profileObj.Erase();
                            }
                            if (profile.IsBaseValid)
                            {
                                var profileObj = transaction.GetObject(profile.BaseProfileId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Profile;
                                profileObj.Erase();
                            }
                        }
                    }
                }
            }

            // Create Profiles
            foreach (var geology in geologies)
            {
                // object.Equals compares the stratum ids without calling a member on them, so a
                // null id on either side does not throw. When the previous list is null,
                // existingProfile is null and the stratum is created.
                var existingProfile = options.PreviousProfiles.StrataProfiles?.FirstOrDefault(x => object.Equals(x.StratumId, geology.StratumId));
                if (existingProfile == null)
                {
                    CreateStratumProfiles(geology, profileCreationOptions, ref sectionsToHatch, ref selectedProfilesForMetadata, ref sectionsForMetadata);
                    continue;
                }

                // Existing Profile Invalid
                //  Re-Create
                if (existingProfile.IsTopValid == false && existingProfile.IsBaseValid == false)
                {
                    // When neither profile of the stored pair is valid, a fresh pair is built from
                    // the current geology.
                    CreateStratumProfiles(geology, profileCreationOptions, ref sectionsToHatch, ref selectedProfilesForMetadata, ref sectionsForMetadata);
                    continue;
                }

                // Hatching
                // Hatching - Same, or only one of the profiles is valid
                if (existingProfile.IsTopValid == false || existingProfile.IsBaseValid == false || geology.Hatch == existingProfile.Hatched)
                {
                    // A half-valid pair has nothing to hatch between, and an unchanged Hatch flag
                    // needs no work. In both cases the existing pair is left as it is.
                    continue;
                }

                // Hatch - Delete the hatch
                if (geology.Hatch == false)
                {
                    // The hatch is removed in the batch further down, together with the hatches of
                    // deleted pairs.
                    sectionsToRemoveHatch.Add(existingProfile);
                    continue;
                }

                // Hatch - Add the Hatch
                if (geology.Hatch)
                {
                    // Collected here and hatched in one transaction after the loop. These sections
                    // are not part of the list returned to the caller.
                    selectedProfileSections.Add(new CrossSection(existingProfile.TopProfileId, existingProfile.BaseProfileId, geology.StratumName));
                    continue;
                }
            }

            // Newly created pairs that want hatching are returned for the caller to hatch; only
            // existing pairs whose hatch was switched on are hatched here.

            if (sectionsToRemoveHatch.Count > 0)
            {
                using (var transaction = new NestedAcadTransaction())
                {
                    // The view is opened for write once, and all queued hatch removals then go
                    // through it.
                    var profileView = transaction.GetObject(options.ProfileViewId, OpenMode.ForWrite) as ProfileView;
                    foreach (var profile in sectionsToRemoveHatch)
                    {
                        RemoveHatchAreas(profileView, profile);
                    }
                }
            }

            // Re-hatching existing pairs uses its own top-level transaction, which is committed
            // straight away before the selected lists are built.
            if (selectedProfileSections.Count > 0)
            {
                using (var autocadTransaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    AddProfileViewHatching(options.ProfileViewId, selectedProfileSections, autocadTransaction);
                    autocadTransaction.Commit();
                }
            }

            if (options.PreviousProfiles.StrataProfiles?.Count > 0)
            {
                // Example: previous [A, B], deleted [A], created [C] gives selected [B, C]. Kept
                // pairs stay in the order they had before, and new ones follow them.
                selectedProfiles.StrataProfiles = options.PreviousProfiles.StrataProfiles.Except(profileSetToDelete).ToList();
                selectedProfiles.StrataProfiles.AddRange(selectedProfilesForMetadata);
            }
            else
            {
                // In this branch the selected and new strata lists are the same list object, so a
                // later change to one also shows in the other.
                selectedProfiles.StrataProfiles = selectedProfilesForMetadata;
            }

            newProfiles.StrataProfiles = selectedProfilesForMetadata;

            // Metadata is added only for pairs created in this run, and only when both the top and
            // the base profile exist.
            AddProfilesMetadata(sectionsForMetadata);

            // Only the newly created sections are returned. The caller stores them in
            // CrossSections and hatches them, while existing pairs whose hatch was switched
            // on are hatched here.
            return sectionsToHatch;
        }

        /// <summary>
        /// Matches checked surfaces to previous records by ProfileId rather than surface id. A
        /// checked entry whose profile id is not in the previous set gets a new profile, and a
        /// matched, valid profile is left untouched. Unlike strata, nothing here involves hatching.
        /// </summary>
        private static void UpdateSurfaceProfiles(ProfileViewOptions options, IEnumerable<SelectedSurfaceProfile> geologies, StrataProfilesCreationOptions profileCreationOptions, ref GeotechnicalProfiles newProfiles, ref GeotechnicalProfiles selectedProfiles)
        {
            var newCreatedProfiles = new List<SurfaceProfile>();
            var profileSetToDelete = new List<SurfaceProfile>();

            // Delete Profiles
            if (options.PreviousProfiles.SurfaceProfiles?.Count > 0)
            {
                foreach (var existingProfile in options.PreviousProfiles.SurfaceProfiles)
                {
                    // Example: previous profiles {P1, P2} and checked entries carrying {P2, P3}.
                    // P1 is erased, and the loop below creates a profile for the P3 entry.
                    if (geologies.Any(x => object.Equals(x.ProfileId, existingProfile.ProfileId)) == false)
                    {
                        profileSetToDelete.Add(existingProfile);
                    }
                }

                if (profileSetToDelete.Count > 0)
                {
                    using (var transaction = new NestedAcadTransaction())
                    {
                        foreach (var profile in profileSetToDelete)
                        {
                            // A record whose profile is no longer valid is dropped from the
                            // selection without opening its object.
                            if (profile.IsValid)
                            {
                                var profileObj = transaction.GetObject(profile.ProfileId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Profile;
                                profileObj.Erase();
                            }
                        }
                    }
                }
            }

            // Create Profiles
            foreach (var geology in geologies)
            {
                var existingProfile = options.PreviousProfiles.SurfaceProfiles?.FirstOrDefault(x => object.Equals(x.ProfileId, geology.ProfileId));
                if (existingProfile == null)
                {
                    // A surface seen for the first time gets a profile, which counts as both new
                    // and selected.
                    var profile = CreateSurfaceProfile(profileCreationOptions, geology);
                    newCreatedProfiles.Add(profile);
                    continue;
                }

                // Existing Profile Invalid
                //  Re-Create
                if (existingProfile.IsValid == false)
                {
                    // An invalid stored profile is replaced by a new one built from the checked
                    // surface.
                    var profile = CreateSurfaceProfile(profileCreationOptions, geology);
                    newCreatedProfiles.Add(profile);
                    continue;
                }
            }

            if (options.PreviousProfiles.SurfaceProfiles?.Count > 0)
            {
                // Survivors keep their previous order, and new profiles are appended after them.
                // When there is no previous list, selected and new share one list object.
                selectedProfiles.SurfaceProfiles = options.PreviousProfiles.SurfaceProfiles.Except(profileSetToDelete).ToList();
                selectedProfiles.SurfaceProfiles.AddRange(newCreatedProfiles);
            }
            else
            {
                selectedProfiles.SurfaceProfiles = newCreatedProfiles;
            }

            newProfiles.SurfaceProfiles = newCreatedProfiles;
        }
        /// <summary>
        /// newGroundGeology is null when no ground surface is checked. profileCreationOptions is
        /// the copy that may carry the ground style, so profiles created here use that style.
        /// </summary>
        private static void UpdateGroundSurfaceProfile(ProfileViewOptions options, SelectedSurfaceProfile newGroundGeology, StrataProfilesCreationOptions profileCreationOptions, ref GeotechnicalProfiles newProfiles, ref GeotechnicalProfiles selectedProfiles)
        {
            // There are four cases: the ground surface is removed, replaced, newly added, or kept
            // with the same profile id. When it is kept, it stays in selectedProfiles (which the
            // view's metadata is saved from) but not in newProfiles.
            if (options.PreviousProfiles.GroundSurface != null && newGroundGeology == null)
            {
                // Delete the Previous
                if (options.PreviousProfiles.GroundSurface.IsValid)
                {
                    using (var transaction = new NestedAcadTransaction())
                    {
                        // This runs only when the previous profile id is still valid, so an erased
                        // profile is not opened again.
                        var profile = transaction.GetObject(options.PreviousProfiles.GroundSurface.ProfileId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Profile;
                        profile.Erase();
                    }
                }
            }
            else if (options.PreviousProfiles.GroundSurface != null && newGroundGeology != null)
            {
                // Delete the Previous, Create the New
                if (options.PreviousProfiles.GroundSurface.ProfileId != newGroundGeology.ProfileId)
                {
                    // Any change of ground profile id counts as a replacement: the old profile is
                    // erased when still valid and a new one is sampled.
                    if (options.PreviousProfiles.GroundSurface.IsValid)
                    {
                        using (var transaction = new NestedAcadTransaction())
                        {
                            var profile = transaction.GetObject(options.PreviousProfiles.GroundSurface.ProfileId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Profile;
                            profile.Erase();
                        }
                    }

                    var newProfile = CreateSurfaceProfile(profileCreationOptions, newGroundGeology);
                    selectedProfiles.GroundSurface = newProfile;
                    newProfiles.GroundSurface = newProfile;
                }
                else
                {
                    // When the id is unchanged, the previous record is carried over as is and
                    // nothing is erased or created.
                    selectedProfiles.GroundSurface = options.PreviousProfiles.GroundSurface;
                }
            }
            else if (options.PreviousProfiles.GroundSurface == null && newGroundGeology != null)
            {
                // Create a New One
                var newProfile = CreateSurfaceProfile(profileCreationOptions, newGroundGeology);
                selectedProfiles.GroundSurface = newProfile;
                newProfiles.GroundSurface = newProfile;
            }
        }
        /// <summary>
        /// Looks up the hatch areas bounded by this stratum's top and base profiles and removes
        /// each one by name from the open view. A null result or null names are skipped, so a pair
        /// with no hatch causes no removal.
        /// </summary>
        private static void RemoveHatchAreas(ProfileView profileView, StratumProfile existingProfile)
        {
            var areaNames = GetHatchAreaName(profileView, new ObjectId[] { existingProfile.TopProfileId, existingProfile.BaseProfileId });
            if (areaNames != null)
            {
                foreach (var areaName in areaNames)
                {
                    if (areaName != null)
                    {
                        profileView.HatchAreas.Remove(areaName);
                    }
                }
            }
        }

        /// <summary>
        /// Creates one profile for each surface the geology defines. A pair is recorded only when
        /// both profiles exist, and it is also queued for hatching when the geology asks for it. A
        /// lone top or base profile is still created in the drawing but goes into none of the lists
        /// returned through the ref parameters.
        /// </summary>
        private static void CreateStratumProfiles(Geology geology, StrataProfilesCreationOptions profileCreationOptions, ref List<CrossSection> sections, ref List<StratumProfile> selectedProfiles, ref List<CrossSection> sectionsForMetadata)
        {
            var topProfileId = ObjectId.Null;
            var baseProfileId = ObjectId.Null;
            
            if (geology.TopSurface != null)
            {
                // Top and base names are built separately, so a stratum with two different
                // surfaces gives two names, such as "A1 - Top" and "A1 - Base", before
                // GetProfileName runs.
                topProfileId = Profile.CreateFromSurface(GetProfileName(profileCreationOptions, $"{profileCreationOptions.AlignmentName} - {geology.TopSurface.SurfaceName}"), profileCreationOptions.AlignmentId, geology.TopSurface.SurfaceId, profileCreationOptions.LayerId, profileCreationOptions.StyleId, profileCreationOptions.LabelSetId);
            }

            if (geology.BaseSurface != null)
            {
                baseProfileId = Profile.CreateFromSurface(GetProfileName(profileCreationOptions, $"{profileCreationOptions.AlignmentName} - {geology.BaseSurface.SurfaceName}"), profileCreationOptions.AlignmentId, geology.BaseSurface.SurfaceId, profileCreationOptions.LayerId, profileCreationOptions.StyleId, profileCreationOptions.LabelSetId);
            }

            // A hatch needs two bounding profiles, so a single-sided stratum is never hatched.
            if (topProfileId != ObjectId.Null && baseProfileId != ObjectId.Null && geology.Hatch)
            {
                sections.Add(new CrossSection(topProfileId, baseProfileId, geology.StratumName));
            }


            // Scenario - Top Profile is TIN and Base Profile is Null. In this case, when the meatadata is saved and user re-opens profile
            // manage profiles form with the same surfaces selected, Null Base profile wont be recognized and code ends up creating 
            // a new Base Profile from the TIN Surface. This results in issues while trying to update the profiles
            if (topProfileId != ObjectId.Null && baseProfileId != ObjectId.Null)
            {
                sectionsForMetadata.Add(new CrossSection(topProfileId, baseProfileId, geology.StratumName));

                // Hatched stores the requested state. The next update compares it with
                // geology.Hatch to decide whether to add or remove the hatch.
                selectedProfiles.Add(new StratumProfile()
                {
                    StratumId = geology.StratumId,
                    TopProfileId = topProfileId,
                    BaseProfileId = baseProfileId,
                    Hatched = geology.Hatch

                });
            }

        }

        #endregion

        /// <summary>
        /// Gathers everything profile creation needs from the alignment and the active document. It
        /// reads the alignment's id, name and layer, the document's first profile style and label
        /// set, and the names of the profiles already on the alignment.
        /// </summary>
        private static StrataProfilesCreationOptions GetStrataProfilesCreationOptions(ObjectId alignmentId, AcadTransaction transaction)
        {
            var profileOptions = new StrataProfilesCreationOptions();

            var alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;

            profileOptions.AlignmentId = alignmentId;
            profileOptions.AlignmentName = alignment.Name;
            profileOptions.LayerId = alignment.LayerId;

            // FirstOrDefault on an ObjectId collection yields a default ObjectId when the document
            // has no profile styles. The same applies to label set styles below.
            var defaultProfileStyle = CivilApplication.ActiveDocument.Styles.ProfileStyles.FirstOrDefault();
            profileOptions.StyleId = defaultProfileStyle;

            var defaultProfileLabelSetStyle = CivilApplication.ActiveDocument.Styles.LabelSetStyles.ProfileLabelSetStyles.FirstOrDefault();
            profileOptions.LabelSetId = defaultProfileLabelSetStyle;

            // The existing names are kept on the options that GetProfileName receives when new
            // profiles are named.
            profileOptions.ExistingProfileNames = GetProfileNames(alignment.GetProfileIds(), transaction);

            return profileOptions;
        }

        /// <summary>
        /// Returns the id of the new view, or a default ObjectId when no insertion point was
        /// picked. In that case the hatching, marking and metadata steps are all skipped.
        /// </summary>
        public static ObjectId CreateProfileView(ProfileViewOptions profileViewOptions)
        {
            ObjectId profileViewId = new ObjectId();

            // Profiles are built before the view exists, so their ids are ready to be hidden and
            // hatched once the view is placed.
            CreateProfiles(ref profileViewOptions);

            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var options = new PromptPointOptions("\nSelect insertion point: ");
                // A cancelled or failed prompt leaves profileViewId at its default value, but the
                // transaction is still committed.
                PromptPointResult result = DocumentManager.Editor.GetPoint(options);
                if (result.Status == PromptStatus.OK)
                {
                    Point3d position = result.Value;
                    profileViewId = ProfileView.Create(profileViewOptions.Alignment.Id, position, profileViewOptions.ProfileViewName, profileViewOptions.ProfileViewBandSet.Id, profileViewOptions.ProfileViewStyle.Id);
                }

                transaction.Commit();
            }

            // new ObjectId() and default(ObjectId) are the same value, so this test detects the
            // cancelled prompt.
            if (profileViewId != default(ObjectId))
            {
                var newProfileIds = profileViewOptions.GetAllNewProfiles();
                HideProfiles(profileViewId, newProfileIds);

                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    // Hatching, both marks and the strips options are written in one transaction,
                    // so a single Commit saves them together.
                    AddProfileViewHatching(profileViewId, profileViewOptions.CrossSections, transaction);
                    MarkProfileViewAsHBSIProfileView(profileViewId, transaction);
                    MarkProfileViewAsEditable(profileViewId, transaction);
                    if (profileViewOptions.StripsOptions != null)
                    {
                        AddStripsOptionsToExtensionDictionary(profileViewId, profileViewOptions.StripsOptions, transaction);
                    }
                    transaction.Commit();
                }

                // When a view is first created, every profile in it is new, so NewProfiles serves
                // as the stored selection.
                AddProfileViewOptionsAsMetadata(profileViewId, profileViewOptions.NewProfiles, profileViewOptions.ProfileViewBandSet.Id);

                if (profileViewOptions.NewProfiles != null && profileViewOptions.NewProfiles.HasValue)
                {
                    HideNewProfilesInOtherProfileViews(profileViewOptions, profileViewId);
                }
            }

            return profileViewId;
        }

        /// <summary>
        /// The view's style, bands, name and profiles are updated inside one outer transaction, and
        /// UpdateProfiles runs while it is open. Metadata and the hiding of new profiles follow
        /// after the commit.
        /// </summary>
        public static void UpdateProfileView(ProfileViewOptions profileViewOptions)
        {
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                if (profileViewOptions.StripsOptions != null)
                {
                    AddStripsOptionsToExtensionDictionary(profileViewOptions.ProfileViewId, profileViewOptions.StripsOptions, transaction);
                }

                var profileView = transaction.GetObject(profileViewOptions.ProfileViewId, OpenMode.ForWrite) as ProfileView;

                profileView.StyleId = profileViewOptions.ProfileViewStyle.Id;

                if (profileViewOptions.ProfileViewBandSet != null)
                {
                    var newBandsId = profileViewOptions.ProfileViewBandSet.Id;
                    // Bands are rebuilt only when a real band set is chosen that differs from the
                    // stored one, so re-saving with the same set keeps any band edits made on the
                    // view.
                    if (newBandsId != default(ObjectId) && newBandsId != profileViewOptions.PreviousProfileViewBandSet)
                    {
                        var bandSetId = profileViewOptions.ProfileViewBandSet.Id;
                        if (bandSetId.IsValid)
                        {
                            ImportBands(profileViewOptions.ProfileViewBandSet.Id, profileView, transaction);
                        }
                    }
                }

                profileView.Name = profileViewOptions.ProfileViewName;


                // This refreshes CrossSections, SelectedProfiles and NewProfiles on the options,
                // and the steps below read them.
                UpdateProfiles(ref profileViewOptions);

                // Only newly created stratum pairs that want hatching are hatched here. Existing
                // pairs were already handled inside UpdateStrataProfiles.
                AddProfileViewHatching(profileViewOptions.ProfileViewId, profileViewOptions.CrossSections, transaction);

                // A view not yet marked is marked now, so a plain profile view becomes one this
                // manager edits from then on.
                if (IsHBSIProfileView(profileView, transaction) == false)
                {
                    MarkProfileViewAsHBSIProfileView(profileViewOptions.ProfileViewId, transaction);
                    MarkProfileViewAsEditable(profileViewOptions.ProfileViewId, transaction);
                }

                transaction.Commit();
            }

            // The selection covers kept and new profiles alike. When no band set was given, the
            // stored one is written back.
            AddProfileViewOptionsAsMetadata(profileViewOptions.ProfileViewId, profileViewOptions.SelectedProfiles, profileViewOptions.ProfileViewBandSet?.Id ?? profileViewOptions.PreviousProfileViewBandSet);

            if (profileViewOptions.NewProfiles != null && profileViewOptions.NewProfiles.HasValue)
            {
                HideNewProfilesInOtherProfileViews(profileViewOptions, profileViewOptions.ProfileViewId);
            }


        }

        /// <summary>
        /// Replaces both band collections of the view with fresh ones built from the band set
        /// style's top and bottom items, in the same order. Settings are then copied item by item,
        /// and both collections are assigned back to the view.
        /// </summary>
        private static void ImportBands(ObjectId profileViewBandSetId, ProfileView profileView, Transaction transaction)
        {
            var bandSetStyle = transaction.GetObject(profileViewBandSetId, OpenMode.ForRead) as ProfileViewBandSetStyle;

            var itemsForBottom = profileView.Bands.GetBottomBandItems();
            var itemsForTop = profileView.Bands.GetTopBandItems();

            itemsForBottom.RemoveAll();
            itemsForTop.RemoveAll();

            itemsForBottom = new ProfileViewBandItemCollection(profileView.ObjectId, BandLocationType.Bottom);
            itemsForTop = new ProfileViewBandItemCollection(profileView.ObjectId, BandLocationType.Top);


            var bottomBandSetItemCollection = bandSetStyle.GetBottomBandSetItems();

            // Adding in the band set's order keeps index i in the new collection matched to index
            // i in the band set, which SetBandSettings depends on.
            foreach (var item in bandSetStyle.GetBottomBandSetItems())
            {
                itemsForBottom.Add(item.BandStyleId);
            }

            SetBandSettings(itemsForBottom, bottomBandSetItemCollection);

            var topBandSetItemCollection = bandSetStyle.GetTopBandSetItems();
            foreach (var item in topBandSetItemCollection)
            {
                itemsForTop.Add(item.BandStyleId);
            }
            SetBandSettings(itemsForTop, topBandSetItemCollection);

            profileView.Bands.SetBottomBandItems(itemsForBottom);
            profileView.Bands.SetTopBandItems(itemsForTop);
        }

        /// <summary>
        /// Copies settings from band set item i to band item i, so both collections must be in the
        /// same order. Only profile bands get settings. A Civil exception on one item is logged,
        /// and the loop moves on to the next band.
        /// </summary>
        private static void SetBandSettings(ProfileViewBandItemCollection bandItems, ProfileViewBandSetItemCollection bandSetItems)
        {
            for (int i = 0; i < bandItems.Count; i++)
            {
                try
                {
                    var bandItem = bandItems[i];

                    if (bandItem.BandType == BandType.Profile)
                    {
                        bandItem.Gap = bandSetItems[i].Gap;
                        bandItem.LabelAtEndStation = bandSetItems[i].LabelAtEndStation;
                        bandItem.LabelAtStartStation = bandSetItems[i].LabelAtStartStation;

                        if (bandItem.BandType != BandType.AlignmentStationLinear)
                        {
                            // A zero interval is replaced by a fallback: major 0 becomes 100 and
                            // minor 0 becomes 25. Example: a set with major 50 and minor 0 ends up
                            // with 50 and 25.
                            bandItem.MajorInterval = (bandSetItems[i].MajorInterval == 0) ? 100 : bandSetItems[i].MajorInterval;
                            bandItem.MinorInterval = (bandSetItems[i].MinorInterval == 0) ? 25 : bandSetItems[i].MinorInterval;
                            bandItem.SetHorizontalGeometryPointsOptions(bandSetItems[i].GetHorizontalGeometryPointsOptions());
                            bandItem.SetVerticalGeometryPointsOptions(bandSetItems[i].GetVerticalGeometryPointsOptions());
                            bandItem.StaggerLabel = bandSetItems[i].StaggerLabel;
                            if (bandItem.StaggerLabel != StaggerLabelType.NoStagger)
                            {
                                // A line height is copied only when labels are staggered.
                                bandItem.StaggerLineHeight = bandSetItems[i].StaggerLineHeight;
                            }
                        }

                        bandItem.ShowLabels = bandSetItems[i].ShowLabels;
                        bandItem.Weeding = bandSetItems[i].Weeding;
                    }
                }
                catch (CivilException ex)
                {
                    // Only this band's remaining settings are lost, and bands already set keep
                    // their values.
                    Log.Error("[Band Set Import] Failed to import bands: ", ex);
                }
            }
        }

        /// <summary>
        /// Writes the strata, surface and ground surface profile sets and the band set into the
        /// view's extension dictionary inside one nested transaction. When profiles is null, a null
        /// is passed for each of the three sets.
        /// </summary>
        private static void AddProfileViewOptionsAsMetadata(ObjectId profileViewId, GeotechnicalProfiles profiles, ObjectId profileViewBandSetId)
        {
            using (var transaction = new NestedAcadTransaction())
            {
                var profileView = transaction.GetObject(profileViewId, OpenMode.ForWrite) as ProfileView;

                AddStrataProfileSetToExtensionDictionary(profiles?.StrataProfiles, profileView, transaction);
                AddSurfaceProfileSetToExtensionDictionary(profiles?.SurfaceProfiles, profileView, transaction);

                AddGroundSurfaceProfileSetToExtensionDictionary(profiles?.GroundSurface, profileView, transaction);
                AddBandSetToProfileView(profileView, profileViewBandSetId, transaction);
            }
        }
    }
}
