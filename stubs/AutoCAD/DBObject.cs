// Stand-in for the CAD host's database objects (not the real API): objects with an id, an owner,
// an extension dictionary and erase/modify events, plus dictionaries, records and typed values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class DBObject : Drawable
    {
        public ObjectId ObjectId { get; internal set; }
        public override ObjectId Id => ObjectId;
        public Database Database { get; internal set; }
        internal ObjectId OwnerId { get; set; }
        internal long Handle { get; set; }
        internal bool IsErased { get; set; }
        public ObjectId ExtensionDictionary { get; private set; }

        /// <summary>True once the object has been changed; graphics-only changes are not told apart.</summary>
        public bool IsModified { get; private set; }
        public bool IsModifiedGraphics => false;

        public event EventHandler Modified;
        public event ObjectErasedEventHandler Erased;

        public void Erase() => Erase(true);

        public void Erase(bool erasing)
        {
            IsErased = erasing;
            Erased?.Invoke(this, new ObjectErasedEventArgs());
        }

        public void CreateExtensionDictionary()
        {
            if (ExtensionDictionary.IsNull && Database != null)
                ExtensionDictionary = Database.Add(new DBDictionary(), ObjectId);
        }

        /// <summary>Objects are always open for change here, so these do nothing.</summary>
        public void UpgradeOpen() { }

        public void DowngradeOpen() { }

        /// <summary>Called by members that change the object; raises the modified events.</summary>
        protected internal void OnModified()
        {
            IsModified = true;
            Modified?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A copy that is in no database; lists the object keeps are copied too.</summary>
        public virtual object Clone()
        {
            var c = (DBObject)MemberwiseClone();
            c.ObjectId = ObjectId.Null;
            c.Database = null;
            c.OwnerId = ObjectId.Null;
            c.Handle = 0;
            c.ExtensionDictionary = ObjectId.Null;
            c.IsErased = false;
            c.Modified = null;
            c.Erased = null;
            c.CopyState();
            return c;
        }

        /// <summary>A copy added to the owner (a block) of this object's database.</summary>
        public DBObject DeepClone(DBObject owner, IdMapping idMap, bool isPrimary)
        {
            var c = (DBObject)Clone();
            if (owner is BlockTableRecord block && c is Entity e) block.AppendEntity(e);
            else Database.Add(c, owner.ObjectId);
            return c;
        }

        /// <summary>Replaces, in a fresh clone, any mutable state shared with the original.</summary>
        protected virtual void CopyState() { }

        /// <summary>Name a selection filter matches against (DxfCode.Start).</summary>
        internal virtual string DxfName => GetType().Name.ToUpperInvariant();
    }

    public enum DxfCode
    {
        Start = 0,
        Text = 1,
        XDictionary = 360,
        FirstEntityId = 330,
        Real = 40,
        Color = 62,
        Bool = 290,
        ExtendedDataInteger32 = 1071
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; }
        public object Value { get; }
        public override string ToString() => $"({TypeCode},{Value})";
    }

    public sealed class ResultBuffer : DisposableWrapper
    {
        private readonly TypedValue[] _values;

        public ResultBuffer(params TypedValue[] values) { _values = values.ToArray(); }

        public TypedValue[] AsArray() => _values.ToArray();
    }

    public class Xrecord : DBObject
    {
        private TypedValue[] _data = new TypedValue[0];

        /// <summary>
        /// Each read hands out a new buffer over the stored values. Boolean flags (group codes 290
        /// to 299) are stored, and so read back, as 16-bit integers.
        /// </summary>
        public ResultBuffer Data
        {
            get => new ResultBuffer(_data);
            set
            {
                _data = (value?.AsArray() ?? new TypedValue[0])
                    .Select(v => v.TypeCode >= 290 && v.TypeCode <= 299 ? new TypedValue(v.TypeCode, Convert.ToInt16(v.Value)) : v).ToArray();
                OnModified();
            }
        }
    }

    /// <summary>A dictionary of named objects that it owns; names compare without case.</summary>
    public class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
    {
        private readonly Dictionary<string, ObjectId> _entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> _order = new List<string>();

        private IEnumerable<KeyValuePair<string, ObjectId>> Live =>
            _order.Select(k => new KeyValuePair<string, ObjectId>(k, _entries[k])).Where(e => !e.Value.IsErased);

        public bool Contains(string key) => key != null && _entries.TryGetValue(key, out var id) && !id.IsErased;

        public ObjectId GetAt(string key)
        {
            if (!Contains(key)) throw new Runtime.Exception(ErrorStatus.KeyNotFound, key);
            return _entries[key];
        }

        public ObjectId this[string key] => GetAt(key);

        /// <summary>Adds the object to the database (owned by this dictionary) under the key.</summary>
        public ObjectId SetAt(string key, DBObject value)
        {
            var id = Database.Add(value, ObjectId);
            if (!_entries.ContainsKey(key)) _order.Add(key);
            else _order[_order.FindIndex(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase))] = key;
            _entries[key] = id;
            OnModified();
            return id;
        }

        public ObjectId Remove(string key)
        {
            var id = GetAt(key);
            _entries.Remove(key);
            _order.RemoveAll(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase));
            OnModified();
            return id;
        }

        public IEnumerator<DBDictionaryEntry> GetEnumerator() =>
            Live.Select(e => new DBDictionaryEntry(e.Value)).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public struct DBDictionaryEntry
    {
        internal DBDictionaryEntry(ObjectId value) { Value = value; }
        public ObjectId Value { get; }
    }
}
