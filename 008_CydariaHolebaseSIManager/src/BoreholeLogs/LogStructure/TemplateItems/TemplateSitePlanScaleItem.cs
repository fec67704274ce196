/*
 * Returns the site plan scale text from the DataReader's site plan component and caches it on
 * first use; a null result is fetched again on the next call, and each clone starts with an empty
 * cache.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateSitePlanScaleItem : ITemplateItem
    {
        private string _text;
        private readonly DataReader _dataReader;

        public TemplateSitePlanScaleItem(DataReader dataReader)
        {
            _dataReader = dataReader; 
        }

        public string GetData()
        {
            if (_text == null)
            {
                _text = _dataReader.SitePlanComponent.SitePlanScale;
            }

            return _text;
        }

        public ITemplateItem TemplateClone()
        {
            return new TemplateSitePlanScaleItem(_dataReader);
        }
    }
}
