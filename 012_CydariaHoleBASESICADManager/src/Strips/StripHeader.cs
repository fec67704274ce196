/*
 * Holds one location's header data for a strip: its object-to-database id pair, location id, X and
 * Y position, and chainage and offset. All of these are set once by the constructor and are
 * read-only afterwards. Ground level, final depth and location type have setters and stay null
 * until they are assigned.
 */
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;


namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public class StripHeader
    {
        private ObjectIdToDbId _idPair;
        private string _locationId;
        /// <summary>
        /// Nullable, so a location with no recorded level can be told apart from a level of zero.
        /// </summary>
        private double? _groundLevel;
        private double? _finalDepth;
        private string _locationType;
        private double _x;
        private double _y;
        private double _chainage;
        private double _offset;

        public ObjectIdToDbId IdPair
        {
            get { return _idPair; }
        }

        public string LocationId
        {
            get { return _locationId; }
        }

        public double? GroundLevel
        {
            get { return _groundLevel; }
            set { _groundLevel = value; }
        }

        public double? FinalDepth
        {
            get { return _finalDepth; }
            set { _finalDepth = value; }
        }

        public string LocationType
        {
            get { return _locationType; }
            set { _locationType = value; }
        }

        public double X
        {
            get { return _x; }
        }

        public double Y
        {
            get { return _y; }
        }

        public double Chainage
        {
            get { return _chainage; }
        }

        public double Offset
        {
            get { return _offset; }
        }

        /// <summary>
        /// The constructor takes offset before chainage, which is the reverse of the order in which
        /// the properties are declared.
        /// </summary>
        public StripHeader(ObjectIdToDbId idPair, string locationId, double x, double y, double offset, double chainage)
        {
            _idPair = idPair;
            _locationId = locationId;
            _x = x;
            _y = y;
            _offset = offset;
            _chainage = chainage;
        }
    }
}
