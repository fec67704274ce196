namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.GraphicsInterface;

    /// <summary>
    /// FixedVertexGrip.
    /// </summary>
    internal class FixedVertexGrip : ModellingLineGripBase
    {
        /// <summary>
        /// Gets the grip modes.
        /// </summary>
        /// <param name="modes">The modes.</param>
        /// <param name="curMode">The current mode.</param>
        /// <returns>Always <c>true</c>.</returns>
        public override bool GetGripModes(ref GripModeCollection modes, ref uint curMode)
        {
            // No modes are supplied, and Move does nothing, so a fixed vertex cannot be dragged or
            // removed.
            return true;
        }

        /// <summary>
        /// Moves the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="offset">The offset.</param>
        public override void Move(Entity entity, Vector3d offset)
        {
        }

        public override bool ViewportDraw(ViewportDraw viewportDraw, ObjectId entityId, GripData.DrawType type, Point3d? imageGripPoint, int gripSize)
        {
            var numOfpixelsInUnitSquare = viewportDraw.Viewport.GetNumPixelsInUnitSquare(GripPoint);

            Point3dCollection vertices = new Point3dCollection();
            double halfCell = 1.0 * gripSize / numOfpixelsInUnitSquare.X;

            viewportDraw.SubEntityTraits.FillType = FillType.FillAlways;

            // A filled circle sets fixed vertices apart from the square grips of movable vertices.
            viewportDraw.Geometry.Circle(GripPoint, halfCell, Vector3d.ZAxis);
            return true;
        }
    }
}
