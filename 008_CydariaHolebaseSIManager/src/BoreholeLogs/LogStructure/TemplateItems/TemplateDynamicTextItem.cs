/*
 * Supplies text looked up by a fixed key in the DataReader's dynamic text on every GetData call,
 * and clones keep the same reader and key.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateDynamicTextItem : ITemplateItem
    {
        private readonly string _key;
        public DataReader DataReader { get; private set; }

        public TemplateDynamicTextItem(DataReader dataReader, string key)
        {
            DataReader = dataReader;
            _key = key;
        }

        public string GetData()
        {
            return DataReader.DynamicText.GetDynamicText(_key);
        }

        public ITemplateItem TemplateClone() { return new TemplateDynamicTextItem(DataReader, _key); }
    }
}
