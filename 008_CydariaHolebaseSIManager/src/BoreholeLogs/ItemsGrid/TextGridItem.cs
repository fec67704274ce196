/*
 * A grid item that draws its FormattedText with the text's top-left corner at the insertion point.
 * Both values can be replaced, and Draw uses whatever they hold when it is called.
 */
using System.Windows;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid
{
    public class TextGridItem : IGridItem
    {
        private Point _insertionPoint;
        private FormattedText _text;

        public Point InsertionPoint
        {
            get { return _insertionPoint; }
            set { _insertionPoint = value; }
        }

        public FormattedText Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public TextGridItem(Point insertionPoint, FormattedText text)
        {
            _insertionPoint = insertionPoint;
            _text = text;
        }

        public void Draw(DrawingContext dc)
        {
            dc.DrawText(_text, _insertionPoint);
        }
    }
}
