/*
 * Lets the user choose a trim position and a direction on a set of profile point lists by clicking
 * inside given extents, drawing all feedback as transient graphics that are never added to the
 * database. Each profile is sorted by X and turned into a polyline. While the point prompt runs, a
 * PointMonitor handler draws a vertical line at the cursor. After the first click it highlights in
 * red the part of every profile beyond that click, on the cursor's side. The constructor turns
 * lineweight display on if it was off, and Dispose must run to turn it back off.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HoleBASESI_CAD.Manager.Document;

namespace Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions
{
    public class TransientTrimSelector : IDisposable
    {
        private bool _lineWeightDisplay;
        private List<Line> _cursorVerticalLines = new List<Line>();
        private List<Line> _segmentLines = new List<Line>();
        private List<IEnumerable<Point3d>> _curvePoints = new List<IEnumerable<Point3d>>();
        private List<Polyline> _sourcePolylines = new List<Polyline>();
        private List<Polyline> _highlighters = new List<Polyline>();
        private bool? _forward;
        private Extents3d _extents;

        public TransientTrimSelector()
        {
            _lineWeightDisplay = HostApplicationServices.WorkingDatabase.LineWeightDisplay;

            if (!_lineWeightDisplay)
            {
                HostApplicationServices.WorkingDatabase.LineWeightDisplay = true;
            }
        }

        /// <summary>
        /// Returns the trim point followed by the direction point, or an empty list when the user
        /// cancels inside the loop. Both prompts share one options object whose message switches
        /// between the location text and the direction text.
        /// </summary>
        public List<Point3d> GetPointAndTrimDirectionWithVerticalLines(Extents3d extents, List<List<Point3d>> profiles)
        {
            _extents = extents;
            var selectTrimLocationPrompt = "\nTrim from";
            var selectTrimDirectionPrompt = "\nSelect trim direction";

            foreach (var profile in profiles)
            {
                // Sorting by X lets HighLight pick the vertices beyond the trim, in order, with
                // plain X comparisons.
                var profilePoints = profile.OrderBy(x => x.X);
                _curvePoints.Add(profilePoints);
                var polyline = CreatePolyline(profilePoints);
                _sourcePolylines.Add(polyline);
            }

            DocumentManager.Editor.PointMonitor += Trim_PointMonitor;

            PromptPointOptions pro = new PromptPointOptions(selectTrimLocationPrompt);
            pro.AllowNone = true;

            PromptPointResult ppr = DocumentManager.Editor.GetPoint(pro);
            _segmentLines = new List<Line>();
            var points = new List<Point3d>();
            // The first result's Value is stored and marked with a line whatever its status. If
            // that prompt was not OK, the loop runs only when the stored point differs from the
            // default point.
            points.Add(ppr.Value);
            AddVerticalLine(ppr.Value, _segmentLines);
            // Loops until a second point is added. A Cancel clears the list, so at the next test
            // Count is 0 and the status is Cancel, which ends the loop with an empty result. An
            // Enter keeps the stored point and prompts again while that point is not the default
            // point.
            while (points.Count < 2 && (ppr.Status == PromptStatus.OK || (points.Count > 0 && points[0] != default(Point3d))))
            {
                if (points?.Count > 0)
                {
                    pro.Message = selectTrimDirectionPrompt;
                }
                else
                {
                    pro.Message = selectTrimLocationPrompt;
                }

                ppr = DocumentManager.Editor.GetPoint(pro);

                if (ppr.Status == PromptStatus.OK)
                {
                    // This line becomes the second entry of _segmentLines. The monitor updates the
                    // direction only while exactly one segment line exists, so the highlights stop
                    // changing from here on.
                    AddVerticalLine(ppr.Value, _segmentLines);
                    points.Add(ppr.Value);
                }
                else if (ppr.Status == PromptStatus.Cancel)
                {
                    points.Clear();
                }
            }

            // All transient graphics are erased and disposed before returning, and the monitor is
            // detached so later cursor moves draw nothing.
            ClearTranscientLines(_segmentLines);
            ClearMarkers(_cursorVerticalLines);
            ClearTranscientLines(_highlighters);

            DocumentManager.Editor.PointMonitor -= Trim_PointMonitor;
            return points;
        }

        private void Undo(List<Line> lines, List<Point3d> points)
        {
            if (points.Count > 0 && lines.Count > 0)
            {
                points.RemoveAt(points.Count - 1);
                ClearTranscientLines(new List<Line> { lines.Last() });
                lines.RemoveAt(lines.Count - 1);
                ClearTranscientLines(_highlighters);
            }
            else
            {
                points.Clear();
            }
        }

        /// <summary>
        /// Runs on each cursor move during the prompts. It erases the previous cursor line first
        /// and draws a new one only while the cursor X is strictly inside the extents. Example:
        /// with the trim clicked at X=10, a cursor at 12 gives forward; moving to 15 redraws
        /// nothing because the direction is unchanged, while moving to 8 rebuilds every highlight
        /// backward.
        /// </summary>
        private void Trim_PointMonitor(object sender, PointMonitorEventArgs e)
        {
            ClearMarkers(_cursorVerticalLines);
            var cursorPoint = e.Context.ComputedPoint;
            if (_extents.MinPoint.X < cursorPoint.X && _extents.MaxPoint.X > cursorPoint.X)
            {
                var cursorLine = AddVerticalLine(cursorPoint, _cursorVerticalLines);
                if (_segmentLines.Count == 1)
                {
                    var forward = cursorLine.StartPoint.X > _segmentLines.First().StartPoint.X;
                    if (!_forward.HasValue || forward != _forward.Value)
                    {
                        _forward = forward;
                        ClearTranscientLines(_highlighters);
                        _highlighters.Clear();
                        for (int i = 0; i < _curvePoints.Count; i++)
                        {
                            HighLightTrim(
                                _sourcePolylines[i],
                                _curvePoints[i],
                                cursorLine,
                                forward);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers the line as a short-term transient and tracks it in the given list, which is
        /// the only handle later used to erase it.
        /// </summary>
        private Line AddVerticalLine(Point3d xPoint, List<Line> lines)
        {
            var line = GetVerticalLine(xPoint);
            lines.Add(line);
            IntegerCollection addedTransientDrawables = new IntegerCollection();
            TransientManager.CurrentTransientManager.AddTransient(line, TransientDrawingMode.DirectShortTerm, 128, addedTransientDrawables);
            return line;
        }

        private Line GetVerticalLine(Point3d xPoint)
        {
            return new Line(new Point3d(xPoint.X, _extents.MinPoint.Y, 0), new Point3d(xPoint.X, _extents.MaxPoint.Y, 0));
        }

        /// <summary>
        /// The trim point comes from the first clicked line, not from the cursor line passed in.
        /// The cursor only decides the direction.
        /// </summary>
        private void HighLightTrim(Polyline curve, IEnumerable<Point3d> curvePoints, Line line, bool forward)
        {
            if (_segmentLines.Count > 0)
            {
                var segLine = _segmentLines.First();
                var trimPoint = GetIntersectionPoint(curve, segLine);
                HighLight(curvePoints, trimPoint, segLine.StartPoint.X, forward);
            }
        }

        /// <summary>
        /// Builds the highlight from the trim intersection followed by the vertices strictly beyond
        /// trimPositionX. Example: vertices at X 0, 5, 10 and 15 with a trim at X 7 give trim
        /// point, 10, 15 going forward, or trim point, 5, 0 going backward. Without an intersection
        /// the highlight starts at the first vertex past the trim.
        /// </summary>
        private void HighLight(IEnumerable<Point3d> curve, Point3d? trimPoint, double trimPositionX, bool forward)
        {
            IntegerCollection addedTransientDrawables = new IntegerCollection();
            var transient = TransientManager.CurrentTransientManager;
            var points = new List<Point3d>();
            if (trimPoint.HasValue)
            {
                points.Add(trimPoint.Value);
            }

            if (forward)
            {
                points.AddRange(curve.Where(x => x.X > trimPositionX));
            }
            else
            {
                points.AddRange(curve.Where(x => x.X < trimPositionX).OrderByDescending(x => x.X));
            }

            var polyline = CreatePolyline(points);
            polyline.ColorIndex = 1;
            polyline.LineWeight = LineWeight.LineWeight040;
            transient.AddTransient(polyline, TransientDrawingMode.DirectShortTerm, 128, addedTransientDrawables);
            _highlighters.Add(polyline);
        }

        /// <summary>
        /// ExtendArgument extends the vertical line, not the polyline. Only the first intersection
        /// found is used, and null means the profile has no point at that X.
        /// </summary>
        private Point3d? GetIntersectionPoint(Polyline sourcePolyline, Line line)
        {
            var point3DCollection = new Point3dCollection();
            sourcePolyline.IntersectWith(line, Intersect.ExtendArgument, point3DCollection, IntPtr.Zero, IntPtr.Zero);
            if (point3DCollection.Count > 0)
            {
                return point3DCollection[0];
            }

            return null;
        }

        /// <summary>
        /// Vertices are added in enumeration order with zero bulge, so every segment is straight.
        /// </summary>
        private Polyline CreatePolyline(IEnumerable<Point3d> points)
        {
            var polyline = new Polyline();
            int index = 0;
            foreach (var vertex in points)
            {
                polyline.AddVertexAt(index, new Point2d(vertex.X, vertex.Y), 0, -1, -1);
                index++;
            }
            return polyline;
        }

        /// <summary>
        /// Each object is erased from the transient manager and then disposed, so it must not be
        /// drawn again. The list itself is not emptied here.
        /// </summary>
        public void ClearTranscientLines(IEnumerable<DBObject> lines)
        {
            if (lines != null && lines.Count() > 0)
            {
                var transient = TransientManager.CurrentTransientManager;
                var addedTransientDrawables = new IntegerCollection();
                foreach (var line in lines)
                {
                    transient.EraseTransient(line, addedTransientDrawables);
                    line.Dispose();
                }
            }
        }

        /// <summary>
        /// Also empties _cursorVerticalLines so the next cursor move does not find lines that were
        /// already disposed.
        /// </summary>
        private void ClearMarkers(List<Line> lines)
        {
            ClearTranscientLines(lines);
            _cursorVerticalLines.Clear();
        }

        /// <summary>
        /// Turns lineweight display back off only when the constructor found it off, leaving a
        /// setting that was already on untouched.
        /// </summary>
        public void Dispose()
        {
            if (!_lineWeightDisplay)
            {
                HostApplicationServices.WorkingDatabase.LineWeightDisplay = false;
            }
        }
    }
}
