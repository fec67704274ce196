/*
 * Collects points from the user one at a time at the command line, drawing each confirmed segment
 * as a temporary on-screen line so the path stays visible while picking. GetPoints loops on
 * Editor.GetPoint, rubber-banding from the last point, and honours an Undo keyword and an optional
 * Close keyword. On exit, every temporary line is erased and disposed, and the picked points are
 * returned. The list is empty after Esc or after undoing past the first point.
 * Drawing.DrawPolyline uses the result to build a real polyline.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions
{
    public class TransientPolyline
    {
        public TransientPolyline()
        {
        }
        /// <summary>
        /// Gets the points.
        /// </summary>
        /// <param name="close">if set to <c>true</c> [close].</param>
        public List<Point3d> GetPoints(bool close = false)
        {
            // AllowNone makes a bare Enter return status None, which fails the loop condition and
            // ends input.
            var options = new PromptPointOptions("\nSpecify point(Enter to finish)");

            options.AllowNone = true;
            options.AllowArbitraryInput = true;
            options.Keywords.Add("Undo");
            // Close is offered only when the caller asks; Drawing.DrawPolyline uses the default
            // false.
            if (close)
            {
                options.Keywords.Add("Close");
            }

            PromptPointResult promptResult = DocumentManager.Editor.GetPoint(options);

            // On the first prompt the value is kept as the start point, but only an accepted point
            // is added to the list. The loop condition then decides whether input continues.
            Point3d startPoint = promptResult.Value;
            Point3d endPoint = startPoint;
            // lines runs parallel to points with one fewer entry while picking: lines[k] joins
            // points[k] and points[k+1].
            var lines = new List<Line>();
            var points = new List<Point3d>();
            if (promptResult.Status == PromptStatus.OK)
            {
                points.Add(startPoint);
            }
            // Continues after a point or a keyword. A keyword is honoured only while points remain,
            // so an Undo that empties the list ends input.
            while ((promptResult.Status == PromptStatus.OK || (promptResult.Status == PromptStatus.Keyword && points.Count > 0) ))
            {
                // With a base point set, AutoCAD draws a rubber-band line from the last accepted
                // point to the cursor.
                options.UseBasePoint = true;
                options.BasePoint = startPoint;

                promptResult = DocumentManager.Editor.GetPoint(options);

                if (promptResult.Status == PromptStatus.OK)
                {
                    endPoint = promptResult.Value;
                    AddLine(startPoint, endPoint, lines);
                    startPoint = endPoint;
                    points.Add(endPoint);
                }
                else if (promptResult.Status == PromptStatus.Cancel)
                {
                    // Esc discards everything, so the caller gets an empty list; the Cancel status
                    // then ends the loop.
                    points.Clear();
                }
                else if (promptResult.Status == PromptStatus.Keyword)
                {
                    // Undo matches "u" in any case or the exact word "Undo".
                    if (string.Equals(promptResult.StringResult, "u", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(promptResult.StringResult, "Undo"))
                    {
                        // Example: points A,B,C with lines AB,BC removes C, moves the base back to
                        // B and erases BC. With only A left, there is no line to remove, so the
                        // list is cleared.
                        if (points.Count > 1 && lines.Count > 0)
                        {
                            points.RemoveAt(points.Count - 1);
                            startPoint = points[points.Count - 1];
                            ClearTranscientLines(new List<Line> { lines.Last() });
                            lines.RemoveAt(lines.Count - 1);

                        }
                        else
                        {
                            points.Clear();
                        }
                    }
                    else if (close && (string.Equals(promptResult.StringResult, "c", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(promptResult.StringResult, "Close")))
                    {
                        // Close needs at least three points and two lines. Example: A,B,C adds
                        // closing line CA and appends A, returning A,B,C,A. With fewer points the
                        // keyword is ignored and the prompt repeats.
                        if (points.Count > 2 && lines.Count > 1)
                        {
                            var startEndPointOfFirst = lines.First().StartPoint;
                            var startEndPointOfLast = lines.Last().EndPoint;
                            AddLine(startEndPointOfLast, startEndPointOfFirst, lines);
                            points.Add(startEndPointOfFirst);
                            break;
                        }
                    }
                }


            }
            // Runs on every exit path, including Close, so no temporary graphics outlive the
            // prompt.
            ClearTranscientLines(lines);
            return points;
        }
        /// <summary>
        /// Adds the line.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="lines">The lines.</param>
        private static void AddLine(Point3d startPoint, Point3d endPoint, List<Line> lines)
        {
            var currentLine = new Line(startPoint, endPoint);
            lines.Add(currentLine);

            var viewportNumbers = new IntegerCollection();
            TransientManager.CurrentTransientManager.AddTransient(currentLine, TransientDrawingMode.DirectShortTerm, 128, viewportNumbers);
        }

        /// <summary>
        /// Clears the transcient geometry.
        /// </summary>
        /// <param name="lines">The lines.</param>
        public void ClearTranscientLines(List<Line> lines)
        {
            if (lines != null && lines.Count > 0)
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
    }
}
