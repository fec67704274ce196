/*
 * Holds one line of horizontal scale text per item and fills missing entries lazily. Content is
 * write-only; HasContent reports whether an array was set, and GetContent returns null until one
 * is.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scale
{
    public class HorizontalScaleData
    {
        private string[] _content;

        public TextPresentation HeaderTextPresentation { get; set; }

        public TextPresentation DataTextPresentation { get; set; }

        public double Height { get; set; }

        public string Header { get; set; }

        public ITemplateItem TemplateItem { get; set; }

        public bool ActualScale { get; set; }

        public string ActualScaleFormat { get; set; }

        public string[] Content
        {
            set
            {
                _content = value;
            }
        }

        public bool HasContent
        {
            get
            {
                return _content != null;
            }
        }

        public string GetContent(int index)
        {
            if(_content == null)
            {
                return null;
            }

            // A null slot is filled once from TemplateItem.GetData and then cached; an index
            // outside the array throws IndexOutOfRangeException.
            if(_content[index] == null)
            {
                _content[index] = TemplateItem.GetData();
            }

            return _content[index];
        }
    }
}
