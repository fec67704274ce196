/*
 * Builds and maintains geotechnical breaklines that tie a profile view's surface profiles to TIN
 * surfaces. The profiles of the alignment behind a profile view are paired with feature lines
 * already recorded in profile extension-dictionary xrecords and wrapped as ModellingLine objects,
 * optionally with a control polyline drawn in the view and fixed-point x positions spliced into
 * it. CreateBreaklines and CreateBreaklineWithoutSurface build feature lines along the alignment's
 * base curve, add them to the surface as standard breaklines, and record links between feature
 * line, profile, surface and alignment. The base curve and its starting station are instance state
 * filled by GetAlignmentBasedBaseCurve2, and CreateBreaklineWithoutSurface reads
 * AlignmentFollowingCurve, which only AddControlSectionLine2 assigns.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Aec.PropertyData.DatabaseServices;

using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;


using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;

using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    /// <summary>
    /// Holds per-view state (fixed points, alignment and its base curve) that several methods read,
    /// so one instance should serve one profile view's modelling session; the xrecord key constants
    /// are shared with other code through the public ones.
    /// </summary>
    public class SectionModellingTools 
    {
        /// <summary>
        /// Xrecord key written on a feature line to hold the id of the surface it was modelled for.
        /// </summary>
        public const String SURFACE_ID_XREF = "HBSI_SURFACE_ID_XREF";
        const String SECONDARY_SURFACE_ID_XREF = "HBSI_SECONDARY_SURFACE_ID_XREF";
        /// <summary>
        /// Xrecord keys on a profile: LINE1 holds the feature line created as its breakline, LINE2
        /// a second feature line read back into ModellingLine.FeatureLineId2.
        /// </summary>
        public const String GEOTECHNICAL_FEATURE_LINE1_ID_XREF = "HBSI_Geotechnical_Feature_Line1_Id";
        public const String GEOTECHNICAL_FEATURE_LINE2_ID_XREF = "HBSI_Geotechnical_Feature_Line2_Id";
        /// <summary>
        /// Xrecord key on a profile for the feature line currently being modelled;
        /// SaveModelledFeatureLineId writes it and removes it when there is no feature line.
        /// </summary>
        public const String TEMP_GEOTECHNICAL_FEATURE_LINE_ID_XREF = "HBSI_Temp_Geotechnical_Feature_Line_Id";
        /// <summary>
        /// Must be assigned before SetProjectedPolyline or GetRefreshedCurrentPoints runs, because
        /// both read FixedPoints.Count without a null check.
        /// </summary>
        public List<FixedLocationOnProfile> FixedPoints { get; set; }
        public ObjectId ProfileViewId { get; set; }
        public ObjectId AlignmentId { get; set; }
        /// <summary>
        /// Plan polyline of the alignment, used to turn a station into a point: distance along the
        /// curve equals station minus AlignmentFollowingCurveStartStation.
        /// </summary>
        public Polyline AlignmentFollowingCurve { get; set; }
        /// <summary>
        /// Alignment starting station, subtracted from a station to get a distance along
        /// AlignmentFollowingCurve; for example, a start of 100 maps station 150 to distance 50.
        /// </summary>
        public double AlignmentFollowingCurveStartStation { get; set; }
        /// <summary>
        /// Collects one ModellingLine per profile chosen by the tuple overload of GetProfiles,
        /// without drawing anything, and records each profile's chosen feature line in its TEMP
        /// xrecord. Any exception is caught and discarded, so the caller receives null when the
        /// view has no profiles, or the list as far as it was built.
        /// </summary>
        public List<ModellingLine> AddControlSectionLine2(ObjectId profileViewId)
        {
            List<ModellingLine> modellingLines = null;
            // The document lock lets the method write to the drawing even when it is called from
            // outside a command context.
            using (Document.DocumentManager.Document.LockDocument())
            {
                try
                {
                    ProfileView profileView = null;
                    List<Tuple<Profile, ObjectId>> profiles = GetProfiles(profileViewId, out profileView);
                    this.AlignmentId = profileView.AlignmentId;
                    // GetAlignmentBasedBaseCurve2 also sets AlignmentFollowingCurveStartStation,
                    // so both curve fields are refreshed together for later station-to-distance
                    // conversions.
                    this.AlignmentFollowingCurve = GetAlignmentBasedBaseCurve2(profileView.AlignmentId);
                    if (profiles?.Count > 0)
                    {
                        modellingLines = new List<ModellingLine>();

                        using (AcadTransaction acadTransaction = new NestedAcadTransaction())
                        {
                            BlockTableRecord blockTableRecord = acadTransaction.GetObject(HostApplicationServices.WorkingDatabase.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                            foreach (var profileSheet in profiles)
                            {
                                var profile = profileSheet.Item1;
                                var geotechnicalFeatureLine2Id = profileSheet.Item2;
                                ModellingLine modellingLine = new ModellingLine();
                                // A feature line is accepted only if it still exists and every one
                                // of its points lies on this view's alignment in plan, so a link
                                // left from another alignment is ignored.
                                if (geotechnicalFeatureLine2Id != ObjectId.Null &&
                                    !geotechnicalFeatureLine2Id.IsErased &&
                                    !geotechnicalFeatureLine2Id.IsEffectivelyErased && this.IsFeatureLineOnAlignment(geotechnicalFeatureLine2Id, profileView.AlignmentId))
                                {
                                    modellingLine.FeatureLineId1 = geotechnicalFeatureLine2Id;
                                }

                                // Writes the accepted id to the profile's TEMP xrecord, or removes
                                // that xrecord when no feature line passed the checks above.
                                SaveModelledFeatureLineId(profile, modellingLine.FeatureLineId1, acadTransaction);

                                // LINE2 is read straight from the profile, unlike LINE1, which the
                                // tuple overload of GetProfiles may borrow from a sibling profile
                                // on the same surface.
                                ObjectId secondFeatureLineId = ExtensionDictionaryManager.GetXRecordAsObjectId(profile, SectionModellingTools.GEOTECHNICAL_FEATURE_LINE2_ID_XREF, acadTransaction);

                                if (secondFeatureLineId != ObjectId.Null && !secondFeatureLineId.IsErased
                                    && this.IsFeatureLineOnAlignment(secondFeatureLineId, profileView.AlignmentId))
                                {
                                    modellingLine.FeatureLineId2 = secondFeatureLineId;
                                }

                                modellingLine.AlignmentId = profileView.AlignmentId;
                                modellingLine.ProfileId = profile.Id;

                                modellingLines.Add(modellingLine);
                                // The profile's DataSourceId is the surface it samples, which is
                                // the surface CreateBreaklines later adds the breakline to.
                                modellingLine.SurfaceId1 = profile.DataSourceId;
                            }
                        }
                    }
                }
                catch (System.Exception) { }
            }

            // Null when GetProfiles found no profiles or an exception occurred before the list was
            // created.
            return modellingLines;
        }


        /// <summary>
        /// Overload for when only the profile id is known; it opens the profile for write for the
        /// xrecord update and downgrades it afterwards.
        /// </summary>
        private void SaveModelledFeatureLineId(ObjectId profileId, ObjectId featureLineId, AcadTransaction transaction)
        {
            Profile profile = transaction.GetObject(profileId, OpenMode.ForWrite) as Profile;
            SaveModelledFeatureLineId(profile, featureLineId, transaction);
            profile.DowngradeOpen();
        }
        /// <summary>
        /// Keeps the TEMP xrecord in step with the feature line: a null id clears it so a stale
        /// link does not survive, and any other id replaces it.
        /// </summary>
        private void SaveModelledFeatureLineId(Profile profile, ObjectId featureLineId, AcadTransaction transaction)
        {
            if (featureLineId == ObjectId.Null)
            {
                ExtensionDictionaryManager.RemoveXRecord(TEMP_GEOTECHNICAL_FEATURE_LINE_ID_XREF, profile, transaction);
                return;
            }

            //save the modelled featureline id.
            ExtensionDictionaryManager.AddXRecord(SectionModellingTools.TEMP_GEOTECHNICAL_FEATURE_LINE_ID_XREF, profile, ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(featureLineId)), transaction);
        }
        /// <summary>
        /// Reads back the id that SaveModelledFeatureLineId stored under the TEMP key.
        /// </summary>
        public ObjectId GetModelledFeatureLineId(ObjectId profileId, AcadTransaction transaction)
        {
            Profile profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile;

            return ExtensionDictionaryManager.GetXRecordAsObjectId(profile, SectionModellingTools.TEMP_GEOTECHNICAL_FEATURE_LINE_ID_XREF, transaction);
        }

        /// <summary>
        /// Builds one ModellingLine per visible profile of the view, fills FeatureLineId1 and
        /// FeatureLineId2 from the profile's LINE1 and LINE2 xrecords when those lines still lie on
        /// the alignment, and draws a control polyline for each in the current space. Exceptions
        /// are swallowed, so the caller may get a shorter list than there are profiles.
        /// </summary>
        public List<ModellingLine> AddControlSectionLine(ObjectId profileViewId)
        {
            List<ModellingLine> modellingLines = null;
            using (Document.DocumentManager.Document.LockDocument())
            {
                try
                {
                    ProfileView profileView = null;

                    Dictionary<Profile, Profile> pairedProfiles = null;

                    // When GetProfiles returns null the foreach below throws, the catch discards
                    // it and the empty list is returned.
                    List<Profile> profiles = GetProfiles(profileViewId, out profileView, out pairedProfiles);

                    // The layer must exist before SetProjectedPolyline assigns it to the new
                    // polylines.
                    Layer.Ensure("ProfileControlLine", 5, 0);

                    modellingLines = new List<ModellingLine>();

                    using (AcadTransaction acadTransaction = new NestedAcadTransaction())
                    {
                        BlockTableRecord blockTableRecord = acadTransaction.GetObject(HostApplicationServices.WorkingDatabase.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;


                        foreach (Profile profile in profiles)
                        {
                            ModellingLine modellingLine = new ModellingLine();
                            ObjectId geotechnicalFeatureLine1Id = ExtensionDictionaryManager.GetXRecordAsObjectId(profile, SectionModellingTools.GEOTECHNICAL_FEATURE_LINE1_ID_XREF, acadTransaction);

                            if (geotechnicalFeatureLine1Id != ObjectId.Null && !geotechnicalFeatureLine1Id.IsErased
                                && this.IsFeatureLineOnAlignment(geotechnicalFeatureLine1Id, profileView.AlignmentId))
                            {
                                modellingLine.FeatureLineId1 = geotechnicalFeatureLine1Id;
                            }

                            ObjectId geotechnicalFeatureLine2Id = ExtensionDictionaryManager.GetXRecordAsObjectId(profile, SectionModellingTools.GEOTECHNICAL_FEATURE_LINE2_ID_XREF, acadTransaction);

                            if (geotechnicalFeatureLine2Id != ObjectId.Null && !geotechnicalFeatureLine2Id.IsErased
                                && this.IsFeatureLineOnAlignment(geotechnicalFeatureLine2Id, profileView.AlignmentId))
                            {
                                modellingLine.FeatureLineId2 = geotechnicalFeatureLine2Id;
                            }

                            modellingLine.AlignmentId = profileView.AlignmentId;
                            modellingLine.ProfileId = profile.Id;

                            modellingLines.Add(modellingLine);

                            // Called after the feature line ids are set, because the projected
                            // points come from FeatureLineId1 when present and from the profile's
                            // PVIs otherwise.
                            SetProjectedPolyline(profileView, profile, blockTableRecord, acadTransaction, ref modellingLine);

                            // With a paired profile the line spans two surfaces, and SurfaceId2 is
                            // the pair's data source; otherwise only SurfaceId1 is filled.
                            if (pairedProfiles != null && pairedProfiles.ContainsKey(profile))
                            {
                                modellingLine.SurfaceId1 = profile.DataSourceId;
                                modellingLine.SurfaceId2 = pairedProfiles[profile].DataSourceId;
                            }
                            else
                            {
                                modellingLine.SurfaceId1 = profile.DataSourceId;
                            }
                        }
                    }
                }
                catch (System.Exception) { }
            }

            return modellingLines;
        }

        /// <summary>
        /// Draws the control line for a profile in profile-view coordinates, splices in the fixed
        /// points that belong to the profile's stratum, appends the polyline to the given block
        /// table record, and stores its id and points on the ModellingLine. FixedPoints must be
        /// non-null.
        /// </summary>
        public void SetProjectedPolyline(ProfileView profileView, Profile profile, BlockTableRecord blockTableRecord,
            AcadTransaction transaction, ref ModellingLine modellingLine)
        {
            Polyline polyline = new Polyline();
            polyline.Normal = Vector3d.ZAxis;

            polyline.Layer = "ProfileControlLine";

            Point2dCollection points;
            // Without a feature line the profile's own PVIs are projected; with one, the feature
            // line's points are mapped through the alignment into the view.
            if (modellingLine.FeatureLineId1 == ObjectId.Null)
            {
                points = GetProjectedPoints(profileView, profile, modellingLine.FeatureLineId1);
            }
            else
            {
                points = GetProjectedPoints(profileView, profile, modellingLine.FeatureLineId1, modellingLine.AlignmentId);
            }

            for (int i = 0; i < points.Count; i++)
            {
                polyline.AddVertexAt(i, points[i], 0, -1, -1);
            }

            // adjust for fixed points
            string strataName = this.GetStrataName(profile.DataSourceName);
            // The stratum name comes from the profile name, for example "Clay - Base" gives
            // "Clay", and is used to pick this stratum's fixed points.
            if(FixedPoints.Count > 0)
            {
                bool isTop = true;
                // isTop tells whether the surface is the top or base of its stratum, and is passed
                // negated so the fixed points are taken for the right face.
                Dictionary<Guid, ObjectId> hiddenPoints = this.GetHiddenPointsForStratum(profile.DataSourceId, out isTop);

                List<FixedLocationOnProfile> workingList = new List<FixedLocationOnProfile>(this.FixedPoints);
                // Fixed points whose location id is hidden for this stratum are dropped; the
                // backward loop keeps indexes valid while removing.
                if(hiddenPoints.Count > 0)
                {
                    for (int i = workingList.Count - 1; i >= 0; i--)
                    {
                        if (hiddenPoints.ContainsKey(workingList[i].Location.Id))
                        {
                            workingList.RemoveAt(i);
                        }
                    }
                }

                // The vertical exaggeration of the view's style is passed on so fixed elevations
                // are scaled the same way as the drawn profile.
                double exaggeration = StyleManager.GetProfileViewStylesVerticalExaggeration(profileView, transaction);
                Alignment alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                // The filtered fixed points are stored on the ModellingLine so CreateBreakline can
                // later insert them into the feature line.
                modellingLine.FixedPoints = FixedLocationOnProfile.GetFixedPointsForStrata(workingList, strataName, exaggeration, alignment, !isTop);
                List<double> fixedPoints = FixedLocationOnProfile.GetXPositions(modellingLine.FixedPoints);

                this.AddFixedPointsToProjectedPolyline(ref polyline, fixedPoints);
            }

            // The polyline is appended and then registered with the transaction so it is committed
            // or rolled back with it.
            ObjectId polylineId = blockTableRecord.AppendEntity(polyline);

            transaction.AddNewlyCreatedDBObject(polyline, true);

            modellingLine.ProjectedPolylineId = polylineId;
            modellingLine.CurrentPoints = polyline.GetPoint3dList();
        }

        /// <summary>
        /// Looks up the stratum's point group and returns the points marked hidden for it, keyed by
        /// Guid. A plain database transaction is used; it is only read from and is disposed without
        /// Commit, which AutoCAD treats as an abort.
        /// </summary>
        private Dictionary<Guid, ObjectId> GetHiddenPointsForStratum(ObjectId stratumId, out bool isTop)
        {
            isTop = true;
            Dictionary<Guid, ObjectId> hiddenPointIds = new Dictionary<Guid, ObjectId>();
            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                StrataGroupMetadata metadata = StrataManager.GetStratumPointGroup(stratumId, tr);
                TinSurface tinSurface = tr.GetObject(stratumId, OpenMode.ForRead) as TinSurface;
                // A stratum id stored in the surface's extension dictionary takes precedence over
                // the one in the point group metadata, and it decides isTop.
                StratumSurfaceId stratumSurfaceId = XYZManager.GetStratumIdInExtensionDictionary(tinSurface, tr);
                if (stratumSurfaceId != null)
                {
                    metadata.StratumId = stratumSurfaceId;
                }
                isTop = metadata.StratumId.IsTop;

                PointGroup metadataPointGroup = COGOPointsManager.GetPointGroupFromSettings(metadata, tr);
                hiddenPointIds = StrataManager.HiddenPointsForStratum(tr, metadataPointGroup);
                
            }

            return hiddenPointIds;
        }

        /// <summary>
        /// Strips the last " - Top" suffix, or failing that the last " - Base" suffix, from a
        /// profile name; a name with neither suffix gives null.
        /// </summary>
        private string GetStrataName(string profileName)
        {
            string strataName = null;
            // " - Top" is searched first, so a name holding both suffixes is cut at " - Top".
            int nameTerminationIndex = profileName.LastIndexOf(" - Top");
            if(nameTerminationIndex == -1)
            {
                nameTerminationIndex = profileName.LastIndexOf(" - Base");
            }
            if(nameTerminationIndex != -1)
            {
                strataName = profileName.Substring(0, nameTerminationIndex);
            }
            return strataName;
        }

        /// <summary>
        /// Inserts a vertex at each fixed-point x that falls strictly inside a segment, assuming
        /// vertex X values increase along the polyline. With vertices at X 0, 10, 20, x = 15 goes
        /// in at index 2 between 10 and 20, while x = 10 (an existing vertex), x = 25 (past the
        /// end) or x = 0 adds nothing.
        /// </summary>
        public void AddFixedPointsToProjectedPolyline(ref Polyline projectedPolyline, List<double> fixedPoints)
        {
            foreach (double xValue in fixedPoints)
            {
                // Comparison is done at three decimals so an x that matches an existing vertex to
                // 0.001 is treated as that vertex and not duplicated.
                double vertexX = Math.Round(xValue, 3);
                // Scans from the last segment backwards; vertex 0 is never the current point, so
                // the first segment is tested via its previous point.
                for (int vertex = projectedPolyline.NumberOfVertices - 1; vertex >= 1; vertex--)
                {
                    var previousPoint = projectedPolyline.GetPoint2dAt(vertex - 1);
                    var currentPoint = projectedPolyline.GetPoint2dAt(vertex);

                    // The fixed point lies at or beyond this vertex, so no later segment can hold
                    // it and the search stops.
                    if (vertexX >= Math.Round(currentPoint.X, 3))
                    {
                        break;
                    }
                    else if (vertexX > Math.Round(previousPoint.X, 3))
                    {
                        // The y value is interpolated from the exact xValue rather than the
                        // rounded one.
                        Point2d newPoint = this.GetPoint2dAtX(previousPoint, currentPoint, xValue);

                        // Inserting at index vertex places the new point between previousPoint and
                        // currentPoint.
                        projectedPolyline.AddVertexAt(vertex, newPoint, 0.0, -1, -1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Linear interpolation of y at x on the segment from the first point to the second. With
        /// (0,0), (10,5) and x = 4: adjustedA = 6, denominator = 10, h = 5, hypotenuse = 6 * 5 / 10
        /// = 3, and y = 5 - 3 = 2. Equal X values on both points divide by zero.
        /// </summary>
        private Point2d GetPoint2dAtX(Point2d currentPoint, Point2d nextPoint, double x)
        {
            //similar triangles, only need to work out the y value, as we already know the x value.
            // so using triangle x is A, n is B and y is h
            double adjustedA = nextPoint.X - x;
            double denominator = nextPoint.X - currentPoint.X;
            double h = nextPoint.Y - currentPoint.Y;
            double hypotenuse = (adjustedA * h) / denominator;

            //we need to invert this hypotenuse because we are moving forward rather than backward.

            hypotenuse = nextPoint.Y - hypotenuse;

            // The x passed in is returned unchanged; only y is computed.
            return new Point2d(x, hypotenuse);
        }


        /// <summary>
        /// Gets the profile of the profile view's alignment that is sampled from the given surface.
        /// </summary>
        /// <param name="profileViewId"></param>
        /// <param name="surfaceId"></param>
        /// <returns></returns>
        private ObjectId GetProfileForSurface(ObjectId profileViewId, ObjectId surfaceId)
        {
            ObjectId profileId = ObjectId.Null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                Alignment alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                profileId = this.GetProfileForSurface(surfaceId, profileId, transaction, alignment);
            }

            return profileId;
        }

        /// <summary>
        /// Returns the first profile of the alignment whose DataSourceId is the surface; when none
        /// matches, the id passed as surfaceProfileId is returned, which the wrapper above passes
        /// as ObjectId.Null.
        /// </summary>
        private ObjectId GetProfileForSurface(ObjectId surfaceId, ObjectId surfaceProfileId, AcadTransaction transaction, Alignment alignment)
        {
            ObjectIdCollection profileIds = alignment.GetProfileIds();
            if (profileIds != null)
            {
                if (profileIds.Count > 0)
                {
                    foreach (ObjectId profileId in profileIds)
                    {
                        Profile profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile;
                        if (profile.DataSourceId == surfaceId)
                        {
                            surfaceProfileId = profileId;
                            break;
                        }
                    }
                }
            }

            return surfaceProfileId;
        }
        /// <summary>
        /// Returns the alignment's profiles with positive length, narrowed by ProfileManager to
        /// those visible in the view; null when the alignment has no profiles. The profile view is
        /// returned through the out parameter.
        /// </summary>
        private List<Profile> GetProfiles(ObjectId profileViewId, out ProfileView profileView, out Dictionary<Profile, Profile> pairedProfiles)
        {
            List<Profile> profiles = null;
            pairedProfiles = null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {


                profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;

                Alignment alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;


                ObjectIdCollection profileIds = alignment.GetProfileIds();
                if(profileIds?.Count > 0)
                {
                    profiles = new List<Profile>();
                    foreach (ObjectId profileId in profileIds)
                    {
                        Profile profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile;
                        // Zero-length profiles are skipped, so they never become ModellingLines.
                        if (profile.Length > 0)
                        {
                            profiles.Add(profile);

                        }
                    }

                    profiles = ProfileManager.GetVisibleProfiles(profiles, profileView);
                }
            }
            return profiles;
        }

        /// <summary>
        /// Pairs each profile with the id stored under its LINE1 key. If the number of graph
        /// overrides that draw differs from the number of non-empty profiles, only drawn profiles
        /// are kept and a profile with no usable LINE1 borrows the first valid one from another
        /// profile on the same surface. Otherwise every non-empty profile is returned with its own
        /// LINE1 value, which may be null.
        /// </summary>
        private List<Tuple<Profile, ObjectId>> GetProfiles(ObjectId profileViewId, out ProfileView profileView)
        {
            List<Tuple<Profile, ObjectId>> result = null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;

                Alignment alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;


                ObjectIdCollection profileIds = alignment.GetProfileIds();
                if (profileIds?.Count > 0)
                {
                    List<Profile> sheetProfiles = new List<Profile>();
                    foreach (ObjectId profileId in profileIds)
                    {
                        Profile profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile;
                        if (profile.Length > 0)
                        {
                            sheetProfiles.Add(profile);
                        }
                    }

                    result = new List<Tuple<Profile, ObjectId>>();
                    // The Where query is deferred, so Count and Any below enumerate the view's
                    // graph overrides again each time.
                    var graphOverrides = profileView.GraphOverrides.Where(x => x.Draw);
                    if(graphOverrides.Count() != sheetProfiles.Count)
                    {
                        // Grouping by surface lets a hidden and a drawn profile sampled from the
                        // same surface share one feature line.
                        var profilesByDataSource = sheetProfiles.GroupBy(x => x.DataSourceId);
                        foreach (var profile in sheetProfiles)
                        {
                            if (graphOverrides.Any(x => x.ProfileId == profile.Id))
                            {
                                ObjectId modelPolylineId = ObjectId.Null;
                                ObjectId originalModelPolylineId = ExtensionDictionaryManager.GetXRecordAsObjectId((DBObject)profile, GEOTECHNICAL_FEATURE_LINE1_ID_XREF, transaction);
                                if (originalModelPolylineId != ObjectId.Null && originalModelPolylineId.IsValid)
                                {
                                    modelPolylineId = originalModelPolylineId;
                                }
                                else
                                {
                                    // Single cannot fail here, because the profile itself belongs
                                    // to its DataSourceId group; the profile is then excluded from
                                    // its own siblings.
                                    var surfaceProfiles = profilesByDataSource.Single(group => group.Key == profile.DataSourceId).Where(x => x.Id != profile.Id);
                                    if(surfaceProfiles != null && surfaceProfiles.Count() > 0)
                                    {
                                        foreach(var surfaceProfile in surfaceProfiles)
                                        {
                                            originalModelPolylineId = ExtensionDictionaryManager.GetXRecordAsObjectId(surfaceProfile, GEOTECHNICAL_FEATURE_LINE1_ID_XREF, transaction);
                                            if (originalModelPolylineId != ObjectId.Null && originalModelPolylineId.IsValid)
                                            {
                                                modelPolylineId = originalModelPolylineId;
                                                break;
                                            }
                                        }
                                    }
                                }
                                result.Add(Tuple.Create(profile, modelPolylineId));
                            }
                        }
                    }
                    else
                    {
                        // When the counts match, each profile keeps whatever LINE1 holds,
                        // including ObjectId.Null, and the caller checks validity.
                        foreach (Profile profile in sheetProfiles)
                        {
                            ObjectId geotechnicalFeatureLine1Id = ExtensionDictionaryManager.GetXRecordAsObjectId(profile, SectionModellingTools.GEOTECHNICAL_FEATURE_LINE1_ID_XREF, transaction);
                            result.Add(Tuple.Create(profile, geotechnicalFeatureLine1Id));

                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Compares PVIs pairwise on station and elevation rounded to five decimals, so 10.000001
        /// and 10.000004 count as equal. Only collection1.Count entries are visited, so collection2
        /// must be at least that long.
        /// </summary>
        private bool SequenceEqual(ProfilePVICollection collection1, ProfilePVICollection collection2)
        {
            bool equal = true;
            for (int i = 0; i < collection1.Count; i++)
            {
                if (Math.Round(collection1[i].Elevation, 5) != Math.Round(collection2[i].Elevation, 5) || Math.Round(collection1[i].Station, 5) != Math.Round(collection2[i].Station, 5))
                {
                    equal = false;
                    break;
                }
            }

            return equal;
        }

        /// <summary>
        /// Creates the LINE1 breakline for the first surface when it has none yet, then runs the
        /// boundary update on both surfaces; a null SurfaceId2 is skipped inside UpdateBoundaries.
        /// </summary>
        public void CreateBreaklines(ModellingLine modellingLine)
        {
            using (Document.DocumentManager.Document.LockDocument())
            {
                // The site dictionary is passed down so CreateFeatureLine can find or add the site
                // named after the surface.
                Dictionary<String, ObjectId> sites = SiteManager.GetSites();

                // Refreshes AlignmentFollowingCurveStartStation as well, which
                // GetLineCutToSurfaceExtents needs when converting stations.
                Polyline alignmentFollowingCurve = GetAlignmentBasedBaseCurve2(modellingLine.AlignmentId);

                //Could have existing breaklines, so check to avoid duplication.
                if (modellingLine.SurfaceId1 != ObjectId.Null && !modellingLine.FeatureLineId1.Exist())
                {

                    modellingLine.FeatureLineId1 = CreateBreakline(GEOTECHNICAL_FEATURE_LINE1_ID_XREF, modellingLine, alignmentFollowingCurve, sites);
                }

                // Boundaries are updated even when no breakline was created above.
                ModellingTools tools = new ModellingTools();
                UpdateBoundaries(tools, modellingLine.SurfaceId1);
                UpdateBoundaries(tools, modellingLine.SurfaceId2);
            }
        }

        /// <summary>
        /// Opens the surface for write and hands it to
        /// ModellingTools.SwapBoundariesAndNewBreakline; a null surface id does nothing.
        /// </summary>
        private void UpdateBoundaries(ModellingTools tools, ObjectId surfaceId)
        {
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                if (surfaceId != ObjectId.Null)
                {
                    TinSurface surface = transaction.GetObject(surfaceId, OpenMode.ForWrite) as TinSurface;
                    tools.SwapBoundariesAndNewBreakline(surface);
                }
            }
        }

        /// <summary>
        /// Rebuilds the control line's points from the profile's PVIs and splices in the x
        /// positions of every entry in FixedPoints, without the stratum filtering
        /// SetProjectedPolyline applies. The polyline is never added to the drawing; only its
        /// points are returned.
        /// </summary>
        public List<Point3d> GetRefreshedCurrentPoints(ModellingLine modellingLine, ObjectId profileViewId)
        {
            Polyline polyline = new Polyline();
            polyline.Normal = Vector3d.ZAxis;
            Profile profile;
            ProfileView profileView;
            using (var transaction = new NestedAcadTransaction())
            {
                profile = transaction.GetObject(modellingLine.ProfileId, OpenMode.ForRead) as Profile;
                profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
            }
            // The profile and view were opened in a transaction that has already ended, and are
            // read again here through a new one inside GetProjectedPoints.
            Point2dCollection points = GetProjectedPoints(profileView, profile, modellingLine.FeatureLineId1);
            for (int i = 0; i < points.Count; i++)
            {
                polyline.AddVertexAt(i, points[i], 0, -1, -1);
            }
            // adjust for fixed points
            if (this.FixedPoints.Count > 0)
            {
                List<double> fixedPoints = FixedLocationOnProfile.GetXPositions(this.FixedPoints);

                this.AddFixedPointsToProjectedPolyline(ref polyline, fixedPoints);
            }
            return polyline.GetPoint3dList();

        }

        /// <summary>
        /// Converts each PVI's station and elevation into profile-view drawing coordinates, one
        /// point per PVI in PVI order.
        /// </summary>
        public Point2dCollection GetProjectedPoints(ProfileView profileView, Profile profile, ObjectId featureLineId)
        {
            Point2dCollection point2DCollectionFL = new Point2dCollection();

            using (new NestedAcadTransaction())
            {
                double point1dX = 0;
                double point1dY = 0;

                foreach (var pvd in profile.PVIs)
                {
                     // FindXYAtStationAndElevation writes into the two ref variables, which are
                     // then copied into a new point.
                     profileView.FindXYAtStationAndElevation(pvd.Station, pvd.Elevation, ref point1dX, ref point1dY);
                     point2DCollectionFL.Add(new Point2d(point1dX, point1dY));
                }
            }

            return point2DCollectionFL;
        }

        /// <summary>
        /// Maps every point of the feature line into profile-view coordinates: its plan position
        /// gives the station through the alignment, and its Z gives the elevation.
        /// </summary>
        public Point2dCollection GetProjectedPoints(ProfileView profileView, Profile profile, ObjectId featureLineId, ObjectId alignmentId)
        {
            Point2dCollection point2DCollectionFL = new Point2dCollection();

            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                double point1dX = 0;
                double point1dY = 0;
                Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                FeatureLine featureLine = transaction.GetObject(featureLineId, OpenMode.ForRead) as FeatureLine;
                // AllPoints includes both PI and elevation points, so the projected line follows
                // every elevation change of the feature line.
                Point3dCollection profilePoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                foreach(Point3d profilePoint in profilePoints)
                {
                    // GetDistAtPoint gives the distance along the alignment, and the starting
                    // station is added to turn it into a station.
                    double offset = alignment.GetDistAtPoint(profilePoint) + alignment.StartingStation;
                    // The feature line's Z is used as the elevation, so the drawn point sits at
                    // the modelled level rather than at the profile's level.
                    profileView.FindXYAtStationAndElevation(offset, profilePoint.Z, ref point1dX, ref point1dY);
                    point2DCollectionFL.Add(new Point2d(point1dX, point1dY));
                }
            }

            return point2DCollectionFL;
        }

        /// <summary>
        /// True when every point of the feature line is within 0.001 in plan of its closest point
        /// on the alignment, without extending the alignment; a feature line with no points also
        /// gives true.
        /// </summary>
        private bool IsFeatureLineOnAlignment(ObjectId featureLineId, ObjectId alignmentId)
        {
            bool result = true;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                FeatureLine featureLine = transaction.GetObject(featureLineId, OpenMode.ForRead) as FeatureLine;
                Point3dCollection pointsCollection = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                foreach(Point3d point in pointsCollection)
                {
                    // Passing false keeps the alignment from being extended, so points beyond its
                    // ends fail the test.
                    Point3d offsetPoint = alignment.GetClosestPointTo(point, false);
                    if(!offsetPoint.EqualInPlan(point, 0.001))
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the alignment's base curve when it is a Polyline, otherwise null, and stores the
        /// alignment's starting station for station-to-distance conversions.
        /// </summary>
        private Polyline GetAlignmentBasedBaseCurve2(ObjectId alignmentId)
        {
            Polyline alignmentFollowingCurve = null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                BlockTableRecord blockTableRecord = transaction.GetObject(HostApplicationServices.WorkingDatabase.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;

                Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                alignmentFollowingCurve = alignment.BaseCurve as Polyline;
                this.AlignmentFollowingCurveStartStation = alignment.StartingStation;
            }

            return alignmentFollowingCurve;
        }
        /// <summary>
        /// Same as GetAlignmentBasedBaseCurve2, except that the curve is appended to the current
        /// space and registered with the transaction, and the starting station is not stored.
        /// </summary>
        private Polyline GetAlignmentBasedBaseCurve(ObjectId alignmentId)
        {
            Polyline alignmentFollowingCurve = null;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                BlockTableRecord blockTableRecord = transaction.GetObject(HostApplicationServices.WorkingDatabase.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;

                Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                alignmentFollowingCurve = alignment.BaseCurve as Polyline;
                blockTableRecord.AppendEntity(alignmentFollowingCurve);
                transaction.AddNewlyCreatedDBObject(alignmentFollowingCurve, true);
            }

            return alignmentFollowingCurve;
        }
        /// <summary>
        /// Creates a LINE1 feature line for a surface from vertices given by station and elevation,
        /// rather than draped from the surface, and adds it as a breakline. Returns null when the
        /// view's alignment has no profile sampled from that surface. Uses
        /// this.AlignmentFollowingCurve, so AddControlSectionLine2 must have run first.
        /// </summary>
        public ModellingLine CreateBreaklineWithoutSurface(List<FeatureLineVertex> newPoints, ObjectId profileViewId,
            ObjectId surfaceId, Dictionary<string, ObjectId> sites)
        {
            ModellingLine modellingLine = null;
            ObjectId featureLineId = ObjectId.Null;
            using (NestedAcadTransaction transaction = new NestedAcadTransaction())
            {
                TinSurface surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                if (featureLineId == ObjectId.Null)
                {
                    // The profile sampled from this surface is the one whose xrecords receive the
                    // new feature line's id.
                    ObjectId profileId = this.GetProfileForSurface(profileViewId, surfaceId);
                    if (profileId != ObjectId.Null)
                    {
                        ProfileView profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                        // A temporary 3D polyline follows the alignment curve between the given
                        // vertices and serves as the source geometry for the feature line.
                        Polyline3d profileLine = this.CreateProfileLineWithoutSurface(newPoints, this.AlignmentFollowingCurve, profileView, transaction);
                        ObjectId profileLineId = profileLine.Id;
                        // The feature line goes into the site named after the surface, and its
                        // name is built from the surface name.
                        featureLineId = CreateFeatureLine(profileLineId, surface.Name, ref sites);

                        FeatureLine featureLine = transaction.GetObject(featureLineId, OpenMode.ForWrite) as FeatureLine;
                        ObjectIdCollection breaklines = new ObjectIdCollection();
                        breaklines.Add(featureLineId);
                        surface.UpgradeOpen();
                        // Added with the same arguments as in CreateBreakline, after upgrading the
                        // surface for write.
                        surface.BreaklinesDefinition.AddStandardBreaklines(breaklines, 1.0, 0, 0, 0);
                        
                        surface.DowngradeOpen();
                        // Records the surface on the feature line and the feature line on the
                        // profile and alignment.
                        SetModellingLineMetadata(GEOTECHNICAL_FEATURE_LINE1_ID_XREF, surfaceId, profileId, profileView.AlignmentId, transaction, featureLine);

                        SaveModelledFeatureLineId(profileId, featureLineId, transaction);
                        // The temporary 3D polyline is erased once the feature line and its links
                        // have been created.
                        profileLine.Erase();

                        modellingLine = new ModellingLine();
                        modellingLine.AlignmentId = profileView.AlignmentId;
                        modellingLine.FeatureLineId1 = featureLineId;
                        modellingLine.ProfileId = profileId;
                        modellingLine.SurfaceId1 = surfaceId;
                        ModellingTools tools = new ModellingTools();
                        // The boundary update runs inside this transaction, after the breakline
                        // has been added.
                        UpdateBoundaries(tools, modellingLine.SurfaceId1);
                    }
                }
            }

            return modellingLine;
        }

        /// <summary>
        /// Returns the id of a LINE1 feature line for the ModellingLine's surface, reusing a
        /// feature line already recorded on the surface when its ends lie on the alignment curve.
        /// Otherwise a new line is draped from the surface and kept only if it is not flat;
        /// ObjectId.Null is returned when it is discarded. Fixed points are inserted afterwards in
        /// their own transaction.
        /// </summary>
        private ObjectId CreateBreakline(String geotechnicalFeatureLineKey, ModellingLine modellingLine, Polyline alignmentFollowingCurve, Dictionary<String, ObjectId> sites)
        {
            ObjectId surfaceId = modellingLine.SurfaceId1;
            ObjectId profileId = modellingLine.ProfileId;
            List<FixedLocationOnProfile> fixedPoints = modellingLine.FixedPoints;
            ObjectId featureLineId = ObjectId.Null;

            using (NestedAcadTransaction transaction = new NestedAcadTransaction())
            {
                TinSurface tinSurface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;

                // Reusing a recorded feature line avoids adding the same breakline to the surface
                // twice.
                featureLineId = GetLoadedFeatureLine(alignmentFollowingCurve, transaction, tinSurface);
                if (featureLineId == ObjectId.Null)
                {
                    // The plan polyline runs from the first to the last PVI station and passes
                    // through the curve vertices between them, so the draped line follows the
                    // alignment's bends.
                    Polyline profilePolyline = GetLineCutToSurfaceExtents(profileId, alignmentFollowingCurve, transaction);

                    ObjectId profileLineId = transaction.Save(profilePolyline);

                    featureLineId = CreateFeatureLine(profileLineId, tinSurface.Name, ref sites);

                    FeatureLine featureLine = transaction.GetObject(featureLineId, OpenMode.ForWrite) as FeatureLine;

                    // Elevations are taken from the surface, and true asks for intermediate
                    // grade-break points to be inserted.
                    featureLine.AssignElevationsFromSurface(surfaceId, true);

                    // A line that is flat at the plan polyline's elevation is treated as not
                    // meeting the surface.
                    bool intersect = this.DoesFeatureLineCrossSurface(featureLine, profilePolyline);
                    if (intersect)
                    {
                        SetModellingLineMetadata(geotechnicalFeatureLineKey, surfaceId, profileId, modellingLine.AlignmentId, transaction, featureLine);

                        // only if the line cut to surface extents falls within the surface extents are we going to insert into surface.
                        ObjectIdCollection breaklines = new ObjectIdCollection();
                        breaklines.Add(featureLineId);
                        tinSurface.UpgradeOpen();
                        tinSurface.BreaklinesDefinition.AddStandardBreaklines(breaklines, 1.0, 0, 0, 0);
                        tinSurface.DowngradeOpen();

                        SaveModelledFeatureLineId(profileId, featureLineId, transaction);
                    }
                    else
                    {
                        // The feature line is erased and the null id is returned, so no fixed
                        // points are added below.
                        featureLine.Erase();
                        featureLineId = ObjectId.Null;
                    }
                    
                    // The plan polyline is only scaffolding and is erased in both outcomes.
                    profilePolyline.Erase();
                }
                else
                {
                    // For a reused line only the links are rewritten; the line is not added again
                    // as a breakline.
                    FeatureLine featureLine = transaction.GetObject(featureLineId, OpenMode.ForWrite) as FeatureLine;
                    SetModellingLineMetadata(geotechnicalFeatureLineKey, surfaceId, profileId, modellingLine.AlignmentId, transaction, featureLine);
                    SaveModelledFeatureLineId(profileId, featureLineId, transaction);
                }
            }

            // Fixed points are added after the outer transaction ends, with the filtered list
            // SetProjectedPolyline stored on the ModellingLine.
            if (fixedPoints?.Count > 0 && featureLineId != ObjectId.Null)
            {
                this.AddFixedPoints(fixedPoints, featureLineId);
            }

            return featureLineId;
        }

        /// <summary>
        /// Builds a plan polyline along the alignment curve from the profile's first PVI station to
        /// its last. With a starting station of 100, PVIs from 120 to 180 and curve vertices at
        /// stations 100, 150 and 200, the result is [point at 120, vertex at 150, point at 180].
        /// The profile must have at least one PVI.
        /// </summary>
        private Polyline GetLineCutToSurfaceExtents(ObjectId profileId, Polyline alignmentFollowingCurve, NestedAcadTransaction transaction)
        {
            Polyline profilePolyline = new Polyline();

            Profile profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile;
            ProfilePVI startPVI = profile.PVIs.FirstOrDefault();
            ProfilePVI endPVI = profile.PVIs.LastOrDefault();

            // Station minus the stored starting station gives the distance along the curve that
            // GetPointAtDist expects.
            Point3d firstPoint = alignmentFollowingCurve.GetPointAtDist(startPVI.Station - this.AlignmentFollowingCurveStartStation);
            Point3d lastPoint = alignmentFollowingCurve.GetPointAtDist(endPVI.Station - this.AlignmentFollowingCurveStartStation);

            double startStation = startPVI.Station;
            double endStation = endPVI.Station;

            profilePolyline.AddVertexAt(0, new Point2d(firstPoint.X, firstPoint.Y), 0, -1, -1);
            profilePolyline.AddVertexAt(1, new Point2d(lastPoint.X, lastPoint.Y), 0, -1, -1);
            // Inner vertices are inserted from index 1 upwards, which keeps the end point last and
            // the vertices in curve order.
            int count = 1;
            // need to check for vertices in the alignment within this pvi extents and include them in the profileline for 
            // targetting the surface
            for (int i = 0; i < alignmentFollowingCurve.NumberOfVertices; i++)
            {
                Point3d vertex = alignmentFollowingCurve.GetPoint3dAt(i);
                double vertexOffset = alignmentFollowingCurve.GetDistAtPoint(vertex) + this.AlignmentFollowingCurveStartStation;
                // The vertex distance is measured from the curve start, so the alignment's
                // starting station is added to compare it with the absolute start and end stations.
                if(vertexOffset < endStation && vertexOffset > startStation)
                {
                    // Only vertices strictly between the stations are added, so vertices at the
                    // end stations are not doubled.
                    profilePolyline.AddVertexAt(count, new Point2d(vertex.X, vertex.Y), 0, -1, -1);
                    count++;
                }
            }
            
            return profilePolyline;
        }

        /// <summary>
        /// Builds a 3D polyline along the alignment curve through the given station and elevation
        /// vertices, adding curve vertices that fall strictly between consecutive stations with
        /// linearly interpolated elevations. The vertices are expected in increasing station order,
        /// and the list must not be empty.
        /// </summary>
        private Polyline3d CreateProfileLineWithoutSurface(List<FeatureLineVertex> newPoints, Polyline alignmentFollowingCurve, ProfileView profileView, NestedAcadTransaction transaction)
        {
            FeatureLineVertex first = newPoints.FirstOrDefault();
            StationElevation current = first.StationElevation;
            List<Point3d> pointsList = new List<Point3d>();

            // The first vertex takes its plan position from the curve and its Z from its own
            // elevation.
            Point3d pt = alignmentFollowingCurve.GetPointAtDist(current.Station - this.AlignmentFollowingCurveStartStation);
            pt = new Point3d(pt.X, pt.Y, first.StationElevation.Elevation);
            pointsList.Add(pt);
            int startCounter = 0;
            for (int i = 1; i < newPoints.Count; i++)
            {
                StationElevation next = newPoints[i].StationElevation;
                pt = alignmentFollowingCurve.GetPointAtDist(next.Station - this.AlignmentFollowingCurveStartStation);
                pt = new Point3d(pt.X, pt.Y, next.Elevation);
                // startCounter lets each segment resume the curve scan near where the previous one
                // stopped instead of from vertex 0.
                for (int p = startCounter; p < alignmentFollowingCurve.NumberOfVertices; p++)
                {

                    Point3d curvePoint = alignmentFollowingCurve.GetPoint3dAt(p);
                    double cpOffset = alignmentFollowingCurve.GetDistAtPoint(curvePoint) + this.AlignmentFollowingCurveStartStation;
                    // Curve vertices at or past the next station belong to later segments, so the
                    // scan for this segment stops.
                    if (cpOffset >= next.Station)
                    {
                        break;
                    }

                    if (cpOffset > current.Station)
                    {
                        // For example, between station 0 at elevation 10 and station 100 at
                        // elevation 20, a curve vertex at station 25 gets elevation 12.5.
                        double elevation = this.AdjustedElevation(cpOffset, current.Elevation, current.Station, next.Elevation, next.Station);

                        curvePoint = new Point3d(curvePoint.X, curvePoint.Y, elevation);
                        pointsList.Add(curvePoint);
                    }

                    // Not updated on the break iteration, so the next segment starts again from
                    // the last vertex checked before it.
                    startCounter = p;
                }
                current = next;
                pointsList.Add(pt);
            }
            Polyline3d profile = new Polyline3d();
            // The polyline is saved through the transaction before vertices are appended, and
            // AddVerticesToPolyline registers each vertex with the same transaction.
            transaction.Save(profile);
            this.AddVerticesToPolyline(transaction, pointsList, profile);
            // The line is closed only when the first and last points are exactly equal; an empty
            // list leaves it open.
            profile.Closed = (pointsList.Count > 0 ? pointsList.First() == pointsList.Last() : false);
            return profile;
        }

        /// <summary>
        /// Appends one vertex per point in list order and registers each with the transaction.
        /// </summary>
        private void AddVerticesToPolyline(AcadTransaction transaction, List<Point3d> points, Polyline3d profileLine)
        {
            foreach(Point3d point in points)
            {
                PolylineVertex3d vertex = new PolylineVertex3d(point);
                profileLine.AppendVertex(vertex);
                transaction.AddNewlyCreatedDBObject(vertex, true);
            }
        }
        /// <summary>
        /// Linear interpolation of elevation at featureStation between (station1, elevation1) and
        /// (station2, elevation2), worked back from the second point. With 0/10, 100/20 and
        /// featureStation 25: (20 - 10) * (75 / 100) = 7.5, and 20 - 7.5 = 12.5. Equal stations
        /// divide by zero.
        /// </summary>
        public double AdjustedElevation(double featureStation, double elevation1, double station1, double elevation2, double station2)
        {
            double elevation = (elevation2 - elevation1) * ((station2 - featureStation) / (station2 - station1));
            elevation = elevation2 - elevation;

            return elevation;
        }
        /// <summary>
        /// Cuts the curve in place to the profile's PVI range: it removes vertices whose distance
        /// along the curve is outside the first and last PVI stations, never removing the only
        /// remaining vertex, then adds the first and last PVI points at the ends when they are not
        /// already there.
        /// </summary>
        private void TrimAlignmentToSurface(ObjectId profileId, ref Polyline alignmentFollowingCurve, Transaction transaction)
        {
            Profile profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile;
            ProfilePVI startPVI = profile.PVIs.FirstOrDefault();
            ProfilePVI endPVI = profile.PVIs.LastOrDefault();

            Point3d firstPoint = alignmentFollowingCurve.GetPointAtDist(startPVI.Station - this.AlignmentFollowingCurveStartStation);
            Point3d lastPoint = alignmentFollowingCurve.GetPointAtDist(endPVI.Station - this.AlignmentFollowingCurveStartStation);

            double startStation = startPVI.Station;
            double endStation = endPVI.Station;

            // Removing from the end backwards keeps the remaining indexes valid.
            for (int i = alignmentFollowingCurve.NumberOfVertices - 1; i >= 0; i--)
            {
                if (alignmentFollowingCurve.NumberOfVertices > 1)
                {
                    Point3d vertex = alignmentFollowingCurve.GetPoint3dAt(i);
                    double vertexOffset = alignmentFollowingCurve.GetDistAtPoint(vertex);
                    if (vertexOffset > endStation || vertexOffset < startStation)
                    {
                        alignmentFollowingCurve.RemoveVertexAt(i);
                    }
                }
            }

            // The PVI end points are added only if the curve does not already start or end at them
            // in plan.
            if (!alignmentFollowingCurve.GetPoint3dAt(0).EqualInPlan(firstPoint))
            {
                alignmentFollowingCurve.AddVertexAt(0, new Point2d(firstPoint.X, firstPoint.Y), 0, -1, -1);
            }
            if (!alignmentFollowingCurve.GetPoint3dAt(alignmentFollowingCurve.NumberOfVertices - 1).EqualInPlan(lastPoint))
            {
                alignmentFollowingCurve.AddVertexAt(alignmentFollowingCurve.NumberOfVertices, new Point2d(lastPoint.X, lastPoint.Y), 0, -1, -1);
            }
        }
        /// <summary>
        /// Opens the feature line for write and inserts the fixed points into it; an id that does
        /// not open as a FeatureLine is ignored.
        /// </summary>
        public void AddFixedPoints(List<FixedLocationOnProfile> fixedPoints, ObjectId featureLineId)
        {
            using (NestedAcadTransaction transaction = new NestedAcadTransaction())
            {
                FeatureLine featureLine = transaction.GetObject(featureLineId, OpenMode.ForWrite) as FeatureLine;
                if (featureLine != null)
                {
                    this.AddFixedPoints(featureLine, fixedPoints);
                }
            }
        }
        /// <summary>
        /// For each fixed point, stores the feature line's elevation at that plan position on the
        /// point, then inserts a PI point there unless the fixed point has a raw station, the
        /// position is an end of the line, or a point already lies there.
        /// </summary>
        private void AddFixedPoints(FeatureLine featureLine, List<FixedLocationOnProfile> fixedPoints)
        {
            if (fixedPoints.Count > 0)
            {
                Point3dCollection profilePoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                foreach (FixedLocationOnProfile fixedPoint in fixedPoints)
                {
                    // Projecting along Z finds the point on the feature line directly above or
                    // below the fixed point in plan, carrying the line's elevation.
                    Point3d positionInPlan = featureLine.GetClosestPointTo(fixedPoint.Point, Vector3d.ZAxis, false);
                    // PositionZ is written on the caller's objects even when no point is inserted.
                    fixedPoint.PositionZ = positionInPlan.Z;
                    if (!fixedPoint.RawStation.HasValue && positionInPlan != featureLine.EndPoint && positionInPlan != featureLine.StartPoint)
                    {
                        // only want to add the point if there is no existing profile point in 3d. If the profile elevation is the same but sticking the fixed level point into the
                        // C3d profile point table will move the point on the profile away from the FL surface (due to the new FL point elevation, which is the fixed level)
                        bool exists = false;
                        foreach (Point3d pp in profilePoints)
                        {
                            double length = (pp - positionInPlan).Length;
                            if (length < Tolerance.Global.EqualPoint)
                            {
                                exists = true;
                                break;
                            }
                        }
                        if (!exists)
                        {
                            featureLine.InsertPIPoint(positionInPlan);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Brings a feature line back in line with its fixed points after a change: where the point
        /// on the line nearest a fixed point differs from the alignment point at the fixed point's
        /// stored PositionZ, an existing point at that plan position gets the stored elevation, or
        /// else a PI point is inserted. End points of the line are left alone.
        /// </summary>
        public void RefreshFixedPoints(Alignment alignment, FeatureLine featureLine, List<FixedLocationOnProfile> fixedPoints)
        {
            Point3dCollection profilePoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
            foreach (FixedLocationOnProfile fixedPoint in fixedPoints)
            {
                // what are the X and Y of the profile point? Is this same as the refreshed point in the feature line?
                // if not does the Z need updating?
                Point3d positionInPlan = featureLine.GetClosestPointTo(fixedPoint.Point, Vector3d.ZAxis, false);
                // The alignment point sets the plan position and PositionZ sets the elevation, so
                // the target is the fixed location at its saved level.
                Point3d alignmentPoint = alignment.GetClosestPointTo(fixedPoint.Point, false);
                Point3d adjustedAlignmentPoint = new Point3d(alignmentPoint.X, alignmentPoint.Y, fixedPoint.PositionZ);
                if (!positionInPlan.IsEqualTo(adjustedAlignmentPoint, Tolerance.Global) && positionInPlan != featureLine.EndPoint && positionInPlan != featureLine.StartPoint)
                {
                    bool exists = false;
                    for (int i = 0; i < profilePoints.Count; i++)
                    {
                        // A match in plan only is enough; the elevation of that point is then
                        // overwritten with PositionZ.
                        if(profilePoints[i].EqualInPlan(adjustedAlignmentPoint))
                        {
                            exists = true;
                            featureLine.SetPointElevation(i, fixedPoint.PositionZ);
                            break;
                        }
                    }

                    if (!exists)
                    {
                        // Indexes in profilePoints were taken before the loop, and a point
                        // inserted here is not in that collection.
                        featureLine.InsertPIPoint(adjustedAlignmentPoint);
                    }
                }
            }
        }

        /// <summary>
        /// A profile counts as valid when its length is positive, the same rule that GetProfiles
        /// uses to skip profiles.
        /// </summary>
        public static bool IsProfileValid(ObjectId profileId, ObjectId alignmentId, AcadTransaction transaction)
        {
            Profile profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile;
            return profile.Length > 0;
        }

        /// <summary>
        /// Writes three links for a modelled feature line: the surface id on the feature line, the
        /// feature line id on the profile under the given key, and the feature line in the
        /// alignment's list through InterpretedDataManager.
        /// </summary>
        static void SetModellingLineMetadata(String geotechnicalFeatureLineKey, ObjectId surfaceId2, ObjectId profileId, ObjectId alignmentId, AcadTransaction transaction, FeatureLine featureLine)
        {
            //Save the surface id on the featureline.
            ExtensionDictionaryManager.AddXRecord(SURFACE_ID_XREF, featureLine, ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(surfaceId2)), transaction);

            //Then save the modelled featureline id on the profile...

            Profile profileObject = transaction.GetObject(profileId, OpenMode.ForWrite) as Profile;
            // AddXRecord under the given key replaces the LINE1 or LINE2 link on the profile; the
            // profile is opened for write only for this call.
            ExtensionDictionaryManager.AddXRecord(geotechnicalFeatureLineKey, profileObject, ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(featureLine.Id)), transaction);
            profileObject.DowngradeOpen();

            // Registering the line on the alignment is what lets IsFeatureLineOnAlignment-style
            // lookups through InterpretedDataManager find it.
            InterpretedDataManager.AddFeatureLineIdsOnAlignment(alignmentId, featureLine.Id, transaction);
        }

        /// <summary>
        /// Returns the first feature line listed in the surface's interpreted feature line xrecord
        /// whose start and end points both lie on the alignment curve in plan, or ObjectId.Null.
        /// Only the two end points are tested, not the points between them.
        /// </summary>
        private static ObjectId GetLoadedFeatureLine(Polyline alignmentFollowingCurve, NestedAcadTransaction transaction, TinSurface surface)
        {
            ObjectId loadedFeatureLine = ObjectId.Null;

            // The surface keeps the ids of feature lines already loaded for it, and each one is a
            // candidate for reuse.
            List<ObjectId> featureLineIds = ExtensionDictionaryManager.GetRelatedObjectIdsFromExtensionDictionary(surface, "HBSI_Interpreted_FeatureLine_Ids", transaction);
            if (featureLineIds.Count > 0)
            {
                Plane projectionPlane = new Plane(Point3d.Origin, Vector3d.ZAxis);
                // The curve is flattened onto the XY plane at Z = 0 so that only plan positions
                // are compared.
                Curve projectedCurve = alignmentFollowingCurve.GetProjectedCurve(projectionPlane, Vector3d.ZAxis);
                foreach (ObjectId featureLineId in featureLineIds)
                {
                    if (featureLineId == ObjectId.Null || featureLineId.IsErased || featureLineId.IsEffectivelyErased)
                    {
                        continue;
                    }

                    FeatureLine loadedFeatureLineObject = transaction.GetObject(featureLineId, OpenMode.ForRead) as FeatureLine;
                    List<Point3d> featurePoints = new List<Point3d>();
                    featurePoints.Add(loadedFeatureLineObject.StartPoint);
                    featurePoints.Add(loadedFeatureLineObject.EndPoint);
                    bool isOnCorridorAlignment = true;
                    for (int i = 0; i < featurePoints.Count; i++)
                    {
                        if (!InterpretedDataManager.IsPoint2dOnCurve(projectedCurve, featurePoints[i]))
                        {
                            isOnCorridorAlignment = false;
                            break;
                        }
                    }

                    if (isOnCorridorAlignment)
                    {
                        loadedFeatureLine = featureLineId;
                        break;
                    }
                }
            }

            return loadedFeatureLine;
        }

        /// <summary>
        /// Creates a feature line from the given curve in the site named after the surface. Its
        /// name is a fixed prefix, the surface name, an underscore and a new GUID, so repeated
        /// calls for one surface never clash.
        /// </summary>
        private ObjectId CreateFeatureLine(ObjectId sectionLineId, string name, ref Dictionary<String, ObjectId> sites)
        {
            ObjectId siteId = SiteManager.GetSite(name, ref sites);
            return FeatureLine.Create(String.Format("{0}{1}_{2}", "CYTEZA_Breakline_", name, Guid.NewGuid()), sectionLineId, siteId);
        }

        #region
        /// <summary>
        /// True when the feature line varies in elevation or sits at a level other than the
        /// polyline's elevation; a line flat at that elevation gives false. For a new plan polyline
        /// the elevation is its default of 0, so a line draped entirely at Z = 0 is rejected.
        /// </summary>
        private bool DoesFeatureLineCrossSurface(FeatureLine featureLine, Polyline polyline)
        {
            double elevation = polyline.Elevation;
            return featureLine.MinElevation != featureLine.MaxElevation || featureLine.MaxElevation != elevation;
        }

        /// <summary>
        /// Removes any parts at the ends of the featureline where the featureline has points at the elevation of the polyline.
        /// The featureline elevation points are updated to PI points, meaning they will still appear as a prominent feature on the profile 
        /// but the line will be sloped rather than flat on top. 
        /// </summary>
        /// <param name="featureLine"></param>
        /// <param name="polyline"></param>
        /// <returns>Boolean based on whether a trim was possible or not. If false then the featureline cannot be trimmed.</returns>
        private bool TrimFeatureLineToSurface(ref FeatureLine featureLine, Polyline polyline)
        {
            // The same flatness test as DoesFeatureLineCrossSurface decides whether any trimming
            // is attempted.
            double elevation = polyline.Elevation;
            bool intersect = featureLine.MinElevation != featureLine.MaxElevation || featureLine.MaxElevation != elevation;
            if (intersect)
            {
                Point3dCollection points = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                List<int> trimIndexes = new List<int>();
                // leftTrim stays -1 and rightTrim stays Int32.MaxValue when an end has no flat
                // run, which makes the deletion loops below do nothing at that end.
                int leftTrim = -1;
                int rightTrim = Int32.MaxValue;
                // Counts the leading run of points at exactly the polyline's elevation; the first
                // point at another level ends it.
                for (int i = 0; i < points.Count; i++)
                {
                    if (points[i].Z == elevation)
                    {
                        leftTrim = i;
                        trimIndexes.Add(i);
                    }
                    else
                    {
                        break;
                    }
                }
                // The trailing run stops before leftTrim, so a point is never counted in both
                // runs.
                for (int i = points.Count - 1; i > leftTrim; i--)
                {
                    if (points[i].Z == elevation)
                    {
                        rightTrim = i;
                        trimIndexes.Add(i);
                    }
                    else
                    {
                        break;
                    }
                }

                // When every point is flat the line never leaves that elevation and cannot be
                // trimmed. For example, with Z values [0, 0, 5, 7, 0] and elevation 0, the runs
                // are [0, 1] and [4], so three of the five points are trimmed and the line keeps
                // the points at 5 and 7.
                if (trimIndexes.Count == points.Count)
                {
                    intersect = false;
                }
                else
                {
                    if (trimIndexes.Count > 0 && points.Count + 2 > trimIndexes.Count)
                    {
                        Point3dCollection pipoints = featureLine.GetPoints(FeatureLinePointType.ElevationPoint);
                        // The point just inside each flat run is turned from an elevation point
                        // into a PI point, so it stays as a prominent vertex once its neighbour is
                        // removed.
                        if (rightTrim < Int32.MaxValue && rightTrim > 1 && pipoints.Contains(points[rightTrim - 1]))
                        {
                            featureLine.DeleteElevationPoint(points[rightTrim - 1]);
                            featureLine.InsertPIPoint(points[rightTrim - 1]);
                        }
                        if (leftTrim > -1 && leftTrim < pipoints.Count && pipoints.Contains(points[leftTrim + 1]))
                        {
                            featureLine.DeleteElevationPoint(points[leftTrim + 1]);
                            featureLine.InsertPIPoint(points[leftTrim + 1]);
                        }

                        // Points are deleted by value from the collection read before any change,
                        // from the right end first, then the left.
                        for (int i = points.Count - 1; i >= rightTrim; i--)
                        {
                            this.DeleteFeatureLinePoint(featureLine, points[i]);
                        }
                        for (int i = 0; i <= leftTrim; i++)
                        {
                            this.DeleteFeatureLinePoint(featureLine, points[i]);
                        }
                    }
                }
            }

            return intersect;
        }

        /// <summary>
        /// Trims a feature line at a given station: the matching point, or a new PI point at the
        /// station's elevation, becomes the cut, and all points before it (start = true) or after
        /// it (start = false) are deleted.
        /// </summary>
        public void TrimFeatureLine(Alignment alignment, FeatureLine featureLine, StationElevation pointStationElevation, bool start)
        {
            Point3dCollection featurePoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
            Point3d trimPoint = new Point3d();
            int index = -1;
            // The second item of GetStationAndOffset, rounded to three decimals, is compared with
            // the target station within 0.003, and the first point that matches is chosen.
            for (int i = 0; i < featurePoints.Count; i++)
            {
                var stationOffset = alignment.GetStationAndOffset(featurePoints[i]);
                double offset = stationOffset.Item2;
                double roundedOffset = Math.Round(offset, 3);
                if (Math.Abs(roundedOffset - pointStationElevation.Station) < 0.003)
                {
                    trimPoint = featurePoints[i];
                    index = i;
                    break;
                }
            }

            if (index > -1)
            {
                // A matched elevation point is replaced by a PI point at the same place so it
                // survives as a vertex.
                Point3dCollection pivPoints = featureLine.GetPoints(FeatureLinePointType.ElevationPoint);
                if (pivPoints.Contains(trimPoint))
                {
                    featureLine.DeleteElevationPoint(trimPoint);
                    featureLine.InsertPIPoint(trimPoint);
                }
            }
            else
            {
                // With no matching point, a PI point is inserted at the station's position on the
                // alignment and its index is found in the refreshed point list; if exact equality
                // finds no match, the index stays -1 and nothing is deleted.
                Point3d pt = alignment.GetPointAtDistance(pointStationElevation.Station);
                trimPoint = new Point3d(pt.X, pt.Y, pointStationElevation.Elevation);
                featureLine.InsertPIPoint(new Point3d(pt.X, pt.Y, pointStationElevation.Elevation));
                featurePoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                index = featurePoints.IndexOf(trimPoint);
            }


            if (index > -1)
            {
                // Deletion walks away from the cut point towards the end being trimmed, so the cut
                // point itself is kept.
                if (start)
                {
                    for (int i = index - 1; i >= 0; i--)
                    {
                        this.DeleteFeatureLinePoint(featureLine, featurePoints[i]);
                    }
                }
                else
                {
                    for (int i = featurePoints.Count - 1; i > index; i--)
                    {
                        this.DeleteFeatureLinePoint(featureLine, featurePoints[i]);
                    }
                }
            }


        }

        /// <summary>
        /// Removes a point by value, as an elevation point when it is one, otherwise as a PI point;
        /// a point that is neither is left alone.
        /// </summary>
        private void DeleteFeatureLinePoint(FeatureLine featureLine, Point3d point)
        {
            // Elevation points are checked first because the two kinds need different delete
            // calls.
            Point3dCollection elevationPoints = featureLine.GetPoints(FeatureLinePointType.ElevationPoint);
            if (elevationPoints.Contains(point))
            {
                featureLine.DeleteElevationPoint(point);

            }
            else
            {
                Point3dCollection piPoints = featureLine.GetPoints(FeatureLinePointType.PIPoint);
                if (piPoints.Contains(point))
                {
                    featureLine.DeletePIPoint(point);
                }
            }
        }

        /// <summary>
        /// Inserts a PI point at the given station's position on the alignment, using the given
        /// elevation as its Z.
        /// </summary>
        private void InsertFeaturePoint(double station, double elevation, Alignment alignment, FeatureLine featureLine)
        {
            Point3d pt = alignment.GetPointAtDistance(station);
            featureLine.InsertPIPoint(new Point3d(pt.X, pt.Y, elevation));
        }
        #endregion
    }
}
