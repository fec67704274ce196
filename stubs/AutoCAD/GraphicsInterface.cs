// Stand-in for the CAD host's display interfaces and grips (not the real API). Nothing is drawn:
// draw calls are accepted and dropped; grip points of polylines are worked out for real.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class Drawable : RXObject
    {
        public virtual ObjectId Id => ObjectId.Null;
    }

    public enum FillType
    {
        FillAlways = 1,
        FillNever = 2
    }

    public sealed class SubEntityTraits
    {
        public FillType FillType { get; set; }
    }

    /// <summary>Accepts geometry to draw and keeps none of it.</summary>
    public sealed class WorldGeometry
    {
        public bool Circle(Point3d center, double radius, Vector3d normal) => true;
        public bool Polygon(Point3dCollection points) => true;
        public bool Polyline(DatabaseServices.Polyline value, int fromIndex, int segments) => true;
    }

    public sealed class Viewport
    {
        /// <summary>One pixel to a drawing unit: there is no screen.</summary>
        public Point2d GetNumPixelsInUnitSquare(Point3d givenWorldpoint) => new Point2d(1, 1);
    }

    public class WorldDraw
    {
        public WorldGeometry Geometry { get; } = new WorldGeometry();
        public SubEntityTraits SubEntityTraits { get; } = new SubEntityTraits();
    }

    public class ViewportDraw : WorldDraw
    {
        public Viewport Viewport { get; } = new Viewport();
    }

    public sealed class DrawableTraits { }

    public struct FontDescriptor
    {
        public FontDescriptor(string typeFace, bool bold, bool italic, int characterSet, int pitchAndFamily) { }
    }

    public abstract class DrawableOverrule : Overrule
    {
        public virtual int SetAttributes(Drawable drawable, DrawableTraits traits) => 0;

        /// <summary>
        /// This base returns true and draws nothing. In AutoCAD, the base overrule call passes on
        /// to the drawable's own drawing; this stub does the same for attributes and viewport
        /// drawing.
        /// </summary>
        public virtual bool WorldDraw(Drawable drawable, WorldDraw wd) => true;
        public virtual void ViewportDraw(Drawable drawable, ViewportDraw vd) { }
    }

    public enum TransientDrawingMode
    {
        DirectShortTerm = 1
    }

    /// <summary>Keeps the transients added; none is shown.</summary>
    public sealed class TransientManager
    {
        private readonly List<Drawable> _transients = new List<Drawable>();

        public static TransientManager CurrentTransientManager { get; } = new TransientManager();

        public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            _transients.Add(drawable);
            return true;
        }

        public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers) => _transients.Remove(drawable);
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public class IntegerCollection : List<int> { }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    using Autodesk.AutoCAD.GraphicsInterface;

    public class GripData : RXObject
    {
        public enum DrawType
        {
            WcsDraw = 0
        }

        public Point3d GripPoint { get; set; }

        public virtual bool ViewportDraw(ViewportDraw worldDraw, ObjectId entityId, DrawType type, Point3d? imageGripPoint, int gripSizeInPixels) => true;
    }

    public class GripDataCollection : List<GripData> { }

    public enum GripType
    {
        Primary = 0,
        Secondary = 1
    }

    public class GripMode
    {
        public enum ModeIdentifier : uint
        {
            Stretch = 1,
            CustomStart = 100
        }

        public enum ActionType
        {
            DragOn = 0,
            Immediate = 1
        }

        public uint ModeId { get; set; }
        public string DisplayString { get; set; }
        public ActionType Action { get; set; }
    }

    public class GripModeCollection : List<GripMode> { }

    public enum GetGripPointsFlags { }

    public enum MoveGripPointsFlags { }

    /// <summary>Grip points of an entity: for a polyline, its vertices and segment midpoints in turn.</summary>
    public abstract class GripOverrule : Overrule
    {
        public virtual void GetGripPoints(Entity entity, GripDataCollection grips, double curViewUnitSize, int gripSize, Vector3d curViewDir, GetGripPointsFlags bitFlags)
        {
            // Any other entity gets no grips in this stub, while AutoCAD's base call gives the
            // entity's own grips.
            if (!(entity is Polyline pl)) return;
            for (int i = 0; i < pl.NumberOfVertices; i++)
            {
                grips.Add(new GripData { GripPoint = pl.GetPoint3dAt(i) });
                if (i < pl.NumberOfVertices - 1)
                    grips.Add(new GripData { GripPoint = pl.GetPoint3dAt(i) + (pl.GetPoint3dAt(i + 1) - pl.GetPoint3dAt(i)) / 2 });
            }
        }

        /// <summary>Moves the polyline vertices under the grips by the offset.</summary>
        public virtual void MoveGripPointsAt(Entity entity, GripDataCollection grips, Vector3d offset, MoveGripPointsFlags bitFlags)
        {
            // Only a grip that matches a vertex moves anything in this stub, so a segment-midpoint
            // grip moves nothing. In AutoCAD, dragging a midpoint grip moves that segment.
            if (!(entity is Polyline pl)) return;
            foreach (var g in grips)
                for (int i = 0; i < pl.NumberOfVertices; i++)
                    if (pl.GetPoint3dAt(i).IsEqualTo(g.GripPoint, Tolerance.Global))
                    {
                        var p = g.GripPoint + offset;
                        pl.SetPointAt(i, new Point2d(p.X, p.Y));
                    }
        }
    }

    /// <summary>Protocol extension that gives grips several modes.</summary>
    public abstract class MultiModesGripPE : RXObject
    {
        public abstract GripMode CurrentMode(Entity entity, GripData gripData);
        public abstract uint CurrentModeId(Entity entity, GripData gripData);
        public abstract bool GetGripModes(Entity entity, GripData gripData, GripModeCollection modes, ref uint curMode);
        public abstract GripType GetGripType(Entity entity, GripData gripData);
        public abstract void Reset(Entity entity);
        public abstract bool SetCurrentMode(Entity entity, GripData gripData, uint curMode);
    }
}
