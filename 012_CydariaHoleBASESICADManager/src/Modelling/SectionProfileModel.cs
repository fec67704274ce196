/*
 * Keeps an interactive cross-section edit in step with the drawing: edits to projected polylines
 * in a profile view become point changes, by alignment station and elevation, on the one or two
 * feature lines linked to each. Edit builds the shared section tools and section lines, and
 * assigning SectionLines hooks each polyline's Modified and Erased events and builds the grips.
 * The update methods change the feature lines in a transaction, store the polyline in
 * _editedPolylineId and subscribe a one-shot idle handler that rebuilds it through
 * RefreshGeotechnicalLine. Edit must run first, because the other members use _sectionTools;
 * Dispose erases the polylines and restores the strip layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using DocumentLockMode = Autodesk.AutoCAD.ApplicationServices.DocumentLockMode;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    /// <summary>
    /// Model for editing a section profile
    /// </summary>
    public class SectionProfileModel : IDisposable, ISectionProfileModel
    {
        private const string FEATURE_LINE_ID_XREF = "HBSI_FEATURE_LINE_ID";

        /// <summary>
        /// Minimum spacing used for fixed points. Edit sets it before assigning SectionLines, so
        /// the grips manager built in InitialiseSectionLines receives the value for this edit and
        /// not zero.
        /// </summary>
        private double _fixedPointDistance;
        /// <summary>
        /// Created on every non-null assignment of SectionLines, refreshed by
        /// RefreshGeotechnicalLine after a polyline is rebuilt, and disposed and nulled by
        /// ClearSectionLines.
        /// </summary>
        private ModellingGripsManager _grips;
        /// <summary>
        /// Created only in Edit. The update, copy, refresh and fixed-point methods all dereference
        /// it, so none of them can run before Edit has been called.
        /// </summary>
        private SectionModellingTools _sectionTools;
        /// <summary>
        /// Hand-off between the methods that change feature lines and RefreshGeotechnicalLine: it
        /// names the projected polyline to erase and rebuild next. It is not cleared after a
        /// refresh, so it keeps pointing at the last polyline handled.
        /// </summary>
        private ObjectId _editedPolylineId;

        /// <summary>
        /// One entry per projected polyline in the session, each holding the polyline id, up to two
        /// feature line ids, the profile id and the last known vertices. An entry is removed when
        /// its polyline is erased, and the whole list is set to null by ClearSectionLines.
        /// </summary>
        private List<ModellingLine> _sectionLines;

        /// <summary>
        /// Gets the current section lines
        /// </summary>
        public List<ModellingLine> SectionLines
        {
            get
            {
                return _sectionLines;
            }

            set
            {
                // Assigning a non-null list hooks every polyline's events and replaces the grips
                // manager; assigning null only stores null and detaches nothing.
                _sectionLines = value;
                if (_sectionLines != null)
                {
                    // Builds the grips from ProfileViewId, so the caller must have set that
                    // property before the list is assigned.
                    InitialiseSectionLines(_sectionLines);
                }
            }
        }

        /// <summary>
        /// Gets or sets the profile view id of the section being modelled
        /// </summary>
        public ObjectId ProfileViewId { get; set; }

        /// <summary>
        /// Instantiates a new instance of the <see cref="SectionProfileModel"/> class
        /// </summary>
        public SectionProfileModel()
        {
        }

        /// <summary>
        /// Sets the polyline that was just created by the modelling tools
        /// </summary>
        /// <param name="editedPolyline">The id of the create polyline</param>
        public void SetEditedPolyline(ObjectId editedPolyline)
        {
            // The stored id is the polyline that the next RefreshGeotechnicalLine call erases and
            // draws again.
            _editedPolylineId = editedPolyline;
        }

        /// <summary>
        /// Edits the current section profile
        /// </summary>
        /// <param name="profileViewId">The profile view id</param>
        public void Edit(ObjectId profileViewId)
        {
            // The edit-mode cross-section settings supply the strip offset used as the spacing for
            // fixed points.
            var crossSectionSettingsInEditMode = DocumentManager.CrosSectionSettingsInEditMode;
            double stripOffset = crossSectionSettingsInEditMode.StripOffset;
            // Keeps the spacing above zero. For example, a strip offset of 0.5 gives 0.5, while a
            // strip offset of 0 gives the global equal-point tolerance instead.
            _fixedPointDistance = Math.Max(stripOffset, Tolerance.Global.EqualPoint);

            // The keys of the returned map are passed on to GetFixedPoints below; Dispose fetches
            // the same map again to undo the layer move.
            var masterPoints = ProfileManager.GetMasterPointsFromProfileView(profileViewId);

            // Move the aggregate points to the transparent layer so they don't interfere with grip points
            ProfileManager.MoveStripsToTransparentLayer(profileViewId, masterPoints);

            // With no master points the section tools get an empty fixed point list, so no chord
            // splitting happens later in CopyModellingLineSections.
            var fixedPoints = (masterPoints == null)
                                  ? new List<FixedLocationOnProfile>()
                                  : ProfileManager.GetFixedPoints(profileViewId, masterPoints.Keys, _fixedPointDistance);

            // Fixed points are handed to the tools before AddControlSectionLine runs. Assigning
            // its result to SectionLines then hooks every polyline and builds the grips.
            _sectionTools = new SectionModellingTools();
            _sectionTools.FixedPoints = fixedPoints;
            SectionLines = _sectionTools.AddControlSectionLine(profileViewId);

            // SectionLines[i] is replaced inside the loop, so the loop indexes the list instead of
            // using foreach.
            for (var i = 0; i < SectionLines.Count; i++)
            {
                // A line that had no feature lines gets them now. Its polyline must then be
                // rebuilt, so it is redrawn and the new entry is stored. A line that already had
                // feature lines only registers its own fixed points with the tools.
                if (EnsureBreaklinesExist(SectionLines[i]))
                {
                    // RefreshGeotechnicalLine reads _editedPolylineId, so it has to be set before
                    // the call.
                    _editedPolylineId = SectionLines[i].ProjectedPolylineId;
                    SectionLines[i] = RefreshGeotechnicalLine();
                    // RefreshGeotechnicalLine ends by selecting the new polyline through Reselect.
                    // Passing a null selection set here replaces that implied selection while the
                    // edit is being set up.
                    SelectionSet selection = null;
                    Application.DocumentManager.CurrentDocument.Editor.SetImpliedSelection(selection);
                }
                else
                {
                    // The null-conditional makes a null FixedPoints list compare false, so such
                    // lines are skipped.
                    if (SectionLines[i].FixedPoints?.Count > 0)
                    {
                        _sectionTools.AddFixedPoints(SectionLines[i].FixedPoints, SectionLines[i].FeatureLineId1);
                    }
                }
            }
        }

        /// <summary>
        /// Frees any unmanaged resources
        /// </summary>
        public void Dispose()
        {
            // Erases every projected polyline and disposes the grips first. The strips are then
            // moved back, reversing the move to the transparent layer made in Edit.
            ClearSectionLines();

            // A default ProfileViewId means no view was ever set, so there are no strips to
            // restore.
            if (ProfileViewId != default(ObjectId))
            {
                var masterPoints = ProfileManager.GetMasterPointsFromProfileView(ProfileViewId);
                ProfileManager.MoveStripsToSolidLayer(ProfileViewId, masterPoints);
            }
        }

        /// <summary>
        /// Subscribers to events of section lines
        /// </summary>
        /// <param name="sectionLines">The section lines</param>
        private void InitialiseSectionLines(List<ModellingLine> sectionLines)
        {
            // Each polyline is opened for write so that handlers can be attached to it. The
            // open-close transaction is only used to reach the objects.
            using (AcadTransaction transaction = new OpenCloseAcadTransaction())
            {
                foreach (var sectionLine in sectionLines)
                {
                    var projectedSectionLine = transaction.GetObject(sectionLine.ProjectedPolylineId, OpenMode.ForWrite) as Polyline;
                    SubscribeForSectionLineEvents(projectedSectionLine);
                }
            }

            _grips = new ModellingGripsManager(sectionLines, ProfileViewId, _fixedPointDistance);
        }

        /// <summary>
        /// Subscribes to the modified and erased events of the polyline
        /// </summary>
        /// <param name="line">Polyline object to subscribe to</param>
        private void SubscribeForSectionLineEvents(Polyline line)
        {
            // These handlers are detached again in DeleteSectionLine and in
            // ProjectedPolyline_Erased, so a polyline erased by this class does not call back into
            // it.
            line.Modified += ProjectedPolyline_Modified;
            line.Erased += ProjectedPolyline_Erased;
        }

        /// <summary>
        /// Clears all modelling related data, removing the section line
        /// </summary>
        private void ClearSectionLines()
        {
            // The document lock and the committed transaction let the erasures persist. Without
            // the Commit the transaction would end uncommitted and the polylines would stay in the
            // drawing.
            using (DocumentManager.Document.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
            {
                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    if (_sectionLines != null)
                    {
                        foreach (var sectionLine in _sectionLines)
                        {
                            if (sectionLine.ProjectedPolylineId != default(ObjectId))
                            {
                                this.DeleteSectionLine(transaction, sectionLine.ProjectedPolylineId);
                            }
                        }

                        // Writes the field and not the property, so the setter's subscription and
                        // grips code does not run. A null list also makes any pending
                        // Refresh_EnteringQuiescentState do nothing.
                        this._sectionLines = null;
                    }

                    transaction.Commit();
                }

                // Grips are disposed after the polylines are erased, still inside the document
                // lock.
                if (_grips != null)
                {
                    _grips.Dispose();
                    _grips = null;
                }
            }
        }

        /// <summary>
        /// Deletes the section line by the polyline id
        /// </summary>
        /// <param name="transaction">The current transaction</param>
        /// <param name="lineId">The polyline id</param>
        private void DeleteSectionLine(AcadTransaction transaction, ObjectId lineId)
        {
            // Skips ids that are default or already erased. For a live polyline it detaches both
            // handlers before Erase, so ProjectedPolyline_Erased, which removes entries from
            // _sectionLines, does not run while ClearSectionLines is enumerating that list. This
            // overload takes the project's AcadTransaction and is used by RefreshGeotechnicalLine.
            if (lineId != default(ObjectId)
                && !lineId.IsErased
                && !lineId.IsEffectivelyErased)
            {
                var projectedSectionLine = transaction.GetObject(lineId, OpenMode.ForWrite) as Polyline;
                if (projectedSectionLine != null)
                {
                    projectedSectionLine.Modified -= ProjectedPolyline_Modified;
                    projectedSectionLine.Erased -= ProjectedPolyline_Erased;
                    projectedSectionLine.Erase();
                }
            }
        }

        /// <summary>
        /// Deletes the section line by the polyline id
        /// </summary>
        /// <param name="transaction">The current transaction</param>
        /// <param name="lineId">The polyline id</param>
        private void DeleteSectionLine(Transaction transaction, ObjectId lineId)
        {
            // Same steps as the AcadTransaction overload, for a plain database Transaction;
            // ClearSectionLines uses this one with the transaction it starts.
            if (lineId != default(ObjectId)
                && !lineId.IsErased
                && !lineId.IsEffectivelyErased)
            {
                var projectedSectionLine = transaction.GetObject(lineId, OpenMode.ForWrite) as Polyline;
                if (projectedSectionLine != null)
                {
                    projectedSectionLine.Modified -= ProjectedPolyline_Modified;
                    projectedSectionLine.Erased -= ProjectedPolyline_Erased;
                    projectedSectionLine.Erase();
                }
            }
        }

        /// <summary>
        /// Event handler for the projected section polyline modified event
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The System.EventArgs</param>
        private void ProjectedPolyline_Modified(object sender, EventArgs e)
        {
            // Reacts only when the object reports IsModified but not IsModifiedGraphics. Other
            // notifications are ignored, and the current document is locked while
            // ProjectedLineModified writes to the database.
            var polyline = sender as Polyline;
            if (polyline != null && polyline.IsModified && !polyline.IsModifiedGraphics)
            {
                using (Application.DocumentManager.CurrentDocument.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
                {
                    ProjectedLineModified(polyline);
                }
            }
        }

        /// <summary>
        /// Takes the modified polyline within the section and replaces the correlation line
        /// with the modified line
        /// </summary>
        /// <param name="polyline">The modified polyline</param>
        public void ProjectedLineModified(Polyline polyline)
        {
            // Polylines that are not tracked in _sectionLines give null and are ignored.
            var modellingLine = GetModellingLine(polyline.Id);

            if (modellingLine != null)
            {
                // Creates feature lines first if the line has none. The returned flag is not used
                // here; the update then runs only if FeatureLineId1 is set afterwards.
                EnsureBreaklinesExist(modellingLine);

                if (modellingLine.FeatureLineId1 != default(ObjectId))
                {
                    UpdateFeatureLinePoint(polyline, modellingLine);
                }
            }
        }

        /// <summary>
        /// Gets the modelling line containing the specified polyline
        /// </summary>
        /// <param name="polylineId">The one to get</param>
        /// <returns>The modelling line</returns>
        private ModellingLine GetModellingLine(ObjectId polylineId)
        {
            // Returns the first entry whose projected polyline id matches, or null if there is
            // none.
            return _sectionLines.FirstOrDefault(x => x.ProjectedPolylineId == polylineId);
        }

        /// <summary>
        /// Updates the corresponding feature line
        /// </summary>
        /// <param name="polyline">The polyline containing the modifications</param>
        /// <param name="modellingLine">The modelling line</param>
        private void UpdateFeatureLinePoint(Polyline polyline, ModellingLine modellingLine)
        {
            // Collects feature lines that were extended at either end. After the main transaction
            // has committed, their fixed points are applied again in a second pass.
            var updatedLines = new List<FeatureLine>();
            using (var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                try
                {
                    // Both linked feature lines are handled the same way; a default id means that
                    // side has no feature line and is skipped.
                    var ids = new List<ObjectId>();
                    ids.Add(modellingLine.FeatureLineId1);
                    ids.Add(modellingLine.FeatureLineId2);
                    foreach (var id in ids)
                    {
                        if (id != default(ObjectId))
                        {
                            var modelledFeatureLine = trans.GetObject(id, OpenMode.ForWrite) as FeatureLine;
                            if (modelledFeatureLine != null)
                            {
                                var profileView = trans.GetObject(ProfileViewId, OpenMode.ForRead) as ProfileView;
                                var alignment = trans.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                                // Only PI points are matched against the polyline's vertices. The
                                // list is fetched again after every deletion, so later lookups see
                                // the current feature line.
                                var existingFeatureLinePoints = modelledFeatureLine.GetPoints(FeatureLinePointType.PIPoint);

                                // Same vertex count means vertices were only moved, so they can be
                                // compared index by index. A different count means vertices were
                                // added or removed, which the else branch handles as set
                                // differences.
                                if (modellingLine.CurrentPoints.Count == polyline.NumberOfVertices)
                                {
                                    // encapsulate the vertices associated with the profile
                                    var movedVertices = new List<int>();
                                    // A vertex counts as moved when its stored point differs from
                                    // the polyline's current point at the same index.
                                    for (var vertexId = 0; vertexId < modellingLine.CurrentPoints.Count; vertexId++)
                                    {
                                        if (modellingLine.CurrentPoints[vertexId] !=
                                            polyline.GetPoint3dAt(vertexId))
                                        {
                                            movedVertices.Add(vertexId);
                                        }
                                    }

                                    // iterate to delete features and create the updated geometry
                                    for (var movedIndex = movedVertices.Count - 1; movedIndex >= 0; movedIndex--)
                                    {
                                        var vertexId = movedVertices[movedIndex];
                                        var projectedPoint = polyline.GetPoint3dAt(vertexId);
                                        double station = 0.0;
                                        double elevation = 0.0;
                                        // Turns the vertex's drawing X and Y in the profile view
                                        // into a station along the alignment and an elevation.
                                        profileView.FindStationAndElevationAtXY(projectedPoint.X, projectedPoint.Y, ref station, ref elevation);

                                        double existingRoundedStation;
                                        // Finds the PI whose station matches the vertex's old
                                        // position. When none matches, the default point comes
                                        // back and this vertex is skipped.
                                        var existingPoint = FindFeatureLinePoint(existingFeatureLinePoints, modellingLine.CurrentPoints[vertexId],
                                            alignment, profileView, out existingRoundedStation);

                                        // if the point is not found, it will take the default value
                                        if (existingPoint != default(Point3d))
                                        {
                                            // new station
                                            if (Math.Round(station, 3) != Math.Round(existingRoundedStation, 3))
                                            {
                                                // A station change on the first vertex that moved
                                                // left, to a smaller X, grows the line at its start;
                                                // one on the last vertex that moved right grows it
                                                // at its end; any other move inserts a PI at the new
                                                // station. For example, a first vertex dragged from
                                                // X 10 to X 8 extends the start. In every case the
                                                // old PI is then deleted.
                                                if (vertexId == 0 && modellingLine.CurrentPoints[vertexId].X > projectedPoint.X)
                                                {
                                                    this.ExtendFeatureLine(station, elevation, alignment, modelledFeatureLine, true);
                                                    updatedLines.Add(modelledFeatureLine);
                                                }
                                                else if (vertexId == modellingLine.CurrentPoints.Count - 1 && modellingLine.CurrentPoints[vertexId].X < projectedPoint.X)
                                                {
                                                    this.ExtendFeatureLine(station, elevation, alignment, modelledFeatureLine, false);
                                                    updatedLines.Add(modelledFeatureLine);
                                                }
                                                else
                                                {
                                                    InsertFeaturePoint(station, elevation, alignment, modelledFeatureLine);
                                                }

                                                this.DeleteFeatureLinePoint(modelledFeatureLine, existingPoint);
                                                // Deleting changes the PI list, so it is read again
                                                // before the next moved vertex is matched.
                                                existingFeatureLinePoints = modelledFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                                            }
                                            else
                                            {
                                                // existing stations - may have just been elevation change
                                                if (Math.Round(existingPoint.Z, 5) != Math.Round(elevation, 5))
                                                {
                                                    // update elevation
                                                    var index = existingFeatureLinePoints.IndexOf(existingPoint);
                                                    // The index is taken from the PI list that the point
                                                    // was found in. Elevations are compared to five
                                                    // decimals, stations to three.
                                                    modelledFeatureLine.SetPointElevation(index, elevation);
                                                }
                                            }
                                        }
                                    }

                                    // This branch schedules the refresh even when no vertex
                                    // matched a PI. The handler removes itself after it runs.
                                    _editedPolylineId = polyline.Id;
                                    Application.DocumentManager.CurrentDocument.Editor.EnteringQuiescentState += Refresh_EnteringQuiescentState;
                                }
                                else
                                {
                                    // update the topologies of the feature line
                                    // i.e. new points inserted; old points removed
                                    // remove old points
                                    bool hasChanges = false;
                                    // Enumerable.Except gives set differences. For example, old
                                    // (0,0),(5,1),(10,0) and new (0,0),(5,1),(7,2),(10,0) give
                                    // nothing to remove and one point, (7,2), to add. pointsToAdd
                                    // is evaluated lazily, after the removals, and CurrentPoints
                                    // is unchanged until both feature lines are done.
                                    var newPoints = polyline.GetPoint3dList();
                                    var pointsToAdd = newPoints.Except(modellingLine.CurrentPoints);
                                    foreach (var oldPoint in modellingLine.CurrentPoints.Except(newPoints))
                                    {
                                        // Each removed vertex is matched to a PI by station; if
                                        // none matches, nothing is deleted, but it still counts as
                                        // a change.
                                        double existingRoundedStation = -1.0;
                                        var existingFeatureLinePoint = FindFeatureLinePoint(existingFeatureLinePoints, oldPoint, alignment, profileView, out existingRoundedStation);
                                        if (existingFeatureLinePoint != default(Point3d))
                                        {
                                            DeleteFeatureLinePoint(modelledFeatureLine, existingFeatureLinePoint);
                                        }

                                        hasChanges = true;
                                        existingFeatureLinePoints = modelledFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                                    }

                                    // Each added vertex becomes a new PI at its station and
                                    // elevation; InsertFeaturePoint places it along the alignment.
                                    foreach (var newPoint in pointsToAdd)
                                    {
                                        double station = 0.0;
                                        double elevation = 0.0;
                                        profileView.FindStationAndElevationAtXY(newPoint.X, newPoint.Y, ref station, ref elevation);
                                        InsertFeaturePoint(station, elevation, alignment, modelledFeatureLine);
                                        hasChanges = true;
                                    }

                                    // A refresh is scheduled only when something was removed or
                                    // added.
                                    if (hasChanges)
                                    {
                                        _editedPolylineId = polyline.Id;
                                        Application.DocumentManager.CurrentDocument.Editor.EnteringQuiescentState += Refresh_EnteringQuiescentState;
                                    }
                                }
                            }
                        }
                    }

                    // update the remembered points
                    modellingLine.CurrentPoints = polyline.GetPoint3dList();
                    // CurrentPoints is updated only after both feature lines have been handled, so
                    // both are compared against the same earlier vertices. If an exception is
                    // thrown, the stored vertices stay as they were.
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // On failure the changes are rolled back, but a refresh is still scheduled, so
                    // RefreshGeotechnicalLine rebuilds the displayed polyline and the error is
                    // logged.
                    trans.Abort();
                    _editedPolylineId = polyline.Id;
                    Application.DocumentManager.CurrentDocument.Editor.EnteringQuiescentState += Refresh_EnteringQuiescentState;
                    Log.Error("[Cross section modelling] Failed to change correlation line", ex);
                }
            }

            // Lines extended at either end have new extents, so each is opened again in its own
            // nested transaction and the modelling line's fixed points are applied to it again,
            // but only if it has any.
            if (updatedLines.Count > 0)
            {
                foreach (var modelledFeatureLine in updatedLines)
                {
                    using (var trans = new NestedAcadTransaction())
                    {
                        var profileView = trans.GetObject(ProfileViewId, OpenMode.ForRead) as ProfileView;
                        var alignment = trans.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                        var featureLine = trans.GetObject(modelledFeatureLine.Id, OpenMode.ForWrite) as FeatureLine;
                        if (modellingLine.FixedPoints?.Count > 0)
                        {
                            _sectionTools.RefreshFixedPoints(alignment, featureLine, modellingLine.FixedPoints);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the corresponding feature line with the replaced feature line
        /// </summary>
        /// <param name="newPoints">The new points</param>
        /// <param name="modellingLine">The modelling line</param>
        private void UpdateReplacedFeatureLinePoint(List<Point3d> newPoints, ModellingLine modellingLine)
        {
            using (var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                // The polyline id is captured before the try so that the catch block can schedule
                // the refresh for it.
                var polylineId = modellingLine.ProjectedPolylineId;
                try
                {
                    var ids = new List<ObjectId>
                    {
                        modellingLine.FeatureLineId1,
                        modellingLine.FeatureLineId2
                    };

                    foreach (var id in ids)
                    {
                        if (id != default(ObjectId))
                        {
                            var modelledFeatureLine = trans.GetObject(id, OpenMode.ForWrite) as FeatureLine;
                            if (modelledFeatureLine != null)
                            {
                                var profileView = trans.GetObject(ProfileViewId, OpenMode.ForRead) as ProfileView;
                                var alignment = trans.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                                var existingFeatureLinePoints = modelledFeatureLine.GetPoints(FeatureLinePointType.PIPoint);

                                bool hasChanges = false;

                                // The first and last new points give the span being replaced. An
                                // empty list makes First throw, which the catch below logs after
                                // rolling back.
                                var startPoint = newPoints.First();
                                var endPoint = newPoints.Last();

                                // adjust the existing feature line
                                double startStation = 0.0;
                                double startElevation = 0.0;
                                profileView.FindStationAndElevationAtXY(startPoint.X, startPoint.Y, ref startStation, ref startElevation);

                                double endStation = 0.0;
                                double endElevation = 0.0;
                                profileView.FindStationAndElevationAtXY(endPoint.X, endPoint.Y, ref endStation, ref endElevation);

                                // Both bounds are rounded to three decimals so they compare the
                                // same way as the PI stations below.
                                var testStartStation = Math.Round(startStation, 3);
                                var testEndStation = Math.Round(endStation, 3);

                                // find points within new extents
                                double rawStation = 0.0;
                                double offset = 0.0;
                                // Only inner PIs are considered, from the second-last down to the
                                // second, so both ends of the feature line survive. Going
                                // downwards means a deletion only shifts points already checked.
                                // For example, new points spanning stations 20 to 40 with inner
                                // PIs at 15, 25, 35 and 45 delete those at 25 and 35.
                                for (var featureId = existingFeatureLinePoints.Count - 2; featureId > 0; featureId--)
                                {
                                    alignment.StationOffset(existingFeatureLinePoints[featureId].X, existingFeatureLinePoints[featureId].Y, ref rawStation, ref offset);
                                    var testRawStation = Math.Round(rawStation, 3);
                                    if (testRawStation >= testStartStation && testRawStation <= testEndStation)
                                    {
                                        this.DeleteFeatureLinePoint(modelledFeatureLine, existingFeatureLinePoints[featureId]);
                                        hasChanges = true;
                                        existingFeatureLinePoints = modelledFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                                    }
                                }

                                double currentStartStation = 0.0;
                                double currentOffset = 0.0;
                                double currentEndStation = 0.0;
                                double endOffset = 0.0;
                                // The feature line's current start and end stations decide whether
                                // each new point lies inside it or beyond one end.
                                alignment.StationOffset(modelledFeatureLine.StartPoint.X, modelledFeatureLine.StartPoint.Y, ref currentStartStation, ref currentOffset);
                                alignment.StationOffset(modelledFeatureLine.EndPoint.X, modelledFeatureLine.EndPoint.Y, ref currentEndStation, ref endOffset);
                                foreach (var newPoint in newPoints)
                                {
                                    double newStation = 0.0;
                                    double newElevation = 0.0;
                                    profileView.FindStationAndElevationAtXY(newPoint.X, newPoint.Y, ref newStation, ref newElevation);
                                    // A point before the start station extends the start and one
                                    // after the end station extends the end. Both end stations are
                                    // read again after each extension, so the next point is tested
                                    // against the new extents.
                                    if (newStation < currentStartStation || newStation > currentEndStation)
                                    {
                                        var start = newStation < currentStartStation;
                                        this.ExtendFeatureLine(newStation, newElevation, alignment, modelledFeatureLine, start);
                                        alignment.StationOffset(modelledFeatureLine.StartPoint.X, modelledFeatureLine.StartPoint.Y, ref currentStartStation, ref currentOffset);
                                        alignment.StationOffset(modelledFeatureLine.EndPoint.X, modelledFeatureLine.EndPoint.Y, ref currentEndStation, ref endOffset);
                                    }
                                    else
                                    {
                                        double existingRoundedStation = -1.0;
                                        // If no PI matches, the rounded station stays -1 and the
                                        // point is inserted as a new PI. A PI at the same station
                                        // is kept and only its elevation changes, when it differs
                                        // at three decimals.
                                        var existingFeatureLinePoint = FindFeatureLinePoint(existingFeatureLinePoints, newPoint, alignment, profileView, out existingRoundedStation);
                                        if (existingRoundedStation == Math.Round(newStation, 3))
                                        {
                                            if (Math.Round(existingFeatureLinePoint.Z, 3) != Math.Round(newElevation, 3))
                                            {
                                                var index = existingFeatureLinePoints.IndexOf(existingFeatureLinePoint);
                                                modelledFeatureLine.SetPointElevation(index, newElevation);
                                            }
                                        }
                                        else
                                        {
                                            this.InsertFeaturePoint(newStation, newElevation, alignment, modelledFeatureLine);
                                        }
                                    }

                                    // Every new point marks a change, so any non-empty list
                                    // schedules the refresh.
                                    hasChanges = true;
                                }

                                if (hasChanges)
                                {
                                    _editedPolylineId = polylineId;
                                    Application.DocumentManager.CurrentDocument.Editor.EnteringQuiescentState += Refresh_EnteringQuiescentState;
                                }
                            }
                        }
                    }

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Abort();
                    _editedPolylineId = polylineId;
                    Application.DocumentManager.CurrentDocument.Editor.EnteringQuiescentState += Refresh_EnteringQuiescentState;
                    Log.Error("[Cross section modelling] Failed to replace correlation line", ex);
                }
            }
        }

        /// <summary>
        /// Updates the corresponding feature line with the copied feature line
        /// </summary>
        /// <param name="targetLineId">The target polyline</param>
        /// <param name="segments">The segment to update</param>
        /// <param name="newPoints">The new points</param>
        /// <param name="modellingLine">The modelling line</param>
        private void UpdateCopiedFeatureLinePoint(ObjectId targetLineId, List<Tuple<Point3d, Point3d>> segments, List<Point2d> newPoints, ModellingLine modellingLine)
        {
            using (var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                try
                {
                    // The target polyline has already been rewritten by CopyModellingLineSections;
                    // it is read here only for its id and its new vertices.
                    var polyline = trans.GetObject(targetLineId, OpenMode.ForRead) as Polyline;

                    var ids = new List<ObjectId>();
                    ids.Add(modellingLine.FeatureLineId1);
                    ids.Add(modellingLine.FeatureLineId2);
                    foreach (var id in ids)
                    {
                        if (id != default(ObjectId))
                        {
                            var modelledFeatureLine = trans.GetObject(id, OpenMode.ForWrite) as FeatureLine;
                            if (modelledFeatureLine != null)
                            {
                                var profileView = trans.GetObject(ProfileViewId, OpenMode.ForRead) as ProfileView;
                                var alignment = trans.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                                var existingFeatureLinePoints = modelledFeatureLine.GetPoints(FeatureLinePointType.PIPoint);

                                bool hasChanges = false;
                                // Each segment is the target chord that CopyModellingLineSections
                                // replaced; its ends are turned into stations so that the old PIs
                                // inside it can be removed.
                                foreach (var segment in segments)
                                {
                                    double testSegmentStartStation = 0.0;
                                    double testSegmentStartElevation = 0.0;
                                    profileView.FindStationAndElevationAtXY(segment.Item1.X, segment.Item1.Y, ref testSegmentStartStation, ref testSegmentStartElevation);

                                    double testSegmentEndStation = 0.0;
                                    double testSegmentEndElevation = 0.0;
                                    profileView.FindStationAndElevationAtXY(segment.Item2.X, segment.Item2.Y, ref testSegmentEndStation, ref testSegmentEndElevation);

                                    // find points within new extents
                                    double testStation = 0.0;
                                    double testOffset = 0.0;
                                    // Only inner PIs are tested, from the second-last down to the
                                    // second, with the list read again after each deletion. If a
                                    // segment's start station is not below its end station, the
                                    // test below cannot hold and nothing is deleted.
                                    for (var featureId = existingFeatureLinePoints.Count - 2; featureId > 0; featureId--)
                                    {
                                        alignment.StationOffset(existingFeatureLinePoints[featureId].X, existingFeatureLinePoints[featureId].Y, ref testStation, ref testOffset);
                                        // Deletes every inner PI whose station lies inside the
                                        // segment, more than 0.001 from both segment ends.
                                        if (testStation > testSegmentStartStation + 0.001 && testStation < testSegmentEndStation - 0.001)
                                        {
                                            this.DeleteFeatureLinePoint(modelledFeatureLine, existingFeatureLinePoints[featureId]);
                                            hasChanges = true;
                                            existingFeatureLinePoints = modelledFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                                        }
                                    }
                                }

                                // Each copied vertex is inserted as a new PI at its station and
                                // elevation, including ones that now fall where old PIs were
                                // deleted.
                                foreach (var newPoint in newPoints)
                                {
                                    double station = 0.0;
                                    double elevation = 0.0;
                                    profileView.FindStationAndElevationAtXY(newPoint.X, newPoint.Y, ref station, ref elevation);
                                    InsertFeaturePoint(station, elevation, alignment, modelledFeatureLine);
                                    hasChanges = true;
                                }

                                if (hasChanges)
                                {
                                    _editedPolylineId = polyline.Id;
                                    Application.DocumentManager.CurrentDocument.Editor.EnteringQuiescentState += Refresh_EnteringQuiescentState;
                                }
                            }
                        }
                    }

                    // update the remembered points
                    modellingLine.CurrentPoints = polyline.GetPoint3dList();
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Abort();
                    // As in the other update methods, a failure rolls back, schedules a refresh of
                    // the target polyline and logs the error.
                    _editedPolylineId = targetLineId;
                    Application.DocumentManager.CurrentDocument.Editor.EnteringQuiescentState += Refresh_EnteringQuiescentState;
                    Log.Error("[Cross section modelling] Failed to copy correlation line", ex);
                }
            }
        }

        /// <summary>
        /// Ensures any modelling lines are from the same point of intersetcion points
        /// </summary>
        /// <param name="modellingLine">The modelling line</param>
        /// <returns>True if breaklines were created, else false</returns>
        private bool EnsureBreaklinesExist(ModellingLine modellingLine)
        {
            // correlations that have been user defined may not have corresponding feature lines
            // need to see if it exists
            var hasChanged = false;
            // Only a line with no first feature line id is treated as missing them. The tools
            // create the feature lines, and split points are then turned into PIs where they meet
            // other feature lines in the site. A true result tells callers that the polyline must
            // be rebuilt with RefreshGeotechnicalLine.
            if (modellingLine.FeatureLineId1 == default(ObjectId))
            {
                _sectionTools.CreateBreaklines(modellingLine);
                hasChanged = true;

                ConvertSplitPointsToPointsOfIntersection(modellingLine);
            }

            return hasChanged;
        }

        /// <summary>
        /// Copies a modelling line to another
        /// </summary>
        /// <param name="sourceLineId">The source polyline id</param>
        /// <param name="targetLineId">The target polyline id</param>
        public void CopyModellingLine(ObjectId sourceLineId, ObjectId targetLineId)
        {
            // A target polyline not tracked in the session leaves everything unchanged.
            var targetLine = GetModellingLine(targetLineId);

            if (targetLine != null)
            {
                // If feature lines were just created, the target polyline is rebuilt and gets a
                // new id, so targetLineId is replaced before the geometry copy uses it.
                if (EnsureBreaklinesExist(targetLine))
                {
                    _editedPolylineId = targetLineId;
                    targetLine = RefreshGeotechnicalLine();
                    targetLineId = targetLine.ProjectedPolylineId;
                }

                if (targetLine != null)
                {
                    // it shouldn't be null, because we just checked and closed the transaction
                    if (targetLine.FeatureLineId1 != default(ObjectId))
                    {
                        // The disposable held here is the document lock, not a transaction; it
                        // covers both the geometry copy and the feature line update.
                        using (var transaction = DocumentManager.Document.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
                        {
                            List<Point2d> newPoints;
                            // The target polyline's vertices are rewritten first. The replaced
                            // chords and the new vertices it returns then drive the feature line
                            // changes.
                            var segments = CopyModellingLineSections(sourceLineId, targetLineId, out newPoints);
                            UpdateCopiedFeatureLinePoint(targetLineId, segments, newPoints, targetLine);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces a modelling line with another
        /// </summary>
        /// <param name="newPoints">The new points</param>
        /// <param name="modellingLine">The target modelling line</param>
        public void ReplaceModellingLine(List<Point3d> newPoints, ModellingLine modellingLine)
        {
            // need to ensure this polyline has Breaklines (feature lines)
            if (modellingLine != null)
            {
                // The polyline id is stored before the refresh because RefreshGeotechnicalLine
                // erases that polyline and returns the entry for its replacement.
                if (EnsureBreaklinesExist(modellingLine))
                {
                    _editedPolylineId = modellingLine.ProjectedPolylineId;
                    modellingLine = RefreshGeotechnicalLine();
                }

                if (modellingLine != null)
                {
                    if (modellingLine.FeatureLineId1 != default(ObjectId))
                    {
                        using (var transaction = DocumentManager.Document.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
                        {
                            // Replaces the feature line points across the span of newPoints while
                            // the document is locked.
                            UpdateReplacedFeatureLinePoint(newPoints, modellingLine);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the modelling line sections to the target line
        /// </summary>
        /// <param name="sourceLineId">The source polyline id</param>
        /// <param name="targetLineId">The target polyline id</param>
        /// <param name="newPoints">The new points</param>
        /// <returns>The list of segments to update</returns>
        private List<Tuple<Point3d, Point3d>> CopyModellingLineSections(ObjectId sourceLineId, ObjectId targetLineId, out List<Point2d> newPoints)
        {
            var segments = new List<Tuple<Point3d, Point3d>>();
            newPoints = new List<Point2d>();
            // Both polylines are read inside a nested transaction, with the target open for write
            // because its vertices are replaced.
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                var sourceLine = transaction.GetObject(sourceLineId, OpenMode.ForRead) as Polyline;
                var targetLine = transaction.GetObject(targetLineId, OpenMode.ForWrite) as Polyline;
                // Runs only when the X ranges overlap, taking each line's start to be left of its
                // end. For example, a source from X 0 to 3 and a target from X 5 to 6 fail the
                // second test, so no segments come back.
                if (sourceLine.StartPoint.X < targetLine.EndPoint.X && targetLine.StartPoint.X < sourceLine.EndPoint.X)
                {
                    // attempt to subset the source & target line
                    var minX = sourceLine.StartPoint.X;
                    var maxX = sourceLine.EndPoint.X;
                    var fixedPoints = this.GetFixedPoints(sourceLine, targetLine, ref minX, ref maxX);
                    if (minX < maxX)
                    {
                        var sourceLevelLines = new List<Line>();
                        var targetLevelLines = new List<Line>();
                        // May swap sourceLine for a clone that has the fixed points added. The
                        // vertex lookups below therefore use that clone, while the target polyline
                        // itself gets the fixed points.
                        SegmentLinesBasedOnFixedPoints(ref sourceLine, ref targetLine, fixedPoints, sourceLevelLines, targetLevelLines);
                        for (int segmentId = 0; segmentId < sourceLevelLines.Count; segmentId++)
                        {
                            var sourceLevelLine = sourceLevelLines[segmentId];
                            var targetLevelLine = targetLevelLines[segmentId];

                            // Each chord's ends are vertices of their line, so their indices bound
                            // the interior vertices to copy and to remove.
                            var startSourcePointIndex = sourceLine.GetPointIndexAt(sourceLevelLine.StartPoint);
                            var endSourcePointIndex = sourceLine.GetPointIndexAt(sourceLevelLine.EndPoint);

                            var startTargetPointIndex = targetLine.GetPointIndexAt(targetLevelLine.StartPoint);
                            var endTargetPointIndex = targetLine.GetPointIndexAt(targetLevelLine.EndPoint);

                            // The target chord is returned so that UpdateCopiedFeatureLinePoint
                            // can delete the PIs lying inside it.
                            segments.Add(new Tuple<Point3d, Point3d>(targetLevelLine.StartPoint, targetLevelLine.EndPoint));

                            // remove the segment to be copied
                            for (var vertexId = endTargetPointIndex - 1; vertexId > startTargetPointIndex; vertexId--)
                            {
                                targetLine.RemoveVertexAt(vertexId);
                            }

                            var targetPointId = startTargetPointIndex;
                            // Each interior source vertex is inserted after the previous one,
                            // starting just after the chord's start index. It keeps its X and its
                            // height above the source chord, measured against the target chord.
                            for (var vertexId = startSourcePointIndex + 1; vertexId < endSourcePointIndex; vertexId++)
                            {
                                targetPointId++;
                                var currentCoordinate = sourceLine.GetPoint2dAt(vertexId);
                                // The vertex X is taken as a fraction of the chord's X span, and
                                // each chord is sampled at that fraction of its own length.
                                var fraction = (currentCoordinate.X - sourceLevelLine.StartPoint.X) / (sourceLevelLine.EndPoint.X - sourceLevelLine.StartPoint.X);
                                // Example: a source vertex at (1.5, 2.0) over a source chord that
                                // reads 1.2 at that X has an offset of 0.8. If the target
                                // chord reads 3.0 there, the new vertex is (1.5, 3.8).
                                var currentElevationOffset = currentCoordinate.Y - sourceLevelLine.GetPointAtDist(fraction * sourceLevelLine.Length).Y;
                                var newCoordinate = new Point2d(currentCoordinate.X, targetLevelLine.GetPointAtDist(fraction * targetLevelLine.Length).Y + currentElevationOffset);
                                newPoints.Add(newCoordinate);
                                targetLine.AddVertexAt(targetPointId, newCoordinate, 0, -1, -1);
                            }
                        }
                    }
                }
            }

            return segments;
        }

        /// <summary>
        /// Segments the lines based on the fixed points
        /// The source lines, resulting segments will be the strip offset from the profile
        /// The target lines, resulting segments will be from an existing profile
        /// </summary>
        /// <param name="sourceLine">The source line</param>
        /// <param name="targetLine">The target line</param>
        /// <param name="fixedPoints">The fixed points</param>
        /// <param name="sourceLevelLines">The resulting segments</param>
        /// <param name="targetLevelLines">The resulting corresponding segment</param>
        private void SegmentLinesBasedOnFixedPoints(ref Polyline sourceLine, ref Polyline targetLine, List<double> fixedPoints, List<Line> sourceLevelLines, List<Line> targetLevelLines)
        {
            // With fixed points, both lines are cut into matching chords at each fixed X. The
            // source is cloned first so that adding points does not change the source polyline in
            // the drawing.
            if (fixedPoints.Count > 0)
            {
                // temporarily emulate adding fixed points to the source
                sourceLine = sourceLine.Clone() as Polyline;
                _sectionTools.AddFixedPointsToProjectedPolyline(ref sourceLine, fixedPoints);
                _sectionTools.AddFixedPointsToProjectedPolyline(ref targetLine, fixedPoints);

                // Chords run from each line's start to the first fixed X, then between consecutive
                // fixed X values; the two lists are built in step, so chord i in one list matches
                // chord i in the other.
                var previousSourcePoint = sourceLine.StartPoint;
                var previousTargetPoint = targetLine.StartPoint;
                for (var fixedId = 0; fixedId < fixedPoints.Count; fixedId++)
                {
                    var currentSourcePoint = sourceLine.GetPoint3dAtX(fixedPoints[fixedId]).Value;
                    sourceLevelLines.Add(new Line(previousSourcePoint, currentSourcePoint));
                    previousSourcePoint = currentSourcePoint;

                    var currentTargetPoint = targetLine.GetPoint3dAtX(fixedPoints[fixedId]).Value;
                    targetLevelLines.Add(new Line(previousTargetPoint, currentTargetPoint));
                    previousTargetPoint = currentTargetPoint;
                }

                // A closing chord to the end points is added only when both lines end at the same
                // X; otherwise the last fixed X is already the end of the overlap.
                if (sourceLine.EndPoint.X == targetLine.EndPoint.X)
                {
                    sourceLevelLines.Add(new Line(previousSourcePoint, sourceLine.EndPoint));
                    targetLevelLines.Add(new Line(previousTargetPoint, targetLine.EndPoint));
                }

                // When the starts differ, the first chord runs from a start outside the overlap to
                // the overlap's lower bound. For example, a source from X 0 to 3 and a target from
                // X 1 to 2 give chords 0 to 1 and 1 to 2, and only 1 to 2 is kept.
                if (sourceLine.StartPoint.X != targetLine.StartPoint.X)
                {
                    // remove the first line of the segmented lines
                    sourceLevelLines.RemoveAt(0);
                    targetLevelLines.RemoveAt(0);
                }
            }
            else
            {
                // Without fixed points, each line becomes one chord from its start to its end.
                sourceLevelLines.Add(new Line(sourceLine.StartPoint, sourceLine.EndPoint));
                targetLevelLines.Add(new Line(targetLine.StartPoint, targetLine.EndPoint));
            }
        }

        /// <summary>
        /// Gets the fixed points within the interval of the two lines
        /// </summary>
        /// <param name="sourceLine">The source line</param>
        /// <param name="targetLine">The target line</param>
        /// <param name="minX">The resulting minimum interval</param>
        /// <param name="maxX">The resulting maximum interval</param>
        /// <returns>The fixed points</returns>
        private List<double> GetFixedPoints(Polyline sourceLine, Polyline targetLine, ref double minX, ref double maxX)
        {
            var fixedPoints = new List<double>();

            // Every fixed X known to the section tools is collected first; those outside the
            // overlap are dropped below.
            foreach (var fixedPoint in _sectionTools.FixedPoints)
            {
                fixedPoints.Add(fixedPoint.PositionX);
            }

            fixedPoints.Sort();
            // Differing starts add the later start as both the lower bound and a cut point;
            // differing ends add the earlier end as the upper bound and a cut point.
            if (sourceLine.StartPoint.X != targetLine.StartPoint.X)
            {
                minX = Math.Max(sourceLine.StartPoint.X, targetLine.StartPoint.X);
                fixedPoints.Add(minX);
            }

            if (sourceLine.EndPoint.X != targetLine.EndPoint.X)
            {
                maxX = Math.Min(sourceLine.EndPoint.X, targetLine.EndPoint.X);
                fixedPoints.Add(maxX);
            }

            // The bounds are copied to locals because C# lambdas cannot capture ref parameters.
            // For example, a source from X 0 to 3 and a target from X 1 to 2, with tool fixed
            // points at 1.5 and 2.5, give 1, 1.5 and 2.
            var minRange = minX;
            var maxRange = maxX;
            fixedPoints.RemoveAll(x => x < minRange || x > maxRange);
            fixedPoints.Sort();

            return fixedPoints;
        }

        /// <summary>
        /// Find feature line point.
        /// </summary>
        /// <param name="featureLinePoints">The feature line points.</param>
        /// <param name="projectedPoint">The projected point.</param>
        /// <param name="alignment">The alignment.</param>
        /// <param name="profileView">The profile view.</param>
        /// <param name="roundedFeatureStation">The rounded feature station.</param>
        /// <returns>Returns the FindFeatureLinePoint</returns>
        private Point3d FindFeatureLinePoint(Point3dCollection featureLinePoints, Point3d projectedPoint, Alignment alignment, ProfileView profileView, out double roundedFeatureStation)
        {
            // The default point and -1 are returned when nothing matches, and callers test for
            // exactly these values.
            var fixedPoint = new Point3d();
            roundedFeatureStation = -1.0;
            double projectedStation = 0.0;
            double elevation = 0.0;
            // The projected point's station comes from the profile view, while each PI's station
            // comes from the alignment; both are rounded to three decimals.
            profileView.FindStationAndElevationAtXY(projectedPoint.X, projectedPoint.Y, ref projectedStation, ref elevation);
            var roundedProjectedStation = Math.Round(projectedStation, 3);

            double fixedPointStation = 0.0;
            double fixedPointOffset = 0.0;
            for (var i = 0; i < featureLinePoints.Count; i++)
            {
                alignment.StationOffset(featureLinePoints[i].X, featureLinePoints[i].Y, ref fixedPointStation, ref fixedPointOffset);

                var roundedFixedPointStation = Math.Round(fixedPointStation, 3);
                // The first PI within 0.003 is taken. For example, a projected station of 12.3456
                // rounds to 12.346, and a PI at 12.3441 rounds to 12.344; the difference of 0.002
                // is a match.
                if (Math.Abs(roundedFixedPointStation - roundedProjectedStation) < 0.003)
                {
                    fixedPoint = featureLinePoints[i];
                    roundedFeatureStation = roundedFixedPointStation;
                    break;
                }
            }

            return fixedPoint;
        }

        /// <summary>
        /// Refreshes the display when entering quiescent state event handler
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private void Refresh_EnteringQuiescentState(object sender, EventArgs e)
        {
            // A session already cleared by ClearSectionLines leaves nothing to mark or rebuild,
            // and the handler only unsubscribes.
            if (_sectionLines != null)
            {
                // The alignment of the first section line gets a true boolean record under the key
                // below. An empty list gives null and skips this step.
                var alignmentId = _sectionLines.FirstOrDefault()?.AlignmentId;
                if (alignmentId != null)
                {
                    using (var transaction = Application.DocumentManager.CurrentDocument.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
                    {
                        using (AcadTransaction nestedTransaction = new OpenCloseAcadTransaction())
                        {
                            var alignment = nestedTransaction.GetObject(alignmentId.Value, OpenMode.ForWrite) as Alignment;
                            var alignmentSettings = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateBoolXValue(true));
                            ExtensionDictionaryManager.AddXRecord("HBSI_Modified_Interpretation", alignment, alignmentSettings, nestedTransaction);
                        }
                    }
                }

                // The edited polyline is rebuilt from the feature lines under a document lock.
                using (var transaction = Application.DocumentManager.CurrentDocument.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
                {
                    this.RefreshGeotechnicalLine();
                }
            }

            // Unsubscribing makes each subscription run only once, at the next idle point.
            Application.DocumentManager.CurrentDocument.Editor.EnteringQuiescentState -= Refresh_EnteringQuiescentState;
        }

        /// <summary>
        /// Refreshes the modelling lines
        /// </summary>
        /// <returns>The refreshed modelling line</returns>
        private ModellingLine RefreshGeotechnicalLine()
        {
            ModellingLine editedModellingLine = null;

            // Returns null when no polyline is pending or that polyline is already erased.
            if (_editedPolylineId != default(ObjectId)
                && !_editedPolylineId.IsErased)
            {
                editedModellingLine = _sectionLines.FirstOrDefault(x => x.ProjectedPolylineId == _editedPolylineId);

                using (AcadTransaction transaction = new NestedAcadTransaction())
                {
                    // The current space is opened for write because SetProjectedPolyline adds the
                    // replacement polyline there.
                    var currentSpace = transaction.GetObject(HostApplicationServices.WorkingDatabase.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;

                    // The old polyline is detached and erased before its replacement is drawn from
                    // the profile.
                    DeleteSectionLine(transaction, _editedPolylineId);

                    var profileView = transaction.GetObject(ProfileViewId, OpenMode.ForRead) as ProfileView;
                    var profile = transaction.GetObject(editedModellingLine.ProfileId, OpenMode.ForRead) as Profile;
                    // Passed by ref, so the entry may come back with a new projected polyline id,
                    // which the following lines use.
                    _sectionTools.SetProjectedPolyline(profileView, profile, currentSpace, transaction, ref editedModellingLine);

                    var polyline = transaction.GetObject(editedModellingLine.ProjectedPolylineId, OpenMode.ForWrite) as Polyline;
                    // The new polyline gets the same Modified and Erased handlers as the one it
                    // replaces.
                    SubscribeForSectionLineEvents(polyline);
                }

                if (_grips != null)
                {
                    // The grips are rebuilt from all section lines, with the vertical points taken
                    // from the rebuilt line.
                    var gripsData = new ModellingGripsData(_sectionLines, ProfileViewId);
                    gripsData.InitialiseVerticalPoints(editedModellingLine);
                    _grips.Refresh(gripsData);
                }

                // Adds the new polyline to whatever is currently selected.
                Reselect(_editedPolylineId, editedModellingLine.ProjectedPolylineId);
            }

            return editedModellingLine;
        }

        /// <summary>
        /// Selects the new line when the old line was selected
        /// </summary>
        /// <param name="oldId">The old id</param>
        /// <param name="newId">The new id</param>
        private void Reselect(ObjectId oldId, ObjectId newId)
        {
            // Without an implied selection only the new id is selected; otherwise it is appended,
            // so two selected ids become three.
            var lastSelection = Application.DocumentManager.CurrentDocument.Editor.SelectImplied().Value;
            ObjectId[] objectIds = null;
            if (lastSelection == null)
            {
                objectIds = new ObjectId[] { newId };
            }
            else
            {
                var lastObjectIds = lastSelection.GetObjectIds();
                objectIds = new ObjectId[lastObjectIds.Length + 1];
                lastObjectIds.CopyTo(objectIds, 0);
                objectIds[lastObjectIds.Length] = newId;
            }

            Application.DocumentManager.CurrentDocument.Editor.SetImpliedSelection(objectIds);
        }

        /// <summary>
        /// Event handler for the projected section polyline erased event
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private void ProjectedPolyline_Erased(object sender, ObjectErasedEventArgs e)
        {
            var projectedPolyline = sender as Polyline;
            if (projectedPolyline != null)
            {
                // The polyline is detached and its entry dropped, so later updates and
                // ClearSectionLines no longer see a polyline the user erased.
                projectedPolyline.Modified -= ProjectedPolyline_Modified;
                projectedPolyline.Erased -= ProjectedPolyline_Erased;

                if (_sectionLines != null)
                {
                    var sectionLine = _sectionLines.FirstOrDefault(x => x.ProjectedPolylineId == projectedPolyline.Id);
                    if (sectionLine != null)
                    {
                        _sectionLines.Remove(sectionLine);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the feature line point.
        /// </summary>
        /// <param name="featureLine">The feature line.</param>
        /// <param name="point">The point.</param>
        private void DeleteFeatureLinePoint(FeatureLine featureLine, Point3d point)
        {
            // A point that is an elevation point is removed as one; otherwise it is removed as a
            // PI if it appears among all points. Any other point is left as it is.
            if (featureLine.GetPoints(FeatureLinePointType.ElevationPoint).Contains(point))
            {
                featureLine.DeleteElevationPoint(point);
            }
            else if (featureLine.GetPoints(FeatureLinePointType.AllPoints).Contains(point))
            {
                featureLine.DeletePIPoint(point);
            }
        }

        /// <summary>
        /// Inserts the feature point.
        /// </summary>
        /// <param name="station">The station.</param>
        /// <param name="elevation">The elevation.</param>
        /// <param name="alignment">The alignment.</param>
        /// <param name="featureLine">The feature line.</param>
        private void InsertFeaturePoint(double station, double elevation, Alignment alignment, FeatureLine featureLine)
        {
            // The station is used as a distance along the alignment to find plan X and Y, and the
            // elevation becomes Z of the new PI.
            var point = alignment.GetPointAtDistance(station);
            featureLine.InsertPIPoint(new Point3d(point.X, point.Y, elevation));
        }

        /// <summary>
        /// Extends the feature line.
        /// </summary>
        /// <param name="station">The station.</param>
        /// <param name="elevation">The elevation.</param>
        /// <param name="alignment">The alignment.</param>
        /// <param name="featureLine">The feature line.</param>
        /// <param name="isStart">if set to <c>true</c> [is start].</param>
        private void ExtendFeatureLine(double station, double elevation, Alignment alignment, FeatureLine featureLine, bool isStart)
        {
            // The target point is the alignment position at that station with the given elevation.
            // If Extend throws, the failure is logged and the fallback extends through a temporary
            // far point instead.
            var point = alignment.GetPointAtDistance(station);
            point = new Point3d(point.X, point.Y, elevation);
            try
            {
                featureLine.Extend(isStart, point);
            }
            catch (Exception ex)
            {
                Log.Information("Feature line failed to be extended. Attempting extend beyond geometry points. Feature line: {0}, Alignment: {1}, exception: {2}", featureLine.Name, alignment.Name, ex);
                ExtendFeatureLineBeyondPI(point, station, elevation, alignment, featureLine, isStart);
            }
        }

        /// <summary>
        /// Extends the feature line.
        /// </summary>
        /// <param name="newPoint">The new point.</param>
        /// <param name="station">The station.</param>
        /// <param name="elevation">The elevation.</param>
        /// <param name="alignment">The alignment.</param>
        /// <param name="featureLine">The feature line.</param>
        /// <param name="isStart">if set to <c>true</c> [is start].</param>
        private void ExtendFeatureLineBeyondPI(Point3d newPoint, double station, double elevation, Alignment alignment, FeatureLine featureLine, bool isStart)
        {
            // get exaggerated grade
            var vector = new Vector3d();
            var extendPoint = new Point3d();
            var existing = featureLine.GetPoints(FeatureLinePointType.PIPoint);

            // The feature line's two ends are projected onto the alignment in plan to get their
            // distances along it.
            var alignmentStartDistance = alignment.GetDistAtPoint(alignment.GetClosestPointTo(featureLine.StartPoint, Vector3d.ZAxis, true));
            var alignmentEndDistance = alignment.GetDistAtPoint(alignment.GetClosestPointTo(featureLine.EndPoint, Vector3d.ZAxis, true));
            var gradeChainage = alignmentEndDistance - alignmentStartDistance;

            // At the start, the direction runs from the start to the second PI and the distance is
            // the start's distance along the alignment; at the end, it runs from the end to the
            // second-last PI over the length that remains past the end. The value computed above
            // is overwritten in both branches.
            if (isStart)
            {
                gradeChainage = alignmentStartDistance;
                vector = existing[1] - featureLine.StartPoint;
                extendPoint = featureLine.StartPoint;
            }
            else
            {
                gradeChainage = alignment.Length - alignmentEndDistance;
                vector = existing[existing.Count - 2] - featureLine.EndPoint;
                extendPoint = featureLine.EndPoint;
            }

            // Scaling the end direction by distance over its length pushes the temporary point
            // that far beyond the end, in the direction away from the neighbouring PI. For
            // example, a start 30 along the alignment and a second PI 5 away give a factor of 6,
            // so the point lies 30 beyond the start.
            var exaggeratedElevation = gradeChainage / vector.Length;

            var extendVector = vector.MultiplyBy(exaggeratedElevation);
            extendPoint -= extendVector;

            // The line is extended to the far point, the real point is inserted as a PI, and the
            // far point is deleted, leaving the new end at the requested station.
            featureLine.Extend(isStart, extendPoint);
            featureLine.InsertPIPoint(newPoint);
            featureLine.DeletePIPoint(extendPoint);

            // workaround - bring back chainages which are now out of extents
            var allPoints = alignment.GetStationSet(StationTypes.All);
            var stations = isStart ? allPoints.Where(x => x.RawStation > station && x.RawStation < alignmentStartDistance) :
                                     allPoints.Where(x => x.RawStation > alignmentEndDistance && x.RawStation < station);

            if (stations != null && stations.Count() > 0)
            {
                foreach (var line in stations)
                {
                    var projectedPoint = GetAlignmentStationPointProjectedToFeatureLine(alignment, featureLine, line);
                    if (projectedPoint != default(Point3d) && !existing.ContainsEquals(projectedPoint))
                    {
                        try
                        {
                            featureLine.InsertPIPoint(projectedPoint);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("[ExtendFeatureLineBeyond] Failed to insert elevation point. Feature line: {0}, Alignment: {1}", ex, featureLine?.Name, alignment?.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the feature line levels from alignment chainage.
        /// </summary>
        /// <param name="alignment">The alignment.</param>
        /// <param name="featureLine">The feature line.</param>
        /// <param name="verticalStation">The vertical station.</param>
        /// <returns>Returns the <see cref="Point3d"/></returns>
        private static Point3d GetAlignmentStationPointProjectedToFeatureLine(Alignment alignment, FeatureLine featureLine, Station verticalStation)
        {
            var returnPoint = new Point3d();
            try
            {
                // work with elevation point
                var alignmentPoint = alignment.GetPointAtDistance(verticalStation.RawStation);
                // X and Y come from the alignment at the station, and Z from the closest point on
                // the feature line in plan. On an exception the error is logged and the default
                // point comes back, which the caller skips.
                var alignmentFeatureLineProjection = featureLine.GetClosestPointTo(alignmentPoint, Vector3d.ZAxis, true);
                returnPoint = new Point3d(alignmentPoint.X, alignmentPoint.Y, alignmentFeatureLineProjection.Z);
            }
            catch (Exception ex)
            {
                Log.Error("[Section Modelling] Failed to project alignment point to feature line. Feature line: {0}, Alignment: {1}", ex, featureLine?.Name, alignment?.Name);
            }

            return returnPoint;
        }

        /// <summary>
        /// Runs for both feature lines in one nested transaction and returns true if either one
        /// gained a PI.
        /// </summary>
        public static bool ConvertSplitPointsToPointsOfIntersection(ModellingLine modellingLine)
        {
            var returnChanged = false;
            var featureLine1Changed = false;
            var featureLine2Changed = false;
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                if (modellingLine.FeatureLineId1 != default(ObjectId))
                {
                    featureLine1Changed = ConvertSplitPointsToPointsOfIntersection(modellingLine.FeatureLineId1, transaction);
                }

                if (modellingLine.FeatureLineId2 != default(ObjectId))
                {
                    featureLine2Changed = ConvertSplitPointsToPointsOfIntersection(modellingLine.FeatureLineId2, transaction);
                }
            }

            returnChanged = featureLine1Changed || featureLine2Changed;

            return returnChanged;
        }

        /// <summary>
        /// Acts only when the line has more points than PIs. It is intersected with every other
        /// feature line in its site, both extended, and each distinct crossing is added as a PI to
        /// either line unless that line already has a point within 0.3 in plan.
        /// </summary>
        private static bool ConvertSplitPointsToPointsOfIntersection(ObjectId modelledFeatureLineId, AcadTransaction transaction)
        {
            var hasChanged = false;
            var modelledFeatureLine = transaction.GetObject(modelledFeatureLineId, OpenMode.ForWrite) as FeatureLine;
            var modelledPoints = modelledFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
            if (modelledFeatureLine.PointsCount != modelledPoints.Count)
            {
                var sourceSite = transaction.GetObject(modelledFeatureLine.SiteId, OpenMode.ForRead) as Site;
                var sourceIds = sourceSite.GetFeatureLineIds();
                foreach (ObjectId sourceId in sourceIds)
                {
                    if (sourceId != modelledFeatureLine.Id)
                    {
                        var intersectionPoints = new Point3dCollection();
                        var sourceFeatureLine = transaction.GetObject(sourceId, OpenMode.ForWrite) as FeatureLine;
                        sourceFeatureLine.IntersectWith(modelledFeatureLine, Intersect.ExtendBoth, intersectionPoints, IntPtr.Zero, IntPtr.Zero);
                        if (intersectionPoints.Count > 0)
                        {
                            var resultingPoints = intersectionPoints.Distinct();
                            var sourcePoints = sourceFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                            foreach (var point in resultingPoints)
                            {
                                if (!modelledPoints.ContainsEqualsInPlan(point, 0.3))
                                {
                                    try
                                    {
                                        modelledFeatureLine.InsertPIPoint(point);
                                        hasChanged = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Information("[Profile Modelling - ConvertSplitPointsToPointsOfIntersection]", ex);
                                    }
                                    finally
                                    {
                                        // The crossing is recorded even if the insert failed, so
                                        // the same spot is not tried again against later lines in
                                        // the site.
                                        modelledPoints.Add(point);
                                    }
                                }

                                // The other line gets the crossing too, so both lines share a PI
                                // there; inserts that fail are logged and skipped.
                                if (!sourcePoints.ContainsEqualsInPlan(point, 0.3))
                                {
                                    try
                                    {
                                        sourceFeatureLine.InsertPIPoint(point);
                                        hasChanged = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Information("[Profile Modelling - ConvertSplitPointsToPointsOfIntersection]", ex);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return hasChanged;
        }

        /// <summary>
        /// Two lines running from X 0 to 3 share both start and end, so GetFixedPoints adds no
        /// bounds. With no tool fixed points between 0 and 3 the list is empty and one chord
        /// results, from (0,1) to (3,2), which matches the checks on start X 0.
        /// </summary>
        public void Test1()
        {
            var polyline = new Polyline();
            polyline.AddVertexAt(0, new Point2d(0, 1), 0, -1, -1);
            polyline.AddVertexAt(1, new Point2d(1, 2), 0, -1, -1);
            polyline.AddVertexAt(2, new Point2d(2, 1), 0, -1, -1);
            polyline.AddVertexAt(3, new Point2d(3, 2), 0, -1, -1);
            var fixedArea = new Polyline();
            fixedArea.AddVertexAt(0, new Point2d(0, 0), 0, -1, -1);
            fixedArea.AddVertexAt(1, new Point2d(3, 0), 0, -1, -1);
            double startX = polyline.StartPoint.X;
            double endX = polyline.EndPoint.X;
            var fixedPoints = GetFixedPoints(polyline, fixedArea, ref startX, ref endX);
            if (startX < endX)
            {
                var previousLevels = new List<Line>();
                var areaLevels = new List<Line>();
                SegmentLinesBasedOnFixedPoints(ref polyline, ref fixedArea, fixedPoints, previousLevels, areaLevels);
                if (previousLevels.Count == 1)
                {
                    if (previousLevels[0].StartPoint.X == 0)
                    {
                        var endLevelChainage = previousLevels[0].EndPoint.X;
                    }
                }
            }
        }

        /// <summary>
        /// A target from X 1 to 2 under a source from X 0 to 3 sets minX to 1 and maxX to 2, both
        /// as cut points. The chords run from 0 to 1 and from 1 to 2; the ends differ, so no
        /// closing chord is added, and the starts differ, so the first chord is dropped, leaving
        /// one chord starting at X 1.
        /// </summary>
        public void Test2()
        {
            var polyline = new Polyline();
            polyline.AddVertexAt(0, new Point2d(0, 1), 0, -1, -1);
            polyline.AddVertexAt(1, new Point2d(1, 2), 0, -1, -1);
            polyline.AddVertexAt(2, new Point2d(2, 1), 0, -1, -1);
            polyline.AddVertexAt(3, new Point2d(3, 2), 0, -1, -1);
            var fixedArea = new Polyline();
            fixedArea.AddVertexAt(0, new Point2d(1, 0), 0, -1, -1);
            fixedArea.AddVertexAt(1, new Point2d(2, 0), 0, -1, -1);
            double startX = polyline.StartPoint.X;
            double endX = polyline.EndPoint.X;
            var fixedPoints = GetFixedPoints(polyline, fixedArea, ref startX, ref endX);
            if (startX < endX)
            {
                var previousLevels = new List<Line>();
                var areaLevels = new List<Line>();
                SegmentLinesBasedOnFixedPoints(ref polyline, ref fixedArea, fixedPoints, previousLevels, areaLevels);
                if (previousLevels.Count == 1)
                {
                    if (previousLevels[0].StartPoint.X == 1)
                    {
                        var endLevelChainage = previousLevels[0].EndPoint.X;
                    }
                }
            }
        }

        /// <summary>
        /// A source from X 1 to 3 over a target from X 0 to 4 gives cut points 1 and 3. The chords
        /// run from 1 to 1 and from 1 to 3; the first is dropped because the starts differ, so the
        /// remaining chord starts at X 1 and ends at X 3.
        /// </summary>
        public void Test3()
        {
            var polyline = new Polyline();
            polyline.AddVertexAt(0, new Point2d(1, 2), 0, -1, -1);
            polyline.AddVertexAt(1, new Point2d(2, 1), 0, -1, -1);
            polyline.AddVertexAt(2, new Point2d(3, 2), 0, -1, -1);
            var fixedArea = new Polyline();
            fixedArea.AddVertexAt(0, new Point2d(0, 0), 0, -1, -1);
            fixedArea.AddVertexAt(1, new Point2d(4, 0), 0, -1, -1);
            double startX = polyline.StartPoint.X;
            double endX = polyline.EndPoint.X;
            var fixedPoints = GetFixedPoints(polyline, fixedArea, ref startX, ref endX);
            if (startX < endX)
            {
                var previousLevels = new List<Line>();
                var areaLevels = new List<Line>();
                SegmentLinesBasedOnFixedPoints(ref polyline, ref fixedArea, fixedPoints, previousLevels, areaLevels);
                if (previousLevels[0].StartPoint.X == 1)
                {
                    var endLevelChainage = previousLevels.Last().EndPoint.X;
                }
            }
        }

        /// <summary>
        /// A source from X 1 to 3 and a target from X 0 to 3 differ only at the start, giving cut
        /// point 1 with maxX left at 3. Equal ends add a closing chord from 1 to 3, and the leading
        /// chord is dropped, leaving one chord from 1 to 3.
        /// </summary>
        public void Test4()
        {
            var polyline = new Polyline();
            polyline.AddVertexAt(0, new Point2d(1, 2), 0, -1, -1);
            polyline.AddVertexAt(1, new Point2d(2, 1), 0, -1, -1);
            polyline.AddVertexAt(2, new Point2d(3, 2), 0, -1, -1);
            var fixedArea = new Polyline();
            fixedArea.AddVertexAt(0, new Point2d(0, 0), 0, -1, -1);
            fixedArea.AddVertexAt(1, new Point2d(3, 0), 0, -1, -1);
            double startX = polyline.StartPoint.X;
            double endX = polyline.EndPoint.X;
            var fixedPoints = GetFixedPoints(polyline, fixedArea, ref startX, ref endX);
            if (startX < endX)
            {
                var previousLevels = new List<Line>();
                var areaLevels = new List<Line>();
                SegmentLinesBasedOnFixedPoints(ref polyline, ref fixedArea, fixedPoints, previousLevels, areaLevels);
                if (previousLevels[0].StartPoint.X == 1)
                {
                    var endLevelChainage = previousLevels.Last().EndPoint.X;
                }
            }
        }

        /// <summary>
        /// A source from X 0 to 3 and a target from X 0 to 4 differ only at the end, giving cut
        /// point 3. With equal starts the chord from 0 to 3 is kept, and the differing ends add no
        /// closing chord, so one chord starts at X 0.
        /// </summary>
        public void Test5()
        {
            var polyline = new Polyline();
            polyline.AddVertexAt(0, new Point2d(0, 1), 0, -1, -1);
            polyline.AddVertexAt(1, new Point2d(1, 2), 0, -1, -1);
            polyline.AddVertexAt(2, new Point2d(2, 1), 0, -1, -1);
            polyline.AddVertexAt(3, new Point2d(3, 2), 0, -1, -1);
            var fixedArea = new Polyline();
            fixedArea.AddVertexAt(0, new Point2d(0, 0), 0, -1, -1);
            fixedArea.AddVertexAt(1, new Point2d(4, 0), 0, -1, -1);
            double startX = polyline.StartPoint.X;
            double endX = polyline.EndPoint.X;
            var fixedPoints = GetFixedPoints(polyline, fixedArea, ref startX, ref endX);
            if (startX < endX)
            {
                var previousLevels = new List<Line>();
                var areaLevels = new List<Line>();
                SegmentLinesBasedOnFixedPoints(ref polyline, ref fixedArea, fixedPoints, previousLevels, areaLevels);
                if (previousLevels.Count == 1)
                {
                    if (previousLevels[0].StartPoint.X == 0)
                    {
                        var endLevelChainage = previousLevels[0].EndPoint.X;
                    }
                }
            }
        }

        /// <summary>
        /// A source from X 0 to 3 and a target from X 1 to 4 give minX 1 and maxX 3 as cut points.
        /// The chords run from 0 to 1 and from 1 to 3; the first is dropped, leaving one chord from
        /// 1 to 3.
        /// </summary>
        public void Test6()
        {
            var polyline = new Polyline();
            polyline.AddVertexAt(0, new Point2d(0, 1), 0, -1, -1);
            polyline.AddVertexAt(1, new Point2d(1, 2), 0, -1, -1);
            polyline.AddVertexAt(2, new Point2d(2, 1), 0, -1, -1);
            polyline.AddVertexAt(3, new Point2d(3, 2), 0, -1, -1);
            var fixedArea = new Polyline();
            fixedArea.AddVertexAt(0, new Point2d(1, 0), 0, -1, -1);
            fixedArea.AddVertexAt(1, new Point2d(4, 0), 0, -1, -1);
            double startX = polyline.StartPoint.X;
            double endX = polyline.EndPoint.X;
            var fixedPoints = GetFixedPoints(polyline, fixedArea, ref startX, ref endX);
            if (startX < endX)
            {
                var previousLevels = new List<Line>();
                var areaLevels = new List<Line>();
                SegmentLinesBasedOnFixedPoints(ref polyline, ref fixedArea, fixedPoints, previousLevels, areaLevels);
                if (previousLevels[0].StartPoint.X == 1)
                {
                    var endLevelChainage = previousLevels.Last().EndPoint.X;
                }
            }
        }

        /// <summary>
        /// A source from X 1 to 4 and a target from X 0 to 3 also give cut points 1 and 3. The
        /// source's first chord runs from 1 to 1 and is dropped because the starts differ, so the
        /// remaining chord runs from 1 to 3.
        /// </summary>
        public void Test7()
        {
            var polyline = new Polyline();
            polyline.AddVertexAt(0, new Point2d(1, 1), 0, -1, -1);
            polyline.AddVertexAt(1, new Point2d(2, 2), 0, -1, -1);
            polyline.AddVertexAt(2, new Point2d(3, 1), 0, -1, -1);
            polyline.AddVertexAt(3, new Point2d(4, 2), 0, -1, -1);
            var fixedArea = new Polyline();
            fixedArea.AddVertexAt(0, new Point2d(0, 0), 0, -1, -1);
            fixedArea.AddVertexAt(1, new Point2d(3, 0), 0, -1, -1);
            double startX = polyline.StartPoint.X;
            double endX = polyline.EndPoint.X;
            var fixedPoints = GetFixedPoints(polyline, fixedArea, ref startX, ref endX);
            if (startX < endX)
            {
                var previousLevels = new List<Line>();
                var areaLevels = new List<Line>();
                SegmentLinesBasedOnFixedPoints(ref polyline, ref fixedArea, fixedPoints, previousLevels, areaLevels);
                if (previousLevels[0].StartPoint.X == 1)
                {
                    var endLevelChainage = previousLevels.Last().EndPoint.X;
                }
            }
        }

        /// <summary>
        /// A source from X 1 to 4 and a target from X 5 to 6 do not overlap: minX becomes 5 and
        /// maxX 4, the filter removes both cut points, and because minX is not below maxX no
        /// segmenting takes place.
        /// </summary>
        public void Test8()
        {
            var polyline = new Polyline();
            polyline.AddVertexAt(0, new Point2d(1, 1), 0, -1, -1);
            polyline.AddVertexAt(1, new Point2d(2, 2), 0, -1, -1);
            polyline.AddVertexAt(2, new Point2d(3, 1), 0, -1, -1);
            polyline.AddVertexAt(3, new Point2d(4, 2), 0, -1, -1);
            var fixedArea = new Polyline();
            fixedArea.AddVertexAt(0, new Point2d(5, 0), 0, -1, -1);
            fixedArea.AddVertexAt(1, new Point2d(6, 0), 0, -1, -1);
            double startX = polyline.StartPoint.X;
            double endX = polyline.EndPoint.X;
            var fixedPoints = GetFixedPoints(polyline, fixedArea, ref startX, ref endX);
            if (startX < endX)
            {
                var previousLevels = new List<Line>();
                var areaLevels = new List<Line>();
                SegmentLinesBasedOnFixedPoints(ref polyline, ref fixedArea, fixedPoints, previousLevels, areaLevels);
                if (previousLevels[0].StartPoint.X == 1)
                {
                    var endLevelChainage = previousLevels.Last().EndPoint.X;
                }
            }
        }
    }
}
