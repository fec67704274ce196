// Stand-in for the CAD host's runtime types (not the real API): the command attribute and the
// extension interface a host reads, the host's exception, and the class/overrule registry.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Runtime
{
    internal enum ErrorStatus
    {
        InvalidInput,
        KeyNotFound,
        DuplicateKey,
        WasErased,
        NullObjectId,
        PointNotOnEntity,
        FileNotFound
    }

    public class Exception : System.Exception
    {
        internal Exception(ErrorStatus errorStatus) : this(errorStatus, errorStatus.ToString()) { }

        internal Exception(ErrorStatus errorStatus, string message) : base(errorStatus + ": " + message) { }
    }

    [Flags]
    public enum CommandFlags
    {
        Modal = 0,
        UsePickSet = 2
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags) { GlobalName = globalName; }

        /// <summary>The name a host registers the command under.</summary>
        public string GlobalName { get; }
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    public abstract class DisposableWrapper : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            DeleteUnmanagedObject();
        }

        protected virtual void DeleteUnmanagedObject() { }
    }

    public abstract class RXObject : DisposableWrapper
    {
        public static RXClass GetClass(Type type) => RXClass.GetClass(type);
    }

    /// <summary>A runtime class: the managed type it names.</summary>
    public sealed class RXClass : RXObject
    {
        private static readonly Dictionary<Type, RXClass> Classes = new Dictionary<Type, RXClass>();

        private RXClass(Type type) { Type = type; }

        internal Type Type { get; }

        public static RXClass GetClass(Type type)
        {
            lock (Classes)
            {
                if (!Classes.TryGetValue(type, out var c)) Classes[type] = c = new RXClass(type);
                return c;
            }
        }

        /// <summary>Protocol extensions are only asked for by a drawing engine, so none is kept.</summary>
        public void AddX(RXClass protocolClass, object extension) { }

        public void DelX(RXClass protocolClass) { }
    }

    /// <summary>Overrules registered for a runtime class. Nothing is drawn, so the host only keeps the register.</summary>
    public abstract class Overrule : RXObject
    {
        private static readonly List<Tuple<RXClass, Overrule>> Registered = new List<Tuple<RXClass, Overrule>>();

        public static bool Overruling { get; set; }

        public static void AddOverrule(RXClass targetClass, Overrule overrule, bool addAtEnd) =>
            Registered.Add(Tuple.Create(targetClass, overrule));

        public static void RemoveOverrule(RXClass targetClass, Overrule overrule) =>
            Registered.RemoveAll(r => r.Item1 == targetClass && r.Item2 == overrule);

        public static bool HasOverrule(RXObject overrule, RXClass targetClass) =>
            Registered.Exists(r => r.Item2 == overrule && r.Item1 == targetClass);

        private ObjectId[] _idFilter;
        private string _entryFilter;

        /// <summary>Applies to the objects the id and extension-dictionary filters let through (all, when none is set).</summary>
        public virtual bool IsApplicable(RXObject overruledSubject)
        {
            if (!(overruledSubject is DBObject o)) return true;
            if (_idFilter != null && !_idFilter.Contains(o.ObjectId)) return false;
            if (_entryFilter == null) return true;
            return !o.ExtensionDictionary.IsNull && ((DBDictionary)o.ExtensionDictionary.GetObject(OpenMode.ForRead)).Contains(_entryFilter);
        }

        public void SetIdFilter(ObjectId[] ids) => _idFilter = ids;

        public void SetExtensionDictionaryEntryFilter(string entryName) => _entryFilter = entryName;

        /// <summary>What a host does when it draws: each drawable overrule is given the model-space objects it applies to.</summary>
        internal static void Draw(Database db)
        {
            if (!Overruling || db == null) return;
            var ms = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead);
            foreach (var r in Registered.ToList())
            {
                if (!(r.Item2 is GraphicsInterface.DrawableOverrule overrule)) continue;
                foreach (ObjectId id in ms)
                {
                    var o = id.GetObject(OpenMode.ForRead);
                    if (r.Item1.Type.IsInstanceOfType(o) && overrule.IsApplicable(o) && !overrule.WorldDraw(o, new GraphicsInterface.WorldDraw()))
                        overrule.ViewportDraw(o, new GraphicsInterface.ViewportDraw());
                }
            }
        }
    }
}
