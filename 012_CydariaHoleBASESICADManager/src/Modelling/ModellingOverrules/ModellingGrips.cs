/*
 * Supplies the grip objects and shared data used when editing modelling polylines drawn in a
 * profile view. ModellingGripsData keeps one ModellingGripsState per projected polyline id, filled
 * by its Initialise methods from Civil 3D feature lines, profiles, the profile view and its
 * alignment, and StateLineId chooses which entry its list accessors expose. MiddleGrip translates
 * one polyline segment while keeping its ends between X limits, or inserts a vertex in its custom
 * mode, and draws itself as a rotated filled bar. DirectionChangeVertexGrip draws a circle.
 * Database reads here happen under a lock on the current document inside a transaction, with
 * objects opened for read.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using System;
using System.Collections.Generic;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    /// <summary>
    /// Grip drawn as a circle at its grip point; GetGripModes adds no modes and returns true.
    /// </summary>
    class DirectionChangeVertexGrip : ModellingLineGripBase
    {
        public override bool GetGripModes(ref GripModeCollection modes, ref uint curMode)
        {
            return true;
        }
        public override void Move(Entity entity, Autodesk.AutoCAD.Geometry.Vector3d offset)
        {
        }

        public override bool ViewportDraw(ViewportDraw viewportDraw, ObjectId entityId,
            DrawType type, Point3d? imageGripPoint, int gripSize)
        {
            // GetNumPixelsInUnitSquare gives pixels per drawing unit at the grip, so dividing
            // gripSize by its X turns a pixel size into drawing units; with gripSize 4 and 8
            // pixels per unit the radius is 0.5, keeping the on-screen size the same at any zoom.
            Autodesk.AutoCAD.Geometry.Point2d numPixels =
                viewportDraw.Viewport.GetNumPixelsInUnitSquare(GripPoint);
            Point3dCollection points = new Point3dCollection();

            double factor = 1.0 * gripSize / numPixels.X;

            viewportDraw.Geometry.Circle(GripPoint, factor, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis);
            return true;
        }
    }

    /// <summary>
    /// Shared grip data for one profile view: the modelling lines, the view's id and extents, and a
    /// state table keyed by projected polyline id.
    /// </summary>
    public class ModellingGripsData
    {
        #region Properties
        public ObjectId StateLineId { get; set; }
        public Extents3d ProfileViewExtents { get; set; }

        public double FixedPointsDistance { get; set; }

        public List<ModellingLine> ModellingLines { get; set; }

        private ObjectId _profileViewId;
        public ObjectId ProfileViewId { get { return _profileViewId; } set { _profileViewId = value; } }

        /// <summary>
        /// This and the next two accessors read the entry chosen by StateLineId, giving null when
        /// there is no entry or the entry is null; they hand back the stored lists themselves, so
        /// changes to them change the state.
        /// </summary>
        public List<Point3d> VerticalPoints
        {
            get
            {
                if (!_state.ContainsKey(StateLineId))
                    return null;

                return _state[StateLineId]?.VerticalPoints;
            }
        }

        public List<double> FixedPoints
        {
            get
            {
                if (!_state.ContainsKey(StateLineId))
                    return null;

                return _state[StateLineId]?.FixedPoints;
            }
        }
        public List<double> DirectionChangePoints
        {
            get
            {
                if (!_state.ContainsKey(StateLineId))
                    return null;

                return _state[StateLineId]?.DirectionChangePoints;
            }
        }

        /// <summary>
        /// Starts empty so the Initialise methods can add entries; assigning State replaces the
        /// whole table.
        /// </summary>
        private Dictionary<ObjectId, ModellingGripsState> _state = new Dictionary<ObjectId, ModellingGripsState>();

        public Dictionary<ObjectId, ModellingGripsState> State { get => _state; set => _state = value; }
        #endregion Properties

        public ModellingGripsData(List<ModellingLine> modellingLines, ObjectId profileViewId)
        {
            this.ModellingLines = modellingLines;
            this.ProfileViewId = profileViewId;
        }

        /// <summary>
        /// Finds the modelling line by projected polyline id, makes sure it has a state entry, then
        /// replaces that entry's vertical points with newly computed ones.
        /// </summary>
        public void InitialiseVerticalPoints(ObjectId projectedPolylineId)
        {
            var line = System.Linq.Enumerable.FirstOrDefault(ModellingLines, x => x.ProjectedPolylineId == projectedPolylineId);
            if (!State.ContainsKey(line.ProjectedPolylineId))
            {
                State.Add(line.ProjectedPolylineId, new ModellingGripsState());
            }

            State[projectedPolylineId].VerticalPoints = GetVerticalPoints(line, ProfileViewId);
        }

        /// <summary>
        /// Same as the overload above for a line already in hand, with no lookup.
        /// </summary>
        public void InitialiseVerticalPoints(ModellingLine modellingLine)
        {
            if (!State.ContainsKey(modellingLine.ProjectedPolylineId))
            {
                State.Add(modellingLine.ProjectedPolylineId, new ModellingGripsState());
            }

            State[modellingLine.ProjectedPolylineId].VerticalPoints = GetVerticalPoints(modellingLine, ProfileViewId);
        }

        /// <summary>
        /// Collects the points where other feature lines on the same site, extended both ways, cross
        /// this line, and maps each to profile-view coordinates via the nearest PVI. Gives an empty
        /// list when there is no first feature line or no crossings.
        /// </summary>
        private List<Point3d> GetVerticalPoints(ModellingLine modellingLine, ObjectId profileViewId)
        {
            List<Point3d> points = new List<Point3d>();

            if (modellingLine != null)
            {
                if (modellingLine.FeatureLineId1 != ObjectId.Null)
                {
                    using (Application.DocumentManager.CurrentDocument.LockDocument())
                    {
                        using (var trans = new Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions.OpenCloseAcadTransaction())
                        {
                            var pointCollection = new Point3dCollection();

                            var featureLine = trans.GetObject(modellingLine.FeatureLineId1, OpenMode.ForRead) as FeatureLine;
                            featureLine.GetPoints(Autodesk.Civil.FeatureLinePointType.AllPoints);
                            var site = trans.GetObject(featureLine.SiteId, OpenMode.ForRead) as Site;

                            foreach (ObjectId item in site.GetFeatureLineIds())
                            {
                                if (item != featureLine.Id)
                                {
                                    Point3dCollection intersectionPoints = new Point3dCollection();
                                    var line = trans.GetObject(item, OpenMode.ForRead) as FeatureLine;
                                    featureLine.IntersectWith(line, Intersect.ExtendArgument, intersectionPoints, IntPtr.Zero, IntPtr.Zero);
                                    if (intersectionPoints.Count > 0)
                                    {
                                        // Crossings are kept once, both within one line's results
                                        // and across lines, so two lines meeting at the same point
                                        // give one vertical point.
                                        foreach (Point3d pt in Cydaria.HoleBASESI_CAD.Manager.Extensions.Point3dCollectionExtension.Distinct(intersectionPoints))
                                        {
                                            if (!pointCollection.ContainsEquals(pt))
                                                pointCollection.Add(pt);
                                        }
                                    }
                                }
                            }

                            if (pointCollection.Count > 0)
                            {
                                var profile = trans.GetObject(modellingLine.ProfileId, OpenMode.ForRead) as Profile;

                                var profileView = trans.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;

                                double x = 0;
                                double y = 0;

                                foreach (Point3d pt in pointCollection)
                                {
                                    // Station is the distance along the first feature line plus
                                    // the profile's starting station, e.g. 12.5 along a profile
                                    // starting at 100 gives 112.5.
                                    double station = featureLine.GetDistAtPoint(pt) + profile.StartingStation;
                                    ProfilePVI pvi = profile.PVIs.GetPVIAt(station, pt.Z);
                                    // The point placed uses the PVI's station and elevation, not
                                    // the crossing's own, so each vertical point sits on a PVI; x
                                    // and y are overwritten on every pass.
                                    profileView.FindXYAtStationAndElevation(pvi.Station, pvi.Elevation, ref x, ref y);
                                    points.Add(new Point3d(x, y, 0));
                                }
                            }
                        }
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// Caches the profile view's geometric extents in ProfileViewExtents.
        /// </summary>
        internal void InitialiseExtents()
        {
            using (Application.DocumentManager.CurrentDocument.LockDocument())
            {
                using (Transaction trans = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartOpenCloseTransaction())
                {
                    var profileView = trans.GetObject(_profileViewId, OpenMode.ForRead) as ProfileView;
                    var extents = profileView.GeometricExtents;
                    ProfileViewExtents = extents;
                }
            }
        }

        /// <summary>
        /// Rebuilds the chosen line's fixed X positions and the profile-view X of each point where
        /// the alignment turns, then stores both in its state entry.
        /// </summary>
        internal void InitialiseFixedPoints(ObjectId projectedPolylineId)
        {
            var line = System.Linq.Enumerable.FirstOrDefault(ModellingLines, x => x.ProjectedPolylineId == projectedPolylineId);

            List<double> fixedPoints = new List<double>();
            List<double> directionChangepoints = new List<double>();

            using (Application.DocumentManager.CurrentDocument.LockDocument())
            {
                using (Transaction trans = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartOpenCloseTransaction())
                {
                    var profileView = trans.GetObject(_profileViewId, OpenMode.ForRead) as ProfileView;

                    var alignment = trans.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Alignment;

                    // Fixed points are rounded to ModellingConstants.PRECISION decimals; when
                    // there are none, the list stays empty.
                    if (line.FixedPoints != null)
                    {
                        foreach (var fixedPoint in line.FixedPoints)
                        {
                            fixedPoints.Add(Math.Round(fixedPoint.PositionX, ModellingConstants.PRECISION));
                        }
                    }

                    // A one-entity alignment has no turns, so turns are only sought with two or
                    // more entities, and only when the first entity is a straight line.
                    if (alignment.Entities.Count > 1)
                    {
                        AlignmentLine alignmentLine = System.Linq.Enumerable.FirstOrDefault(alignment.Entities, x => x.EntityId == alignment.Entities.FirstEntity) as AlignmentLine;

                        if (alignmentLine != null)
                        {
                            ///Get all fixed stations as those shouldn't be included in direction points
                            var fixedStations = FixedLocationOnProfile.GetFixedStations(line.FixedPoints);
                            // Walks from line to line through EntityAfter until the last entity; a
                            // change in Direction between neighbours marks a turn at the earlier
                            // line's end station, unless that station is fixed.
                            while (alignment.Entities.LastEntity != alignmentLine.EntityId)
                            {
                                var next = System.Linq.Enumerable.FirstOrDefault(alignment.Entities, x => x.EntityId == alignmentLine.EntityAfter) as AlignmentLine;

                                if (next != null)
                                {
                                    if (alignmentLine.Direction != next.Direction && !fixedStations.Contains(alignmentLine.EndStation))
                                    {
                                        double x = 0, y = 0;

                                        // Only the returned x, the horizontal position in the
                                        // view, is kept.
                                        profileView.FindXYAtStationAndElevation(alignmentLine.EndStation, 0, ref x, ref y);

                                        directionChangepoints.Add(Math.Round(x, ModellingConstants.PRECISION));
                                    }

                                    alignmentLine = next;
                                }
                                else
                                {
                                    // If the next entity is not a straight line, e.g. a curve, the
                                    // turns found so far are dropped, so direction points exist
                                    // only for alignments made of lines all the way to the last
                                    // entity.
                                    directionChangepoints.Clear();
                                    break;
                                }

                            }
                        }
                    }

                }

            }

            // State is touched only after the reads, so an exception inside the transaction leaves
            // the table as it was.
            if (!State.ContainsKey(line.ProjectedPolylineId))
            {
                State.Add(line.ProjectedPolylineId, new ModellingGripsState());
            }

            // Both lists are replaced, not merged with earlier values.
            State[projectedPolylineId].FixedPoints = fixedPoints;
            State[projectedPolylineId].DirectionChangePoints = directionChangepoints;
        }
    }

    /// <summary>
    /// Grip at a segment's midpoint, bounded in X by _min and _max, that drags the segment from
    /// vertex Index-1 to vertex Index or adds a vertex.
    /// </summary>
    class MiddleGrip : ModellingLineGripBase, IMiddleGrip
    {
        double _min;
        double _max;
        LineSegment3d _segment;
        public LineSegment3d Segment { get { return _segment; } set { _segment = value; } }
        public MiddleGrip(int index, Point3d gripPoint, double min, double max)
        {
            this.Index = index;
            this.GripPoint = gripPoint;
            _min = min;
            _max = max;
            // Offers a drag mode shown as Move and an immediate one shown as Add; the grip starts
            // in Stretch mode.
            this.Modes.Add(new GripMode() { ModeId = 1, DisplayString = "Move", Action = GripMode.ActionType.DragOn });
            this.Modes.Add(new GripMode() { ModeId = 100, DisplayString = "Add", Action = GripMode.ActionType.Immediate });
            this.CurrentModeId = GripMode.ModeIdentifier.Stretch;
        }



        public override bool GetGripModes(ref GripModeCollection modes, ref uint curMode)
        {
            foreach (var gripMode in Modes)
                modes.Add(gripMode);

            curMode = (uint)this.CurrentModeId;

            return true;
        }

        public override void Move(Entity entity, Autodesk.AutoCAD.Geometry.Vector3d offset)

        {
            Polyline polyline = entity as Polyline;

            // In the custom mode a vertex is inserted at the grip point, splitting the segment,
            // and the offset is not used.
            if (this.CurrentModeId == GripMode.ModeIdentifier.CustomStart)
            {
                polyline.AddVertexAt(this.Index, new Autodesk.AutoCAD.Geometry.Point2d(GripPoint.X, GripPoint.Y), 0, -1, -1);
            }
            else
            {
                Point3d pt1 = polyline.GetPoint3dAt(Index - 1);
                Point3d pt2 = polyline.GetPoint3dAt(Index);

                Point3d newPt1 = pt1 + offset;
                Point3d newPt2 = pt2 + offset;

                // Both ends move by the full offset only while the new start stays above _min and
                // the new end below _max.
                if (newPt1.X > _min && newPt2.X < _max)
                {
                    // Each AddVertexAt pushes the old vertex one place on, so the RemoveVertexAt
                    // after it deletes that old vertex; each pair replaces a vertex in place and
                    // keeps the vertex count.
                    polyline.AddVertexAt(this.Index - 1, new Autodesk.AutoCAD.Geometry.Point2d(newPt1.X, newPt1.Y), 0, -1, -1);
                    polyline.RemoveVertexAt(this.Index);
                    polyline.AddVertexAt(this.Index, new Autodesk.AutoCAD.Geometry.Point2d(newPt2.X, newPt2.Y), 0, -1, -1);
                    polyline.RemoveVertexAt(this.Index + 1);
                }
                else
                {
                    // Otherwise the X offset is cut so the crossing end lands exactly on its
                    // limit: with pt1.X 10, pt2.X 20, _min 5 and offset X -8, the offset becomes
                    // -5 and the segment moves to 5..15; Y and Z offsets are kept.
                    if (newPt1.X <= _min)
                        offset = new Autodesk.AutoCAD.Geometry.Vector3d(_min - pt1.X, offset.Y, offset.Z);
                    else
                        offset = new Autodesk.AutoCAD.Geometry.Vector3d(_max - pt2.X, offset.Y, offset.Z);

                    newPt1 = pt1 + offset;
                    newPt2 = pt2 + offset;

                    polyline.AddVertexAt(this.Index - 1, new Autodesk.AutoCAD.Geometry.Point2d(newPt1.X, newPt1.Y), 0, -1, -1);
                    polyline.RemoveVertexAt(this.Index);
                    polyline.AddVertexAt(this.Index, new Autodesk.AutoCAD.Geometry.Point2d(newPt2.X, newPt2.Y), 0, -1, -1);
                    polyline.RemoveVertexAt(this.Index + 1);
                }
            }
        }

        public override bool ViewportDraw(ViewportDraw viewportDraw, ObjectId entityId, DrawType type, Point3d? imageGripPoint, int gripSize)
        {
            // Draws a filled bar turned to the segment's angle, 4 × gripSize pixels long and
            // gripSize pixels across; with gripSize 5 at 10 pixels per unit the corners lie 1 unit
            // along and 0.25 across from the grip point.
            double angle = this.SegmentRotationAngle(_segment);

            Autodesk.AutoCAD.Geometry.Point2d numPixels = viewportDraw.Viewport.GetNumPixelsInUnitSquare(GripPoint);
            Point3dCollection points = new Point3dCollection();

            double factor = 2.0 * gripSize / numPixels.X;
            double factor2 = 0.5 * gripSize / numPixels.X;

            points.Add(new Point3d(GripPoint.X + factor, GripPoint.Y + factor2, 0).TransformBy(Matrix3d.Rotation(angle, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis, GripPoint)));
            points.Add(new Point3d(GripPoint.X + factor, GripPoint.Y - factor2, 0).TransformBy(Matrix3d.Rotation(angle, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis, GripPoint)));
            points.Add(new Point3d(GripPoint.X - factor, GripPoint.Y - factor2, 0).TransformBy(Matrix3d.Rotation(angle, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis, GripPoint)));
            points.Add(new Point3d(GripPoint.X - factor, GripPoint.Y + factor2, 0).TransformBy(Matrix3d.Rotation(angle, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis, GripPoint)));

            viewportDraw.SubEntityTraits.FillType = FillType.FillAlways;

            viewportDraw.Geometry.Polygon(points);
            return true;
        }
    }
}
