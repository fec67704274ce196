// Stand-in for the civil layer's alignments, profiles, profile views, feature lines and sites
// (not the real API). Alignments are straight-segment paths measured by station; a profile is
// elevations by station along one; a profile view maps station and elevation to plan x and y.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using AcException = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.Civil
{
    public enum FeatureLinePointType
    {
        PIPoint = 1,
        ElevationPoint = 2,
        AllPoints = 3
    }

    public enum SurfaceBoundaryType
    {
        Outer = 0,
        Hide = 1,
        Show = 2,
        DataClip = 3
    }

    public enum SurfaceBreaklineType
    {
        Standard = 0,
        NonDest = 1,
        MaximumDistanceAndHighAccuracy = 2
    }
}

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>Thrown where a point given to a civil object does not lie on (or within) it.</summary>
    public class PointNotOnEntityException : AcException
    {
        internal PointNotOnEntityException(string message) : base(ErrorStatus.PointNotOnEntity, message) { }
    }

    /// <summary>Common base of the civil layer's drawing objects: a named curve with a style.</summary>
    public abstract class CivilEntity : Curve
    {
        public string Name { get; set; } = string.Empty;
        public ObjectId StyleId { get; set; }

        public string StyleName => StyleId.IsNull ? string.Empty : ((StyleBase)StyleId.GetObject(OpenMode.ForRead)).Name;

        internal override IList<Point3d> Path => new Point3d[0];
    }

    public enum StationTypes
    {
        All = 0,
        CurveStart = 1,
        TangentStaEquation = 2,
        Misc = 3
    }

    public enum ElevationRangeType
    {
        Automatic = 0,
        UserSpecified = 1
    }

    public enum ProfileUpdateType
    {
        Static = 0,
        Dynamic = 1
    }

    public class PolylineOptions
    {
        public ObjectId PlineId { get; set; }
        public bool EraseExistingEntities { get; set; }
    }

    public class Station
    {
        internal Station(double rawStation, Point3d location) { RawStation = rawStation; Location = location; }
        public double RawStation { get; }
        public Point3d Location { get; }
    }

    public abstract class AlignmentEntity
    {
        public int EntityId { get; internal set; }
        public int EntityAfter { get; internal set; }
    }

    public abstract class AlignmentCurve : AlignmentEntity
    {
        public double StartStation { get; internal set; }
        public double EndStation { get; internal set; }
        public double Length => EndStation - StartStation;
    }

    /// <summary>A straight piece of an alignment; Direction is its bearing in plan, anticlockwise from east.</summary>
    public class AlignmentLine : AlignmentCurve
    {
        public double Direction { get; internal set; }
    }

    /// <summary>A curved piece of an alignment. Alignments made here from polylines have none.</summary>
    public class AlignmentArc : AlignmentCurve
    {
        public double StartDirection { get; }
        public double EndDirection { get; }
        public double ChordDirection { get; }
    }

    public class AlignmentEntityCollection : IEnumerable<AlignmentEntity>
    {
        private readonly List<AlignmentEntity> _entities;

        internal AlignmentEntityCollection(List<AlignmentEntity> entities) { _entities = entities; }

        public int Count => _entities.Count;
        public int FirstEntity => _entities.Count == 0 ? 0 : _entities[0].EntityId;
        public int LastEntity => _entities.Count == 0 ? 0 : _entities[_entities.Count - 1].EntityId;

        public IEnumerator<AlignmentEntity> GetEnumerator() => _entities.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A horizontal alignment: a plan path whose stations run from StartingStation.</summary>
    public class Alignment : CivilEntity
    {
        private List<Point3d> _vertices = new List<Point3d>();

        public double StartingStation { get; set; }
        public double EndingStation => StartingStation + Length;

        internal override string DxfName => "AECC_ALIGNMENT";

        internal override IList<Point3d> Path => _vertices;

        /// <summary>Makes an alignment from a polyline's vertices, erasing the polyline if asked.</summary>
        public static ObjectId Create(CivilDocument document, PolylineOptions plineOptions, string alignmentName, ObjectId siteId, ObjectId layerId, ObjectId styleId, ObjectId labelSetId)
        {
            var db = document.Database;
            var pline = (Curve)plineOptions.PlineId.GetObject(OpenMode.ForRead);
            // Only the polyline's vertices are taken, flattened to z = 0, so a bulged (arc)
            // segment becomes a straight line here, whereas Civil 3D makes alignment arcs from
            // such segments; siteId and labelSetId are ignored, where Civil 3D puts the alignment
            // in that site and labels it with that label set.
            var alignment = new Alignment
            {
                Name = alignmentName,
                StyleId = styleId,
                _vertices = pline.Path.Select(p => new Point3d(p.X, p.Y, 0)).ToList()
            };
            if (!layerId.IsNull) alignment.LayerId = layerId;
            var ms = (BlockTableRecord)db.ModelSpaceId.GetObject(OpenMode.ForWrite);
            var id = ms.AppendEntity(alignment);
            if (plineOptions.EraseExistingEntities) pline.Erase();
            return id;
        }

        public AlignmentEntityCollection Entities
        {
            get
            {
                var list = new List<AlignmentEntity>();
                double station = StartingStation;
                for (int i = 1; i < _vertices.Count; i++)
                {
                    var d = _vertices[i] - _vertices[i - 1];
                    var line = new AlignmentLine
                    {
                        EntityId = i,
                        EntityAfter = i < _vertices.Count - 1 ? i + 1 : 0,
                        StartStation = station,
                        EndStation = station + d.Length,
                        Direction = (Math.Atan2(d.Y, d.X) + 2 * Math.PI) % (2 * Math.PI)
                    };
                    station = line.EndStation;
                    list.Add(line);
                }
                return new AlignmentEntityCollection(list);
            }
        }

        /// <summary>The alignment's path as a polyline outside the drawing.</summary>
        public Curve BaseCurve => ToPolyline();

        private Polyline ToPolyline()
        {
            var pl = new Polyline();
            for (int i = 0; i < _vertices.Count; i++) pl.AddVertexAt(i, new Point2d(_vertices[i].X, _vertices[i].Y), 0, -1, -1);
            return pl;
        }

        /// <summary>Adds a polyline of the path to model space.</summary>
        public ObjectId GetPolyline()
        {
            var pl = ToPolyline();
            pl.Layer = Layer;
            return ((BlockTableRecord)Database.ModelSpaceId.GetObject(OpenMode.ForWrite)).AppendEntity(pl);
        }

        /// <summary>Station and signed offset (right positive) of a plan point; throws where its foot falls off the alignment.</summary>
        public void StationOffset(double easting, double northing, ref double station, ref double offset)
        {
            var p = new Point3d(easting, northing, 0);
            double best = double.MaxValue, along = 0;
            bool found = false;
            for (int i = 1; i < _vertices.Count; i++)
            {
                Vector3d d = _vertices[i] - _vertices[i - 1], w = p - _vertices[i - 1];
                var len = d.Length;
                if (len == 0) { along += len; continue; }
                var t = w.DotProduct(d) / (len * len);
                if (t >= -1e-9 && t <= 1 + 1e-9)
                {
                    var foot = _vertices[i - 1] + d * t;
                    var dist = foot.DistanceTo(p);
                    if (dist < best)
                    {
                        best = dist;
                        station = StartingStation + along + t * len;
                        offset = d.CrossProduct(w).Z < 0 ? dist : -dist;
                        found = true;
                    }
                }
                along += len;
            }
            if (!found) throw new PointNotOnEntityException("point is beyond the alignment");
        }

        /// <summary>Stations of the path's vertices: all of them, or (for curve starts and station equations) the inner ones.</summary>
        public Station[] GetStationSet(StationTypes type)
        {
            if (type == StationTypes.Misc) return new Station[0];
            var result = new List<Station>();
            double along = 0;
            for (int i = 0; i < _vertices.Count; i++)
            {
                if (i > 0) along += _vertices[i - 1].DistanceTo(_vertices[i]);
                var inner = i > 0 && i < _vertices.Count - 1;
                if (type == StationTypes.All || inner) result.Add(new Station(StartingStation + along, _vertices[i]));
            }
            return result.ToArray();
        }

        public ObjectIdCollection GetProfileIds() =>
            new ObjectIdCollection(Database.Objects.OfType<Profile>().Where(p => !p.IsErased && p.AlignmentId == ObjectId).Select(p => p.ObjectId).ToArray());

        public ObjectIdCollection GetProfileViewIds() =>
            new ObjectIdCollection(Database.Objects.OfType<ProfileView>().Where(v => !v.IsErased && v.AlignmentId == ObjectId).Select(v => v.ObjectId).ToArray());

        public override void TransformBy(Matrix3d transform)
        {
            _vertices = _vertices.Select(v => v.TransformBy(transform)).ToList();
            base.TransformBy(transform);
        }

        protected override void CopyState() => _vertices = new List<Point3d>(_vertices);
    }

    /// <summary>A straight piece of a profile between two PVIs.</summary>
    public class ProfileEntity
    {
        /// <summary>
        /// ProfileEntity carries no members in this stub, so a piece got from a PVI has no length,
        /// grade or stations to read, unlike Civil 3D's profile entities.
        /// </summary>
        internal ProfileEntity() { }
    }

    public class ProfilePVI
    {
        internal ProfilePVI(double station, double elevation) { Station = station; Elevation = elevation; }
        public double Station { get; internal set; }
        public double Elevation { get; internal set; }

        /// <summary>True where the profile has no data between this PVI and the next.</summary>
        internal bool GapAfter { get; set; }

        internal ProfilePVI Next { get; set; }

        /// <summary>The piece that follows; throws at the end of the profile or before a gap.</summary>
        public ProfileEntity EntityAfter =>
            Next == null || GapAfter ? throw new AcException(ErrorStatus.InvalidInput, "no entity after this PVI") : new ProfileEntity();
    }

    /// <summary>A profile's points of vertical intersection, in station order.</summary>
    public class ProfilePVICollection : IEnumerable<ProfilePVI>
    {
        private readonly List<ProfilePVI> _pvis = new List<ProfilePVI>();

        public int Count => _pvis.Count;

        public ProfilePVI this[int index] => _pvis[index];

        internal ProfilePVI AddPVI(double station, double elevation)
        {
            var pvi = new ProfilePVI(station, elevation);
            _pvis.Add(pvi);
            _pvis.Sort((a, b) => a.Station.CompareTo(b.Station));
            for (int i = 0; i < _pvis.Count; i++) _pvis[i].Next = i < _pvis.Count - 1 ? _pvis[i + 1] : null;
            return pvi;
        }

        /// <summary>The PVI nearest the station (the elevation is not used to choose).</summary>
        public ProfilePVI GetPVIAt(double station, double elevation) =>
            _pvis.OrderBy(p => Math.Abs(p.Station - station)).FirstOrDefault();

        internal ProfilePVICollection Copy()
        {
            var c = new ProfilePVICollection();
            foreach (var p in _pvis) c.AddPVI(p.Station, p.Elevation).GapAfter = p.GapAfter;
            return c;
        }

        public IEnumerator<ProfilePVI> GetEnumerator() => _pvis.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Elevations by station along one alignment, straight between PVIs.</summary>
    public class Profile : CivilEntity
    {
        private ProfilePVICollection _pvis = new ProfilePVICollection();

        internal ObjectId AlignmentId { get; set; }
        public ObjectId DataSourceId { get; internal set; }
        public string DataSourceName => DataSourceId.IsNull ? string.Empty : ((CivilEntity)DataSourceId.GetObject(OpenMode.ForRead)).Name;
        public ProfileUpdateType UpdateMode { get; set; } = ProfileUpdateType.Dynamic;
        public ProfilePVICollection PVIs => _pvis;

        public double StartingStation => _pvis.Count == 0 ? 0 : _pvis[0].Station;
        public double EndingStation => _pvis.Count == 0 ? 0 : _pvis[_pvis.Count - 1].Station;
        public override double Length => EndingStation - StartingStation;

        /// <summary>Station as x and elevation as y.</summary>
        internal override IList<Point3d> Path => _pvis.Select(p => new Point3d(p.Station, p.Elevation, 0)).ToList();

        public double ElevationAt(double station)
        {
            if (_pvis.Count == 0 || station < StartingStation - 1e-9 || station > EndingStation + 1e-9)
                throw new AcException(ErrorStatus.InvalidInput, "station outside the profile");
            for (int i = 1; i < _pvis.Count; i++)
            {
                ProfilePVI a = _pvis[i - 1], b = _pvis[i];
                if (station <= b.Station + 1e-9)
                    return b.Station == a.Station ? b.Elevation : a.Elevation + (b.Elevation - a.Elevation) * (station - a.Station) / (b.Station - a.Station);
            }
            return _pvis[0].Elevation;
        }

        /// <summary>
        /// Samples the surface along the alignment at its vertices and every metre of station; the
        /// profile runs over the stations where the surface has an elevation.
        /// </summary>
        public static ObjectId CreateFromSurface(string profileName, ObjectId alignmentId, ObjectId surfaceId, ObjectId layerId, ObjectId styleId, ObjectId labelSetId)
        {
            var alignment = (Alignment)alignmentId.GetObject(OpenMode.ForRead);
            var surface = (TinSurface)surfaceId.GetObject(OpenMode.ForRead);
            // labelSetId is ignored here, so the profile gets no labels, unlike Civil 3D, which
            // applies that label set.
            var profile = new Profile { Name = profileName, AlignmentId = alignmentId, DataSourceId = surfaceId, StyleId = styleId };
            if (!layerId.IsNull) profile.LayerId = layerId;
            // Samples fall only on the alignment's vertices and on whole stations one apart,
            // unlike Civil 3D, which samples a surface profile where the alignment crosses the
            // surface's triangle edges.
            var stations = alignment.GetStationSet(StationTypes.All).Select(s => s.RawStation).ToList();
            for (double s = Math.Ceiling(alignment.StartingStation); s < alignment.EndingStation; s += 1) stations.Add(s);
            ProfilePVI last = null;
            foreach (var s in stations.Distinct().OrderBy(s => s))
            {
                var p = alignment.GetPointAtDist(Math.Min(alignment.Length, s - alignment.StartingStation));
                if (surface.TryElevationAt(p.X, p.Y, out var z)) last = profile._pvis.AddPVI(s, z);
                else if (last != null) last.GapAfter = true;
            }
            return ((BlockTableRecord)alignment.Database.ModelSpaceId.GetObject(OpenMode.ForWrite)).AppendEntity(profile);
        }

        protected override void CopyState() => _pvis = _pvis.Copy();
    }

    public class ProfileOverride
    {
        internal ProfileOverride(ObjectId profileId) { ProfileId = profileId; }
        public ObjectId ProfileId { get; }
        public bool Draw { get; set; } = true;
    }

    public class ProfileCriteria
    {
        internal ProfileCriteria(ObjectId profileId) { ProfileId = profileId; }
        public ObjectId ProfileId { get; }
    }

    /// <summary>A hatched area of a profile view, between a top and a base profile.</summary>
    public class ProfileHatchArea
    {
        internal ProfileHatchArea(string name, ObjectId top, ObjectId bottom, ObjectId shapeStyleId)
        {
            Name = name;
            Criteria = new List<ProfileCriteria> { new ProfileCriteria(top), new ProfileCriteria(bottom) };
            ShapeStyleId = shapeStyleId;
        }

        public string Name { get; set; }
        public ObjectId ShapeStyleId { get; set; }
        public List<ProfileCriteria> Criteria { get; }
    }

    public class ProfileHatchAreaCollection : IEnumerable<ProfileHatchArea>
    {
        private readonly List<ProfileHatchArea> _areas = new List<ProfileHatchArea>();

        public int Count => _areas.Count;

        public ProfileHatchArea this[int index] => _areas[index];

        public ProfileHatchArea Add(string areaName, ObjectId topProfileId, ObjectId bottomProfileId, ObjectId shapeStyleId)
        {
            if (_areas.Any(a => a.Name == areaName)) throw new AcException(ErrorStatus.DuplicateKey, areaName);
            var area = new ProfileHatchArea(areaName, topProfileId, bottomProfileId, shapeStyleId);
            _areas.Add(area);
            return area;
        }

        public void Remove(string areaName) => _areas.RemoveAll(a => a.Name == areaName);

        public IEnumerator<ProfileHatchArea> GetEnumerator() => _areas.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum BandLocationType
    {
        Bottom = 0,
        Top = 1
    }

    public enum StaggerLabelType
    {
        NoStagger = 0
    }

    public class GeometryPointsOptions { }

    /// <summary>The settings shared by a view's bands and a band set style's items.</summary>
    public abstract class BandItemSettings
    {
        private GeometryPointsOptions _horizontal = new GeometryPointsOptions(), _vertical = new GeometryPointsOptions();

        public ObjectId BandStyleId { get; set; }
        public double Gap { get; set; }
        public bool LabelAtStartStation { get; set; }
        public bool LabelAtEndStation { get; set; }
        public double MajorInterval { get; set; }
        public double MinorInterval { get; set; }
        public bool ShowLabels { get; set; } = true;
        public StaggerLabelType StaggerLabel { get; set; }
        public double StaggerLineHeight { get; set; }
        public double Weeding { get; set; }

        public GeometryPointsOptions GetHorizontalGeometryPointsOptions() => _horizontal;
        public GeometryPointsOptions GetVerticalGeometryPointsOptions() => _vertical;
        public void SetHorizontalGeometryPointsOptions(GeometryPointsOptions options) => _horizontal = options;
        public void SetVerticalGeometryPointsOptions(GeometryPointsOptions options) => _vertical = options;
    }

    public enum BandType
    {
        Profile = 0,
        AlignmentStationLinear = 1
    }

    public class ProfileViewBandItem : BandItemSettings
    {
        public BandType BandType { get; internal set; }
    }

    public class ProfileViewBandSetItem : BandItemSettings { }

    public class ProfileViewBandSetItemCollection : List<ProfileViewBandSetItem> { }

    public class ProfileViewBandItemCollection
    {
        private readonly List<ProfileViewBandItem> _items = new List<ProfileViewBandItem>();

        public ProfileViewBandItemCollection(ObjectId profileViewId, BandLocationType location) { }

        public int Count => _items.Count;
        public ProfileViewBandItem this[int index] => _items[index];

        /// <summary>Adds a profile band of the style.</summary>
        public void Add(ObjectId bandStyleId) => _items.Add(new ProfileViewBandItem { BandStyleId = bandStyleId, BandType = BandType.Profile });

        public void RemoveAll() => _items.Clear();
    }

    public class ProfileViewBandSet
    {
        private ProfileViewBandItemCollection _top = new ProfileViewBandItemCollection(ObjectId.Null, BandLocationType.Top);
        private ProfileViewBandItemCollection _bottom = new ProfileViewBandItemCollection(ObjectId.Null, BandLocationType.Bottom);

        public ProfileViewBandItemCollection GetTopBandItems() => _top;
        public ProfileViewBandItemCollection GetBottomBandItems() => _bottom;
        public void SetTopBandItems(ProfileViewBandItemCollection items) => _top = items;
        public void SetBottomBandItems(ProfileViewBandItemCollection items) => _bottom = items;
    }

    /// <summary>
    /// A station/elevation graph placed in plan: x = origin x + (station - alignment start),
    /// y = origin y + (elevation - lowest elevation) x the style's vertical exaggeration.
    /// </summary>
    public class ProfileView : CivilEntity
    {
        private double _elevationMin, _elevationMax;
        private List<ProfileOverride> _overrides = new List<ProfileOverride>();

        public ObjectId AlignmentId { get; private set; }
        internal Point3d Location { get; set; }
        public ElevationRangeType ElevationRangeMode { get; set; }
        public ProfileHatchAreaCollection HatchAreas { get; private set; } = new ProfileHatchAreaCollection();
        public ProfileViewBandSet Bands { get; private set; } = new ProfileViewBandSet();

        internal override string DxfName => "AECC_PROFILE_VIEW";

        private Alignment Alignment => (Alignment)AlignmentId.GetObject(OpenMode.ForRead);

        public string AlignmentName => Alignment.Name;

        private double Exaggeration => StyleId.IsNull ? 1 : ((ProfileViewStyle)StyleId.GetObject(OpenMode.ForRead)).GraphStyle.VerticalExaggeration;

        private IEnumerable<Profile> Profiles =>
            Alignment.GetProfileIds().Cast<ObjectId>().Select(id => (Profile)id.GetObject(OpenMode.ForRead)).Where(p => p.PVIs.Count > 0);

        /// <summary>Lowest elevation: set by the user, or (automatic) the lowest of the alignment's profiles.</summary>
        public double ElevationMin
        {
            get => ElevationRangeMode == ElevationRangeType.UserSpecified || !Profiles.Any() ? _elevationMin : Math.Floor(Profiles.SelectMany(p => p.PVIs).Min(v => v.Elevation));
            set => _elevationMin = value;
        }

        public double ElevationMax
        {
            get => ElevationRangeMode == ElevationRangeType.UserSpecified || !Profiles.Any() ? _elevationMax : Math.Ceiling(Profiles.SelectMany(p => p.PVIs).Max(v => v.Elevation));
            set => _elevationMax = value;
        }

        /// <summary>One entry for each profile of the alignment, drawn unless switched off.</summary>
        public IEnumerable<ProfileOverride> GraphOverrides
        {
            get
            {
                foreach (ObjectId id in Alignment.GetProfileIds())
                    if (!_overrides.Any(o => o.ProfileId == id)) _overrides.Add(new ProfileOverride(id));
                return _overrides.Where(o => !o.ProfileId.IsErased).ToList();
            }
        }

        internal override IList<Point3d> Path
        {
            get
            {
                var width = Alignment.Length;
                var height = (ElevationMax - ElevationMin) * Exaggeration;
                return new[] { Location, Location + new Vector3d(width, 0, 0), Location + new Vector3d(width, height, 0), Location + new Vector3d(0, height, 0), Location };
            }
        }

        public static ObjectId Create(ObjectId alignmentId, Point3d insertPosition, string profileViewName, ObjectId bandSetId, ObjectId styleId)
        {
            var alignment = (Alignment)alignmentId.GetObject(OpenMode.ForRead);
            // bandSetId is ignored, so the view starts with no bands, unlike Civil 3D, which fills
            // the view's bands from that band set style; the upper elevation also starts at a
            // fixed 100 here.
            var view = new ProfileView { AlignmentId = alignmentId, Location = insertPosition, Name = profileViewName, StyleId = styleId, _elevationMax = 100 };
            return ((BlockTableRecord)alignment.Database.ModelSpaceId.GetObject(OpenMode.ForWrite)).AppendEntity(view);
        }

        public void FindXYAtStationAndElevation(double station, double elevation, ref double x, ref double y)
        {
            x = Location.X + station - Alignment.StartingStation;
            y = Location.Y + (elevation - ElevationMin) * Exaggeration;
        }

        public bool FindStationAndElevationAtXY(double x, double y, ref double station, ref double elevation)
        {
            station = Alignment.StartingStation + x - Location.X;
            elevation = ElevationMin + (y - Location.Y) / Exaggeration;
            return true;
        }

        public override void TransformBy(Matrix3d transform)
        {
            Location = Location.TransformBy(transform);
            base.TransformBy(transform);
        }

        protected override void CopyState()
        {
            _overrides = new List<ProfileOverride>();
            HatchAreas = new ProfileHatchAreaCollection();
            Bands = new ProfileViewBandSet();
        }
    }

    /// <summary>A site: the container that feature lines belong to.</summary>
    public class Site : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; }

        public static ObjectId Create(CivilDocument document, string name)
        {
            var id = document.Database.Add(new Site { Name = name }, document.Database.NamedObjectsDictionaryId);
            document.Sites.Add(id);
            return id;
        }

        public ObjectIdCollection GetFeatureLineIds() =>
            new ObjectIdCollection(Database.Objects.OfType<FeatureLine>().Where(f => !f.IsErased && f.SiteId == ObjectId).Select(f => f.ObjectId).ToArray());
    }

    /// <summary>
    /// A 3d line of a site. Its PI points shape it in plan; elevation points lie on its segments and
    /// only carry an elevation. Points are kept in order along the line.
    /// </summary>
    public class FeatureLine : CivilEntity
    {
        private List<(Point3d Point, bool IsPI)> _points = new List<(Point3d, bool)>();

        public ObjectId SiteId { get; internal set; }

        internal override IList<Point3d> Path => _points.Select(p => p.Point).ToList();

        public int PointsCount => _points.Count;
        public int ElevationPointsCount => _points.Count(p => !p.IsPI);
        public double MaxElevation => _points.Max(p => p.Point.Z);
        public double MinElevation => _points.Min(p => p.Point.Z);

        public double Length2D
        {
            get
            {
                double l = 0;
                for (int i = 1; i < _points.Count; i++) l += Flat(_points[i - 1].Point).DistanceTo(Flat(_points[i].Point));
                return l;
            }
        }

        /// <summary>A feature line through the curve's vertices, in the site.</summary>
        public static ObjectId Create(string featureLineName, ObjectId entityId, ObjectId siteId)
        {
            var curve = (Curve)entityId.GetObject(OpenMode.ForRead);
            var line = new FeatureLine { Name = featureLineName, SiteId = siteId, Layer = curve.Layer };
            line._points = curve.Path.Select(p => (p, true)).ToList();
            return ((BlockTableRecord)curve.Database.ModelSpaceId.GetObject(OpenMode.ForWrite)).AppendEntity(line);
        }

        public Point3dCollection GetPoints(FeatureLinePointType type) =>
            new Point3dCollection(_points.Where(p => type == FeatureLinePointType.AllPoints || p.IsPI == (type == FeatureLinePointType.PIPoint)).Select(p => p.Point).ToArray());

        public Point3dCollection GetPoints() => GetPoints(FeatureLinePointType.AllPoints);

        public void InsertPIPoint(Point3d point) => Insert(point, true);

        public void InsertElevationPoint(Point3d point) => Insert(point, false);

        /// <summary>Puts a point where it lies on a segment in plan; throws off the line or where a point already stands.</summary>
        private void Insert(Point3d point, bool isPI)
        {
            if (_points.Any(p => Flat(p.Point).IsEqualTo(Flat(point), new Tolerance(1e-6))))
                throw new AcException(ErrorStatus.InvalidInput, "a point already stands there");
            for (int i = 1; i < _points.Count; i++)
            {
                if (new LineSegment3d(Flat(_points[i - 1].Point), Flat(_points[i].Point)).IsOn(Flat(point), new Tolerance(1e-6)))
                {
                    _points.Insert(i, (point, isPI));
                    OnModified();
                    return;
                }
            }
            throw new PointNotOnEntityException("point is not on the feature line");
        }

        public void DeletePIPoint(Point3d point) => Delete(point, true);

        public void DeleteElevationPoint(Point3d point) => Delete(point, false);

        private void Delete(Point3d point, bool isPI)
        {
            var i = _points.FindIndex(p => p.IsPI == isPI && Flat(p.Point).IsEqualTo(Flat(point), new Tolerance(1e-6)));
            if (i < 0 || (isPI && _points.Count(p => p.IsPI) <= 2)) throw new AcException(ErrorStatus.InvalidInput, "no such point to delete");
            _points.RemoveAt(i);
            OnModified();
        }

        /// <summary>Sets the elevation of the point at the index among all points.</summary>
        public void SetPointElevation(int index, double elevation)
        {
            var p = _points[index];
            _points[index] = (new Point3d(p.Point.X, p.Point.Y, elevation), p.IsPI);
            OnModified();
        }

        /// <summary>Moves the start (or end) point to the given point.</summary>
        public void Extend(bool isStart, Point3d toPoint)
        {
            var i = isStart ? 0 : _points.Count - 1;
            _points[i] = (toPoint, true);
            OnModified();
        }

        /// <summary>Takes each point's elevation from the surface where it has one.</summary>
        public void AssignElevationsFromSurface(ObjectId surfaceId, bool insertIntermediateGradeBreakPoints)
        {
            // insertIntermediateGradeBreakPoints is ignored and no points are ever added, unlike
            // Civil 3D, which with true inserts elevation points where the line crosses the
            // surface's triangle edges.
            var surface = (TinSurface)surfaceId.GetObject(OpenMode.ForRead);
            for (int i = 0; i < _points.Count; i++)
                if (surface.TryElevationAt(_points[i].Point.X, _points[i].Point.Y, out var z))
                    _points[i] = (new Point3d(_points[i].Point.X, _points[i].Point.Y, z), _points[i].IsPI);
            OnModified();
        }

        public override void TransformBy(Matrix3d transform)
        {
            _points = _points.Select(p => (p.Point.TransformBy(transform), p.IsPI)).ToList();
            base.TransformBy(transform);
        }

        protected override void CopyState() => _points = _points.ToList();
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public class Plane
    {
        public Plane(Point3d origin, Vector3d normal)
        {
            PointOnPlane = origin;
            Normal = normal.GetNormal();
        }

        internal Point3d PointOnPlane { get; }
        public Vector3d Normal { get; }
    }
}
