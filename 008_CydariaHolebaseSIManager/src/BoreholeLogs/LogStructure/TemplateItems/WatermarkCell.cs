/*
 * A watermark cell whose content is the text of its item, fetched once and cached until
 * ClearContentCache is called. Borders, CellHeight and Width throw NotSupportedException on any
 * access.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class WatermarkCell : ITemplateCell
    {
        public TextPresentation TextPresentation { get; set; }
        public ITemplateItem Item { get; set; }
        private string _cellContent;


        public string GetContent()
        {
            // A null result is not cached, so the item is asked again on the next call.
            if (_cellContent == null)
            {
                _cellContent = Item.GetData();
            }
            return _cellContent;
        }

        public void ClearContentCache()
        {
            _cellContent = null;
        }

        public CellBorders Borders
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public double CellHeight
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public double Width
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }
    }
}
