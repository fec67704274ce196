/*
 * Pairs a property name with a value string. Both are set once in the constructor through readonly
 * fields and exposed only through getters, and the class is sealed.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    public sealed class MapLayerPropertyValue
    {
        private readonly string _property;
        private readonly string _value;

        public MapLayerPropertyValue(string property, string value)
        {
            _property = property;
            _value = value;
        }

        public string Property
        {
            get { return _property; }
        }

        public string Value
        {
            get { return _value; }
        }
    }
}
