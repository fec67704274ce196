using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    /// <summary>
    /// Strips sharing one builder and layout; the builder and location list are fixed once
    /// constructed.
    /// </summary>
    public class StyledStrips
    {
        private StripBuilder _strip;
        private List<Guid> _locationIds;

        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public double StripScale { get; set; }
        public double TextScale { get; set; }
        public bool DisplayColumnHeaders { get; set; }
        public StripBuilder Strip { get => _strip; }
        public List<Guid> LocationIds { get => _locationIds; }

        public StyledStrips(StripBuilder strip, List<Guid> locationIds)
        {
            _strip = strip;
            _locationIds = locationIds;            
        }
    }

    public class ProjectedStripIds
    {
        /// <summary>
        /// Keyed by location Guid; AddProjectedStrips throws on a duplicate key in any of the
        /// merged maps.
        /// </summary>
        private Dictionary<Guid, GroupedStrip> _projectedObjects = new Dictionary<Guid, GroupedStrip>();
        private Dictionary<Guid, Autodesk.AutoCAD.Geometry.Point2d> _hatchedObjectsOrigins = new Dictionary<Guid, Autodesk.AutoCAD.Geometry.Point2d>();
        private Dictionary<Autodesk.AutoCAD.DatabaseServices.ObjectId, Guid> _hatchedObjectsByStyle = new Dictionary<Autodesk.AutoCAD.DatabaseServices.ObjectId, Guid>();
        private Dictionary<Autodesk.AutoCAD.DatabaseServices.ObjectId, Guid> _hatchedObjectsByColour = new Dictionary<Autodesk.AutoCAD.DatabaseServices.ObjectId, Guid>();
        private List<Autodesk.AutoCAD.DatabaseServices.ObjectId> _hatches = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();

        public Dictionary<System.Guid, GroupedStrip> ProjectedObjects { get => _projectedObjects; set => _projectedObjects = value; }
        /// <summary>
        /// A 2D point indicating where the top left corner of the object was so that we can align for columnheaders.
        /// </summary>
        public Dictionary<System.Guid, Autodesk.AutoCAD.Geometry.Point2d> HatchedObjectsOrigins { get => _hatchedObjectsOrigins; set => _hatchedObjectsOrigins = value; }
        /// <summary>
        /// The Object Id is the location id of the CogoPoint or borehole.  The value is the Id of the Hatch.        
        /// </summary>
        public Dictionary<Autodesk.AutoCAD.DatabaseServices.ObjectId, Guid> HatchedObjectsByStyle { get => _hatchedObjectsByStyle; set => _hatchedObjectsByStyle = value; }
        /// <summary>
        /// The Object Id is the location id of the CogoPoint or borehole.  The value is the Id of the Hatch.        
        /// </summary>
        public Dictionary<Autodesk.AutoCAD.DatabaseServices.ObjectId, Guid> HatchedObjectsByColour { get => _hatchedObjectsByColour; set => _hatchedObjectsByColour = value; }
        public List<Autodesk.AutoCAD.DatabaseServices.ObjectId> Hatches { get => _hatches; set => _hatches = value; }

        /// <summary>
        /// Merges another set into this one. Origins and Hatches are not merged. A duplicate key
        /// throws part way through, leaving the earlier entries already added.
        /// </summary>
        public void AddProjectedStrips(ProjectedStripIds projectedStrips)
        {
            foreach (KeyValuePair<Guid, GroupedStrip> hs in projectedStrips.ProjectedObjects)
            {
                _projectedObjects.Add(hs.Key, hs.Value);
            }
            foreach (KeyValuePair<Autodesk.AutoCAD.DatabaseServices.ObjectId, Guid> hs in projectedStrips.HatchedObjectsByStyle)
            {
                _hatchedObjectsByStyle.Add(hs.Key, hs.Value);
            }
            foreach (KeyValuePair<Autodesk.AutoCAD.DatabaseServices.ObjectId, Guid> hs in projectedStrips.HatchedObjectsByColour)
            {
                _hatchedObjectsByColour.Add(hs.Key, hs.Value);
            }
        }
    }

    /// <summary>
    /// Group object plus its member entities; GroupedObjects starts empty.
    /// </summary>
    public class GroupedStrip
    {
        /// <summary>
        /// The Object Id of the cogopoint / borehole.  Used to track the borehole for a strip.  Used by inclined / inclined projected strips to track orientation / inclination information, for example.
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.ObjectId CogoPointId { get; set; }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId GroupId { get; set; }
        public List<Autodesk.AutoCAD.DatabaseServices.ObjectId> GroupedObjects { get; set; }

        public GroupedStrip()
        {
            GroupedObjects = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();
        }
    }
}
