/*
 * Holds how one log cell is painted: a background brush, an optional hatch drawn over it, and its
 * borders.
 */
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public class CellGraphics
    {
        public Brush BackgroundBrush { get; set; }
        public HatchPattern? ForegroundHatch { get; set; }
        public CellBorders Borders { get; set; }
        /// <summary>
        /// The copy gets the same brush and hatch but its own cloned borders, so Borders must be
        /// set before calling this.
        /// </summary>
        public CellGraphics Clone()
        {
            return new CellGraphics
            {
                BackgroundBrush = BackgroundBrush,
                ForegroundHatch = ForegroundHatch,
                Borders = Borders.Clone()
            };
        }
    }
}
