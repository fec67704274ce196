/*
 * Groups the inputs for plan strips: the styled strip sets, a style component, the headers, the
 * group settings, and ordered strata keyed by location Guid. StripHeaderBase holds the identity
 * and position shared by plan and profile headers. IdPair, LocationId, X and Y are read-only from
 * outside, so each subclass constructor must call Set to give them values. StripsManager only
 * holds a StripBuilder template.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Resources;
using Cydaria.HolebaseSI.Manager.BoreholeLogs;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public class PlanStripsOptions
    {
        public List<StyledStrips> Strips { get; set; }
        public PlanStrip2dComponent StyleComponent { get; set; }
        public List<PlanStripHeader> StripHeaders { get; set; }
        public PlanStripsGroupMetadata GroupSettings { get; set; }

        /// <summary>
        /// Created up front, so OrderedStrata starts as an empty dictionary rather than null.
        /// </summary>
        private Dictionary<Guid, List<OrderedStrata>> _orderedStrata = new Dictionary<Guid, List<OrderedStrata>>();
        public Dictionary<Guid, List<OrderedStrata>> OrderedStrata { get => _orderedStrata; set => _orderedStrata = value; }
    }
   

    public abstract class StripHeaderBase
    {
        private ObjectIdToDbId _idPair;                
        private string _locationId;

        /// <summary>
        /// Ground level and final depth are nullable, so a header can stay without them; they are
        /// left null until a caller sets them.
        /// </summary>
        private double? _groundLevel;
        private double? _finalDepth;
        private string _locationType;
        private double _x;
        private double _y;

        public HoleBASESI_CAD.Manager.ACADObject.ObjectIdToDbId IdPair { get => _idPair;  }
        public string LocationId { get => _locationId; }


        public double? GroundLevel { get => _groundLevel; set => _groundLevel = value; }
        public double? FinalDepth { get => _finalDepth; set => _finalDepth = value; }
        public string LocationType { get => _locationType; set => _locationType = value; }
        public double X { get => _x;  }
        public double Y { get => _y; }

        /// <summary>
        /// Set is the only code that writes the identity and coordinate fields. Every shown
        /// subclass calls it once, from its constructor.
        /// </summary>
        protected void Set(ObjectIdToDbId idPair, string locationId, double x, double y)
        {
            _idPair = idPair;            
            _locationId = locationId; 
            _x = x;
            _y = y;
        }
    }
    
   
    public class StripsManager
    {
        private StripBuilder _template;

        public StripBuilder Template { get => _template; set => _template = value; }
   
        public void DrawStrip(Guid locationId)
        {
        }


        private void DrawStrip()
        {
        }
    }
}
