using System;
using System.Collections.Generic;
using System.Net;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Result of a location search: the locations found, plus the HTTP status.
    /// </summary>
    public sealed class LocationsBingMapRestApiResponse
    {
        private readonly ICollection<BingMapRestApiLocation> _locations;
        private HttpStatusCode? _statusCode;
        private string _statusDescription;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationsBingMapRestApiResponse" /> class.
        /// </summary>
        public LocationsBingMapRestApiResponse()
        {
            // Never null, so a response with no matches has an empty collection.
            _locations = new LinkedList<BingMapRestApiLocation>();
        }

        /// <summary>
        /// Gets the locations.
        /// </summary>
        /// <value>
        /// The locations.
        /// </value>
        public ICollection<BingMapRestApiLocation> Locations => _locations;

        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        /// <value>
        /// The status code.
        /// </value>
        /// <exception cref="InvalidOperationException">The property has not been set.</exception>
        public HttpStatusCode StatusCode
        {
            // Throws InvalidOperationException when read before a status has been recorded.
            get { return _statusCode.Value; }
            set { _statusCode = value; }
        }

        /// <summary>
        /// Gets or sets the status description.
        /// </summary>
        /// <value>
        /// The status description.
        /// </value>
        public string StatusDescription
        {
            get { return _statusDescription; }
            set { _statusDescription = value; }
        }
    }
}
