namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.GraphicsInterface;
    using Autodesk.AutoCAD.Geometry;
    using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;

    /// <summary>
    /// ModellingLineGripBase.
    /// </summary>
    abstract class ModellingLineGripBase : GripData
    {
        /// <summary>
        /// The grip mode collection.
        /// </summary>
        private GripModeCollection _gripModeCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModellingLineGripBase" /> class.
        /// </summary>
        protected ModellingLineGripBase()
        {
            _gripModeCollection = new GripModeCollection();
        }

        /// <summary>
        /// GripModeId
        /// </summary>
        public enum GripModeId
        {
            /// <summary>
            /// The custom mode IDs start at 100 so they stay clear of the built-in GripMode
            /// identifiers. ModellingLineOverruled subtracts Add from a mode ID to get a Modes
            /// index.
            /// </summary>
            Add = 100,
            Remove = 101
        }

        /// <summary>
        /// The current mode identifier
        /// </summary>
        private GripMode.ModeIdentifier _curModeId = GripMode.ModeIdentifier.Stretch;

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index { get; set; }        

        /// <summary>
        /// Gets or sets the current mode identifier.
        /// </summary>
        /// <value>The current mode identifier.</value>
        public virtual GripMode.ModeIdentifier CurrentModeId
        {
            get
            {
                return _curModeId;
            }
            set
            {
                _curModeId = value;
            }
        }

        /// <summary>
        /// Gets the modes.
        /// </summary>
        /// <value>The modes.</value>
        public virtual GripModeCollection Modes
        {
            get
            {
                return _gripModeCollection;
            }
        }

        /// <summary>
        /// Moves the worker.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="offset">The offset.</param>
        protected void MoveWorker(Entity entity, Vector3d offset)
        {
            var line = entity as Polyline;

            var aPoint = GripPoint + offset;
            // The vertex is replaced by inserting the new point at Index and removing the old one,
            // which has shifted to Index+1. This is the only way the move happens; no vertex is
            // updated in place.
            line.AddVertexAt(Index, new Point2d(aPoint.X, aPoint.Y), 0, -1, -1);
            line.RemoveVertexAt(Index + 1);
        }

        /// <summary>
        /// Segments the rotation angle.
        /// </summary>
        /// <param name="segment">The segment.</param>
        /// <returns>System.Double.</returns>
        protected double SegmentRotationAngle(LineSegment3d segment)
        {
            double angle = 0;
            // The vector runs from the end back to the start. Negating the angle when the end is
            // higher gives the sign needed for the grip to line up with the segment.
            var temporaryVector = segment.EndPoint.GetVectorTo(segment.StartPoint);
            angle = temporaryVector.GetAngleTo(Vector3d.XAxis);
            if (segment.EndPoint.Y > segment.StartPoint.Y)
            {
                angle = -angle;
            }

            return angle;
        }

        /// <summary>
        /// Gets the grip modes.
        /// </summary>
        /// <param name="modes">The modes.</param>
        /// <param name="curMode">The cur mode.</param>
        /// <returns><c>true</c> if the modes were supplied, <c>false</c> otherwise.</returns>
        public abstract bool GetGripModes(ref GripModeCollection modes, ref uint curMode);

        /// <summary>
        /// Moves the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="offset">The offset.</param>
        public abstract void Move(Entity entity, Vector3d offset);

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
            base.ViewportDraw(viewportDraw, entityId, type, imageGripPoint, gripSize);

            return true;
        }
    }
}
