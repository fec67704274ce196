using System;
using System.Collections.Generic;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// One location result. Confidence, EntityType and MatchCode must be set before they are read,
    /// or the getter throws.
    /// </summary>
    public sealed class BingMapRestApiLocation
    {
        private readonly BingMapRestApiAddress _address;
        private BingMapRestApiConfidence? _confidence;
        private BingMapRestApiEntityType? _entityType;
        private readonly ICollection<BingMapRestApiGeocodePoint> _geocodePoints;
        private BingMapRestApiMatchCode? _matchCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="BingMapRestApiLocation" /> class.
        /// </summary>
        public BingMapRestApiLocation()
        {
            // Address and GeocodePoints are created once here and exposed read-only, so callers
            // fill them in place rather than replacing them; they are never null.
            _address = new BingMapRestApiAddress();
            // A linked list keeps points in the order they were added.
            _geocodePoints = new LinkedList<BingMapRestApiGeocodePoint>();
        }

        /// <summary>
        /// Gets the address.
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        public BingMapRestApiAddress Address => _address;

        /// <summary>
        /// Gets or sets the bounding box.
        /// </summary>
        /// <value>
        /// The bounding box.
        /// </value>
        public RectangleShape BoundingBox { get; set; }

        /// <summary>
        /// Gets or sets the confidence.
        /// </summary>
        /// <value>
        /// The confidence.
        /// </value>
        /// <exception cref="InvalidOperationException">The property has not been set.</exception>
        public BingMapRestApiConfidence Confidence
        {
            // Throws InvalidOperationException when read before it has been set.
            get { return _confidence.Value; }
            set { _confidence = value; }
        }

        /// <summary>
        /// Gets or sets the entity type.
        /// </summary>
        /// <value>
        /// The entity type.
        /// </value>
        /// <exception cref="InvalidOperationException">The property has not been set.</exception>
        public BingMapRestApiEntityType EntityType
        {
            // Throws InvalidOperationException when read before it has been set.
            get { return _entityType.Value; }
            set { _entityType = value; }
        }

        /// <summary>
        /// Gets the geocode points.
        /// </summary>
        /// <value>
        /// The geocode points.
        /// </value>
        public ICollection<BingMapRestApiGeocodePoint> GeocodePoints => _geocodePoints;

        /// <summary>
        /// Gets or sets the match code.
        /// </summary>
        /// <value>
        /// The match code.
        /// </value>
        /// <exception cref="InvalidOperationException">The property has not been set.</exception>
        public BingMapRestApiMatchCode MatchCode
        {
            // Throws InvalidOperationException when read before it has been set.
            get { return _matchCode.Value; }
            set { _matchCode = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        /// <value>
        /// The point.
        /// </value>
        public PointShape Point { get; set; }
    }
}
