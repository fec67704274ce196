/*
 * A plan-view strip header that adds offsets, orientation and inclination to the base identity and
 * coordinates. The constructor fills the base fields through the protected Set, because those
 * fields have no public setters.
 */
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public class PlanStripHeader : StripHeaderBase
    {                
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public double Orientation { get; set; }
        public double Inclination { get; set; }

       public PlanStripHeader(ObjectIdToDbId idPair, string locationId, double x, double y)
        {
            this.Set(idPair, locationId, x, y);
        }               
    }              
}
