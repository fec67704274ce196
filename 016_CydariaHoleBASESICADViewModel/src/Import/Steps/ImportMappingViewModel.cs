/*
 * Wraps a document for the import mapping list. Name and Extension read the current document each
 * time, so replacing Document changes them, and a null document makes them throw.
 */
using Cydaria.HolebaseSI.Model.Import;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import.Steps
{
    public class ImportMappingViewModel : HBViewModel
    {
        private Cydaria.HolebaseSI.Model.Documents.Document _document;
        public Cydaria.HolebaseSI.Model.Documents.Document Document
        {
			get { return _document;}
			set {_document=value;}
        }
        public string Name
        {
            get { return _document.Name;}
        }
        public string Extension
        {
            get { return _document.Extension; }
        }
        public ImportMappingViewModel(Cydaria.HolebaseSI.Model.Documents.Document doc)
        {
            _document = doc;
        }
    }
}
