/*
 * Pairs one drawing object id with an ordered list of property name and value pairs, which
 * PropertySetManager.SetProperties writes to that object's property set. Names may repeat and
 * values may be null; the manager writes pairs in list order and clears a property whose value is
 * null.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.PropertySets
{
    public class PropertySetMap
    {
        private ObjectId _id;
        private List<KeyValuePair<string, string>> _propertyToValueMap;

        public ObjectId Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public List<KeyValuePair<string, string>> PropertyToValueMap
        {
            get { return _propertyToValueMap; }
            set { _propertyToValueMap = value; }
        }

        public PropertySetMap(ObjectId id)
        {
            _id = id;
            _propertyToValueMap = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// The given list is kept by reference, so AddProperty appends to the caller's list, and a
        /// null list makes AddProperty throw NullReferenceException.
        /// </summary>
        public PropertySetMap(ObjectId id, List<KeyValuePair<string, string>> propertyToValueMap)
        {
            _id = id;
            _propertyToValueMap = propertyToValueMap;
        }

        public void AddProperty(string property, string value)
        {
            _propertyToValueMap.Add(new KeyValuePair<string, string>(property, value));
        }
    }
}
