// Stand-in for the CAD host's symbol tables (not the real API): named records kept in memory
// (blocks, layers, linetypes, text styles), looked up by name without case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        private readonly List<ObjectId> _records = new List<ObjectId>();

        private IEnumerable<ObjectId> Live => _records.Where(id => !id.IsErased);

        public bool Has(string key) => Find(key) != null;

        public ObjectId this[string key]
        {
            get
            {
                var r = Find(key);
                if (r == null) throw new Runtime.Exception(ErrorStatus.KeyNotFound, key);
                return r.ObjectId;
            }
        }

        /// <summary>Adds the record to the database, owned by this table.</summary>
        public ObjectId Add(SymbolTableRecord record)
        {
            // Adding a name that is already in the table throws with DuplicateKey. AutoCAD reports
            // a duplicate name as eDuplicateRecordName instead.
            if (Has(record.Name)) throw new Runtime.Exception(ErrorStatus.DuplicateKey, record.Name);
            var id = Database.Add(record, ObjectId);
            _records.Add(id);
            OnModified();
            return id;
        }

        private SymbolTableRecord Find(string key) =>
            Live.Select(id => (SymbolTableRecord)id.Object).FirstOrDefault(r => string.Equals(r.Name, key, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<ObjectId> GetEnumerator() => Live.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class SymbolTableRecord : DBObject
    {
        private string _name = string.Empty;

        public string Name
        {
            get => _name;
            set { _name = value; OnModified(); }
        }
    }

    public sealed class BlockTable : SymbolTable { }

    public sealed class LayerTable : SymbolTable { }

    public sealed class TextStyleTable : SymbolTable { }

    public sealed class LinetypeTable : SymbolTable { }

    public enum BlockScaling
    {
        Any = 0,
        Uniform = 1
    }

    /// <summary>A block definition: the entities it owns, in the order they were appended.</summary>
    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";

        private List<ObjectId> _entities = new List<ObjectId>();

        public bool Explodable { get; set; } = true;
        public BlockScaling BlockScaling { get; set; }
        public AnnotativeStates Annotative { get; set; }

        /// <summary>Adds the entity to the database, owned by this block.</summary>
        public ObjectId AppendEntity(Entity entity)
        {
            var id = Database.Add(entity, ObjectId);
            _entities.Add(id);
            OnModified();
            return id;
        }

        public IEnumerator<ObjectId> GetEnumerator() => _entities.Where(id => !id.IsErased && id.Database != null).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        protected override void CopyState() => _entities = new List<ObjectId>();
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);
        public Transparency Transparency { get; set; }
        public bool IsOff { get; set; }
        public bool IsLocked { get; set; }
        public ObjectId LinetypeObjectId { get; set; }
        public ObjectId MaterialId { get; set; }
    }

    /// <summary>A named view: where the screen looks. There is no screen, so it is only kept.</summary>
    public class ViewTableRecord : SymbolTableRecord
    {
        public Geometry.Point2d CenterPoint { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public Geometry.Vector3d ViewDirection { get; set; } = Geometry.Vector3d.ZAxis;
    }

    internal sealed class LinetypeTableRecord : SymbolTableRecord { }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        public double TextSize { get; set; }
        public double XScale { get; set; } = 1;
        public double ObliquingAngle { get; set; }
        public bool IsVertical { get; set; }
        public AnnotativeStates Annotative { get; set; }
        public Autodesk.AutoCAD.GraphicsInterface.FontDescriptor Font { get; set; }

        /// <summary>
        /// This does nothing in this stub, unlike AutoCAD, where it sets the text style's paper
        /// orientation.
        /// </summary>
        public void SetPaperOrientation(bool value) { }
    }
}
