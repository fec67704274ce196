using System;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// One geocode point. CalculationMethod must be set before it is read.
    /// </summary>
    public sealed class BingMapRestApiGeocodePoint
    {
        /// <summary>
        /// This backing field is nullable so that an unset value can be told apart from any enum
        /// value.
        /// </summary>
        private BingMapRestApiCalculationMethod? _calculationMethod;

        /// <summary>
        /// Initializes a new instance of the <see cref="BingMapRestApiGeocodePoint" /> class.
        /// </summary>
        public BingMapRestApiGeocodePoint()
        {
        }

        /// <summary>
        /// Gets or sets the calculation method.
        /// </summary>
        /// <value>
        /// The calculation method.
        /// </value>
        /// <exception cref="InvalidOperationException">The property has not been set.</exception>
        public BingMapRestApiCalculationMethod CalculationMethod
        {
            // Reading this before it has been set throws InvalidOperationException from
            // Nullable.Value.
            get { return _calculationMethod.Value; }
            set { _calculationMethod = value; }
        }

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        /// <value>
        /// The point.
        /// </value>
        public PointShape Point { get; set; }
    }
}
