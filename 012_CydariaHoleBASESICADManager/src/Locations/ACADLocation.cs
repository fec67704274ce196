/*
 * Pairs a Location with the drawing point it is placed at, and tracks the ObjectIds of the drawing
 * objects made for it: one COGO point plus lists of block, strip and stick entities, each kind
 * with its own visibility flag. Location and Point are fixed at construction, while the id lists
 * start empty and can be replaced through their setters.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Locations
{
    public class ACADLocation
    {
        private Location _location = null;
        private Point3d _point = Point3d.Origin;

        /// <summary>
        /// Stays ObjectId.Null until a COGO point is assigned for this location.
        /// </summary>
        private ObjectId _cogoPointId = ObjectId.Null;
        /// <summary>
        /// The constructor creates all three lists, so they are non-null unless a setter assigns
        /// null.
        /// </summary>
        private List<ObjectId> _blockIds = null;
        private List<ObjectId> _stripIds = null;
        private List<ObjectId> _stickIds = null;

        public Location Location
        {
            get { return _location; }
        }

        public Point3d Point
        {
            get { return _point; }
        }

        public ObjectId CogoPointId
        {
            get { return _cogoPointId; }
            set { _cogoPointId = value; }
        }

        public List<ObjectId> BlockIds
        {
            get { return _blockIds; }
            set { _blockIds = value; }
        }

        public List<ObjectId> StripIds
        {
            get { return _stripIds; }
            set { _stripIds = value; }
        }               
                
        public List<ObjectId> StickIds
        {
            get { return _stickIds; }
            set { _stickIds = value; }
        }

        /// <summary>
        /// These visibility flags start false until set.
        /// </summary>
        public bool IsBlockVisible { get; set; }
        public bool IsStripVisible { get; set; }
        public bool IsStickVisible { get; set; }
        public bool IsLocationVisible { get; set; }

        public ACADLocation(Location location, Point3d point)
        {
            _location = location;
            _point = point;

            _blockIds = new List<ObjectId>();
            _stripIds = new List<ObjectId>();
            _stickIds = new List<ObjectId>();
        }
    }
}
