/*
 * A profile-view strip header that also holds a chainage and an offset. Both are set once in the
 * constructor, alongside the base fields through Set, and are read-only afterwards.
 */
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public class ProfileStripHeader : StripHeaderBase
    {
        private double _chainage;
        private double _offset;
        
        public double Chainage { get => _chainage; }
        public double Offset { get => _offset;  }        

        public ProfileStripHeader(ObjectIdToDbId idPair, string locationId, double x, double y, double offset, double chainage)
        {
            this.Set(idPair, locationId, x, y);

            this._offset = offset;
            this._chainage = chainage;
        }        
    }
}
