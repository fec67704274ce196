/*
 * Finds each content cell within a tree of template cells that shows a scale-to-legend header, and
 * records where it goes. The walk is depth-first: cells in a row move x right by their width,
 * while inner rows move y down by their row height and recurse with the current offsets. Data-row
 * content cells are collected only when ScaleToLegendHeader is set and ScaleToLegends has entries.
 */
using System.Collections.Generic;
using System.Windows;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
    public static class ScaleToLegendPositioning
    {
        /// <summary>
        /// The walk starts at the origin (0, 0).
        /// </summary>
        public static List<ScaleToLegendPositioningOptions> GetLegendPositions(IEnumerable<TemplateCell> cells)
        {
            double x = 0;
            double y = 0;
            return GetLegendPositions(x, y, cells);
        }

        private static List<ScaleToLegendPositioningOptions> GetLegendPositions(double x, double y, IEnumerable<TemplateCell> cells)
        {
            var returnList = new List<ScaleToLegendPositioningOptions>();
            var xOffset = x;
            foreach (var cell in cells)
            {
                // y resets for each cell, since the cells of one row share the same top.
                var yOffset = y;
                if (cell.HasInnerRows)
                {
                    foreach (TemplateRow rows in cell.InnerRows)
                    {
                        returnList.AddRange(GetLegendPositions(xOffset, yOffset, rows.Cells));
                        // With inner rows 10 and 15 high, the second row starts at y + 10.
                        yOffset += rows.RowHeight;
                    }
                }
                else if (cell.HasDataRows)
                {
                    foreach (var row in cell.DataRows)
                    {
                        foreach (var column in row.ContentCells)
                        {
                            if (column.ScaleToLegendHeader)
                            {
                                // A null ScaleToLegends counts as empty through the
                                // null-conditional.
                                if (column.ScaleToLegends?.Count > 0)
                                {
                                    // All matching content cells in one data cell share that
                                    // cell's top-left point, and CellSize holds the containing
                                    // TemplateCell.
                                    returnList.Add(new ScaleToLegendPositioningOptions() { CellSize = cell, CellContent = column, InsertionPoint = new Point(xOffset, yOffset) });
                                }
                            }
                        }
                    }
                }
                xOffset += cell.Width;
            }
            return returnList;
        }
    }

    /// <summary>
    /// One result entry, pairing the containing cell and the content cell with its insertion point.
    /// </summary>
    public class ScaleToLegendPositioningOptions
    {
        public TemplateCell CellSize { get; set; }
        public TemplateContentCell CellContent { get; set; }
        public Point InsertionPoint { get; set; }
    }
}
