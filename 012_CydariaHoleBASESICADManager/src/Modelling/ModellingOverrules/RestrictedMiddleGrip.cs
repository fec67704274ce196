namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    using System;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.GraphicsInterface;

    /// <summary>
    /// RestrictedMiddleGrip.
    /// </summary>
    internal class RestrictedMiddleGrip : ModellingLineGripBase, IMiddleGrip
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
        /// The segment
        /// </summary>
        private LineSegment3d _segment;

        /// <summary>
        /// Gets or sets the segment.
        /// </summary>
        /// <value>The segment.</value>
        public LineSegment3d Segment
        {
            get { return _segment; }
            set { _segment = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestrictedMiddleGrip" /> class.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="gripPoint">The grip point.</param>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        public RestrictedMiddleGrip(int index, Point3d gripPoint, double min, double max)
        {
            this.Index = index;
            this.GripPoint = gripPoint;
            _min = min;
            _max = max;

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
            // No modes are added, so the midpoint grip offers only the default stretch.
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
            var aPoint = GripPoint + offset;

            var line = entity as Polyline;

            // Only X is clamped; Y follows the drag freely.
            if (aPoint.X > _min && aPoint.X < _max)
            {
                // Insertion without removal means dragging a midpoint adds a new vertex at Index
                // on that segment.
                line.AddVertexAt(Index, new Point2d(aPoint.X, aPoint.Y), 0, -1, -1);
            }
            else
            {
                if (aPoint.X <= _min)
                {
                    // The clamp puts the point exactly on the inset limit, which is the
                    // neighbour's X plus or minus 0.001.
                    offset = new Vector3d(_min - GripPoint.X, offset.Y, offset.Z);
                }
                else
                {
                    offset = new Vector3d(_max - GripPoint.X, offset.Y, offset.Z);
                }

                aPoint = GripPoint + offset;
                line.AddVertexAt(Index, new Point2d(aPoint.X, aPoint.Y), 0, -1, -1);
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
            double angle = SegmentRotationAngle(_segment);

            var numOfpixelsInUnitSquare = viewportDraw.Viewport.GetNumPixelsInUnitSquare(GripPoint);
            Point3dCollection vertices = new Point3dCollection();
            // The rectangle is 4 grip sizes long and 1 grip size wide in screen pixels. Both
            // halves divide by the X pixel density, and the shape is rotated to lie along the
            // segment.
            double halfX = 2.0 * gripSize / numOfpixelsInUnitSquare.X;
            double halfY = .5 * gripSize / numOfpixelsInUnitSquare.X;

            vertices.Add(new Point3d(GripPoint.X + halfX, GripPoint.Y + halfY, 0.0).TransformBy(Matrix3d.Rotation(angle, Vector3d.ZAxis, GripPoint)));
            vertices.Add(new Point3d(GripPoint.X + halfX, GripPoint.Y - halfY, 0.0).TransformBy(Matrix3d.Rotation(angle, Vector3d.ZAxis, GripPoint)));
            vertices.Add(new Point3d(GripPoint.X - halfX, GripPoint.Y - halfY, 0.0).TransformBy(Matrix3d.Rotation(angle, Vector3d.ZAxis, GripPoint)));
            vertices.Add(new Point3d(GripPoint.X - halfX, GripPoint.Y + halfY, 0.0).TransformBy(Matrix3d.Rotation(angle, Vector3d.ZAxis, GripPoint)));

            viewportDraw.Geometry.Polygon((Autodesk.AutoCAD.Geometry.Point3dCollection)vertices);

            return true;
        }
    }
}
