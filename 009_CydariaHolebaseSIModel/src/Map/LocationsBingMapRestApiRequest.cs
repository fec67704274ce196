/*
 * Describes a Bing Maps locations query: the inherited culture and key, plus query text, a result
 * cap and a cancellation token that is fixed at construction.
 */
using System.Threading;

namespace Cydaria.HolebaseSI.Model.Map
{
    public sealed class LocationsBingMapRestApiRequest : BingMapRestApiRequest
    {
        private readonly CancellationToken _cancellationToken;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationsBingMapRestApiRequest" /> class.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        public LocationsBingMapRestApiRequest(CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;

            // Defaults the cap to the Max20 value; the setter can change it afterwards.
            MaxResults = BingMapRestApiMaxResults.Max20;
        }

        public CancellationToken CancellationToken => _cancellationToken;

        public BingMapRestApiMaxResults MaxResults { get; set; }

        public string Query { get; set; }
    }
}
