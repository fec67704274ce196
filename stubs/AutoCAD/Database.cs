// Stand-in for the CAD host's drawing database (not the real API): an in-memory store of objects
// by id, with transactions, symbol tables and dictionaries. Nothing is drawn or saved to a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1
    }

    /// <summary>Names one object of one database; the null id names none.</summary>
    public struct ObjectId
    {
        internal ObjectId(DBObject obj) { Object = obj; }

        internal DBObject Object { get; }

        public static ObjectId Null => default(ObjectId);

        public bool IsNull => Object == null;
        public bool IsValid => Object != null;
        public bool IsErased => Object != null && Object.IsErased;

        /// <summary>Erased itself, or owned by an object that is.</summary>
        public bool IsEffectivelyErased => Object != null && (Object.IsErased || Object.OwnerId.IsEffectivelyErased);
        public Database Database => Object?.Database;
        internal long Handle => Object == null ? 0 : Object.Handle;

        public DBObject GetObject(OpenMode mode) => GetObject(mode, false);

        internal DBObject GetObject(OpenMode mode, bool openErased)
        {
            if (Object == null) throw new Runtime.Exception(ErrorStatus.NullObjectId);
            if (Object.IsErased && !openErased) throw new Runtime.Exception(ErrorStatus.WasErased);
            return Object;
        }

        public static bool operator ==(ObjectId a, ObjectId b) => ReferenceEquals(a.Object, b.Object);
        public static bool operator !=(ObjectId a, ObjectId b) => !(a == b);
        public override bool Equals(object obj) => obj is ObjectId id && id == this;
        public override int GetHashCode() => Object == null ? 0 : Object.GetHashCode();
        public override string ToString() => $"({Handle})";
    }

    public class ObjectIdCollection : List<ObjectId>
    {
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) : base(ids) { }
    }

    public class DBObjectCollection : List<DBObject> { }

    /// <summary>The working database a host hands to code that does not name a document.</summary>
    public abstract class HostApplicationServices
    {
        /// <summary>The database of the active document, once the host's application is up.</summary>
        public static Database WorkingDatabase
        {
            get
            {
                if (_working == null) _ = ApplicationServices.Application.DocumentManager;
                return _working;
            }
            set => _working = value;
        }

        private static Database _working;

        public static HostApplicationServices Current { get; } = new DefaultServices();

        /// <summary>The full path of an existing file (as given, or beside the drawing); throws if there is none.</summary>
        public string FindFile(string fileName, Database database, FindFileHint hint)
        {
            var dir = string.IsNullOrEmpty(database?.Filename) ? null : System.IO.Path.GetDirectoryName(database.Filename);
            foreach (var candidate in new[] { fileName, dir == null ? null : System.IO.Path.Combine(dir, fileName) })
                if (candidate != null && System.IO.File.Exists(candidate)) return System.IO.Path.GetFullPath(candidate);
            throw new Runtime.Exception(ErrorStatus.FileNotFound, fileName);
        }

        private sealed class DefaultServices : HostApplicationServices { }
    }

    public static class SymbolUtilityServices
    {
        private const string Invalid = "<>/\\\":;?*|,=`";

        public static ObjectId GetBlockModelSpaceId(Database db) => db.ModelSpaceId;

        public static void ValidateSymbolName(string name, bool allowVerticalBar)
        {
            if (string.IsNullOrEmpty(name) || name.Trim() != name ||
                name.Any(c => Invalid.IndexOf(c) >= 0 && !(allowVerticalBar && c == '|') || char.IsControl(c)))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "Invalid symbol name: " + name);
        }

        public static string RepairSymbolName(string oldName, bool allowVerticalBar)
        {
            var chars = oldName.Select(c => Invalid.IndexOf(c) >= 0 && !(allowVerticalBar && c == '|') || char.IsControl(c) ? '_' : c);
            return new string(chars.ToArray()).Trim();
        }

        public static string GetSymbolNameFromPathName(string pathName, string extensions) =>
            RepairSymbolName(System.IO.Path.GetFileNameWithoutExtension(pathName.Replace('\\', '/')), false);
    }

    public enum MeasurementValue
    {
        English = 0,
        Metric = 1
    }

    /// <summary>The drawing's annotation scale: paper units to drawing units (1:1 unless set).</summary>
    public class AnnotationScale
    {
        public double DrawingUnits { get; set; } = 1;
    }

    public enum FindFileHint
    {
        Default = 0
    }

    public enum DuplicateRecordCloning
    {
        Ignore = 1,
        Replace = 2
    }

    /// <summary>An in-memory drawing: every object it holds, by handle, and its well-known tables.</summary>
    public sealed class Database : IDisposable
    {
        private readonly Dictionary<long, DBObject> _objects = new Dictionary<long, DBObject>();
        private long _nextHandle = 1;

        public Database() : this(true, true) { }

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            NamedObjectsDictionaryId = Add(new DBDictionary(), ObjectId.Null);
            BlockTableId = Add(new BlockTable(), ObjectId.Null);
            LayerTableId = Add(new LayerTable(), ObjectId.Null);
            TextStyleTableId = Add(new TextStyleTable(), ObjectId.Null);
            LinetypeTableId = Add(new LinetypeTable(), ObjectId.Null);
            var nod = (DBDictionary)NamedObjectsDictionaryId.Object;
            GroupDictionaryId = nod.SetAt("ACAD_GROUP", new DBDictionary());
            MaterialDictionaryId = nod.SetAt("ACAD_MATERIAL", new DBDictionary());
            var bt = (BlockTable)BlockTableId.Object;
            ModelSpaceId = bt.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            bt.Add(new BlockTableRecord { Name = "*Paper_Space" });
            CurrentSpaceId = ModelSpaceId;
            Clayer = LayerZero = ((LayerTable)LayerTableId.Object).Add(new LayerTableRecord { Name = "0" });
            foreach (var lt in new[] { "ByBlock", "ByLayer", "Continuous" })
                ((LinetypeTable)LinetypeTableId.Object).Add(new LinetypeTableRecord { Name = lt });
            ((TextStyleTable)TextStyleTableId.Object).Add(new TextStyleTableRecord { Name = "Standard" });
        }

        public TransactionManager TransactionManager { get; }
        public ObjectId BlockTableId { get; }
        public ObjectId LayerTableId { get; }
        public ObjectId TextStyleTableId { get; }
        public ObjectId LinetypeTableId { get; }
        public ObjectId NamedObjectsDictionaryId { get; }
        public ObjectId GroupDictionaryId { get; }
        internal ObjectId ModelSpaceId { get; }
        public ObjectId CurrentSpaceId { get; set; }
        public ObjectId Clayer { get; set; }
        public ObjectId LayerZero { get; }
        public ObjectId MaterialDictionaryId { get; }
        /// <summary>The current table style; null in this stand-in, which has no table styles.</summary>
        public ObjectId Tablestyle { get; set; }
        public bool LineWeightDisplay { get; set; }
        public double Plinewid { get; set; }
        public bool AnnotativeDwg { get; set; }
        public AnnotationScale Cannoscale { get; set; } = new AnnotationScale();
        public MeasurementValue Measurement { get; set; } = MeasurementValue.Metric;
        public LayerManager.LayerFilterTree LayerFilters { get; set; } = new LayerManager.LayerFilterTree();
        internal string Filename { get; private set; } = string.Empty;

        /// <summary>Lower corner of the model space entities' extents.</summary>
        public Point3d Extmin => ModelExtents().MinPoint;

        /// <summary>Upper corner of the model space entities' extents.</summary>
        public Point3d Extmax => ModelExtents().MaxPoint;

        /// <summary>Gives the object a handle and an id in this database, owned by owner.</summary>
        internal ObjectId Add(DBObject obj, ObjectId owner)
        {
            if (!obj.ObjectId.IsNull) return obj.ObjectId;
            obj.Database = this;
            obj.Handle = _nextHandle++;
            obj.ObjectId = new ObjectId(obj);
            obj.OwnerId = owner;
            _objects[obj.Handle] = obj;
            TransactionManager.Added(obj);
            return obj.ObjectId;
        }

        /// <summary>Drops the object from the store, as if it had never been added.</summary>
        internal void Remove(DBObject obj)
        {
            _objects.Remove(obj.Handle);
            obj.IsErased = true;
        }

        internal IEnumerable<DBObject> Objects => _objects.Values;

        /// <summary>Erased objects are dropped from the store; their ids no longer open.</summary>
        public void ReclaimMemoryFromErasedObjects(ObjectIdCollection ids)
        {
            foreach (ObjectId id in ids)
                if (id.Object != null && id.Object.IsErased && id.Database == this) _objects.Remove(id.Handle);
        }

        private Extents3d ModelExtents() =>
            Extents3d.Of(((BlockTableRecord)ModelSpaceId.Object).Select(id => id.Object).OfType<Entity>().SelectMany(e => e.ExtentPoints))
            ?? new Extents3d(Point3d.Origin, Point3d.Origin);

        private static readonly Dictionary<string, Database> SavedDrawings = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Keeps the drawing under the path for this session; no file is written.</summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            Filename = fileName;
            SavedDrawings[System.IO.Path.GetFullPath(fileName)] = this;
        }

        internal static Database Saved(string fileName) =>
            SavedDrawings.TryGetValue(System.IO.Path.GetFullPath(fileName), out var db) ? db : null;

        /// <summary>Reads a drawing saved earlier in this session (drawing files themselves are not read).</summary>
        public void ReadDwgFile(string fileName, System.IO.FileShare mode, bool allowCPConversion, string password)
        {
            var source = Saved(fileName) ?? throw new Runtime.Exception(ErrorStatus.FileNotFound, "drawing files are not read: " + fileName);
            var ids = new ObjectIdCollection(((BlockTableRecord)source.ModelSpaceId.Object).ToArray());
            source.WblockCloneObjects(ids, ModelSpaceId, new IdMapping(), DuplicateRecordCloning.Ignore, false);
            Filename = fileName;
        }

        /// <summary>A new block definition holding copies of the source drawing's model space.</summary>
        public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
        {
            var block = new BlockTableRecord { Name = blockName };
            var id = ((BlockTable)BlockTableId.Object).Add(block);
            var ids = new ObjectIdCollection(((BlockTableRecord)dataBase.ModelSpaceId.Object).ToArray());
            dataBase.WblockCloneObjects(ids, id, new IdMapping(), DuplicateRecordCloning.Ignore, false);
            return id;
        }

        /// <summary>Copies the objects into the owner block of another database, adding the layers they name.</summary>
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, DuplicateRecordCloning cloning, bool deferTranslation)
        {
            var target = id.Database;
            var owner = (BlockTableRecord)id.Object;
            var layers = (LayerTable)target.LayerTableId.Object;
            foreach (ObjectId source in identifiers)
            {
                if (!(source.Object is Entity e)) continue;
                if (!layers.Has(e.Layer))
                {
                    var layer = (LayerTableRecord)((LayerTableRecord)e.LayerId.Object).Clone();
                    layers.Add(layer);
                }
                owner.AppendEntity((Entity)e.Clone());
            }
        }

        public void Dispose() { }
    }

    public enum DwgVersion
    {
        Newest = 1
    }

    /// <summary>Old-to-new ids of a copy; nothing reads it back here.</summary>
    public class IdMapping { }

    public class ObjectErasedEventArgs : EventArgs { }

    public delegate void ObjectErasedEventHandler(object sender, ObjectErasedEventArgs e);

    /// <summary>
    /// Starts transactions on one database. Objects added during a transaction that is aborted
    /// (or disposed without a commit) leave the database again; a committed inner transaction
    /// hands its new objects to the one around it.
    /// </summary>
    public class TransactionManager
    {
        private readonly List<Transaction> _stack = new List<Transaction>();

        internal TransactionManager(Database database) { Database = database; }

        internal Database Database { get; }

        private Transaction TopTransaction => _stack.Count == 0 ? null : _stack[_stack.Count - 1];

        public Transaction StartTransaction() => Push(new Transaction(this));

        public OpenCloseTransaction StartOpenCloseTransaction() => (OpenCloseTransaction)Push(new OpenCloseTransaction(this));

        private Transaction Push(Transaction t)
        {
            _stack.Add(t);
            return t;
        }

        internal void Added(DBObject obj) => TopTransaction?.NewObjects.Add(obj);

        internal void End(Transaction t, bool commit)
        {
            _stack.Remove(t);
            if (commit) TopTransaction?.NewObjects.AddRange(t.NewObjects);
            else foreach (var o in t.NewObjects) Database.Remove(o);
            t.NewObjects.Clear();
        }
    }

    public class Transaction : DisposableWrapper
    {
        private readonly TransactionManager _manager;
        private bool _ended;

        internal Transaction(TransactionManager manager) { _manager = manager; }

        internal List<DBObject> NewObjects { get; } = new List<DBObject>();

        public virtual DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);

        public virtual DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => id.GetObject(mode, openErased);

        public virtual DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer) =>
            GetObject(id, mode, openErased);

        /// <summary>The object is already in the database once appended; false takes it out again.</summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (!add && obj.Database != null) obj.Database.Remove(obj);
        }

        public DBObjectCollection GetAllObjects()
        {
            var all = new DBObjectCollection();
            all.AddRange(NewObjects);
            return all;
        }

        public void Commit() => End(true);

        public void Abort() => End(false);

        private void End(bool commit)
        {
            if (_ended) return;
            _ended = true;
            _manager.End(this, commit);
        }

        protected override void DeleteUnmanagedObject() => End(false);
    }

    public class OpenCloseTransaction : Transaction
    {
        internal OpenCloseTransaction(TransactionManager manager) : base(manager) { }
    }
}
