namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.GraphicsInterface;

    /// <summary>
    /// VertexGrip.
    /// </summary>
    internal class VertexGrip : ModellingLineGripBase
    {
        /// <summary>
        /// The minimum
        /// </summary>
        private double _min;

        /// <summary>
        /// The maximum
        /// </summary>
        private double _max;

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexGrip" /> class.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="gripPoint">The grip point.</param>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        public VertexGrip(int index, Point3d gripPoint, double min, double max)
        {
            this.Index = index;
            this.GripPoint = gripPoint;
            _min = min;
            _max = max;

            var gripMode = new GripMode
            {
                ModeId = (uint)GripMode.ModeIdentifier.Stretch,
                DisplayString = "Move",
                Action = GripMode.ActionType.DragOn
            };
            this.Modes.Add(gripMode);
            // Remove is an immediate action, so choosing it triggers Move with no drag.
            var removeGripMode = new GripMode
            {
                ModeId = (uint)GripModeId.Remove,
                DisplayString = "Remove",
                Action = GripMode.ActionType.Immediate
            };
            this.Modes.Add(removeGripMode);

            CurrentModeId = GripMode.ModeIdentifier.Stretch;
        }

        /// <summary>
        /// Gets the grip modes.
        /// </summary>
        /// <param name="modes">The modes.</param>
        /// <param name="curMode">The current mode.</param>
        /// <returns>Always <c>true</c>.</returns>
        public override bool GetGripModes(ref GripModeCollection modes, ref uint curMode)
        {
            foreach (GripMode mode in this.Modes)
            {
                modes.Add(mode);
            }

            curMode = (uint)this.CurrentModeId;

            return true;
        }

        /// <summary>
        /// Moves the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="offset">The offset.</param>
        public override void Move(Entity entity, Vector3d offset)
        {
            var line = entity as Polyline;

            // In Remove mode the offset is ignored and the vertex at Index is deleted.
            if (this.CurrentModeId == (GripMode.ModeIdentifier)GripModeId.Remove)
            {
                line.RemoveVertexAt(Index);
                return;
            }

            var aPoint = GripPoint + offset;

            // X stays strictly between the neighbouring limits; when it goes past, it is pinned to
            // the limit and Y still follows the drag.
            if (aPoint.X > _min && aPoint.X < _max)
            {
                MoveWorker(entity, offset);
            }
            else
            {
                if (aPoint.X <= _min)
                {
                    offset = new Vector3d(_min - GripPoint.X, offset.Y, offset.Z);
                }
                else
                {
                    offset = new Vector3d(_max - GripPoint.X, offset.Y, offset.Z);
                }

                MoveWorker(entity, offset);
            }
        }

        /// <summary>
        /// Drawing grip override.
        /// </summary>
        /// <param name="viewportDraw">The viewport draw.</param>
        /// <param name="entityId">The entity id.</param>
        /// <param name="type">The type.</param>
        /// <param name="imageGripPoint">The image grip point.</param>
        /// <param name="gripSize">Size of the grip.</param>
        /// <returns>Always <c>true</c>.</returns>
        public override bool ViewportDraw(ViewportDraw viewportDraw, ObjectId entityId, GripData.DrawType type, Point3d? imageGripPoint, int gripSize)
        {
            var numOfpixelsInUnitSquare = viewportDraw.Viewport.GetNumPixelsInUnitSquare(GripPoint);

            Point3dCollection vertices = new Point3dCollection();
            // The square spans 2 grip sizes on a side in screen pixels, whatever the zoom.
            double halfCell = 1.0 * gripSize / numOfpixelsInUnitSquare.X;
            vertices.Add(new Point3d(GripPoint.X + halfCell, GripPoint.Y + halfCell, 0.0));
            vertices.Add(new Point3d(GripPoint.X + halfCell, GripPoint.Y - halfCell, 0.0));
            vertices.Add(new Point3d(GripPoint.X - halfCell, GripPoint.Y - halfCell, 0.0));
            vertices.Add(new Point3d(GripPoint.X - halfCell, GripPoint.Y + halfCell, 0.0));

            viewportDraw.SubEntityTraits.FillType = FillType.FillAlways;

            viewportDraw.Geometry.Polygon(vertices);
            return true;
        }
    }
}
