// Stand-in for the CAD host's runtime types (not the real API): the command and extension
// attributes a host reads, the host's exception, and the class/overrule registry.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Runtime
{
    public enum ErrorStatus
    {
        OK = 0,
        InvalidInput,
        KeyNotFound,
        DuplicateKey,
        WasErased,
        NullObjectId,
        NotApplicable,
        InvalidKey
    }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus) : this(errorStatus, errorStatus.ToString()) { }

        public Exception(ErrorStatus errorStatus, string message) : base(message)
        {
            ErrorStatus = errorStatus;
        }

        public ErrorStatus ErrorStatus { get; }
    }

    [Flags]
    public enum CommandFlags
    {
        Modal = 0,
        Transparent = 1,
        UsePickSet = 2,
        Redraw = 4,
        Session = 0x200000
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) : this(null, globalName, CommandFlags.Modal) { }

        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags)
        {
            GroupName = groupName;
            GlobalName = globalName;
            Flags = flags;
        }

        public string GroupName { get; }
        public string GlobalName { get; }
        public CommandFlags Flags { get; }
    }

    /// <summary>Names the class a host creates and initialises when it loads the assembly.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    /// <summary>Names the class whose command methods a host registers.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type) { Type = type; }
        public Type Type { get; }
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

    /// <summary>A runtime class: the managed type it names, and the protocol extensions added to it.</summary>
    public sealed class RXClass : RXObject
    {
        private static readonly Dictionary<Type, RXClass> Classes = new Dictionary<Type, RXClass>();
        private readonly Dictionary<RXClass, object> _extensions = new Dictionary<RXClass, object>();

        private RXClass(Type type) { Type = type; }

        internal Type Type { get; }

        public string Name => Type.Name;

        public string DxfName => Type.Name.ToUpperInvariant();

        public static RXClass GetClass(Type type)
        {
            lock (Classes)
            {
                if (!Classes.TryGetValue(type, out var c)) Classes[type] = c = new RXClass(type);
                return c;
            }
        }

        public bool IsDerivedFrom(RXClass other) => other.Type.IsAssignableFrom(Type);

        public void AddX(RXClass protocolClass, object extension) => _extensions[protocolClass] = extension;

        public void DelX(RXClass protocolClass) => _extensions.Remove(protocolClass);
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

        public static bool HasOverrule(RXObject overruledSubject, RXClass overruleClass) =>
            Registered.Exists(r => r.Item2 == overruledSubject && r.Item1 == overruleClass);

        public virtual bool IsApplicable(RXObject overruledSubject) => true;

        public void SetIdFilter(Autodesk.AutoCAD.DatabaseServices.ObjectId[] ids) => IdFilter = ids;

        internal Autodesk.AutoCAD.DatabaseServices.ObjectId[] IdFilter { get; private set; }
    }
}
