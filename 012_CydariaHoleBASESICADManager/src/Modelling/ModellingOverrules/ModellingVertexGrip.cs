/*
 * Supplies two kinds of grip for modelling lines, each turning the drag offset into a constrained
 * one before handing it to the base class's MoveWorker. EndGrip limits the grip's X to the range
 * it was given, clamping a drag that would pass either bound onto that bound. VerticalVertexGrip
 * drops the horizontal part of any drag so the vertex moves only up or down. Both draw a diamond
 * sized to the grip size in pixels; the end grip is an outline and the vertical grip is filled,
 * which tells them apart on screen.
 */
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    class EndGrip : ModellingLineGripBase
    {
        private double _min;
        private double _max;


        public EndGrip(int index, Point3d gripPoint, double min, double max)
        {
            Index = index;
            GripPoint = gripPoint;
            _min = min;
            _max = max;
        }

        public override bool GetGripModes(ref GripModeCollection modes, ref uint curMode)
        {
            return true;
        }

        public override void Move(Entity entity, Vector3d offset)
        {
            // A drag whose new X lies strictly between the bounds passes through unchanged.
            var testPoint = GripPoint+offset;
            if (testPoint.X > _min && testPoint.X < _max)
            {
                MoveWorker(entity, offset);
                return;
            }

            // Otherwise the X offset is replaced so the grip lands exactly on the bound it
            // crossed, keeping Y and Z. For example, with GripPoint.X 5, bounds 0 and 10 and an X
            // offset of 8, the test X of 13 gives a new X offset of 5, landing on 10.
            if(testPoint.X <=_min)
                offset = new Vector3d(_min - GripPoint.X,offset.Y,offset.Z);
            else
                offset = new Vector3d(_max - GripPoint.X, offset.Y, offset.Z);
            MoveWorker(entity, offset);
        }

        public override bool ViewportDraw(ViewportDraw viewportDraw, ObjectId entityId, DrawType type, Point3d? imageGripPoint, int gripSize)
        {
            // Pixels per drawing unit at the grip point; dividing the pixel grip size by it
            // converts to drawing units, so the diamond keeps the same screen size at any zoom.
            // With gripSize 5 and 10 pixels per unit, ySize is 0.7 and xSize 0.35, making the
            // diamond twice as tall as wide.
            var pt = viewportDraw.Viewport.GetNumPixelsInUnitSquare(GripPoint);
            var p3DColl = new Point3dCollection();
            var ySize = 1.4 * gripSize / pt.X;
            var xSize = ySize / 2.0;

            // Vertices run top, right, bottom, left at Z 0, whatever the grip point's Z.
            p3DColl.Add(new Point3d(GripPoint.X, GripPoint.Y + ySize, 0));
            p3DColl.Add(new Point3d(GripPoint.X + xSize, GripPoint.Y, 0));
            p3DColl.Add(new Point3d(GripPoint.X, GripPoint.Y - ySize, 0));
            p3DColl.Add(new Point3d(GripPoint.X - xSize, GripPoint.Y, 0));
            viewportDraw.SubEntityTraits.FillType = FillType.FillNever;

            viewportDraw.Geometry.Polygon(p3DColl);
            return true;

        }
    }

    class VerticalVertexGrip : ModellingLineGripBase
    {
        public override bool GetGripModes(ref GripModeCollection modes, ref uint curMode)
        {
            return true;
        }

        public override void Move(Entity entity, Vector3d offset)
        {

            // Subtracting the X component leaves Y and Z, so an offset of (3, 2, 1) becomes (0, 2,
            // 1).
            offset = offset.Subtract(new Vector3d(offset.X, 0, 0));

            MoveWorker(entity, offset);
        }

        public override bool ViewportDraw(ViewportDraw viewportDraw, ObjectId entityId, DrawType type, Point3d? imageGripPoint, int gripSize)
        {
            var pt = viewportDraw.Viewport.GetNumPixelsInUnitSquare(GripPoint);
            var p3DColl = new Point3dCollection();
            var ySize = 1.4 * gripSize / pt.X;
            var xSize = ySize/2.0;

            p3DColl.Add(new Point3d(GripPoint.X, GripPoint.Y + ySize, 0));
            p3DColl.Add(new Point3d(GripPoint.X + xSize, GripPoint.Y, 0));
            p3DColl.Add(new Point3d(GripPoint.X, GripPoint.Y - ySize, 0));
            p3DColl.Add(new Point3d(GripPoint.X - xSize, GripPoint.Y, 0));
            viewportDraw.SubEntityTraits.FillType = FillType.FillAlways;
            viewportDraw.Geometry.Polygon(p3DColl);
            return true;

        }
    }
}
