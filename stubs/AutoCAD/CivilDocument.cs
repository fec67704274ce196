// Stand-in for the civil layer's document, styles, points and point groups (not the real API):
// each drawing database gets one civil document holding named style and point-group collections
// and the points' user-defined properties. The objects themselves live in the drawing by id.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using AcDb = Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.ApplicationServices
{
    public static class CivilApplication
    {
        public static CivilDocument ActiveDocument => CivilDocument.GetCivilDocument(HostApplicationServices.WorkingDatabase);
    }

    public sealed class CivilDocument
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Database, CivilDocument> Documents =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Database, CivilDocument>();

        private CivilDocument(Database db)
        {
            Database = db;
            Styles = new StylesRoot(db);
            CogoPoints = new CogoPointCollection(db);
            PointGroups = new PointGroupCollection(this);
            PointGroups.Add(PointGroup.AllPointsGroupName);
        }

        internal Database Database { get; }
        public StylesRoot Styles { get; }
        public CogoPointCollection CogoPoints { get; }
        public PointGroupCollection PointGroups { get; }
        public UDPClassificationCollection PointUDPClassifications { get; } = new UDPClassificationCollection();
        public IEnumerable<UDP> PointUDPs => PointUDPClassifications.SelectMany(c => c.UDPs);

        public static CivilDocument GetCivilDocument(Database db) => Documents.GetValue(db, d => new CivilDocument(d));

        private IEnumerable<ObjectId> ModelIds<T>() =>
            ((BlockTableRecord)Database.ModelSpaceId.GetObject(OpenMode.ForRead)).Cast<ObjectId>().Where(id => id.GetObject(OpenMode.ForRead) is T);

        public ObjectIdCollection GetAlignmentIds() => new ObjectIdCollection(ModelIds<Alignment>().ToArray());

        public ObjectIdCollection GetSurfaceIds() => new ObjectIdCollection(ModelIds<TinSurface>().ToArray());

        public ObjectIdCollection GetSiteIds() => new ObjectIdCollection(Sites.Where(id => !id.IsErased).ToArray());

        internal List<ObjectId> Sites { get; } = new List<ObjectId>();
    }
}

namespace Autodesk.Civil.DatabaseServices.Styles
{
    using Autodesk.Civil.ApplicationServices;

    /// <summary>A setting of a style: its value and whether the drawing locks it.</summary>
    public class Property<T>
    {
        public T Value { get; set; }
        public bool Locked { get; set; }
    }

    public abstract class StyleBase : AcDb.DBObject
    {
        public string Name { get; set; }
        /// <summary>When the style was last changed, as text.</summary>
        public string DateModified { get; private set; } = DateTime.Now.ToString("o");

        internal StyleCollection Collection { get; set; }

        /// <summary>A copy of this style under a new name, in the same collection.</summary>
        public ObjectId CopyAsSibling(string newName)
        {
            var copy = (StyleBase)Clone();
            copy.Name = newName;
            return Collection.Add(copy);
        }

        /// <summary>Copies the styles into another drawing's collection of the same kind, replacing any of the same name.</summary>
        public static void ExportTo(ObjectIdCollection styleIds, Database destinationDb, StyleConflictResolverType resolverType)
        {
            var target = CivilDocument.GetCivilDocument(destinationDb).Styles;
            foreach (ObjectId id in styleIds)
            {
                var style = (StyleBase)id.GetObject(OpenMode.ForRead);
                var collection = target.Matching(style.Collection);
                if (collection.Contains(style.Name)) collection[style.Name].GetObject(OpenMode.ForWrite).Erase();
                var copy = (StyleBase)style.Clone();
                collection.Add(copy);
            }
        }

        protected override void CopyState() => DateModified = DateTime.Now.ToString("o");
    }

    public enum StyleConflictResolverType
    {
        Override = 0
    }

    /// <summary>Named styles of one kind; a new collection holds one style named Standard.</summary>
    public class StyleCollection : IEnumerable<ObjectId>
    {
        private readonly Database _db;
        private readonly Func<StyleBase> _create;
        private readonly List<ObjectId> _ids = new List<ObjectId>();

        internal StyleCollection(Database db, string key, Func<StyleBase> create)
        {
            _db = db;
            Key = key;
            _create = create;
            Add("Standard");
        }

        internal string Key { get; }

        private IEnumerable<ObjectId> Live => _ids.Where(id => !id.IsErased);

        private ObjectId Find(string name) =>
            Live.FirstOrDefault(id => string.Equals(((StyleBase)id.GetObject(OpenMode.ForRead)).Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Contains(string name) => !Find(name).IsNull;

        public bool Contains(ObjectId id) => Live.Contains(id);

        public ObjectId this[string name]
        {
            get
            {
                var id = Find(name);
                if (id.IsNull) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.KeyNotFound, name);
                return id;
            }
        }

        public ObjectId Add(string name)
        {
            if (Contains(name)) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.DuplicateKey, name);
            var style = _create();
            style.Name = name;
            return Add(style);
        }

        internal ObjectId Add(StyleBase style)
        {
            style.Collection = this;
            var id = _db.Add(style, _db.NamedObjectsDictionaryId);
            _ids.Add(id);
            return id;
        }

        public IEnumerator<ObjectId> GetEnumerator() => Live.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class LabelStyleCollectionRoot
    {
        internal LabelStyleCollectionRoot(Database db) { LabelStyles = new StyleCollection(db, "PointLabel", () => new LabelStyle()); }
        public StyleCollection LabelStyles { get; }
    }

    public sealed class LabelStylesRoot
    {
        internal LabelStylesRoot(Database db) { PointLabelStyles = new LabelStyleCollectionRoot(db); }
        public LabelStyleCollectionRoot PointLabelStyles { get; }
        public LabelStyleDefault DefaultLabelStyle { get; } = new LabelStyleDefault();
    }

    public sealed class LabelSetStylesRoot
    {
        internal LabelSetStylesRoot(Database db)
        {
            AlignmentLabelSetStyles = new StyleCollection(db, "AlignmentLabelSet", () => new LabelSetStyle());
            ProfileLabelSetStyles = new StyleCollection(db, "ProfileLabelSet", () => new LabelSetStyle());
        }

        public StyleCollection AlignmentLabelSetStyles { get; }
        public StyleCollection ProfileLabelSetStyles { get; }
    }

    /// <summary>All the style collections of one drawing.</summary>
    public sealed class StylesRoot
    {
        internal StylesRoot(Database db)
        {
            ShapeStyles = new StyleCollection(db, "Shape", () => new ShapeStyle());
            PointStyles = new StyleCollection(db, "Point", () => new PointStyle());
            SurfaceStyles = new StyleCollection(db, "Surface", () => new SurfaceStyle());
            ProfileStyles = new StyleCollection(db, "Profile", () => new ProfileStyle());
            AlignmentStyles = new StyleCollection(db, "Alignment", () => new AlignmentStyle());
            ProfileViewStyles = new StyleCollection(db, "ProfileView", () => new ProfileViewStyle());
            ProfileViewBandSetStyles = new StyleCollection(db, "ProfileViewBandSet", () => new ProfileViewBandSetStyle());
            LabelStyles = new LabelStylesRoot(db);
            LabelSetStyles = new LabelSetStylesRoot(db);
        }

        public StyleCollection ShapeStyles { get; }
        public StyleCollection PointStyles { get; }
        public StyleCollection SurfaceStyles { get; }
        public StyleCollection ProfileStyles { get; }
        public StyleCollection AlignmentStyles { get; }
        public StyleCollection ProfileViewStyles { get; }
        public StyleCollection ProfileViewBandSetStyles { get; }
        public LabelStylesRoot LabelStyles { get; }
        public LabelSetStylesRoot LabelSetStyles { get; }

        internal StyleCollection Matching(StyleCollection other) =>
            new[] { ShapeStyles, PointStyles, SurfaceStyles, ProfileStyles, AlignmentStyles, ProfileViewStyles, ProfileViewBandSetStyles,
                    LabelStyles.PointLabelStyles.LabelStyles, LabelSetStyles.AlignmentLabelSetStyles, LabelSetStyles.ProfileLabelSetStyles }
                .First(c => c.Key == other.Key);
    }

    /// <summary>How one component of an object is shown: layer, colour, visibility.</summary>
    public class DisplayStyle
    {
        public string Layer { get; set; } = "0";
        public Autodesk.AutoCAD.Colors.Color Color { get; set; } = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256);
        public bool Visible { get; set; } = true;
        public string Linetype { get; set; } = "ByLayer";

        internal DisplayStyle Copy() => (DisplayStyle)MemberwiseClone();
    }

    public enum HatchType
    {
        PreDefined = 1,
        UserDefined = 0,
        CustomDefined = 2,
        Solid = 3,
        SolidFill = 4
    }

    public class HatchDisplayStylePattern
    {
        public HatchType HatchType { get; set; } = HatchType.PreDefined;
        public string Pattern { get; set; } = "SOLID";
        public double ScaleFactor { get; set; } = 1;
        public double Angle { get; set; }

        internal HatchDisplayStylePattern Copy() => (HatchDisplayStylePattern)MemberwiseClone();
    }

    public enum ShapeDisplayStyleType
    {
        Hatch = 1,
        WireframeData = 2
    }

    public class ShapeStyle : StyleBase
    {
        private Dictionary<ShapeDisplayStyleType, DisplayStyle> _display = new Dictionary<ShapeDisplayStyleType, DisplayStyle>();
        private HatchDisplayStylePattern _hatch = new HatchDisplayStylePattern();

        public DisplayStyle GetDisplayStyleProfile(ShapeDisplayStyleType type) =>
            _display.TryGetValue(type, out var d) ? d : _display[type] = new DisplayStyle();

        public HatchDisplayStylePattern GetHatchDisplayStyleProfile() => _hatch;

        protected override void CopyState()
        {
            base.CopyState();
            _display = _display.ToDictionary(k => k.Key, k => k.Value.Copy());
            _hatch = _hatch.Copy();
        }
    }

    public enum PointDisplayStyleType
    {
        Marker = 0,
        Label = 1
    }

    public enum PointMarkerDisplayType
    {
        Block = 2
    }

    public enum MarkerSizeType
    {
        DrawingScale = 0
    }

    public enum PointDisplay3dType
    {
        ExaggerateElevation = 1
    }

    public class PointStyle : StyleBase
    {
        private Dictionary<PointDisplayStyleType, DisplayStyle> _plan = new Dictionary<PointDisplayStyleType, DisplayStyle>();
        private Dictionary<PointDisplayStyleType, DisplayStyle> _model = new Dictionary<PointDisplayStyleType, DisplayStyle>();

        public PointMarkerDisplayType MarkerType { get; set; }
        public string MarkerSymbolName { get; set; }
        public double MarkerSize { get; set; } = 1;
        public MarkerSizeType SizeType { get; set; }
        public double ScaleFactor { get; set; } = 1;
        public PointDisplay3dType Display3dType { get; set; }

        public DisplayStyle GetDisplayStylePlan(PointDisplayStyleType type) =>
            _plan.TryGetValue(type, out var d) ? d : _plan[type] = new DisplayStyle();

        public DisplayStyle GetDisplayStyleModel(PointDisplayStyleType type) =>
            _model.TryGetValue(type, out var d) ? d : _model[type] = new DisplayStyle();

        protected override void CopyState()
        {
            base.CopyState();
            _plan = _plan.ToDictionary(k => k.Key, k => k.Value.Copy());
            _model = _model.ToDictionary(k => k.Key, k => k.Value.Copy());
        }
    }

    public class SurfaceStyle : StyleBase { }

    public enum ProfileDisplayStyleProfileType
    {
        Line = 0
    }

    public class ProfileStyle : StyleBase
    {
        private Dictionary<ProfileDisplayStyleProfileType, DisplayStyle> _display = new Dictionary<ProfileDisplayStyleProfileType, DisplayStyle>();

        public DisplayStyle GetDisplayStyleProfile(ProfileDisplayStyleProfileType type) =>
            _display.TryGetValue(type, out var d) ? d : _display[type] = new DisplayStyle();

        protected override void CopyState()
        {
            base.CopyState();
            _display = _display.ToDictionary(k => k.Key, k => k.Value.Copy());
        }
    }

    internal sealed class AlignmentStyle : StyleBase { }

    internal sealed class LabelSetStyle : StyleBase { }

    /// <summary>The bands a new profile view takes, above and below the graph.</summary>
    public class ProfileViewBandSetStyle : StyleBase
    {
        private ProfileViewBandSetItemCollection _top = new ProfileViewBandSetItemCollection(), _bottom = new ProfileViewBandSetItemCollection();

        public ProfileViewBandSetItemCollection GetTopBandSetItems() => _top;
        public ProfileViewBandSetItemCollection GetBottomBandSetItems() => _bottom;

        protected override void CopyState()
        {
            base.CopyState();
            var top = new ProfileViewBandSetItemCollection();
            top.AddRange(_top);
            _top = top;
            var bottom = new ProfileViewBandSetItemCollection();
            bottom.AddRange(_bottom);
            _bottom = bottom;
        }
    }

    public enum GraphDirectionType
    {
        LeftToRight = 0
    }

    public class GraphStyle
    {
        public double VerticalExaggeration { get; set; } = 10;
        public double VerticalScale { get; set; } = 100;
        public GraphDirectionType Direction { get; set; }

        internal GraphStyle Copy() => (GraphStyle)MemberwiseClone();
    }

    public class TickStyle
    {
        public double Interval { get; set; } = 10;
    }

    public class AxisStyle
    {
        public TickStyle MajorTickStyle { get; } = new TickStyle();
    }

    public class ProfileViewStyle : StyleBase
    {
        private GraphStyle _graph = new GraphStyle();

        public GraphStyle GraphStyle => _graph;
        public AxisStyle LeftAxis { get; } = new AxisStyle();

        protected override void CopyState()
        {
            base.CopyState();
            _graph = _graph.Copy();
        }
    }

    public enum LabelStyleComponentType
    {
        Text = 1
    }

    public enum AnchorPointType
    {
        AutoMatic = 0,
        AutoBottom = 1
    }

    public abstract class LabelStyleComponent : AcDb.DBObject
    {
        public string Name { get; set; }
        public LabelStyleGeneral General { get; } = new LabelStyleGeneral();
    }

    public class LabelStyleGeneral
    {
        public Property<AnchorPointType> AnchorLocation { get; } = new Property<AnchorPointType>();
    }

    public class LabelStyleTextComponentText
    {
        public Property<string> Contents { get; } = new Property<string> { Value = string.Empty };
        public Property<double> Height { get; } = new Property<double> { Value = 0.0025 };
        public Property<LabelTextAttachmentType> Attachment { get; } = new Property<LabelTextAttachmentType>();
        public Property<double> YOffset { get; } = new Property<double>();
    }

    public class LabelStyleTextComponent : LabelStyleComponent
    {
        public LabelStyleTextComponentText Text { get; } = new LabelStyleTextComponentText();
    }

    public class LabelStyleDraggedStateComponents
    {
        public Property<double> TextHeight { get; } = new Property<double> { Value = 0.0025 };
    }

    public class LabelStyleProperties
    {
        public LabelStyleDraggedStateComponents DraggedStateComponents { get; } = new LabelStyleDraggedStateComponents();
    }

    /// <summary>A label style: named components kept as objects of the drawing.</summary>
    public class LabelStyle : StyleBase
    {
        private List<ObjectId> _components = new List<ObjectId>();

        public LabelStyleProperties Properties { get; } = new LabelStyleProperties();

        /// <summary>The components (all text here) as they are now; removing one later does not change the collection.</summary>
        public ObjectIdCollection GetComponents(LabelStyleComponentType componentType) =>
            new ObjectIdCollection(_components.Where(id => !id.IsErased).ToArray());

        /// <summary>
        /// The componentType argument is ignored, so a text component is always created. Civil 3D
        /// creates a component of the requested type.
        /// </summary>
        public ObjectId AddComponent(string name, LabelStyleComponentType componentType)
        {
            var id = Database.Add(new LabelStyleTextComponent { Name = name }, ObjectId);
            _components.Add(id);
            return id;
        }

        public void RemoveComponent(string name)
        {
            var id = _components.FirstOrDefault(c => !c.IsErased && ((LabelStyleComponent)c.GetObject(OpenMode.ForRead)).Name == name);
            if (!id.IsNull) { _components.Remove(id); id.GetObject(OpenMode.ForWrite).Erase(); }
        }

        protected override void CopyState()
        {
            base.CopyState();
            _components = new List<ObjectId>();
        }
    }

    /// <summary>The drawing-wide label defaults and their locks.</summary>
    public class LabelStyleDefault
    {
        public class DefaultComponents
        {
            public Property<double> TextHeight { get; } = new Property<double> { Value = 0.0025 };
        }

        public class DefaultDraggedStateComponents
        {
            public Property<double> TextHeight { get; } = new Property<double> { Value = 0.0025 };
        }

        public DefaultComponents Components { get; } = new DefaultComponents();
        public DefaultDraggedStateComponents DraggedStateComponents { get; } = new DefaultDraggedStateComponents();
    }
}

namespace Autodesk.Civil
{
    public enum LabelTextAttachmentType
    {
        MiddleLeft = 3,
        BottomLeft = 6,
        BottomCenter = 7
    }
}

namespace Autodesk.Civil.DatabaseServices
{
    using Autodesk.Civil.ApplicationServices;

    /// <summary>A point of the civil layer: a numbered location with a description and user-defined properties.</summary>
    public class CogoPoint : CivilEntity
    {
        private Dictionary<UDP, object> _udps = new Dictionary<UDP, object>();

        public uint PointNumber { get; internal set; }
        public Point3d Location { get; set; }
        public double Easting { get => Location.X; set => Location = new Point3d(value, Location.Y, Location.Z); }
        public double Northing { get => Location.Y; set => Location = new Point3d(Location.X, value, Location.Z); }
        public double Elevation { get => Location.Z; set => Location = new Point3d(Location.X, Location.Y, value); }
        public string RawDescription { get; set; } = string.Empty;
        /// <summary>
        /// Here the full description is always the raw description. In Civil 3D, the full
        /// description is the raw description after the drawing's description keys have been
        /// applied, so the two can differ.
        /// </summary>
        public string FullDescription => RawDescription;
        public ObjectId LabelStyleId { get; set; }
        public ObjectId VisualStyleId { get; set; }

        internal override string DxfName => "AECC_COGO_POINT";

        internal override IList<Point3d> Path => new[] { Location };

        public string GetUDPValue(UDPString udp) => _udps.TryGetValue(udp, out var v) ? (string)v : string.Empty;

        public void SetUDPValue(UDPString udp, string value) => _udps[udp] = value;

        public void SetUDPValue(UDPDouble udp, double value) => _udps[udp] = value;

        /// <summary>The point as a block reference of its marker (a plain block of one point here).</summary>
        public void Explode(DBObjectCollection entitySet)
        {
            var bt = (BlockTable)Database.BlockTableId.GetObject(OpenMode.ForRead);
            const string name = "COGO_POINT_MARKER";
            var block = bt.Has(name) ? bt[name] : bt.Add(new BlockTableRecord { Name = name });
            entitySet.Add(new BlockReference(Location, block) { Layer = Layer });
        }

        public override void TransformBy(Matrix3d transform)
        {
            Location = Location.TransformBy(transform);
            base.TransformBy(transform);
        }

        protected override void CopyState() => _udps = new Dictionary<UDP, object>(_udps);
    }

    /// <summary>The drawing's points by number; a point added goes into model space.</summary>
    public sealed class CogoPointCollection
    {
        private readonly Database _db;
        private readonly Dictionary<uint, ObjectId> _byNumber = new Dictionary<uint, ObjectId>();

        internal CogoPointCollection(Database db) { _db = db; }

        private IEnumerable<KeyValuePair<uint, ObjectId>> Live => _byNumber.Where(p => !p.Value.IsErased);

        public ObjectId Add(Point3d location, string description, bool useNextPointNumSetting)
        {
            // The useNextPointNumSetting argument is ignored in this stub. The new number is
            // always one above the highest number this collection has handed out. It is 1 for the
            // first point, and 5 after points 1 to 4, even if point 4 was erased. Civil 3D uses
            // the flag to choose how the next number is taken from the drawing's point-numbering
            // settings.
            var number = _byNumber.Count == 0 ? 1u : _byNumber.Keys.Max() + 1;
            var point = new CogoPoint { Location = location, RawDescription = description ?? string.Empty, PointNumber = number };
            var ms = (BlockTableRecord)_db.ModelSpaceId.GetObject(OpenMode.ForWrite);
            var id = ms.AppendEntity(point);
            _byNumber[number] = id;
            return id;
        }

        public ObjectId GetPointByPointNumber(uint pointNumber)
        {
            if (_byNumber.TryGetValue(pointNumber, out var id) && !id.IsErased) return id;
            throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.KeyNotFound, "no point " + pointNumber);
        }

        public void Remove(ObjectId pointId)
        {
            if (!pointId.IsErased) pointId.GetObject(OpenMode.ForWrite).Erase();
        }

        public void Remove(uint pointNumber) => Remove(GetPointByPointNumber(pointNumber));

        internal IEnumerable<CogoPoint> Points => Live.OrderBy(p => p.Key).Select(p => (CogoPoint)p.Value.GetObject(OpenMode.ForRead));
    }

    /// <summary>Selects points whose full description matches one of the comma-separated wildcard patterns.</summary>
    public class StandardPointGroupQuery
    {
        public string IncludeFullDescriptions { get; set; } = string.Empty;

        internal bool Matches(CogoPoint p) =>
            IncludeFullDescriptions.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0)
                .Any(pattern => Regex.IsMatch(p.FullDescription, "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase));
    }

    /// <summary>A named set of points: all points for the all-points group, else those its query selects.</summary>
    public class PointGroup : AcDb.DBObject
    {
        public const string AllPointsGroupName = "_All Points";

        private StandardPointGroupQuery _query = new StandardPointGroupQuery();

        public string Name { get; set; }
        public string Description { get; set; }
        public ObjectId PointStyleId { get; set; }
        public ObjectId PointLabelStyleId { get; set; }

        internal CivilDocument Document { get; set; }

        private IEnumerable<CogoPoint> Members =>
            Document.CogoPoints.Points.Where(p => Name == AllPointsGroupName || _query.Matches(p));

        public uint PointsCount => (uint)Members.Count();

        public uint[] GetPointNumbers() => Members.Select(p => p.PointNumber).ToArray();

        public void SetQuery(StandardPointGroupQuery query) => _query = query;

        /// <summary>
        /// The body is empty, so the classification name has no effect. In Civil 3D, this call sets
        /// which user-defined property classification the group's points use.
        /// </summary>
        public void UseCustomClassification(string classificationName) { }

        /// <summary>Membership follows the points and the query at each read, so there is nothing to bring up to date.</summary>
        public void Update() { }
    }

    public sealed class PointGroupCollection : IEnumerable<ObjectId>
    {
        private readonly CivilDocument _doc;
        private readonly List<ObjectId> _ids = new List<ObjectId>();

        internal PointGroupCollection(CivilDocument doc) { _doc = doc; }

        private IEnumerable<ObjectId> Live => _ids.Where(id => !id.IsErased);

        private ObjectId Find(string name) =>
            Live.FirstOrDefault(id => string.Equals(((PointGroup)id.GetObject(OpenMode.ForRead)).Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Contains(string name) => !Find(name).IsNull;

        public ObjectId this[string name]
        {
            get
            {
                var id = Find(name);
                if (id.IsNull) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.KeyNotFound, name);
                return id;
            }
        }

        public ObjectId Add(string name)
        {
            if (Contains(name)) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.DuplicateKey, name);
            var id = _doc.Database.Add(new PointGroup { Name = name, Document = _doc }, _doc.Database.NamedObjectsDictionaryId);
            _ids.Add(id);
            return id;
        }

        public IEnumerator<ObjectId> GetEnumerator() => Live.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class AttributeTypeInfo
    {
        protected AttributeTypeInfo(string name) { Name = name; }
        internal string Name { get; }
        public string Description { get; set; }
    }

    public class AttributeTypeInfoString : AttributeTypeInfo
    {
        public AttributeTypeInfoString(string name) : base(name) { }
    }

    public class AttributeTypeInfoDouble : AttributeTypeInfo
    {
        public AttributeTypeInfoDouble(string name) : base(name) { }
    }

    /// <summary>A user-defined property of points.</summary>
    public abstract class UDP
    {
        internal UDP(AttributeTypeInfo info) { Name = info.Name; }
        public string Name { get; }
    }

    public sealed class UDPString : UDP
    {
        internal UDPString(AttributeTypeInfoString info) : base(info) { }
    }

    public sealed class UDPDouble : UDP
    {
        internal UDPDouble(AttributeTypeInfoDouble info) : base(info) { }
    }

    public sealed class UDPCollection : IEnumerable<UDP>
    {
        private readonly List<UDP> _udps = new List<UDP>();

        /// <summary>The properties of that name (none or one).</summary>
        public UDP[] this[string name] => _udps.Where(u => u.Name == name).ToArray();

        internal void Add(UDP udp) => _udps.Add(udp);

        public IEnumerator<UDP> GetEnumerator() => _udps.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class UDPClassification
    {
        internal UDPClassification(string name) { Name = name; }

        public string Name { get; }
        public UDPCollection UDPs { get; } = new UDPCollection();

        public bool ContainsUDP(UDP udp) => UDPs.Contains(udp);

        public UDPString CreateUDP(AttributeTypeInfoString info) => Created(new UDPString(info));

        public UDPDouble CreateUDP(AttributeTypeInfoDouble info) => Created(new UDPDouble(info));

        private T Created<T>(T udp) where T : UDP
        {
            UDPs.Add(udp);
            return udp;
        }
    }

    public sealed class UDPClassificationCollection : IEnumerable<UDPClassification>
    {
        private readonly List<UDPClassification> _items = new List<UDPClassification>();

        public bool Contains(string name) => _items.Any(c => c.Name == name);

        public UDPClassification this[string name] => _items.First(c => c.Name == name);

        public UDPClassification Add(string name)
        {
            var c = new UDPClassification(name);
            _items.Add(c);
            return c;
        }

        public IEnumerator<UDPClassification> GetEnumerator() => _items.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
