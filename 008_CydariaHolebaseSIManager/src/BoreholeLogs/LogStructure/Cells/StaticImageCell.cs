/*
 * Shows a fixed image that is stored as a template image document, found through the cell's Value.
 * The document is looked up once, when the cell is built, and is reused for every later image or
 * byte request.
 */
using System;
using System.Linq;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public class StaticImageCell : LogoCell
    {
        private Document _document;

        public StaticImageCell(string value) : base(value)
        {
            // The lookup runs at construction, so a Value with no matching document leaves
            // _document null, and both getters then return null.
            _document = ServiceLocator.Manager.Document.GetDocument(Value, DocumentType.template_images, null, null);
        }

        protected override ImageSource GetImageSource()
        {
            ImageSource result = null;
            if (_document != null)
            {
                // If the image cannot be retrieved, the error is logged with the document id and
                // the cell renders with no image instead of failing.
                try
                {
                    result = ServiceLocator.Manager.Document.RetrieveDataToImage(_document, false);
                }
                catch (Exception ex)
                {
                    Log.Error("Could not retrieve Image from 'Logo' type, document id = '{0}'"
                        , _document.Id, ex);
                }
            }
            return result;
        }
        protected override byte[] GetImageBytes()
        {
            byte[] buffer = null;

            if (_document != null)
            {
                // This path has no try/catch, so a failure while reading the data reaches the
                // caller.
                buffer = ServiceLocator.Manager.Document.RetrieveData(_document);
            }

            return buffer;
        }
    }
}
