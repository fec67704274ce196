/*
 * Declares a grid item that draws itself into a WPF DrawingContext at its insertion point, plus
 * the modes for showing image text.
 */
using System.Windows;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid {
    public interface IGridItem {
        Point InsertionPoint { get; set; }
        void Draw(DrawingContext dc);
    }

    public enum ImageTextDisplay {
        Name,
        Description,
        NameAndDescription,
        Expression
    }
}
