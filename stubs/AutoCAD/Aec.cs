// Stand-in for the architecture layer's property sets (not the real API): property set
// definitions kept in a dictionary of the drawing, and property sets attached to objects through
// their extension dictionaries. The values set on them are not kept, as nothing reads them back.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using AcDb = Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyData
{
    public enum DataType
    {
        Text = 2
    }
}

namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertyDefinition
    {
        public int Id { get; internal set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DataType DataType { get; set; }
        public object DefaultData { get; set; }

        public void SetToStandard(Database db) { }

        public void SubSetDatabaseDefaults(Database db) { }
    }

    public class PropertyDefinitionCollection : IEnumerable
    {
        private readonly List<PropertyDefinition> _items = new List<PropertyDefinition>();

        /// <summary>Adds the definition, giving it the next id.</summary>
        public void Add(PropertyDefinition definition)
        {
            definition.Id = _items.Count == 0 ? 1 : _items.Max(d => d.Id) + 1;
            _items.Add(definition);
        }

        public IEnumerator GetEnumerator() => _items.ToList().GetEnumerator();
    }

    public class PropertySetDefinition : AcDb.DBObject
    {
        public string Description { get; set; }
        public PropertyDefinitionCollection Definitions { get; } = new PropertyDefinitionCollection();

        public void SetToStandard(Database db) { }

        public void SubSetDatabaseDefaults(Database db) { }

        public void SetAppliesToFilter(StringCollection filter, bool appliesToAll) { }

        public void SetDisplayOrder(PropertyDefinition definition, int order) { }
    }

    /// <summary>The drawing's property set definitions by name (a dictionary under the named objects).</summary>
    public class DictionaryPropertySetDefinitions
    {
        private const string Key = "AEC_PROPERTY_SET_DEFS";
        private readonly DBDictionary _dictionary;

        public DictionaryPropertySetDefinitions(Database database)
        {
            var nod = (DBDictionary)database.NamedObjectsDictionaryId.GetObject(OpenMode.ForRead);
            _dictionary = (DBDictionary)(nod.Contains(Key) ? nod.GetAt(Key) : nod.SetAt(Key, new DBDictionary())).GetObject(OpenMode.ForRead);
        }

        public bool Has(string name, AcDb.Transaction transaction) => _dictionary.Contains(name);

        public ObjectId GetAt(string name) => _dictionary.GetAt(name);

        public void AddNewRecord(string name, PropertySetDefinition definition) => _dictionary.SetAt(name, definition);
    }

    public class PropertySetData
    {
        internal PropertySetData(PropertyDefinition definition) { Definition = definition; }

        internal PropertyDefinition Definition { get; }

        public void SetData(object value) { }

        public void ClearFieldData() { }
    }

    /// <summary>The properties of one definition, attached to one object.</summary>
    public class PropertySet : AcDb.DBObject
    {
        private readonly List<PropertySetData> _data = new List<PropertySetData>();

        internal PropertySet(PropertySetDefinition definition)
        {
            foreach (PropertyDefinition d in definition.Definitions) _data.Add(new PropertySetData(d));
        }

        /// <summary>The property with that id; null for none.</summary>
        public PropertySetData GetPropertySetDataAt(int id) => _data.FirstOrDefault(d => d.Definition.Id == id);
    }

    public static class PropertyDataServices
    {
        private const string Key = "AEC_PROPERTY_SETS";

        private static DBDictionary Sets(AcDb.DBObject dbObject, bool create)
        {
            if (dbObject.ExtensionDictionary.IsNull)
            {
                if (!create) return null;
                dbObject.CreateExtensionDictionary();
            }
            var ext = (DBDictionary)dbObject.ExtensionDictionary.GetObject(OpenMode.ForRead);
            if (!ext.Contains(Key))
            {
                if (!create) return null;
                ext.SetAt(Key, new DBDictionary());
            }
            return (DBDictionary)ext.GetAt(Key).GetObject(OpenMode.ForRead);
        }

        /// <summary>Attaches a property set of the definition to the object, unless one is there.</summary>
        public static void AddPropertySet(AcDb.DBObject dbObject, ObjectId propertySetDefinitionId)
        {
            var sets = Sets(dbObject, true);
            var key = propertySetDefinitionId.Handle.ToString();
            if (sets.Contains(key)) return;
            var definition = (PropertySetDefinition)propertySetDefinitionId.GetObject(OpenMode.ForRead);
            sets.SetAt(key, new PropertySet(definition));
        }

        /// <summary>The object's property set of the definition; the null id if none is attached.</summary>
        public static ObjectId GetPropertySet(AcDb.DBObject dbObject, ObjectId propertySetDefinitionId)
        {
            var sets = Sets(dbObject, false);
            var key = propertySetDefinitionId.Handle.ToString();
            return sets != null && sets.Contains(key) ? sets.GetAt(key) : ObjectId.Null;
        }
    }
}
