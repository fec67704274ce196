/*
 * Drives interactive editing of modelled ground lines inside a Civil 3D profile view. Edit puts
 * the view into edit mode: it moves master-point strips to a transparent layer, turns lineweight
 * display on, gathers fixed points and builds projected section lines through
 * SectionModellingTools. Dispose erases those polylines and restores the view. The trim, replace
 * and remove operations reload the modelling line's feature line id from its profile. They then
 * turn profile-view points into alignment stations and elevations, clip, extend or re-elevate the
 * site feature lines, and tag the alignment with an extension-dictionary record. _sectionTools,
 * _sectionLines, _grips and ProfileViewId are shared state, so Edit must run before any edit and
 * the caller must set ProfileViewId.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using System;
using System.Linq;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    /// <summary>
    /// Used as a disposable session: set ProfileViewId, call Edit, run edits, then Dispose. Edit
    /// receives the profile view id as an argument but does not store it in ProfileViewId. Dispose
    /// restores the strip layers, the edit-mode flag and lineweight display only when that property
    /// has been set by the caller.
    /// </summary>
    public class SectionProfileModel2 : IDisposable, ISectionProfileModel
    {
        private const string FEATURE_LINE_ID_XREF = "HBSI_FEATURE_LINE_ID";
        /// <summary>
        /// Distance handed to ProfileManager.GetFixedPoints and to the grips manager; assigned in
        /// Edit.
        /// </summary>
        private double _fixedPointDistance;
        /// <summary>
        /// Grip manager over the section lines. InitialiseSectionLines creates it,
        /// RefreshGeotechnicalLine refreshes it after a polyline rebuild, and ClearSectionLines
        /// disposes and nulls it. Both of those last two paths check for null first.
        /// </summary>
        private ModellingGripsManager _grips;
        /// <summary>
        /// Created afresh by each Edit call and holding the fixed points gathered there. Trimming,
        /// interpolation, breakline creation, GetFixedPoints and the projected-polyline rebuild all
        /// dereference it, so none of those paths can run before Edit.
        /// </summary>
        private SectionModellingTools _sectionTools;
        /// <summary>
        /// Projected polyline that RefreshGeotechnicalLine rebuilds. It is set through
        /// SetEditedPolyline, or by CopyModellingLine just before a rebuild; a default or erased id
        /// makes the rebuild do nothing.
        /// </summary>
        private ObjectId _editedPolylineId;
        /// <summary>
        /// Modelling lines built in Edit. ClearSectionLines sets this to null and the Erased
        /// handler drops entries, so lookups on it need Edit to have run and no clear since then.
        /// </summary>
        private List<ModellingLine> _sectionLines;

        /// <summary>
        /// Plain accessor over _sectionLines; assigning here replaces the list that the event
        /// handlers, grips and id lookups search by projected polyline id.
        /// </summary>
        public List<ModellingLine> SectionLines
        {
            get
            {
                return _sectionLines;
            }
            set
            {
                _sectionLines = value;
            }
        }

        /// <summary>
        /// Profile view the edits work in. The edit methods read it to reach the view's alignment,
        /// and Dispose reads it to decide whether to restore the view.
        /// </summary>
        public ObjectId ProfileViewId { get; set; }
        public ObjectId AlignmentId { get; set; }
        public Polyline AlignmentFollowingCurve { get; set; }

        public SectionProfileModel2()
        {
        }

        /// <summary>
        /// Only records which projected polyline RefreshGeotechnicalLine should rebuild; nothing is
        /// opened or checked here.
        /// </summary>
        public void SetEditedPolyline(ObjectId editedPolyline)
        {
            _editedPolylineId = editedPolyline;
        }

        /// <summary>
        /// Enters edit mode and builds the section lines. The fixed-point distance is set before
        /// ProfileManager.GetFixedPoints uses it. _sectionTools receives FixedPoints before
        /// AddControlSectionLine2 runs, and GetFixedPoints reads that same list later. Calling Edit
        /// again replaces _sectionTools and SectionLines; erasing the old polylines is left to
        /// ClearSectionLines.
        /// </summary>
        public void Edit(ObjectId profileViewId)
        {
            // Zero or negative offsets fall back to the equal-point tolerance. For example, an
            // offset of 0 gives Tolerance.Global.EqualPoint, while an offset of 0.5 stays 0.5
            // (assuming the tolerance is smaller).
            var offset = DocumentManager.CrosSectionSettingsInEditMode.StripOffset;
            _fixedPointDistance = Math.Max(offset, Tolerance.Global.EqualPoint);
            // The master points may be null, in which case no fixed points are gathered below.
            // Dispose repeats the same lookup to move the strips back.
            var targetStationSites = ProfileManager.GetMasterPointsFromProfileView(profileViewId);
            ProfileManager.MoveStripsToTransparentLayer(profileViewId, targetStationSites);

            DocumentManager.IsSectionInEditMode = true;
            // The previous LineWeightDisplay value goes into DocumentManager.LineWeight only when
            // display was off. When display was already on, nothing is stored here, so Dispose has
            // no change of its own to undo.
            var lineWeight = HostApplicationServices.WorkingDatabase.LineWeightDisplay;
            if (!lineWeight)
            {
                HostApplicationServices.WorkingDatabase.LineWeightDisplay = true;
                DocumentManager.LineWeight = lineWeight;
            }

            // With no master points the fixed-point list is empty rather than null, so
            // GetFixedPoints can iterate it without a null check.
            var masterPointsForFixedPoints = targetStationSites == null ? new List<FixedLocationOnProfile>() : ProfileManager.GetFixedPoints(profileViewId, targetStationSites.Keys, _fixedPointDistance);
            _sectionTools = new SectionModellingTools();
            _sectionTools.FixedPoints = masterPointsForFixedPoints;
            SectionLines = _sectionTools.AddControlSectionLine2(profileViewId);
        }

        /// <summary>
        /// Erases the section polylines and disposes the grips first. Then, when ProfileViewId is
        /// set, the strips return to the solid layer and the edit-mode flag clears.
        /// </summary>
        public void Dispose()
        {
            ClearSectionLines();

            if (ProfileViewId != default(ObjectId))
            {
                var targetStationSites = ProfileManager.GetMasterPointsFromProfileView(ProfileViewId);
                ProfileManager.MoveStripsToSolidLayer(ProfileViewId, targetStationSites);

                DocumentManager.IsSectionInEditMode = false;
                // A stored false means Edit switched display on from off, so it is switched back
                // off. A stored true leaves the current setting untouched.
                if (DocumentManager.LineWeight != null)
                {
                    var lineWeight = DocumentManager.LineWeight;
                    if (!lineWeight.Value)
                    {
                        HostApplicationServices.WorkingDatabase.LineWeightDisplay = DocumentManager.LineWeight.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Opens each projected polyline for write inside one open-close transaction and hooks its
        /// Modified and Erased handlers. It then builds the grips manager from the same list,
        /// ProfileViewId and the fixed-point distance, so both of those must already be set.
        /// </summary>
        private void InitialiseSectionLines(List<ModellingLine> sectionLines)
        {
            using (var transaction = new OpenCloseAcadTransaction())
            {
                foreach (var sectionLine in sectionLines)
                {
                    var projectedPolyline = transaction.GetObject(sectionLine.ProjectedPolylineId, OpenMode.ForWrite) as Polyline;
                    SubscribeForSectionLineEvents(projectedPolyline);
                }
            }
            _grips = new ModellingGripsManager(sectionLines, this.ProfileViewId, _fixedPointDistance);
        }

        /// <summary>
        /// Each handler added here is removed again by DeleteSectionLine before an intended erase,
        /// or by the Erased handler itself.
        /// </summary>
        private void SubscribeForSectionLineEvents(Polyline line)
        {
            line.Modified += ProjectedPolyline_Modified;
            line.Erased += ProjectedPolyline_Erased;
        }

        /// <summary>
        /// Takes a document lock because it erases database objects. Lines with a default projected
        /// id are skipped. An absent list is accepted and the transaction still commits. Grips are
        /// disposed after the commit but still inside the lock.
        /// </summary>
        private void ClearSectionLines()
        {
            using (var documentLock = DocumentManager.Document.LockDocument())
            {
                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    if (_sectionLines != null)
                    {
                        foreach (var line in _sectionLines)
                        {
                            if (line.ProjectedPolylineId != default(ObjectId))
                            {
                                DeleteSectionLine(transaction, line.ProjectedPolylineId);
                            }
                        }
                        // After this, id lookups such as GetModellingLine need a fresh Edit to
                        // have a list again.
                        _sectionLines = null;
                    }

                    transaction.Commit();
                }

                if (_grips != null)
                {
                    _grips.Dispose();
                    _grips = null;
                }
            }
        }

        /// <summary>
        /// Unsubscribes and erases one projected polyline inside the caller's AcadTransaction.
        /// Default, erased and effectively erased ids (whose owner is erased) are skipped, and an
        /// object that is not a polyline is left alone.
        /// </summary>
        private void DeleteSectionLine(AcadTransaction transaction, ObjectId lineId)
        {
            if (lineId != default(ObjectId) && !lineId.IsErased && !lineId.IsEffectivelyErased)
            {
                var line = transaction.GetObject(lineId, OpenMode.ForWrite) as Polyline;
                if (line != null)
                {
                    // The handlers come off before Erase, so ProjectedPolyline_Erased does not run
                    // for this intended deletion and does not touch _sectionLines.
                    line.Modified -= ProjectedPolyline_Modified;
                    line.Erased -= ProjectedPolyline_Erased;
                    line.Erase();
                }
            }
        }

        #region AutoCAD Events
        /// <summary>
        /// Same steps as the AcadTransaction overload, for callers holding a plain database
        /// Transaction, such as ClearSectionLines.
        /// </summary>
        private void DeleteSectionLine(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, ObjectId lineId)
        {
            if (lineId != default(ObjectId) && !lineId.IsErased && !lineId.IsEffectivelyErased)
            {
                var line = transaction.GetObject(lineId, OpenMode.ForWrite) as Polyline;
                if (line != null)
                {
                    line.Modified -= ProjectedPolyline_Modified;
                    line.Erased -= ProjectedPolyline_Erased;
                    line.Erase();
                }
            }
        }

        /// <summary>
        /// Reacts to a projected polyline edit. It passes on only when the object is modified but
        /// not just graphically, and it locks the current document before calling
        /// ProjectedLineModified.
        /// </summary>
        private void ProjectedPolyline_Modified(object sender, EventArgs e)
        {
            Polyline projectedPolyline = sender as Polyline;
            if (projectedPolyline != null && projectedPolyline.IsModified && !projectedPolyline.IsModifiedGraphics) // To avoid multiple calls
            {
                using (var documentLock = Application.DocumentManager.CurrentDocument.LockDocument())
                {
                    ProjectedLineModified(projectedPolyline);
                }
            }
        }

        public void ProjectedLineModified(Polyline polyline)
        {
        }

        /// <summary>
        /// Returns the modelling line whose projected polyline has the given id, or null when none
        /// matches. _sectionLines must be non-null.
        /// </summary>
        private ModellingLine GetModellingLine(ObjectId polylineId)
        {
            return _sectionLines.FirstOrDefault(x => x.ProjectedPolylineId == polylineId);
        }

        #endregion

        /// <summary>
        /// Turns points picked in the profile view into station/elevation vertices and clips them
        /// to the alignment's station range. The result keeps input order and may be shorter than
        /// the input, or empty, after clipping.
        /// </summary>
        public List<FeatureLineVertex> BuildFeatureLinePoints(List<Point3d> newPoints, AcadTransaction transaction)
        {
            var profileView = transaction.GetObject(ProfileViewId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileView;
            var alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;

            // The start is trimmed before the end; both trims treat the list as ordered by rising
            // station.
            var newFeaturePoints = GetNewPoints(newPoints, profileView);

            TrimStartToAlignmentStart(ref newFeaturePoints, alignment);

            TrimEndToAlignmentEnd(ref newFeaturePoints, alignment);

            return newFeaturePoints;
        }

        /// <summary>
        /// Clips vertices beyond alignment.EndingStation. Example with end 100 and stations 80, 95,
        /// 105, 120: the first vertex past the end is 105 at index 2. Since 95 is not 100, the 105
        /// vertex moves to station 100 with an elevation from AdjustedElevation over the 95 and 105
        /// vertices, and 120 is removed, leaving 80, 95, 100. If no vertex lies past the end, the
        /// list is unchanged.
        /// </summary>
        private void TrimEndToAlignmentEnd(ref List<FeatureLineVertex> newFeaturePoints, Alignment alignment)
        {
            var outOfRangePoint = newFeaturePoints.FirstOrDefault(x=> x.StationElevation.Station > alignment.EndingStation);

            if (outOfRangePoint != null)
            {
                var outOfRangeIndex = newFeaturePoints.IndexOf(outOfRangePoint);
                // Index 0 past the end means the whole run lies beyond the alignment, so the else
                // branch clears the list.
                if (outOfRangeIndex > 0)
                {
                    var previousInRangePointIndex = outOfRangeIndex - 1;
                    // A vertex exactly on the end station needs no interpolation, so everything
                    // after it is dropped. The test is an exact double comparison.
                    if (newFeaturePoints[previousInRangePointIndex].StationElevation.Station == alignment.EndingStation)
                    {
                        newFeaturePoints.RemoveRange(outOfRangeIndex, newFeaturePoints.Count - outOfRangeIndex);
                    }
                    else
                    {
                        // The first out-of-range vertex is reused: its station becomes the end
                        // station and its elevation the value computed from this vertex and
                        // itself.
                        var lastInRangePoint = newFeaturePoints[previousInRangePointIndex];

                        var newElevation = _sectionTools.AdjustedElevation(alignment.EndingStation, lastInRangePoint.StationElevation.Elevation,
                                lastInRangePoint.StationElevation.Station, outOfRangePoint.StationElevation.Elevation, outOfRangePoint.StationElevation.Station);

                        outOfRangePoint.StationElevation.Elevation = newElevation;
                        outOfRangePoint.StationElevation.Station = alignment.EndingStation;
                        // Removes whatever follows the moved vertex; when it is already last there
                        // is nothing to remove.
                        if(outOfRangeIndex < newFeaturePoints.Count - 1)
                        {
                            newFeaturePoints.RemoveRange(outOfRangeIndex + 1, newFeaturePoints.Count - outOfRangeIndex - 1);
                        }
                    }

                }
                else
                {
                    newFeaturePoints.Clear();
                }
            }
        }

        /// <summary>
        /// Clips vertices before alignment.StartingStation; outOfRangePoint here is the first
        /// vertex at or after the start. Example with start 0 and stations -10, -5, 10, 20: that
        /// vertex is 10 at index 2. The -5 vertex before it moves to station 0 with an elevation
        /// from AdjustedElevation over -5 and 10, and -10 is removed, leaving 0, 10, 20.
        /// </summary>
        private void TrimStartToAlignmentStart(ref List<FeatureLineVertex> newFeaturePoints, Alignment alignment)
        {
            var outOfRangePoint = newFeaturePoints.FirstOrDefault(x => x.StationElevation.Station >= alignment.StartingStation);

            if (outOfRangePoint != null)
            {
                var outOfRangeIndex = newFeaturePoints.IndexOf(outOfRangePoint);
                // Index 0 means no vertex lies before the start, so nothing changes.
                if (outOfRangeIndex > 0)
                {
                    // A vertex exactly on the start station keeps its place and all earlier
                    // vertices are dropped.
                    if (outOfRangePoint.StationElevation.Station == alignment.StartingStation)
                    {
                        newFeaturePoints.RemoveRange(0, outOfRangeIndex);
                    }
                    else
                    {
                        var lastInRangePoint = newFeaturePoints[outOfRangeIndex - 1];

                        var newElevation = _sectionTools.AdjustedElevation(alignment.StartingStation, lastInRangePoint.StationElevation.Elevation,
                                lastInRangePoint.StationElevation.Station, outOfRangePoint.StationElevation.Elevation, outOfRangePoint.StationElevation.Station);

                        lastInRangePoint.StationElevation.Elevation = newElevation;
                        lastInRangePoint.StationElevation.Station = alignment.StartingStation;
                        // Only vertices before the moved one are removed; at index 1 the moved
                        // vertex is already first.
                        if(outOfRangeIndex > 1)
                        { 
                            newFeaturePoints.RemoveRange(0, outOfRangeIndex - 1);
                        }
                    }

                }
            }
            else
            {
                // No vertex reaches the start station, so the whole run lies before the alignment
                // and is cleared.
                newFeaturePoints.Clear();
            }
        }


        /// <summary>
        /// Cuts the modelling line's first feature line at a dragged station, or erases it when the
        /// drag passes the far end; returns true only in the erase case. FeatureLineId1 is first
        /// reloaded from the profile when that profile exists. Example on a line running from
        /// station 10 to 50 with trimStart true: dragging to 30 trims, to 60 erases, and to 5
        /// changes nothing.
        /// </summary>
        public bool TrimFeatureLine(ModellingLine modellingLine, FeatureLineVertex newPoint, bool trimStart)
        {
            var erased = false;
            if (modellingLine != null)
            {
                RefreshModellingLineBeforeEdit(modellingLine);
                if (modellingLine != null && modellingLine.FeatureLineId1.Exist())
                {
                    FeatureLine featureLine;
                    Alignment alignment;
                    var startStationElevation = new StationElevation();

                    startStationElevation.Station = newPoint.StationElevation.Station;

                    using (var transaction = new NestedAcadTransaction())
                    {
                        featureLine = transaction.GetObject(modellingLine.FeatureLineId1, OpenMode.ForWrite) as FeatureLine;
                        alignment = transaction.GetObject(modellingLine.AlignmentId, OpenMode.ForRead) as Alignment;
                        var profile = transaction.GetObject(modellingLine.ProfileId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Profile;

                        // The profile supplies the elevation only when the station lies within its
                        // range; outside it, Elevation keeps the value it had when
                        // StationElevation was constructed.
                        if (newPoint.StationElevation.Station >= profile.StartingStation && newPoint.StationElevation.Station <= profile.EndingStation)
                        {
                            startStationElevation.Elevation = profile.ElevationAt(newPoint.StationElevation.Station);
                        }
                    }

                    var featurePoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                    // The stations of the first and last vertices decide which way the line runs
                    // along the alignment; the validity flags from the lookups are not consulted.
                    var (validStartIntersection, startStation, startOffset) = alignment.GetStationAndOffset(featurePoints[0]);
                    var (validEndIntersection, endStation, endOffset) = alignment.GetStationAndOffset(featurePoints[featurePoints.Count - 1]);

                    var ascendinglyOriented = endStation - startStation > 0;

                    // Both range ends are exclusive, so a drag exactly onto an end vertex is
                    // neither a trim nor an erase.
                    var dragPointInRange = startStation < newPoint.StationElevation.Station && newPoint.StationElevation.Station < endStation;
                    // Example: a line whose first vertex sits at station 50 and last at 10 is
                    // descending. A drag to 30 still counts as in range, and a start trim becomes
                    // trimStart false.
                    if (!ascendinglyOriented)
                    {
                        dragPointInRange = endStation < newPoint.StationElevation.Station && newPoint.StationElevation.Station < startStation;
                        trimStart = !trimStart;// we need to check if we need to trim start or end rather than use the value which was entered by the user
                    }


                    // Outside the range, the line is erased only when the drag crosses past the
                    // opposite end in the trimmed direction; a drag beyond the end being trimmed
                    // leaves the line as it is.
                    if (dragPointInRange)
                    {
                        _sectionTools.TrimFeatureLine(alignment, featureLine, startStationElevation, trimStart);
                    }
                    else if ((trimStart && newPoint.StationElevation.Station > endStation) ||
                                (!trimStart && newPoint.StationElevation.Station < startStation))
                    {
                        (featureLine as DBObject).Erase();
                        erased = true;
                    }
                }
            }

            return erased;
        }

        /// <summary>
        /// Writes new vertices into both feature lines of the modelling line inside one
        /// working-database transaction, and marks the alignment when a line changed. Any exception
        /// aborts the transaction and is logged, not rethrown. Crossing feature lines are adjusted
        /// afterwards, outside that transaction, and only against FeatureLineId1.
        /// </summary>
        private void UpdateReplacedFeatureLinePoint(List<FeatureLineVertex> newPoints, ModellingLine modellingLine, bool hasCrossingAlignments)
        {
            var anyFeatureLinePointAdded = false;
            using (Transaction t = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                try
                {
                    List<ObjectId> featureLineIds = new List<ObjectId>();
                    featureLineIds.Add(modellingLine.FeatureLineId1);
                    featureLineIds.Add(modellingLine.FeatureLineId2);

                    foreach (var featureLineId in featureLineIds)
                    {
                        // Default, erased and effectively erased ids are skipped, so a modelling
                        // line with a single feature line is still handled.
                        if (featureLineId != default(ObjectId) && !featureLineId.IsErased && !featureLineId.IsEffectivelyErased)
                        {
                            var pointsAdded = AddFeatureLinePoints(newPoints, featureLineId, modellingLine.ProfileId);
                            if (pointsAdded == true)
                            {
                                anyFeatureLinePointAdded = true;
                                // The alignment gets its marker record once for each feature line
                                // that changed, written through t.
                                MarkAlignmentAsModelled(modellingLine.AlignmentId, t);
                            }
                        }
                    }

                    t.Commit();
                }
                catch (Exception ex)
                {
                    t.Abort();
                    Log.Error("[Cross section modelling] Failed to replace correlation line", ex);
                }
            }
            if (hasCrossingAlignments == true)
            {
                AdjustCrossingFeatureLines(newPoints, modellingLine.FeatureLineId1, modellingLine.ProfileId);
            }
        }

        /// <summary>
        /// Applies new station/elevation vertices to one feature line and reports whether anything
        /// changed. The steps run in this order: extend the ends; set existing PI elevations from
        /// the new data; delete user elevation points inside the new range; insert the remaining
        /// new vertices. Deleting before inserting means the new vertices replace, rather than mix
        /// with, old elevation points in that span. An id that is not a feature line returns false.
        /// </summary>
        private bool AddFeatureLinePoints(List<FeatureLineVertex> newPoints, ObjectId featureLineId, ObjectId profileId)
        {
            var modified = false;
            var elevationPointsChanged = false;
            using (var transaction = new NestedAcadTransaction())
            {
                var featureLine = transaction.GetObject(featureLineId, OpenMode.ForWrite) as FeatureLine;

                if (featureLine != null)
                {
                    // The alignment comes from ProfileViewId rather than from the modelling line,
                    // so stations are measured on the view's alignment. profile stays null when
                    // profileId is default.
                    var profileView = transaction.GetObject(ProfileViewId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileView;
                    var alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                    Autodesk.Civil.DatabaseServices.Profile profile = null;
                    if (profileId != default(ObjectId))
                    {
                        profile = transaction.GetObject(profileId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Profile;
                    }

                    var featureLineEdits = BuildFeatureLineEdits(newPoints, alignment, featureLine, profile);

                    // The ends are extended first, so later steps can place vertices beyond the
                    // old ends.
                    if (featureLineEdits.ExtendedStart)
                    {
                        ExtendFeatureLineStart(featureLineEdits.Start.StationElevation.Station,
                                               featureLineEdits.Start.StationElevation.Elevation,
                                               alignment, featureLine);

                        modified = true;
                    }

                    // The end goes through the shared ExtendFeatureLine with isStart false; the
                    // start has its own routine because of its elevation-point handling.
                    if (featureLineEdits.ExtendedEnd)
                    {
                        ExtendFeatureLine(featureLineEdits.End.StationElevation.Station,
                                          featureLineEdits.End.StationElevation.Elevation,
                                          alignment, featureLine, false);
                        modified = true;
                    }

                    List<FeatureLineVertex> removedPoints = null;
                    // Works on a copy of MiddleSegment, because AdjustMandotaryPoints removes the
                    // vertices it matched to existing PIs from the list it receives. In the
                    // overlapping case MiddleSegment is the caller's newPoints list itself.
                    List<FeatureLineVertex> pointsBetweenStartEnd = new List<FeatureLineVertex>(featureLineEdits.MiddleSegment);

                    // removedPoints are the vertices taken up by existing PIs. They leave the copy
                    // so they are not inserted a second time.
                    elevationPointsChanged = AdjustMandotaryPoints(featureLine, alignment, pointsBetweenStartEnd, featureLine.GetPoints(FeatureLinePointType.PIPoint).ToList(),
                                                                                    featureLineEdits.Start.StationElevation.RoundedStation, featureLineEdits.End.StationElevation.RoundedStation, out removedPoints);
                    featureLineEdits.MiddleSegment = pointsBetweenStartEnd;

                    // User elevation points between the rounded start and end stations, gathered
                    // highest station first.
                    var existingElevationPoints = GetExistingElevationPoints(featureLine, alignment, featureLineEdits.Start.StationElevation.RoundedStation, featureLineEdits.End.StationElevation.RoundedStation);

                    if (existingElevationPoints?.Count > 0)
                    {
                        DeleteElevationPoints(featureLine, alignment, existingElevationPoints, featureLineEdits.Start.StationElevation.RoundedStation,
                                            featureLineEdits.End.StationElevation.RoundedStation, ref modified);
                    }

                    if (featureLineEdits.MiddleSegment?.Count > 0)
                    {
                        foreach (var newPoint in featureLineEdits.MiddleSegment)
                        {
                            // Each remaining vertex is placed at the alignment point at its
                            // station distance, with its elevation as Z.
                            var pointOnAlignment = alignment.GetPointAtDistance(newPoint.StationElevation.Station);
                            Point3d featurePoint = new Point3d(pointOnAlignment.X, pointOnAlignment.Y, newPoint.StationElevation.Elevation);
                            var featurePointAdded = InsertFeatureLinePoint(featureLine, featurePoint);
                            // When neither elevation-point nor PI insertion succeeds, a vertex
                            // already at that plan position gets the new elevation instead. A
                            // failure there is logged and the loop continues.
                            if (featurePointAdded == false)
                            {
                                var existingPointElevationPoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                                var existingPointElevationPoint = existingPointElevationPoints.ToList().FirstOrDefault(x => x.EqualInPlan(featurePoint));
                                var point = existingPointElevationPoints.IndexOf(existingPointElevationPoint);
                                if (point > -1)
                                {
                                    try
                                    {
                                        featureLine.SetPointElevation(point, featurePoint.Z);
                                        elevationPointsChanged = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Information("Feature line. Failed to adjust point's elevation after feature line has been extended. " +
                                                               "Feature line: {0}, exception: {1}", featureLine.Name, ex);
                                    }
                                }
                            }
                            else
                            {
                                modified = true;
                            }
                        }
                    }

                }
            }

            // Elevation-only edits also count as a change for the caller.
            modified |= elevationPointsChanged;

            return modified;
        }

        private void ProfileInBetween(Autodesk.Civil.DatabaseServices.Profile profile, Autodesk.Civil.DatabaseServices.FeatureLine featureLine, List<FeatureLineVertex> newPoints)
        {

        }

        /// <summary>
        /// Compares the new vertex range with the feature line's current station range, rounded to
        /// 3 decimals (12.3456 becomes 12.346). ExtendedStart or ExtendedEnd is set when the new
        /// range goes past that end. Where profile PVIs are added, MiddleSegment is a list of its
        /// own, so the caller's newPoints list is left as it was.
        /// </summary>
        private FeatureLineEdits BuildFeatureLineEdits(List<FeatureLineVertex> newPoints, Alignment alignment, FeatureLine featureLine, Autodesk.Civil.DatabaseServices.Profile profile)
        {
            var featureLineEdits = new FeatureLineEdits();

            // Current station extent of the feature line on the alignment, rounded in the same way
            // as the new vertices' RoundedStation so the comparisons below use one precision.
            var (validStart, startStation, startOffset) = alignment.GetStationAndOffset(featureLine.StartPoint);
            var (validEnd, endStation, endOffset) = alignment.GetStationAndOffset(featureLine.EndPoint);

            var roundedStartStation = Math.Round(startStation, ModellingConstants.PRECISION);
            var roundedEndStation = Math.Round(endStation, ModellingConstants.PRECISION);

            // When start and end coincide, both ends would project to the same station, so the 2D
            // length is used as the end station instead. For example, a line that returns to its
            // start with a 2D length of 40 gets an end station of 40, whatever its start station
            // is.
            if (featureLine.StartPoint == featureLine.EndPoint)
            {
                roundedEndStation = Math.Round(featureLine.Length2D, ModellingConstants.PRECISION);
            }

            var index = 0;
            // newPoints must be non-empty, because First and Last throw otherwise. A first vertex
            // before the current start flags a start extension, and a last vertex after the
            // current end flags an end extension.
            featureLineEdits.Start = newPoints.First();
            if (featureLineEdits.Start.StationElevation.RoundedStation < roundedStartStation)
            {
                featureLineEdits.ExtendedStart = true;
                index++;
            }

            var endIndex = newPoints.Count;
            featureLineEdits.End = newPoints.Last();
            if (featureLineEdits.End.StationElevation.RoundedStation > roundedEndStation)
            {
                featureLineEdits.ExtendedEnd = true;
                endIndex--;
            }

            // New vertices lie wholly before the feature line. Profile PVIs strictly between the
            // last new station and the line's start fill the gap and go after the new vertices.
            // This branch and the next dereference profile, so it must be non-null here.
            if (roundedStartStation > featureLineEdits.End.StationElevation.RoundedStation)
            {
                featureLineEdits.MiddleSegment = new List<FeatureLineVertex>(newPoints);
                var pviPoints = GetPVIsWithinSegment(profile, featureLineEdits.End.StationElevation.Station, startStation);
                featureLineEdits.MiddleSegment.AddRange(pviPoints);
            }
            else if (roundedEndStation < featureLineEdits.Start.StationElevation.RoundedStation)
            {
                // New vertices lie wholly after the line. PVIs strictly between the line's end and
                // the first new station come first, then the new vertices, which keeps rising
                // station order.
                var pviPoints = GetPVIsWithinSegment(profile, endStation, featureLineEdits.Start.StationElevation.Station);
                featureLineEdits.MiddleSegment = pviPoints;

                featureLineEdits.MiddleSegment.AddRange(newPoints);
            }
            else
            {
                // Overlapping ranges: MiddleSegment shares the caller's list rather than copying
                // it.
                featureLineEdits.MiddleSegment = newPoints;
            }

            return featureLineEdits;
        }

        /// <summary>
        /// Removes from existingPIPoints every entry whose station equals that of some new vertex,
        /// per StationElevation.StationEquals. Walking backwards lets entries go without skipping
        /// any. The inner break stops at the first match because the outer entry is already gone.
        /// </summary>
        private void FilterOutExistingPIPoints(List<FeatureLineVertex> newPointsForFeatureLineSegment, ref List<FeatureLineVertex> existingPIPoints )
        {
            if (existingPIPoints?.Count > 0)
            {
                for (int i = existingPIPoints.Count - 1; i >= 0; i--)
                {
                    for (int j = newPointsForFeatureLineSegment.Count - 1; j >= 0; j--)
                    {
                        if (existingPIPoints[i].StationElevation.StationEquals(newPointsForFeatureLineSegment[j].StationElevation))
                        {
                            existingPIPoints.Remove(existingPIPoints[i]);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same matching and removal as FilterOutExistingPIPoints: entries of existingPIPoints that
        /// share a station with any new vertex are removed, and the rest stay.
        /// </summary>
        private void AdjustPIPoints(List<FeatureLineVertex> newPointsForFeatureLineSegment, ref List<FeatureLineVertex> existingPIPoints)
        {
            if (existingPIPoints?.Count > 0)
            {
                for (int i = existingPIPoints.Count - 1; i >= 0; i--)
                {
                    for (int j = newPointsForFeatureLineSegment.Count - 1; j >= 0; j--)
                    {
                        if (existingPIPoints[i].StationElevation.StationEquals(newPointsForFeatureLineSegment[j].StationElevation))
                        {
                            existingPIPoints.Remove(existingPIPoints[i]);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the elevations of existing PI vertices inside the rounded start/end stations from
        /// the new vertices, and returns true when any elevation was written. A PI whose rounded
        /// station matches a new vertex takes that vertex's elevation, and the vertex leaves
        /// newFeatureLinePoints. A PI lying between two new vertices is interpolated with
        /// AdjustedElevation. Example with range 10 to 50: a PI at 60 is skipped; one at 30 with a
        /// new vertex at 30 takes its elevation; one at 20 between new vertices 15 and 25 is
        /// interpolated; one at 5 stops the walk.
        /// </summary>
        private bool AdjustMandotaryPoints(FeatureLine featureLine, Alignment alignment, List<FeatureLineVertex> newFeatureLinePoints,
                                           List<Point3d> existingPIPoints, double roundedStartStation, double roundedEndStation, out List<FeatureLineVertex> removedPoints)
        {
            var elevationPointsChanged = false;
            var featureLineOnAlignmentStation = 0.0;
            removedPoints = new List<FeatureLineVertex>();

            var points = featureLine.GetPoints(FeatureLinePointType.AllPoints);
            // When the first and last vertices coincide, projecting the last PI would give the
            // start station, so that PI's station is taken as Length2D instead.
            var atEndPerpendicular = points[0] == points[points.Count - 1];

            // PIs are walked from last to first, so the break on a station below the range relies
            // on them coming in rising station order.
            for (int i = existingPIPoints.Count - 1; i >= 0; i--)
            {
                if (atEndPerpendicular && i == existingPIPoints.Count - 1)
                {
                    featureLineOnAlignmentStation = featureLine.Length2D;
                }
                else
                {
                    var (validPointIntersection, pointOnAlignmentStation, pointOffset) = alignment.GetStationAndOffset(existingPIPoints[i]);
                    featureLineOnAlignmentStation = pointOnAlignmentStation;
                }

                var roundedFeatureStation = Math.Round(featureLineOnAlignmentStation, ModellingConstants.PRECISION);

                if (roundedFeatureStation < roundedStartStation)
                {
                    break;
                }
                else if (roundedFeatureStation <= roundedEndStation)
                {
                    var foundNewPointAtExistingPoint = newFeatureLinePoints.FirstOrDefault(x => x.StationElevation.StationEquals(roundedFeatureStation)); //find the new, where the elevation data should come from
                    if (foundNewPointAtExistingPoint != null)
                    {
                        // The elevation is written only when it differs exactly; the matching new
                        // vertex is listed for removal either way.
                        if (existingPIPoints[i].Z != foundNewPointAtExistingPoint.StationElevation.Elevation)
                        {
                            // SetPointElevation takes an index into the full vertex list, so the
                            // PI is located there rather than in the PI list.
                            var pointIndex = points.IndexOf(existingPIPoints[i]);
                            featureLine.SetPointElevation(pointIndex, foundNewPointAtExistingPoint.StationElevation.Elevation);
                            elevationPointsChanged = true;
                        }
                        removedPoints.Add(foundNewPointAtExistingPoint);
                    }
                    else
                    {
                        // These are the nearest new vertices strictly below and above the PI by
                        // rounded station. A PI outside the span of the new vertices lacks one of
                        // them and keeps its elevation.
                        var previousPoint = newFeatureLinePoints.LastOrDefault(x => x.StationElevation.RoundedStation < roundedFeatureStation);
                        var nextPoint = newFeatureLinePoints.FirstOrDefault(x => x.StationElevation.RoundedStation > roundedFeatureStation);

                        if (previousPoint != null && nextPoint != null)
                        {
                            var dataPreviousPoint = previousPoint.StationElevation;
                            var dataNextPoint = nextPoint.StationElevation;

                            var newElevation = _sectionTools.AdjustedElevation(featureLineOnAlignmentStation,
                                                                            dataPreviousPoint.Elevation, dataPreviousPoint.Station,
                                                                            dataNextPoint.Elevation, dataNextPoint.Station);
                            if (existingPIPoints[i].Z != newElevation)
                            {
                                var pointIndex = points.IndexOf(existingPIPoints[i]);
                                featureLine.SetPointElevation(pointIndex, newElevation);
                                elevationPointsChanged = true;
                            }
                        }
                    }
                }
            }

            // Matched vertices leave the caller's list only after the loop, so lookups inside the
            // loop see the full set.
            if (removedPoints?.Count > 0)
            {
                foreach (var removedPoint in removedPoints)
                {
                    newFeatureLinePoints.Remove(removedPoint);
                }
            }

            return elevationPointsChanged;
        }

        /// <summary>
        /// Collects the elevation points whose rounded station lies within the range. It walks from
        /// the last point and stops at the first one below the start, so the list comes back
        /// highest station first.
        /// </summary>
        private List<Point3d> GetExistingElevationPoints(FeatureLine featureLine, Alignment alignment, double roundedStartStation, double roundedEndStation)
        {
            var points = featureLine.GetPoints(FeatureLinePointType.ElevationPoint);
            List<Point3d> elevationPointsAddedByUser = new List<Point3d>();

            for (int i = points.Count - 1; i >= 0; i--)
            {
                var (validPointIntersection, pointOnAlignmentStation, pointOffset) = alignment.GetStationAndOffset(points[i]);
                var roundedFeatureStation = Math.Round(pointOnAlignmentStation, ModellingConstants.PRECISION);

                if (roundedFeatureStation < roundedStartStation)
                {
                    break;
                }
                else if (roundedFeatureStation <= roundedEndStation)
                {
                    elevationPointsAddedByUser.Add(points[i]);
                }
            }

            return elevationPointsAddedByUser;
        }

        /// <summary>
        /// Deletes elevation points inside the rounded range directly. It walks from the last
        /// point, stops below the start, and sets changed when anything is deleted.
        /// </summary>
        private void DeleteElevationPoints(FeatureLine featureLine, Alignment alignment, double roundedStartStation, double roundedEndStation, ref bool changed)
        {
            var points = featureLine.GetPoints(FeatureLinePointType.ElevationPoint);
            for (int i = points.Count - 1; i >= 0; i--)
            {
                var (validPointIntersection, pointOnAlignmentStation, pointOffset) = alignment.GetStationAndOffset(points[i]);
                var roundedFeatureStation = Math.Round(pointOnAlignmentStation, ModellingConstants.PRECISION);
                if (roundedFeatureStation < roundedStartStation)
                {
                    break;
                }
                else if (roundedFeatureStation <= roundedEndStation)
                {
                    featureLine.DeleteElevationPoint(points[i]);
                    // The collection is read again after each deletion so it matches the line;
                    // walking downward keeps the indexes still to be visited valid.
                    points = featureLine.GetPoints(FeatureLinePointType.ElevationPoint);
                    changed = true;
                }
            }
        }


        /// <summary>
        /// Deletes the given elevation points whose rounded station lies inside the range, in list
        /// order. Given the output of GetExistingElevationPoints for the same range, every entry
        /// qualifies.
        /// </summary>
        private void DeleteElevationPoints(FeatureLine featureLine, Alignment alignment, List<Point3d> existingElevationPoints, double roundedStartStation, double roundedEndStation, ref bool changed)
        {
            for (int i = 0; i < existingElevationPoints.Count; i++)
            {
                var (validPointIntersection, pointOnAlignmentStation, pointOffset) = alignment.GetStationAndOffset(existingElevationPoints[i]);
                var roundedFeatureStation = Math.Round(pointOnAlignmentStation, ModellingConstants.PRECISION);
                if (roundedFeatureStation < roundedStartStation)
                {
                    break;
                }
                else if (roundedFeatureStation <= roundedEndStation)
                {
                    featureLine.DeleteElevationPoint(existingElevationPoints[i]);
                    changed = true;
                }
            }
        }

        /// <summary>
        /// Maps each drawing point through GetNewPoint, keeping both order and count.
        /// </summary>
        private List<FeatureLineVertex> GetNewPoints(List<Point3d> newPoints, Autodesk.Civil.DatabaseServices.ProfileView profileView)
        {
            List<FeatureLineVertex> featureLinePoints = new List<FeatureLineVertex>();

            foreach (var point in newPoints)
            {
                var featurePoint = GetNewPoint(profileView, point);
                featureLinePoints.Add(featurePoint);
            }

            return featureLinePoints;
        }

        /// <summary>
        /// FindStationAndElevationAtXY reads station and elevation from the view's grid at the
        /// point's X and Y; the vertex keeps the original drawing point as well.
        /// </summary>
        public FeatureLineVertex GetNewPoint(Autodesk.Civil.DatabaseServices.ProfileView profileView, Point3d point)
        {
            var station = 0.0;
            var elevation = 0.0;
            profileView.FindStationAndElevationAtXY(point.X, point.Y, ref station, ref elevation);

            return new FeatureLineVertex(point, station, elevation);
        }

        /// <summary>
        /// PVIs of the profile whose station lies within the range, both ends included, in the
        /// profile's own order.
        /// </summary>
        private List<Autodesk.Civil.DatabaseServices.ProfilePVI> GetRemainingPVIs(ObjectId profileId, Transaction transaction, double roundedStartStation, double roundedEndStation)
        {
            var profile = transaction.GetObject(profileId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Profile;

            List<Autodesk.Civil.DatabaseServices.ProfilePVI> pvis = new List<Autodesk.Civil.DatabaseServices.ProfilePVI>();

            foreach (Autodesk.Civil.DatabaseServices.ProfilePVI pvi in profile.PVIs)
            {
                if (pvi.Station >= roundedStartStation && pvi.Station <= roundedEndStation)
                {
                    pvis.Add(pvi);
                }
            }

            return pvis;
        }

        /// <summary>
        /// Profile PVIs strictly between the two stations, as vertices with a default drawing
        /// point, since later steps use only station and elevation. Example: PVIs at 0, 20 and 40
        /// with bounds 20 and 60 give only 40. profile must be non-null.
        /// </summary>
        private List<FeatureLineVertex> GetPVIsWithinSegment(Autodesk.Civil.DatabaseServices.Profile profile, double roundedStartStation, double roundedEndStation)
        {
            List<FeatureLineVertex> pvis = new List<FeatureLineVertex>();

            foreach (Autodesk.Civil.DatabaseServices.ProfilePVI pvi in profile.PVIs)
            {
                if (pvi.Station > roundedStartStation && pvi.Station < roundedEndStation)
                {
                    pvis.Add(new FeatureLineVertex(default(Point3d), pvi.Station, pvi.Elevation));
                }
            }

            return pvis;
        }

        /// <summary>
        /// Removes or flattens the vertices of both feature lines at the stations of the given
        /// profile-view points, in one transaction that is aborted and logged on any exception.
        /// Elevation points at a matching station are deleted. A PI at either end is deleted when
        /// the API allows it. An inner PI keeps its place but takes an elevation between its
        /// neighbours.
        /// </summary>
        private void RemoveFeatureLinePoints(List<Point3d> newPoints, ModellingLine modellingLine)
        {
            using (Transaction t = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                try
                {
                    List<ObjectId> featureLineIds = new List<ObjectId>();
                    featureLineIds.Add(modellingLine.FeatureLineId1);
                    featureLineIds.Add(modellingLine.FeatureLineId2);

                    foreach (var featureLineId in featureLineIds)
                    {
                        if (featureLineId != default(ObjectId))
                        {
                            var featureLine = t.GetObject(featureLineId, OpenMode.ForWrite) as FeatureLine;
                            if (featureLine != null)
                            {
                                // Stations are measured on the profile view's alignment, not the
                                // modelling line's.
                                var profileView = t.GetObject(ProfileViewId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileView;
                                var alignment = t.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                                var featureLinePoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                                var modified = false;

                                foreach (var point in newPoints)
                                {
                                    var stationFeatureLinePoint = 0.0;
                                    // A match is a vertex whose rounded station lies within 0.003
                                    // of the point's rounded station. No match returns the default
                                    // point, and the point is skipped.
                                    var featureLinePoint = FindFeatureLinePoint(featureLinePoints, point, alignment, profileView, out stationFeatureLinePoint);
                                    if (featureLinePoint != default(Point3d))
                                    {
                                        if (featureLine.GetPoints(FeatureLinePointType.ElevationPoint).Contains(featureLinePoint))
                                        {
                                            featureLine.DeleteElevationPoint(featureLinePoint);
                                        }
                                        else if (featureLine.GetPoints(FeatureLinePointType.PIPoint).Contains(featureLinePoint))
                                        {
                                            var index = featureLinePoints.IndexOf(featureLinePoint);
                                            if (index > -1)
                                            {
                                                // An end PI has no neighbour on one side to
                                                // interpolate from, so deletion is tried instead. A
                                                // refusal is logged and the loop carries on.
                                                if (index == 0 || index == featureLinePoints.Count - 1)
                                                {
                                                    try
                                                    {
                                                        featureLine.DeletePIPoint(featureLinePoint);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        Log.Error("[Cross section modelling] Failed to delete start/end point of the feature line", ex);
                                                    }
                                                }
                                                else
                                                {
                                                    // For an inner PI, the new Z starts at the previous
                                                    // vertex's Z and moves toward the next vertex's Z.
                                                    // The shift is their Z difference times the plan
                                                    // distance from the previous vertex, divided by the
                                                    // length of the previous-to-next vector.
                                                    var before = featureLinePoints[index - 1];
                                                    var after = featureLinePoints[index + 1];

                                                    var referenceLine = after - before;
                                                    var currentPoint = new Point2d(featureLinePoint.X, featureLinePoint.Y) - new Point2d(before.X, before.Y);
                                                    var newZPosition = ((before.Z - after.Z) * currentPoint.Length) / referenceLine.Length;
                                                    newZPosition = before.Z - newZPosition;
                                                    featureLine.SetPointElevation(index, newZPosition);
                                                }
                                            }
                                        }

                                        // Any matched vertex marks the alignment and reloads the
                                        // vertex list, since deletions shift later indexes.
                                        modified = true;
                                        MarkAlignmentAsModelled(alignment, t);
                                        featureLinePoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                                    }
                                }
                            }
                        }
                    }

                    t.Commit();
                }
                catch (Exception ex)
                {
                    t.Abort();
                    Log.Error("[Cross section modelling] Failed to replace correlation line", ex);
                }
            }
        }

        private void UpdateCopiedFeatureLinePoint(ObjectId targetLineId, List<Tuple<Point3d, Point3d>> segments, List<Point2d> newPoints, ModellingLine modellingLine)
        {
        }

        /// <summary>
        /// Creates the breaklines through the section tools when FeatureLineId1 is default, erased
        /// or effectively erased, and returns whether it did so. An existing live id is left as it
        /// is.
        /// </summary>
        private bool EnsureBreaklinesExist(ModellingLine modellingLine)
        {
            var breaklinesCreated = false;
            if (modellingLine.FeatureLineId1 == default(ObjectId) || modellingLine.FeatureLineId1.IsErased || modellingLine.FeatureLineId1.IsEffectivelyErased)
            {

                _sectionTools.CreateBreaklines(modellingLine);
                breaklinesCreated = true;
            }

            return breaklinesCreated;
        }

        /// <summary>
        /// Copies the shape of the source projected polyline onto the target's, between matching
        /// chords. The target modelling line is found by projected polyline id; if none is found,
        /// nothing happens. When breaklines have to be created first, the target polyline is
        /// rebuilt and its new id is used from then on.
        /// </summary>
        public void CopyModellingLine(ObjectId sourceLineId, ObjectId targetLineId)
        {
            ModellingLine targetLine = GetModellingLine(targetLineId);

            if (targetLine != null)
            {
                if (EnsureBreaklinesExist(targetLine))
                {
                    //Section lines should already recognise that they are dependent on the correlation line
                    //Refresh section lines info on the ground line being edited to avoid 'Not owner object' errors
                    _editedPolylineId = targetLineId;
                    targetLine = RefreshGeotechnicalLine();
                    targetLineId = targetLine.ProjectedPolylineId;
                }

                if (targetLine != null)
                {
                    // Copying needs a feature line on the target; without FeatureLineId1 nothing
                    // is copied.
                    if (targetLine.FeatureLineId1 != default(ObjectId))
                    {
                        using (var documentLock = DocumentManager.Document.LockDocument())
                        {
                            List<Point2d> newPoints;
                            // The target polyline's vertices are rewritten here; the replaced
                            // chords and the inserted vertices are then passed to
                            // UpdateCopiedFeatureLinePoint.
                            var segments = CopyModellingLineSections(sourceLineId, targetLineId, out newPoints);
                            UpdateCopiedFeatureLinePoint(targetLineId, segments, newPoints, targetLine);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a new run of vertices to a modelling line. It returns a modelling line only when
        /// a new breakline had to be built, and null otherwise. With a live feature line, that line
        /// is updated in place. Without one, fewer than two vertices lead to EnsureBreaklinesExist
        /// and then an in-place update when an id is present. Two or more vertices build a new
        /// breakline from them.
        /// </summary>
        public ModellingLine ReplaceModellingLine(List<FeatureLineVertex> newPoints, ModellingLine modellingLine, ObjectId surfaceId, bool hasCrossingAlignments)
        {
            ModellingLine result = null;

            RefreshModellingLineBeforeEdit(modellingLine);
            if (modellingLine == null || modellingLine.FeatureLineId1 == default(ObjectId) || modellingLine.FeatureLineId1.IsErased || modellingLine.FeatureLineId1.IsEffectivelyErased)
            {
                if (newPoints.Count < 2)
                {
                    EnsureBreaklinesExist(modellingLine);

                    if (modellingLine != null && modellingLine.FeatureLineId1 != default(ObjectId))
                    {
                        using (var documentLock = DocumentManager.Document.LockDocument())
                        {
                            UpdateReplacedFeatureLinePoint(newPoints, modellingLine, hasCrossingAlignments); // update the missing points of the existing feature line
                        }
                    }
                }
                else
                {
                    // Site data is read before the lock and passed to the new breakline, whose
                    // alignment is then marked.
                    var siteStudyXData = SiteManager.GetSites();
                    using (var documentLock = DocumentManager.Document.LockDocument())
                    {
                        result = _sectionTools.CreateBreaklineWithoutSurface(newPoints, ProfileViewId, surfaceId, siteStudyXData);
                        MarkAlignmentAsModelled(result.AlignmentId);
                    }
                }
            }
            else
            {
                using (var documentLock = DocumentManager.Document.LockDocument())
                {
                    UpdateReplacedFeatureLinePoint(newPoints, modellingLine, hasCrossingAlignments);
                }
            }
            return result;
        }

        /// <summary>
        /// Reloads FeatureLineId1 from the profile through the section tools, under a document
        /// lock, overwriting whatever id the line held. Nothing happens for a null line or for a
        /// profile that fails the Exist check.
        /// </summary>
        private void RefreshModellingLineBeforeEdit(ModellingLine modellingLine)
        {
            if (modellingLine != null && modellingLine.ProfileId.Exist())
            {
                using (var documentLock = DocumentManager.Document.LockDocument())
                {
                    using (var transaction = new NestedAcadTransaction())
                    {
                        modellingLine.FeatureLineId1 = _sectionTools.GetModelledFeatureLineId(modellingLine.ProfileId, transaction);
                    }
                }
            }
        }

        /// <summary>
        /// Bulk form of the refresh: one transaction for every line, and no document lock is taken
        /// here. Null lines and default, erased or effectively erased profiles are skipped.
        /// </summary>
        public void RefreshModellingLineBeforeEdit(IEnumerable<ModellingLine> modellingLines)
        {
            using (var transaction = new NestedAcadTransaction())
            {
                foreach (var modellingLine in modellingLines)
                {
                    if (modellingLine != null && modellingLine.ProfileId != default(ObjectId) && !modellingLine.ProfileId.IsErased && !modellingLine.ProfileId.IsEffectivelyErased)
                    {
                        modellingLine.FeatureLineId1 = _sectionTools.GetModelledFeatureLineId(modellingLine.ProfileId, transaction);
                    }
                }
            }
        }

        /// <summary>
        /// Removes vertices at the given profile-view points. When the breaklines already existed,
        /// the feature line id is first reloaded from the profile; newly created breaklines are
        /// used as they are.
        /// </summary>
        public void RemovePoints(List<Point3d> newPoints, ModellingLine modellingLine)
        {
            if (modellingLine != null)
            {
                if (!EnsureBreaklinesExist(modellingLine))
                {
                    RefreshModellingLineBeforeEdit(modellingLine);
                }

                if (modellingLine != null && modellingLine.FeatureLineId1.Exist())
                {
                    using (var documentLock = DocumentManager.Document.LockDocument())
                    {
                        RemoveFeatureLinePoints(newPoints, modellingLine);
                    }
                }
            }
        }


        /// <summary>
        /// Rebuilds the target polyline between matching chords so its vertices follow the source's
        /// shape. For each chord pair, the target's inner vertices are removed. One vertex is then
        /// added per inner source vertex: at the source X, with the target chord's height plus the
        /// source vertex's height above its own chord. Returns the target chords and fills
        /// newPoints with the added vertices.
        /// </summary>
        private List<Tuple<Point3d, Point3d>> CopyModellingLineSections(ObjectId sourceLineId, ObjectId targetLineId, out List<Point2d> newPoints)
        {
            var segments = new List<Tuple<Point3d, Point3d>>();
            newPoints = new List<Point2d>();

            using (var transaction = new NestedAcadTransaction())
            {
                var sourceLine = transaction.GetObject(sourceLineId, OpenMode.ForRead) as Polyline;
                var targetLine = transaction.GetObject(targetLineId, OpenMode.ForWrite) as Polyline;

                // The two polylines must overlap in X; this test takes each one to run from a
                // lower start X to a higher end X. Without overlap nothing changes and both
                // outputs stay empty.
                if (sourceLine.StartPoint.X < targetLine.EndPoint.X && targetLine.StartPoint.X < sourceLine.EndPoint.X)
                {

                    // minX and maxX start at the source's extent; GetFixedPoints narrows them to
                    // the overlap when the starts or ends differ.
                    double minX = sourceLine.StartPoint.X;
                    double maxX = sourceLine.EndPoint.X;
                    var fixedPoints = GetFixedPoints(sourceLine, targetLine, ref minX, ref maxX);

                    // An empty overlap skips the copy. For example, source 1 to 4 against target 5
                    // to 6 gives minX 5 and maxX 4.
                    if (minX < maxX)
                    {
                        List<Line> sourceLevelLines = new List<Line>();
                        List<Line> targetLevelLines = new List<Line>();

                        // When fixed points exist, this replaces sourceLine with an in-memory
                        // clone. Later index lookups then run on the clone, and the source object
                        // stays untouched.
                        SegmentLinesBasedOnFixedPoints(ref sourceLine, ref targetLine, fixedPoints, sourceLevelLines, targetLevelLines);

                        for (int j = 0; j < sourceLevelLines.Count; j++)
                        {
                            var sourceScapeSegment = sourceLevelLines[j];
                            var targetScapeSegment = targetLevelLines[j];

                            // Chord ends are vertices of both polylines, so their indexes bound
                            // the inner vertices that are replaced.
                            var startPointIndex = sourceLine.GetPointIndexAt(sourceScapeSegment.StartPoint);
                            var endPointIndex = sourceLine.GetPointIndexAt(sourceScapeSegment.EndPoint);

                            var startPointIndex2 = targetLine.GetPointIndexAt(targetScapeSegment.StartPoint);
                            var endPointIndex2 = targetLine.GetPointIndexAt(targetScapeSegment.EndPoint);

                            // The target chord is recorded before its inner vertices are replaced.
                            segments.Add(new Tuple<Point3d, Point3d>(targetScapeSegment.StartPoint, targetScapeSegment.EndPoint));

                            // Inner target vertices are removed from the highest index down so
                            // lower indexes stay valid.
                            for (int i = endPointIndex2 - 1; i > startPointIndex2; i--)
                            {
                                targetLine.RemoveVertexAt(i);
                            }

                            var index = startPointIndex2;
                            for (int i = startPointIndex + 1; i < endPointIndex; i++)
                            {
                                index++;
                                Point2d sourcePoint = sourceLine.GetPoint2dAt(i);
                                // fraction is the share of the source chord's X span; on a
                                // straight chord, the same share of its length lands at that
                                // relative X. Example: source chord (0,1) to (2,1) and vertex
                                // (1,2) give fraction 0.5 and a height of 1 above the chord.
                                // Target chord (0,0) to (2,4) has Y 2 halfway, so the new target
                                // vertex is (1,3).
                                var fraction = (sourcePoint.X - sourceScapeSegment.StartPoint.X) / (sourceScapeSegment.EndPoint.X - sourceScapeSegment.StartPoint.X);

                                var sourceLineDifference = sourcePoint.Y - sourceScapeSegment.GetPointAtDist(fraction * sourceScapeSegment.Length).Y;

                                Point2d newPoint = new Point2d(sourcePoint.X, targetScapeSegment.GetPointAtDist(fraction * targetScapeSegment.Length).Y + sourceLineDifference);
                                newPoints.Add(newPoint);
                                // Each vertex goes in just after the previous one, in source
                                // order, with zero bulge and default widths.
                                targetLine.AddVertexAt(index, newPoint, 0, -1, -1);
                            }
                        }
                    }
                }
            }

            return segments;
        }


        /// <summary>
        /// Cuts both polylines into chord lines at each fixed X, so that source chord j pairs with
        /// target chord j. With no fixed points, each polyline becomes a single chord from start to
        /// end.
        /// </summary>
        private void SegmentLinesBasedOnFixedPoints(ref Polyline sourceLine, ref Polyline targetLine, List<double> fixedPoints, List<Line> sourceLevelLines, List<Line> targetLevelLines)
        {
            if (fixedPoints.Count > 0)
            {
                // The source is cloned before fixed-point vertices are added, so the database
                // object it came from is not changed. The target is changed in place and keeps the
                // added vertices.
                sourceLine = sourceLine.Clone() as Polyline;

                _sectionTools.AddFixedPointsToProjectedPolyline(ref sourceLine, fixedPoints);
                _sectionTools.AddFixedPointsToProjectedPolyline(ref targetLine, fixedPoints);

                Point3d lastSourcePointOfPreviousSegment = sourceLine.StartPoint;
                Point3d lastTargetPointOfPreviousSegment = targetLine.StartPoint;

                // Each chord runs from the previous break to the point at the next fixed X.
                // GetPoint3dAtX must find a point there, since .Value is taken.
                for (int i = 0; i < fixedPoints.Count; i++)
                {
                    var sourcePointAtStation = sourceLine.GetPoint3dAtX(fixedPoints[i]).Value;
                    sourceLevelLines.Add(new Line(lastSourcePointOfPreviousSegment, sourcePointAtStation));
                    lastSourcePointOfPreviousSegment = sourcePointAtStation;

                    var targetPointAtStation = targetLine.GetPoint3dAtX(fixedPoints[i]).Value;
                    targetLevelLines.Add(new Line(lastTargetPointOfPreviousSegment, targetPointAtStation));
                    lastTargetPointOfPreviousSegment = targetPointAtStation;
                }

                // With matching end X, the overlap end was not added as a fixed point, so a
                // closing chord to each end point is added. With differing ends, the last fixed
                // point is already the overlap end.
                if (sourceLine.EndPoint.X == targetLine.EndPoint.X)
                {
                    sourceLevelLines.Add(new Line(lastSourcePointOfPreviousSegment, sourceLine.EndPoint));
                    targetLevelLines.Add(new Line(lastTargetPointOfPreviousSegment, targetLine.EndPoint));
                }

                // With differing starts, the first chord runs from each line's own start to the
                // overlap start, outside the shared range, so that pair is dropped.
                if (sourceLine.StartPoint.X != targetLine.StartPoint.X)
                {
                    sourceLevelLines.RemoveAt(0);
                    targetLevelLines.RemoveAt(0);
                }
            }
            else
            {
                sourceLevelLines.Add(new Line(sourceLine.StartPoint, sourceLine.EndPoint));
                targetLevelLines.Add(new Line(targetLine.StartPoint, targetLine.EndPoint));
            }
        }

        /// <summary>
        /// Returns the sorted X positions that split the copy: the section fixed points, plus the
        /// overlap start when the starts differ and the overlap end when the ends differ, limited
        /// to minX through maxX. Example: source 0 to 3, target 1 to 4, fixed points 0.5 and 2.
        /// minX becomes 1, maxX becomes 3, and the result is 1, 2, 3.
        /// </summary>
        private List<double> GetFixedPoints(Polyline sourceLine, Polyline targetLine, ref double minX, ref double maxX)
        {
            var fix = new List<double>();

            foreach (var fixedPoint in _sectionTools.FixedPoints)
            {
                fix.Add(fixedPoint.PositionX);
            }

            fix.Sort();

            if (sourceLine.StartPoint.X != targetLine.StartPoint.X)
            {
                minX = Math.Max(sourceLine.StartPoint.X, targetLine.StartPoint.X);
                fix.Add(minX);
            }

            if (sourceLine.EndPoint.X != targetLine.EndPoint.X)
            {
                maxX = Math.Min(sourceLine.EndPoint.X, targetLine.EndPoint.X);
                fix.Add(maxX);
            }

            // Locals take the ref values because a lambda cannot capture ref parameters.
            var minRange = minX;
            var maxRange = maxX;
            fix.RemoveAll(x => x < minRange || x > maxRange);
            // Sorted again because the overlap bounds were appended after the first sort.
            fix.Sort();

            return fix;
        }

        /// <summary>
        /// Converts a profile-view point to a rounded station and finds the vertex at that station;
        /// roundedFeatureStation is -1 when nothing matches.
        /// </summary>
        private Point3d FindFeatureLinePoint(Point3dCollection featureLinePoints, Point3d projectedPoint, Alignment alignment, Autodesk.Civil.DatabaseServices.ProfileView profileView, out double roundedFeatureStation)
        {
            roundedFeatureStation = -1;

            var station = 0.0;
            var elevation = 0.0;
            profileView.FindStationAndElevationAtXY(projectedPoint.X, projectedPoint.Y, ref station, ref elevation);
            var roundedStation = Math.Round(station, ModellingConstants.PRECISION);

            return FindFeatureLinePoint(featureLinePoints, alignment, roundedStation, out roundedFeatureStation);
        }

        /// <summary>
        /// Scans the vertices in order and returns the first whose rounded station lies within
        /// 0.003 of station, together with that rounded station; otherwise it returns the default
        /// point and -1. Example: station 25 matches a vertex at 25.002 but not one at 25.004.
        /// </summary>
        private Point3d FindFeatureLinePoint(Point3dCollection featureLinePoints, Alignment alignment, double station, out double roundedFeatureStation)
        {
            roundedFeatureStation = -1;
            var featureLinePoint = new Point3d();
            for (int i = 0; i < featureLinePoints.Count; i++)
            {
                var (validPointIntersection, pointOnAlignmentStation, pointOffset) = alignment.GetStationAndOffset(featureLinePoints[i]);
                var roundedFeatureStation1 = Math.Round(pointOnAlignmentStation, ModellingConstants.PRECISION);

                if (Math.Abs(roundedFeatureStation1 - station) < 0.003)
                {
                    featureLinePoint = featureLinePoints[i];
                    roundedFeatureStation = roundedFeatureStation1;
                    break;
                }
            }

            return featureLinePoint;
        }

        /// <summary>
        /// Opens its own NestedAcadTransaction for callers that do not hold one.
        /// </summary>
        private void MarkAlignmentAsModelled(ObjectId alignmentId)
        {
            using (var transaction = new NestedAcadTransaction())
            {
                MarkAlignmentAsModelled(alignmentId, transaction);
            }
        }

        /// <summary>
        /// Opens the alignment for write and stores a true boolean xrecord under a fixed key in its
        /// extension dictionary.
        /// </summary>
        private void MarkAlignmentAsModelled(ObjectId alignmentId, AcadTransaction transaction)
        {
            var alignment = transaction.GetObject(alignmentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Alignment;
            var xRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateBoolXValue(true));
            ExtensionDictionaryManager.AddXRecord("HBSI_Modified_Interpretation", alignment, xRecord, transaction);
        }

        /// <summary>
        /// Plain Transaction variant: opens the alignment for write and delegates.
        /// </summary>
        private void MarkAlignmentAsModelled(ObjectId alignmentId, Transaction transaction)
        {
            var alignment = transaction.GetObject(alignmentId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Alignment;
            MarkAlignmentAsModelled(alignment, transaction);
        }

        /// <summary>
        /// Variant for an alignment that is already open; the caller's transaction must allow
        /// writing to it.
        /// </summary>
        private void MarkAlignmentAsModelled(Autodesk.Civil.DatabaseServices.Alignment alignment, Transaction transaction)
        {
            var xRecord = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateBoolXValue(true));
            ExtensionDictionaryManager.AddXRecord("HBSI_Modified_Interpretation", alignment, xRecord, transaction);
        }


        #region Dynamic Model
        /// <summary>
        /// Once the editor goes quiescent, marks the alignment of the first section line under a
        /// document lock. It unsubscribes itself on every call, so each subscription fires once;
        /// with no section lines it only unsubscribes.
        /// </summary>
        private void Refresh_EnteringQuiescentState(object sender, EventArgs e)
        {
            if (_sectionLines != null)
            {
                // Null when the list is empty, because ?. yields a nullable ObjectId here.
                var alignmentId = _sectionLines.FirstOrDefault()?.AlignmentId;
                if (alignmentId != null)
                {
                    using (var documentLock = Application.DocumentManager.CurrentDocument.LockDocument())
                    {
                        using (var transaction = new OpenCloseAcadTransaction())
                        {
                            MarkAlignmentAsModelled(alignmentId.Value, transaction);
                        }
                    }
                }
            }

            Application.DocumentManager.CurrentDocument.Editor.EnteringQuiescentState -= Refresh_EnteringQuiescentState;
        }

        /// <summary>
        /// Rebuilds the projected polyline of the line named by _editedPolylineId and returns that
        /// modelling line, or null when the id is default or erased. The old polyline is erased
        /// with its handlers removed, and a new one is built into current space through the section
        /// tools. Handlers then go onto the new polyline, grips are refreshed, and the new polyline
        /// joins the pickfirst selection.
        /// </summary>
        private ModellingLine RefreshGeotechnicalLine()
        {
            ModellingLine editedLine = null;
            if (_editedPolylineId != default(ObjectId) && !_editedPolylineId.IsErased)
            {
                editedLine = _sectionLines.FirstOrDefault(x => x.ProjectedPolylineId == _editedPolylineId);
                using (var transaction = new NestedAcadTransaction())
                {
                    var btr = transaction.GetObject(HostApplicationServices.WorkingDatabase.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;

                    // DeleteSectionLine removes the handlers before erasing, so the Erased handler
                    // does not drop editedLine from _sectionLines; the same object then receives
                    // the new polyline id.
                    DeleteSectionLine(transaction, _editedPolylineId);

                    var profileView = transaction.GetObject(ProfileViewId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileView;
                    var profile = transaction.GetObject(editedLine.ProfileId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Profile;

                    // editedLine is passed by ref and carries the new ProjectedPolylineId
                    // afterwards.
                    _sectionTools.SetProjectedPolyline(profileView, profile, btr, transaction, ref editedLine);

                    var newProjectedPolyline = transaction.GetObject(editedLine.ProjectedPolylineId, OpenMode.ForWrite) as Polyline;
                    SubscribeForSectionLineEvents(newProjectedPolyline);
                }

                if (_grips != null)
                {
                    // Grip data is rebuilt for every section line, while vertical points are
                    // recomputed only for the edited line.
                    var gripsData = new ModellingGripsData(_sectionLines, ProfileViewId);
                    gripsData.InitialiseVerticalPoints(editedLine);
                    _grips.Refresh(gripsData);
                }

                Reselect(_editedPolylineId, editedLine.ProjectedPolylineId);
            }

            return editedLine;
        }

        /// <summary>
        /// Due to different object ids
        /// </summary>
        /// <param name="oldId"></param>
        /// <param name="newId"></param>
        private void Reselect(ObjectId oldId, ObjectId newId)
        {
            // Appends newId to the current pickfirst selection; when nothing is selected, newId
            // alone becomes the selection.
            var selection = Application.DocumentManager
               .CurrentDocument.Editor
               .SelectImplied()
               .Value;

            ObjectId[] ids = null;

            if (selection == null)
            {
                ids = new ObjectId[] { newId };
            }
            else
            {
                var idsArray = selection.GetObjectIds();
                ids = new ObjectId[idsArray.Length + 1];
                idsArray.CopyTo(ids, 0);
                ids[idsArray.Length] = newId;
            }

            Application.DocumentManager
                 .CurrentDocument.Editor
                 .SetImpliedSelection(ids);
        }


        /// <summary>
        /// Fires when a projected polyline is erased other than through DeleteSectionLine. Both
        /// handlers are removed and the matching modelling line leaves _sectionLines; a list
        /// already cleared to null is tolerated.
        /// </summary>
        private void ProjectedPolyline_Erased(object sender, ObjectErasedEventArgs e)
        {
            var projectedPolyline = sender as Polyline;
            if (projectedPolyline != null)
            {
                projectedPolyline.Modified -= ProjectedPolyline_Modified;
                projectedPolyline.Erased -= ProjectedPolyline_Erased;

                if (_sectionLines != null)
                {
                    var groundLine = _sectionLines.FirstOrDefault(x => x.ProjectedPolylineId == projectedPolyline.Id);
                    if (groundLine != null)
                    {
                        _sectionLines.Remove(groundLine);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Deletes the point as an elevation point if it is one, otherwise as a PI; a point that is
        /// neither is left alone.
        /// </summary>
        private void DeleteFeatureLinePoint(FeatureLine featureLine, Point3d point)
        {
            if (featureLine.GetPoints(FeatureLinePointType.ElevationPoint).Contains(point))
            {
                featureLine.DeleteElevationPoint(point);
            }
            else if (featureLine.GetPoints(FeatureLinePointType.PIPoint).Contains(point))
            {
                featureLine.DeletePIPoint(point);
            }
        }

        /// <summary>
        /// Inserts a PI at the alignment position for the station distance, with the given
        /// elevation as Z.
        /// </summary>
        private void InsertFeaturePoint(double station, double elevation, Alignment alignment, FeatureLine featureLine)
        {
            var pointOnAlignment = alignment.GetPointAtDistance(station);
            featureLine.InsertPIPoint(new Point3d(pointOnAlignment.X, pointOnAlignment.Y, elevation));
        }

        /// <summary>
        /// Extends the feature line's start to the alignment point at station, at the given
        /// elevation. When the vertex right after the start is the first elevation point, it
        /// becomes a PI for the extension and an elevation point again afterwards. After extending,
        /// the old start point is inserted again so it stays as a vertex. If extending throws, the
        /// extension is retried through ExtendFeatureLineBeyondPI.
        /// </summary>
        private void ExtendFeatureLineStart(double station, double elevation, Alignment alignment, FeatureLine featureLine)
        {
            var pointOnAlignment = alignment.GetPointAtDistance(station);
            pointOnAlignment = new Point3d(pointOnAlignment.X, pointOnAlignment.Y, elevation);
            
            var newPiReplacement = false;
            var startPoint = new Point3d();
            var newPointAtExistingStartLocation = new Point3d();

            try
            {
                var existingStartPoint = featureLine.StartPoint;
                // Needs at least two vertices; with fewer, the index throws and control goes to
                // the fallback in the outer catch.
                var existingAtStart = featureLine.GetPoints(FeatureLinePointType.AllPoints)[1];
                if (featureLine.ElevationPointsCount > 0 && featureLine.GetPoints(FeatureLinePointType.ElevationPoint).Count > 0)
                {
                    newPointAtExistingStartLocation = featureLine.GetPoints(FeatureLinePointType.ElevationPoint)[0];
                }

                if (existingAtStart == newPointAtExistingStartLocation)
                {
                    featureLine.DeleteElevationPoint(newPointAtExistingStartLocation);
                    featureLine.InsertPIPoint(newPointAtExistingStartLocation);

                    // PI index 1 is recorded so the temporary PI can be removed after the
                    // extension.
                    startPoint = featureLine.GetPoints(FeatureLinePointType.PIPoint)[1];
                    newPiReplacement = true;
                }

                featureLine.Extend(true, pointOnAlignment);
                try
                {
                    InsertFeatureLinePoint(featureLine, existingStartPoint);
                }
                catch (Exception ex)
                {
                    Log.Information("Feature line extended, but original point failed to be readed. " +
                                               "Feature line: {0}, Alignment: {1}, exception: {2}", featureLine.Name, alignment.Name, ex);
                }
            }
            catch (Exception ex)
            {
                Log.Information("Feature line failed to be extended. Attempting extend beyond geometry points. " +
                                                "Feature line: {0}, Alignment: {1}, exception: {2}", featureLine.Name, alignment.Name, ex);
                ExtendFeatureLineBeyondPI(pointOnAlignment, station, elevation, alignment, featureLine, true);
            }
            
            try
            {
                // Any failure while restoring the elevation point is swallowed, which leaves that
                // vertex as a PI.
                if (newPiReplacement)
                {
                    if (startPoint != default(Point3d))
                    {
                        featureLine.DeletePIPoint(startPoint);
                        featureLine.InsertElevationPoint(newPointAtExistingStartLocation);
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Extends either end to the alignment point at station with the given elevation, then
        /// inserts the old end point again so it stays as a vertex. If extending throws, the
        /// extension is retried through ExtendFeatureLineBeyondPI; a failure to reinsert is only
        /// logged.
        /// </summary>
        private void ExtendFeatureLine(double station, double elevation, Alignment alignment, FeatureLine featureLine, bool isStart)
        {
            var pointOnAlignment = alignment.GetPointAtDistance(station);
            pointOnAlignment = new Point3d(pointOnAlignment.X, pointOnAlignment.Y, elevation);
            try
            {
                var existingPoint = isStart ? featureLine.StartPoint : featureLine.EndPoint;
                featureLine.Extend(isStart, pointOnAlignment);
                try
                {
                    InsertFeatureLinePoint(featureLine, existingPoint);
                }
                catch (Exception ex)
                {
                    Log.Information("Feature line extended, but original point failed to be readed. " +
                                                    "Feature line: {0}, Alignment: {1}, exception: {2}", featureLine.Name, alignment.Name, ex);
                }
            }
            catch (Exception ex)
            {
                Log.Information("Feature line failed to be extended. Attempting extend beyond geometry points. " +
                                                "Feature line: {0}, Alignment: {1}, exception: {2}", featureLine.Name, alignment.Name, ex);
                ExtendFeatureLineBeyondPI(pointOnAlignment, station, elevation, alignment, featureLine, isStart);
            }
        }


        /// <summary>
        /// Tries the point as an elevation point, then as a PI, and returns whether either worked.
        /// Failures are logged rather than rethrown, so callers must check the result.
        /// </summary>
        private bool InsertFeatureLinePoint(FeatureLine featureLine, Point3d featurePoint)
        {
            var inserted = false;

            try
            {
                featureLine.InsertElevationPoint(featurePoint);
                inserted = true;
            }
            catch (Exception ex)
            {
                Log.Information("Feature line. Failed to insert point as elevation point after feature line has been extended. " +
                                                "Attempting to readd point as PI. Feature line: {0}, exception: {1}", featureLine.Name, ex);
                try
                {
                    featureLine.InsertPIPoint(featurePoint);
                    inserted = true;
                }
                catch (Exception ex1)
                {
                    Log.Information("Feature line. Failed to insert point as PI point after feature line has been extended. " +
                                                    "Point will be ignored. Feature line: {0}, exception: {1}", featureLine.Name, ex1);
                }
            }

            return inserted;
        }

        /// <summary>
        /// Variant of ExtendFeatureLineBeyondPI that adds the new point as an elevation point and
        /// does not reinsert the old end. Exceptions from the extend, insert and delete steps
        /// propagate to the caller. Curve-start PIs are handled the same way as in that method.
        /// </summary>
        private void ExtendFeatureLineBeyondPI2(Point3d newPoint, double station, double elevation, Alignment alignment, FeatureLine featureLine, bool isStart)
        {
            Vector3d direction = new Vector3d();
            Point3d endPointToBeMoved = new Point3d();

            var points = featureLine.GetPoints(FeatureLinePointType.AllPoints);

            var startDistance = alignment.GetDistAtPoint(alignment.GetClosestPointTo(featureLine.StartPoint, Vector3d.ZAxis, true));
            var endDistance = alignment.GetDistAtPoint(alignment.GetClosestPointTo(featureLine.EndPoint, Vector3d.ZAxis, true));
            var distanceBetweenStartEnd = endDistance - startDistance;

            if (isStart)
            {
                distanceBetweenStartEnd = startDistance;
                direction = points[1] - featureLine.StartPoint;
                endPointToBeMoved = featureLine.StartPoint;
            }
            else
            {
                distanceBetweenStartEnd = alignment.Length - endDistance;
                direction = points[points.Count - 2] - featureLine.EndPoint;
                endPointToBeMoved = featureLine.EndPoint;
            }

            var directionVectorScaleFactor = distanceBetweenStartEnd / direction.Length;

            var scaledDirectionVector = direction.MultiplyBy(directionVectorScaleFactor);
            endPointToBeMoved -= scaledDirectionVector;

            featureLine.Extend(isStart, endPointToBeMoved);
            featureLine.InsertElevationPoint(newPoint);
            featureLine.DeletePIPoint(endPointToBeMoved);

            var stations = alignment.GetStationSet(StationTypes.CurveStart);
            IEnumerable<Station> crossingStations = isStart ? stations.Where(x => x.RawStation > station && x.RawStation < startDistance) : stations.Where(x => x.RawStation > endDistance && x.RawStation < station);
            if (crossingStations != null && crossingStations.Count() > 0)
            {
                foreach (var sta in crossingStations)
                {
                    var featurePoint = GetAlignmentStationPointProjectedToFeatureLine(alignment, featureLine, sta);
                    if (featurePoint != default(Point3d) && !points.ContainsEquals(featurePoint))
                    {
                        try
                        {
                            featureLine.InsertPIPoint(featurePoint);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("[ExtendFeatureLineBeyond] Failed to insert elevation point. Feature line: {0}, Alignment: {1}", ex, featureLine.Name, alignment.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fallback used when extending straight to the target point fails. The end is pushed
        /// outward along its end segment's direction by the remaining alignment distance, and the
        /// line is extended to that far point. The new point is then added as a PI and the far
        /// point deleted. The old end is reinserted when it differs from the new point, and PIs go
        /// in where alignment curves start between the old end and the new station. Any failure is
        /// logged.
        /// </summary>
        private void ExtendFeatureLineBeyondPI(Point3d newPoint, double station, double elevation, Alignment alignment, FeatureLine featureLine, bool isStart)
        {
            Point3d endPointToBeMoved = new Point3d();
            Point3d farPoint = new Point3d();
            Vector3d direction = new Vector3d();

            var points = featureLine.GetPoints(FeatureLinePointType.AllPoints);
            // Start and end distances come from the closest alignment points, with the alignment
            // extended where needed.
            var startDistance = alignment.GetDistAtPoint(alignment.GetClosestPointTo(featureLine.StartPoint, Vector3d.ZAxis, true));
            var endDistance = alignment.GetDistAtPoint(alignment.GetClosestPointTo(featureLine.EndPoint, Vector3d.ZAxis, true));
            var distanceBetweenStartEnd = endDistance - startDistance;

            // For the start, the push-out length is the start's own alignment distance; for the
            // end, it is the alignment length minus the end's distance. direction points from the
            // end vertex into the line, so subtracting it moves outward.
            if (isStart)
            {
                distanceBetweenStartEnd = startDistance;
                farPoint = new Point3d(featureLine.StartPoint.X, featureLine.StartPoint.Y, featureLine.StartPoint.Z);
                direction = points[1] - featureLine.StartPoint;
                endPointToBeMoved = featureLine.StartPoint;
            }
            else
            {
                distanceBetweenStartEnd = alignment.Length - endDistance;
                farPoint = new Point3d(featureLine.EndPoint.X, featureLine.EndPoint.Y, featureLine.EndPoint.Z);
                direction = points[points.Count - 2] - featureLine.EndPoint;
                endPointToBeMoved = featureLine.EndPoint;
            }

            // Example: a start at alignment distance 30 with a first segment 10 long gives a
            // factor of 3, so the far point lies 30 units back along that segment's line.
            var directionVectorScaleFactor = distanceBetweenStartEnd / direction.Length;

            var scaledDirectionVector = direction.MultiplyBy(directionVectorScaleFactor);
            endPointToBeMoved -= scaledDirectionVector;

            try
            {
                featureLine.Extend(isStart, endPointToBeMoved);
                featureLine.InsertPIPoint(newPoint);
                featureLine.DeletePIPoint(endPointToBeMoved);
                // farPoint holds the old end point; it is reinserted so the old end stays a
                // vertex.
                if (newPoint != farPoint)
                {
                    InsertFeatureLinePoint(featureLine, farPoint);
                }
                var stations = alignment.GetStationSet(StationTypes.CurveStart);
                // Curve-start stations strictly between the new station and the old end's distance
                // get PIs. Default points and points already in the vertex list read before
                // extending are skipped.
                IEnumerable<Station> crossingStations = isStart ? stations.Where(x => x.RawStation > station && x.RawStation < startDistance) : stations.Where(x => x.RawStation > endDistance && x.RawStation < station);
                if (crossingStations != null && crossingStations.Count() > 0)
                {
                    foreach (var sta in crossingStations)
                    {
                        var featurePoint = GetAlignmentStationPointProjectedToFeatureLine(alignment, featureLine, sta);
                        if (featurePoint != default(Point3d) && !points.ContainsEquals(featurePoint))
                        {
                            try
                            {
                                featureLine.InsertPIPoint(featurePoint);
                            }
                            catch (Exception ex)
                            {
                                Log.Error("[ExtendFeatureLineBeyond] Failed to insert elevation point. Feature line: {0}, Alignment: {1}", ex, featureLine.Name, alignment.Name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("[ExtendFeatureLineBeyond] Failed to extend/insert/delete feature line point. Feature line: {0}, Alignment: {1}", ex, featureLine.Name, alignment.Name);
            }
        }

        /// <summary>
        /// Takes X and Y from the alignment point at the station and Z from the nearest point on
        /// the feature line, extended if needed. On failure it logs and returns the default point,
        /// which callers treat as no point.
        /// </summary>
        private static Point3d GetAlignmentStationPointProjectedToFeatureLine(Alignment alignment, FeatureLine featureLine, Station verticalStation)
        {
            Point3d featurePoint = new Point3d();
            try
            {
                var pointOnAlignment = alignment.GetPointAtDistance(verticalStation.RawStation);
                var pointOnFeatureline = featureLine.GetClosestPointTo(pointOnAlignment, Vector3d.ZAxis, true);
                featurePoint = new Point3d(pointOnAlignment.X, pointOnAlignment.Y, pointOnFeatureline.Z);
            }
            catch (Exception ex)
            {
                Log.Error("[Section Modelling] Failed to project alignment point to feature line. Feature line: {0}, Alignment: {1}", ex, featureLine?.Name, alignment?.Name);
            }
            return featurePoint;
        }




        /// <summary>
        /// After a feature line gets new vertices, sets elevations on PIs of other feature lines in
        /// the same site where they cross it inside the new station range. A crossing qualifies
        /// when the edited line has no vertex there within 0.001 in plan and the other line has a
        /// PI there. Its elevation comes from AdjustedElevation over the nearest new vertices on
        /// each side. Returns true when any qualifying crossing is processed without an exception,
        /// whether or not an elevation changed.
        /// </summary>
        private bool AdjustCrossingFeatureLines(List<FeatureLineVertex> newPoints, ObjectId featureLineId, ObjectId profileId)
        {
            var result = false;
            using (var transaction = new NestedAcadTransaction())
            {
                var featureLine = transaction.GetObject(featureLineId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine;

                // newPoints must not be empty; its first and last stations bound the range.
                var startStation = newPoints.FirstOrDefault().StationElevation.Station;
                var endStation = newPoints.LastOrDefault().StationElevation.Station;


                var siteObjectIds = (transaction.GetObject(featureLine.SiteId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Site).GetFeatureLineIds();

                // A site holding only this feature line has nothing to cross.
                if (siteObjectIds.Count > 1)
                {
                    var existingPoints = featureLine.GetPoints(FeatureLinePointType.AllPoints);
                    foreach (ObjectId id in siteObjectIds)
                    {
                        if (id != featureLine.Id)
                        {
                            var intersections = new Point3dCollection();

                            var crossingFeatureLine = transaction.GetObject(id, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine;

                            // ExtendBoth also counts crossings on the extended geometry of both
                            // lines.
                            crossingFeatureLine.IntersectWith(featureLine, Intersect.ExtendBoth, intersections, IntPtr.Zero, IntPtr.Zero);
                            if (intersections.Count > 0)
                            {
                                var intersectionsList = intersections.Distinct();
                                var crossingPIPoints = crossingFeatureLine.GetPoints(FeatureLinePointType.PIPoint);
                                var crossingFeaturePoints = crossingFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                                foreach (var intersectionPoint in intersectionsList)
                                {
                                    //We have to replace the control point on the master point with our new elevation
                                    var profileView = transaction.GetObject(ProfileViewId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileView;
                                    var profileViewCurveOnAlignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;
                                    var distances = profileViewCurveOnAlignment.GetDistAtPoint(intersectionPoint);


                                    // Both ends of the station range are exclusive here.
                                    if (distances > startStation && distances < endStation &&
                                        !existingPoints.ContainsEqualsInPlan(intersectionPoint, 0.001) && crossingPIPoints.ContainsEqualsInPlan(intersectionPoint, 0.001))
                                    {
                                        try
                                        {
                                            // The closest point must exactly equal a PI before an
                                            // elevation is written; its index comes from the full
                                            // vertex list, as SetPointElevation expects.
                                            var closestPoint = crossingFeatureLine.GetClosestPointTo(intersectionPoint, Vector3d.ZAxis, false);
                                            if (crossingPIPoints.Contains(closestPoint))
                                            {
                                                var previousPointNew = newPoints.LastOrDefault(x => x.StationElevation.Station < distances);
                                                var nextPointNew = newPoints.FirstOrDefault(x => x.StationElevation.Station > distances);

                                                if (previousPointNew != null && nextPointNew != null)
                                                {
                                                    var newElevation = _sectionTools.AdjustedElevation(distances, previousPointNew.StationElevation.Elevation,
                                                                                                        previousPointNew.StationElevation.Station, nextPointNew.StationElevation.Elevation,
                                                                                                        nextPointNew.StationElevation.Station);
                                                    if (newElevation != closestPoint.Z)
                                                    {
                                                        var index = crossingFeaturePoints.IndexOf(closestPoint);
                                                        if (index > -1)
                                                        {
                                                            crossingFeatureLine.SetPointElevation(index, newElevation);
                                                        }
                                                    }

                                                }
                                            }
                                            result = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.Information("[Profile Modelling - Adjusting crossing feature line's points failed]", ex);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Adds PIs where the modelling line's feature lines cross other feature lines in their
        /// site, using one nested transaction. Each non-default feature line id is processed, and
        /// the result is true if either one changed.
        /// </summary>
        public static bool ConvertSplitPointsToPointsOfIntersection(ModellingLine modellingLine)
        {
            var modified = false;
            var modified2 = false;
            using (var transaction = new NestedAcadTransaction())
            {
                if (modellingLine.FeatureLineId1 != default(ObjectId))
                {
                    modified = ConvertSplitPointsToPointsOfIntersection(modellingLine.FeatureLineId1, transaction);
                }

                if (modellingLine.FeatureLineId2 != default(ObjectId))
                {
                    modified2 = ConvertSplitPointsToPointsOfIntersection(modellingLine.FeatureLineId2, transaction);
                }
            }

            return modified || modified2;
        }

        /// <summary>
        /// Inserts a PI on featureLine at each crossing with another site feature line where it has
        /// no vertex within 0.001 in plan, and on the crossing line where that line has none within
        /// 0.3. Crossings that fall exactly on an existing elevation point come back in
        /// splitElevationPoints, which is null when there are none. Nothing else runs unless
        /// PointsCount differs from the AllPoints count.
        /// </summary>
        private static bool ConvertSplitPointsToPointsOfIntersection(Autodesk.Civil.DatabaseServices.FeatureLine featureLine, Autodesk.Civil.DatabaseServices.Alignment alignment, double startStation, double endStation,
                                                                     Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions.AcadTransaction transaction, out List<Point3d> splitElevationPoints)
        {
            var modified = false;

            var points = featureLine.GetPoints(FeatureLinePointType.AllPoints);
            var elevationPoints = featureLine.GetPoints(FeatureLinePointType.ElevationPoint);

            splitElevationPoints = new List<Point3d>();

            if (featureLine.PointsCount != points.Count)
            {
                var siteObjectIds = (transaction.GetObject(featureLine.SiteId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Site).GetFeatureLineIds();

                foreach (ObjectId id in siteObjectIds)
                {
                    if (id != featureLine.Id)
                    {
                        var intersections = new Point3dCollection();

                        var crossingFeatureLine = transaction.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine;

                        crossingFeatureLine.IntersectWith(featureLine, Intersect.ExtendBoth, intersections, IntPtr.Zero, IntPtr.Zero);
                        if (intersections.Count > 0)
                        {
                            var intersectionsList = intersections.Distinct();
                            var crossingFeaturePoints = crossingFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                            foreach (var intersectionPoint in intersectionsList)
                            {
                                var profileViewCurveOnAlignment = alignment.GetDistAtPoint(intersectionPoint);
                                if (!points.ContainsEqualsInPlan(intersectionPoint, 0.001))
                                {
                                    try
                                    {
                                        featureLine.InsertPIPoint(intersectionPoint);
                                        modified = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Information("[Profile Modelling - ConvertSplitPointsToPointsOfIntersection]", ex);
                                    }
                                    finally
                                    {
                                        // The crossing joins the local vertex list even when
                                        // insertion fails, so the same crossing reached from
                                        // another line is not tried again.
                                        points.Add(intersectionPoint);
                                    }
                                }
                                else if (elevationPoints.Contains(intersectionPoint))
                                {
                                    // Each such elevation point is reported once, because it is
                                    // taken out of the local list.
                                    splitElevationPoints.Add(intersectionPoint);
                                    elevationPoints.Remove(intersectionPoint);
                                }

                                if (!crossingFeaturePoints.ContainsEqualsInPlan(intersectionPoint, 0.3))
                                {
                                    try
                                    {
                                        crossingFeatureLine.InsertPIPoint(intersectionPoint);
                                        modified = true;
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

            if(splitElevationPoints.Count == 0)
            {
                splitElevationPoints = null;
            }

            return modified;
        }

        /// <summary>
        /// Opens the feature line for write and inserts PIs at its crossings with each other site
        /// feature line, on both lines, wherever a line has no vertex within 0.3 in plan. Returns
        /// true if any PI went in. Nothing runs unless PointsCount differs from the AllPoints
        /// count.
        /// </summary>
        private static bool ConvertSplitPointsToPointsOfIntersection(ObjectId modelledFeatureLineId, Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions.AcadTransaction transaction)
        {
            var modified = false;

            var modelledFeatureLine = transaction.GetObject(modelledFeatureLineId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine;

            var points = modelledFeatureLine.GetPoints(FeatureLinePointType.AllPoints);

            if (modelledFeatureLine.PointsCount != points.Count)
            {
                var siteObjectIds = (transaction.GetObject(modelledFeatureLine.SiteId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Site).GetFeatureLineIds();

                foreach (ObjectId id in siteObjectIds)
                {
                    if (id != modelledFeatureLine.Id)
                    {
                        var intersections = new Point3dCollection();

                        var crossingFeatureLine = transaction.GetObject(id, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine;

                        crossingFeatureLine.IntersectWith(modelledFeatureLine, Intersect.ExtendBoth, intersections, IntPtr.Zero, IntPtr.Zero);
                        if (intersections.Count > 0)
                        {
                            var intersectionsList = intersections.Distinct();
                            var crossingFeaturePoints = crossingFeatureLine.GetPoints(FeatureLinePointType.AllPoints);
                            foreach (var intersectionPoint in intersectionsList)
                            {
                                if (!points.ContainsEqualsInPlan(intersectionPoint, 0.3))
                                {
                                    try
                                    {
                                        modelledFeatureLine.InsertPIPoint(intersectionPoint);
                                        modified = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Information("[Profile Modelling - ConvertSplitPointsToPointsOfIntersection]", ex);
                                    }
                                    finally
                                    {
                                        // Added even when insertion fails, so later crossings at
                                        // the same place are skipped.
                                        points.Add(intersectionPoint);
                                    }
                                }

                                if (!crossingFeaturePoints.ContainsEqualsInPlan(intersectionPoint, 0.3))
                                {
                                    try
                                    {
                                        crossingFeatureLine.InsertPIPoint(intersectionPoint);
                                        modified = true;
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

            return modified;
        }


        #region ToBeRemovedCodeActions
        /// <summary>
        /// Runs GetFixedPoints and SegmentLinesBasedOnFixedPoints on in-memory polylines, source 0
        /// to 3 and target 0 to 3, which share both ends. With no section fixed points inside 0 to
        /// 3, one chord pair results: source (0,1)-(3,2) and target (0,0)-(3,0). The checks
        /// therefore see a start X of 0, and X becomes 3. _sectionTools must exist, because
        /// GetFixedPoints reads its fixed points.
        /// </summary>
        public void Test1()
        {
            Polyline sourceLine = new Polyline();
            sourceLine.AddVertexAt(0, new Point2d(0, 1), 0, -1, -1);
            sourceLine.AddVertexAt(1, new Point2d(1, 2), 0, -1, -1);
            sourceLine.AddVertexAt(2, new Point2d(2, 1), 0, -1, -1);
            sourceLine.AddVertexAt(3, new Point2d(3, 2), 0, -1, -1);

            Polyline targetLine = new Polyline();
            targetLine.AddVertexAt(0, new Point2d(0, 0), 0, -1, -1);
            targetLine.AddVertexAt(1, new Point2d(3, 0), 0, -1, -1);

            double minX = sourceLine.StartPoint.X;
            double maxX = sourceLine.EndPoint.X;
            var fixedPoints = GetFixedPoints(sourceLine, targetLine, ref minX, ref maxX);

            if (minX < maxX)
            {
                List<Line> sourceLevelLines = new List<Line>();
                List<Line> targetLevelLines = new List<Line>();

                SegmentLinesBasedOnFixedPoints(ref sourceLine, ref targetLine, fixedPoints, sourceLevelLines, targetLevelLines);

                if (sourceLevelLines.Count == 1)
                {
                    if (sourceLevelLines[0].StartPoint.X == 0)
                    {
                        var X = sourceLevelLines[0].EndPoint.X;
                    }
                }
            }
        }

        /// <summary>
        /// Source 0 to 3 against target 1 to 2: minX becomes 1 and maxX 2, and both are added as
        /// fixed points. Assuming no section fixed points in that range, the leading pair is
        /// dropped, leaving source (1,2)-(2,1) and target (1,0)-(2,0). The count is then 1, and X
        /// becomes 2.
        /// </summary>
        public void Test2()
        {
            Polyline sourceLine = new Polyline();
            sourceLine.AddVertexAt(0, new Point2d(0, 1), 0, -1, -1);
            sourceLine.AddVertexAt(1, new Point2d(1, 2), 0, -1, -1);
            sourceLine.AddVertexAt(2, new Point2d(2, 1), 0, -1, -1);
            sourceLine.AddVertexAt(3, new Point2d(3, 2), 0, -1, -1);

            Polyline targetLine = new Polyline();
            targetLine.AddVertexAt(0, new Point2d(1, 0), 0, -1, -1);
            targetLine.AddVertexAt(1, new Point2d(2, 0), 0, -1, -1);

            double minX = sourceLine.StartPoint.X;
            double maxX = sourceLine.EndPoint.X;
            var fixedPoints = GetFixedPoints(sourceLine, targetLine, ref minX, ref maxX);

            if (minX < maxX)
            {
                List<Line> sourceLevelLines = new List<Line>();
                List<Line> targetLevelLines = new List<Line>();

                SegmentLinesBasedOnFixedPoints(ref sourceLine, ref targetLine, fixedPoints, sourceLevelLines, targetLevelLines);

                if (sourceLevelLines.Count == 1)
                {
                    if (sourceLevelLines[0].StartPoint.X == 1)
                    {
                        var X = sourceLevelLines[0].EndPoint.X;
                    }
                }
            }
        }


        /// <summary>
        /// Source 1 to 3 inside target 0 to 4: the overlap gives fixed points 1 and 3. Without
        /// section fixed points in range, dropping the leading pair leaves source (1,2)-(3,2) and
        /// target (1,0)-(3,0), so X becomes 3.
        /// </summary>
        public void Test3()
        {
            Polyline sourceLine = new Polyline();
            sourceLine.AddVertexAt(0, new Point2d(1, 2), 0, -1, -1);
            sourceLine.AddVertexAt(1, new Point2d(2, 1), 0, -1, -1);
            sourceLine.AddVertexAt(2, new Point2d(3, 2), 0, -1, -1);

            Polyline targetLine = new Polyline();
            targetLine.AddVertexAt(0, new Point2d(0, 0), 0, -1, -1);
            targetLine.AddVertexAt(1, new Point2d(4, 0), 0, -1, -1);

            double minX = sourceLine.StartPoint.X;
            double maxX = sourceLine.EndPoint.X;
            var fixedPoints = GetFixedPoints(sourceLine, targetLine, ref minX, ref maxX);

            if (minX < maxX)
            {
                List<Line> sourceLevelLines = new List<Line>();
                List<Line> targetLevelLines = new List<Line>();

                SegmentLinesBasedOnFixedPoints(ref sourceLine, ref targetLine, fixedPoints, sourceLevelLines, targetLevelLines);

                if (sourceLevelLines[0].StartPoint.X == 1)
                {
                    var X = sourceLevelLines.Last().EndPoint.X;
                }
            }
        }

        /// <summary>
        /// Source 1 to 3 against target 0 to 3: the starts differ, so 1 becomes a fixed point. The
        /// equal ends keep maxX at 3 and add a closing pair. After the leading pair is dropped, one
        /// pair remains: source (1,2)-(3,2) and target (1,0)-(3,0), given no section fixed points
        /// in range.
        /// </summary>
        public void Test4()
        {
            Polyline sourceLine = new Polyline();
            sourceLine.AddVertexAt(0, new Point2d(1, 2), 0, -1, -1);
            sourceLine.AddVertexAt(1, new Point2d(2, 1), 0, -1, -1);
            sourceLine.AddVertexAt(2, new Point2d(3, 2), 0, -1, -1);

            Polyline targetLine = new Polyline();
            targetLine.AddVertexAt(0, new Point2d(0, 0), 0, -1, -1);
            targetLine.AddVertexAt(1, new Point2d(3, 0), 0, -1, -1);

            double minX = sourceLine.StartPoint.X;
            double maxX = sourceLine.EndPoint.X;
            var fixedPoints = GetFixedPoints(sourceLine, targetLine, ref minX, ref maxX);

            if (minX < maxX)
            {
                List<Line> sourceLevelLines = new List<Line>();
                List<Line> targetLevelLines = new List<Line>();

                SegmentLinesBasedOnFixedPoints(ref sourceLine, ref targetLine, fixedPoints, sourceLevelLines, targetLevelLines);

                if (sourceLevelLines[0].StartPoint.X == 1)
                {
                    var X = sourceLevelLines.Last().EndPoint.X;
                }
            }
        }

        /// <summary>
        /// Source 0 to 3 against target 0 to 4: equal starts keep minX at 0 and the differing ends
        /// add 3. With no section fixed points in range, the single pair is source (0,1)-(3,2) and
        /// target (0,0)-(3,0). Nothing is dropped because the starts match.
        /// </summary>
        public void Test5()
        {
            Polyline sourceLine = new Polyline();
            sourceLine.AddVertexAt(0, new Point2d(0, 1), 0, -1, -1);
            sourceLine.AddVertexAt(1, new Point2d(1, 2), 0, -1, -1);
            sourceLine.AddVertexAt(2, new Point2d(2, 1), 0, -1, -1);
            sourceLine.AddVertexAt(3, new Point2d(3, 2), 0, -1, -1);

            Polyline targetLine = new Polyline();
            targetLine.AddVertexAt(0, new Point2d(0, 0), 0, -1, -1);
            targetLine.AddVertexAt(1, new Point2d(4, 0), 0, -1, -1);

            double minX = sourceLine.StartPoint.X;
            double maxX = sourceLine.EndPoint.X;
            var fixedPoints = GetFixedPoints(sourceLine, targetLine, ref minX, ref maxX);

            if (minX < maxX)
            {
                List<Line> sourceLevelLines = new List<Line>();
                List<Line> targetLevelLines = new List<Line>();

                SegmentLinesBasedOnFixedPoints(ref sourceLine, ref targetLine, fixedPoints, sourceLevelLines, targetLevelLines);

                if (sourceLevelLines.Count == 1)
                {
                    if (sourceLevelLines[0].StartPoint.X == 0)
                    {
                        var X = sourceLevelLines[0].EndPoint.X;
                    }
                }
            }
        }

        /// <summary>
        /// Source 0 to 3 against target 1 to 4: fixed points 1 and 3. After the leading pair is
        /// dropped, the remaining pair is source (1,2)-(3,2) and target (1,0)-(3,0), given no
        /// section fixed points in range.
        /// </summary>
        public void Test6()
        {
            Polyline sourceLine = new Polyline();
            sourceLine.AddVertexAt(0, new Point2d(0, 1), 0, -1, -1);
            sourceLine.AddVertexAt(1, new Point2d(1, 2), 0, -1, -1);
            sourceLine.AddVertexAt(2, new Point2d(2, 1), 0, -1, -1);
            sourceLine.AddVertexAt(3, new Point2d(3, 2), 0, -1, -1);

            Polyline targetLine = new Polyline();
            targetLine.AddVertexAt(0, new Point2d(1, 0), 0, -1, -1);
            targetLine.AddVertexAt(1, new Point2d(4, 0), 0, -1, -1);

            double minX = sourceLine.StartPoint.X;
            double maxX = sourceLine.EndPoint.X;
            var fixedPoints = GetFixedPoints(sourceLine, targetLine, ref minX, ref maxX);

            if (minX < maxX)
            {
                List<Line> sourceLevelLines = new List<Line>();
                List<Line> targetLevelLines = new List<Line>();

                SegmentLinesBasedOnFixedPoints(ref sourceLine, ref targetLine, fixedPoints, sourceLevelLines, targetLevelLines);

                if (sourceLevelLines[0].StartPoint.X == 1)
                {
                    var X = sourceLevelLines.Last().EndPoint.X;
                }
            }
        }

        /// <summary>
        /// Source 1 to 4 against target 0 to 3: minX 1 and maxX 3. The surviving pair is source
        /// (1,1)-(3,1) and target (1,0)-(3,0), assuming no section fixed points in range; source
        /// vertices beyond X 3 fall outside the copy.
        /// </summary>
        public void Test7()
        {
            Polyline sourceLine = new Polyline();
            sourceLine.AddVertexAt(0, new Point2d(1, 1), 0, -1, -1);
            sourceLine.AddVertexAt(1, new Point2d(2, 2), 0, -1, -1);
            sourceLine.AddVertexAt(2, new Point2d(3, 1), 0, -1, -1);
            sourceLine.AddVertexAt(3, new Point2d(4, 2), 0, -1, -1);

            Polyline targetLine = new Polyline();
            targetLine.AddVertexAt(0, new Point2d(0, 0), 0, -1, -1);
            targetLine.AddVertexAt(1, new Point2d(3, 0), 0, -1, -1);

            double minX = sourceLine.StartPoint.X;
            double maxX = sourceLine.EndPoint.X;
            var fixedPoints = GetFixedPoints(sourceLine, targetLine, ref minX, ref maxX);

            if (minX < maxX)
            {
                List<Line> sourceLevelLines = new List<Line>();
                List<Line> targetLevelLines = new List<Line>();

                SegmentLinesBasedOnFixedPoints(ref sourceLine, ref targetLine, fixedPoints, sourceLevelLines, targetLevelLines);

                if (sourceLevelLines[0].StartPoint.X == 1)
                {
                    var X = sourceLevelLines.Last().EndPoint.X;
                }
            }
        }

        /// <summary>
        /// Source 1 to 4 against target 5 to 6 do not overlap: minX becomes 5 and maxX 4, so every
        /// fixed point is filtered out. minX &lt; maxX then fails, and no segmenting happens.
        /// </summary>
        public void Test8()
        {
            Polyline sourceLine = new Polyline();
            sourceLine.AddVertexAt(0, new Point2d(1, 1), 0, -1, -1);
            sourceLine.AddVertexAt(1, new Point2d(2, 2), 0, -1, -1);
            sourceLine.AddVertexAt(2, new Point2d(3, 1), 0, -1, -1);
            sourceLine.AddVertexAt(3, new Point2d(4, 2), 0, -1, -1);

            Polyline targetLine = new Polyline();
            targetLine.AddVertexAt(0, new Point2d(5, 0), 0, -1, -1);
            targetLine.AddVertexAt(1, new Point2d(6, 0), 0, -1, -1);

            double minX = sourceLine.StartPoint.X;
            double maxX = sourceLine.EndPoint.X;
            var fixedPoints = GetFixedPoints(sourceLine, targetLine, ref minX, ref maxX);

            if (minX < maxX)
            {
                List<Line> sourceLevelLines = new List<Line>();
                List<Line> targetLevelLines = new List<Line>();

                SegmentLinesBasedOnFixedPoints(ref sourceLine, ref targetLine, fixedPoints, sourceLevelLines, targetLevelLines);

                if (sourceLevelLines[0].StartPoint.X == 1)
                {
                    var X = sourceLevelLines.Last().EndPoint.X;
                }
            }
        }
        #endregion
    }
}
