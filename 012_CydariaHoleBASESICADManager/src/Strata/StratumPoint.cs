/*
 * Immutable value that pairs a geology location with the COGO point found for it and with flags
 * describing how that location stands in a stratum; StratumPointLocations.GetStratumPoints builds
 * these.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Model.Strata;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    public struct StratumPoint
    {
        private ObjectId _cogoPointId;
        public ObjectId CogoPointId
        {
            get { return _cogoPointId; }
        }

        private GeologyLocation _geologyLocation;
        public GeologyLocation GeologyLocation
        {
            get { return _geologyLocation; }
        }

        private StratumPointStatus _stratumPointStatus;
        public StratumPointStatus StratumPointStatus
        {
            get { return _stratumPointStatus; }
        }

        /// <summary>
        /// GetStratumPoints passes ObjectId.Null when the location matched no point.
        /// </summary>
        public StratumPoint(ObjectId cogoId, GeologyLocation geologyLocation, StratumPointStatus stratumPointStatus)
        {
            _cogoPointId = cogoId;
            _geologyLocation = geologyLocation;
            _stratumPointStatus = stratumPointStatus;
        }
    }
}
