/*
 * Lets the user pick the start and end of a stretch of a curve by X position. Vertical marker
 * lines span the given extents, and a red highlight traces the curve between the markers. The
 * constructor switches the database's line-weight display on so the thick highlight shows, and
 * Dispose switches it back off if it was off, so each instance should be disposed after use.
 * GetTwoPointsWithVerticalLines sorts the curve points by X, builds an unsaved polyline from them
 * for intersection tests, hooks PointMonitor to draw a marker following the cursor, and runs a
 * prompt loop. Before returning, it clears all transient graphics and unhooks the handler.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions
{
    public class TransientSegmentSelector :  System.IDisposable
    {
        /// <summary>
        /// Holds the single marker that follows the cursor; it is rebuilt on every PointMonitor
        /// event.
        /// </summary>
        private List<Line> _cursorVerticalLines = new List<Line>();
        /// <summary>
        /// Markers for picked points, kept parallel to the points list being built.
        /// </summary>
        private List<Line> _segmentLines = new List<Line>();
        /// <summary>
        /// Curve points in ascending X; HighLight relies on this order to stop early.
        /// </summary>
        private IEnumerable<Point3d> _curvePoints = new List<Point3d>();
        /// <summary>
        /// The line-weight display setting found at construction, restored by Dispose.
        /// </summary>
        private bool _lineWeightDisplay;
        /// <summary>
        /// Vertical markers run from MinPoint.Y to MaxPoint.Y, and the cursor marker only appears
        /// strictly between MinPoint.X and MaxPoint.X.
        /// </summary>
        private Extents3d _extents;
        /// <summary>
        /// Never added to a database; it exists only so IntersectWith can find where markers cross
        /// the curve.
        /// </summary>
        private Polyline _sourcePolyline;
        /// <summary>
        /// At most one highlight exists at a time; ClearHighlighter disposes it before a new one is
        /// made.
        /// </summary>
        private Polyline _highlighter;

        public TransientSegmentSelector()
        {
            _lineWeightDisplay = HostApplicationServices.WorkingDatabase.LineWeightDisplay;
            if (!_lineWeightDisplay)
                HostApplicationServices.WorkingDatabase.LineWeightDisplay = true;
        }

        /// <summary>
        /// Returns the picked points in pick order, or null when Enter or the E keyword ends input
        /// with fewer than two picks. After Esc, an empty list is returned instead. Once two points
        /// exist, a new pick replaces the second one. Example: picks at X=10 and X=40, then X=30,
        /// give [10,30].
        /// </summary>
        public List<Point3d> GetTwoPointsWithVerticalLines(Extents3d extents, List<Point3d> curvePoints)
        {
            _extents = extents;
            _curvePoints = curvePoints.OrderBy(x => x.X);

            _sourcePolyline = CreatePolyline(_curvePoints);

            string message = "\nSelect start of the segment or Enter to select the whole line";
            string nextTimeMessage = "\nSelect end of the segment or Enter to select the whole line";
            string allSelectedMessage = "\nEnter to finish or Reselect end of the segment";
            DocumentManager.Editor.PointMonitor += Editor_PointMonitor;
            var options = new PromptPointOptions(message);
            options.AllowNone = true;
            options.AllowArbitraryInput = true;
            options.Keywords.Add("Undo");
            // Typing E ends selection the same way as a bare Enter; a bare Enter returns status
            // None because AllowNone is set.
            options.Keywords.Add("Enter");
            PromptPointResult promptResult = DocumentManager.Editor.GetPoint(options);
            var points = new List<Point3d>();
            // An immediate E skips the loop entirely, leaving points empty, so the result is null.
            bool keyWord = KeyWordEnter(promptResult);
            if (!keyWord)
            {

                _segmentLines = new List<Line>();
                if (promptResult.Status == PromptStatus.OK)
                {
                    points.Add(promptResult.Value);
                    AddVerticalLine(promptResult.Value, _segmentLines);
                }

                while (promptResult.Status == PromptStatus.OK
                         || (promptResult.Status == PromptStatus.Keyword))
                {
                    // The prompt text follows the pick count: zero picks asks for a start, one
                    // asks for an end, two offers finish or reselect.
                    if (points?.Count > 0)
                    {
                        if(points.Count == 2)
                        {
                            options.Message = allSelectedMessage;
                        }
                        else
                        {
                            options.Message = nextTimeMessage;
                        }
                        
                    }
                    else
                    {
                        options.Message = message;
                    }


                    promptResult = DocumentManager.Editor.GetPoint(options);

                    if (promptResult.Status == PromptStatus.OK)
                    {
                        // Drops the second pick and its marker first, so the list never grows
                        // beyond two points.
                        if (points?.Count > 1)
                        {
                            Undo(_segmentLines, points);
                        }
                        var line = AddVerticalLine(promptResult.Value, _segmentLines);
                        // Highlights from the first marker to this new marker.
                        HighLightSegment(line);
                        points.Add(promptResult.Value);
                    }
                    else if (promptResult.Status == PromptStatus.Cancel)
                    {
                        // Esc clears the picks; the Cancel status then ends the loop.
                        points.Clear();
                    }
                    else if (promptResult.Status == PromptStatus.Keyword)
                    {
                        if (string.Equals(promptResult.StringResult, "u", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(promptResult.StringResult, "Undo"))
                        {
                            Undo(_segmentLines, points);
                        }
                        keyWord = KeyWordEnter(promptResult);
                        if (keyWord)
                            break;
                    }
                }
            }
            // Example: Enter after one pick gives null, while Enter after two picks returns both
            // points.
            if ((promptResult.Status == PromptStatus.None || keyWord) && points.Count < 2)
            {
                points = null;
            }
            // Cleanup also covers the cursor marker and highlight, so nothing stays drawn after
            // the prompt closes.
            ClearTranscientLines(_segmentLines);
            ClearMarkers(_cursorVerticalLines);
            ClearHighlighter();
            DocumentManager.Editor.PointMonitor -= Editor_PointMonitor;
            return points;
        }
        /// <summary>
        /// Recognises the E/Enter keyword that finishes selection early.
        /// </summary>
        private static bool KeyWordEnter(PromptPointResult promptResult)
        {
            return (promptResult.Status == PromptStatus.Keyword
                 && string.Equals(promptResult.StringResult, "e", StringComparison.CurrentCultureIgnoreCase)
                 || string.Equals(promptResult.StringResult, "Enter"));
        }
        /// <summary>
        /// Removes the last pick, its marker and the current highlight together. If either list is
        /// already empty, the points are cleared instead.
        /// </summary>
        private void Undo(List<Line> lines, List<Point3d> points)
        {
            if (points.Count > 0 && lines.Count > 0)
            {
                points.RemoveAt(points.Count - 1);
                ClearTranscientLines(new List<Line> { lines.Last() });
                lines.RemoveAt(lines.Count - 1);
                ClearHighlighter();
            }
            else
            {
                points.Clear();
            }
        }
        /// <summary>
        /// Erases the previous cursor marker first, so only one exists. While exactly one point is
        /// picked, the highlight stretches from that pick to the cursor as it moves.
        /// </summary>
        private void Editor_PointMonitor(object sender, PointMonitorEventArgs e)
        {
            ClearMarkers(_cursorVerticalLines);
            var point = e.Context.ComputedPoint;
            if (_extents.MinPoint.X < point.X && _extents.MaxPoint.X > point.X)
            {
                var line = AddVerticalLine(point, _cursorVerticalLines);
                if (_segmentLines.Count == 1)
                {
                    HighLightSegment(line);
                }

            }

        }

        /// <summary>
        /// Draws a marker at xPoint's X, adds it to the given list, and returns it so callers can
        /// highlight up to it.
        /// </summary>
        private Line AddVerticalLine(Point3d xPoint, List<Line> lines)
        {
            var currentLine = GetVerticalLine(xPoint);
            lines.Add(currentLine);

            var viewportNumbers = new IntegerCollection();
            TransientManager.CurrentTransientManager.AddTransient(currentLine, TransientDrawingMode.DirectShortTerm, 128, viewportNumbers);
            return currentLine;
        }

        /// <summary>
        /// Gets the vertical line.
        /// </summary>
        /// <param name="xPoint">The x point.</param>
        private Line GetVerticalLine(Point3d xPoint)
        {
            // Z is forced to 0. Example: extents (0,0)-(100,50) and x=30 give a line from (30,0)
            // to (30,50).
            var currentLine = new Line(
                new Point3d(xPoint.X, _extents.MinPoint.Y, 0),
                new Point3d(xPoint.X, _extents.MaxPoint.Y, 0));
            return currentLine;
        }

        /// <summary>
        /// Both ends come from where markers cross the curve. If the first marker misses, the
        /// leftmost curve point is used. If the given line misses, the last curve point is used
        /// when it lies right of the first end, otherwise the first curve point.
        /// </summary>
        private void HighLightSegment(Line line)
        {
            if (_segmentLines.Count > 0)
            {
                var firstPoint = GetIntersectionPoint(_segmentLines.First()) ?? _curvePoints.First();
                var secondPoint = GetIntersectionPoint(line) 
                    ?? (line.StartPoint.X > firstPoint.X? _curvePoints.Last() :_curvePoints.First());
                HighLight(firstPoint, secondPoint);
            }
        }
        /// <summary>
        /// Highlights the specified point1.
        /// </summary>
        /// <param name="point1">The point1.</param>
        /// <param name="point2">The point2.</param>
        private void HighLight(Point3d point1, Point3d point2)
        {

            var viewportNumbers = new IntegerCollection();
            var transientMgr = TransientManager.CurrentTransientManager;

            ClearHighlighter();
            // Swaps the ends so the walk below always runs left to right.
            if (point1.X > point2.X)
            {
                var temp = point1;
                point1 = point2;
                point2 = temp;
            }
            var points = new List<Point3d>();
            points.Add(point1);
            // Keeps only curve points strictly between the two ends. Example: curve X 0,10,20,30
            // and ends at X 5 and 25 give vertices 5,10,20,25.
            foreach (var point in _curvePoints)
            {
                if (point.X > point1.X)
                {
                    if (point.X >= point2.X)
                    {
                        break;
                    }
                    points.Add(point);

                }
            }
            points.Add(point2);
            var polyline = CreatePolyline(points);
            // Colour index 1 is red; the 0.40 mm weight shows because the constructor enabled
            // line-weight display.
            polyline.ColorIndex = 1;
            polyline.LineWeight = LineWeight.LineWeight040;
            _highlighter = polyline;
            transientMgr.AddTransient(_highlighter, TransientDrawingMode.DirectShortTerm, 128, viewportNumbers);
        }
        /// <summary>
        /// Gets the intersection point.
        /// </summary>
        /// <param name="line">The line.</param>
        private Point3d? GetIntersectionPoint(Line line)
        {
            var points = new Point3dCollection();
            // ExtendArgument extends the vertical line, so it meets the curve even beyond the
            // extents' height; only the first crossing is used.
            _sourcePolyline.IntersectWith(line, Intersect.ExtendArgument, points, System.IntPtr.Zero, System.IntPtr.Zero);
            if (points.Count > 0)
                return points[0];
            return null;
        }
        /// <summary>
        /// Creates the polyline.
        /// </summary>
        /// <param name="points">The points.</param>
        private Polyline CreatePolyline(IEnumerable<Point3d> points)
        {
            // Builds an unsaved polyline with Z dropped; the caller owns and disposes it.
            var polyline = new Polyline();
            int i = 0;
            foreach (var point in points)
            {
                polyline.AddVertexAt(i, new Point2d(point.X, point.Y), 0, -1, -1);
                i++;
            }
            return polyline;
        }

        /// <summary>
        /// Clears the transcient geometry.
        /// </summary>
        /// <param name="lines">The lines.</param>
        public void ClearTranscientLines(List<Line> lines)
        {
            if (lines?.Count > 0)
            {
                var transientMgr = TransientManager.CurrentTransientManager;
                var integerCollection = new IntegerCollection();
                foreach (var line in lines)
                {
                    transientMgr.EraseTransient(line, integerCollection);
                    line.Dispose();
                }
            }
        }
        /// <summary>
        /// Always empties _cursorVerticalLines after erasing, whatever list is passed in.
        /// </summary>
        private void ClearMarkers(List<Line> lines)
        {
            ClearTranscientLines(lines);
            _cursorVerticalLines.Clear();
        }
        /// <summary>
        /// The field is set to null after disposal, so repeated calls do nothing.
        /// </summary>
        private void ClearHighlighter()
        {
            if (_highlighter != null)
            {
                var transientMgr = TransientManager.CurrentTransientManager;
                var integerCollection = new IntegerCollection();
                transientMgr.EraseTransient(_highlighter, integerCollection);
                _highlighter.Dispose();
                _highlighter = null;
            }
        }
        /// <summary>
        /// Call after GetTwoPointsWithVerticalLines; until then, line-weight display stays forced
        /// on.
        /// </summary>
        public void Dispose()
        {
            // Return to original value only if it's not displaying.
            if (!_lineWeightDisplay)
                HostApplicationServices.WorkingDatabase.LineWeightDisplay = false;
        }
    }
}
