using System.Collections.Generic;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Immutable Bing layer settings, with a cache chosen for each Bing map type.
    /// </summary>
    public sealed class BingMapLayerMetadata : IMapLayerMetadata
    {
        private readonly bool _initiallyVisible;
        private readonly Dictionary<BingMapsMapType, IMapLayerCache> _mapLayerCaches;

        public BingMapLayerMetadata(bool initiallyVisible, Dictionary<BingMapsMapType, IMapLayerCache> mapLayerCaches)
        {
            _initiallyVisible = initiallyVisible;
            // The dictionary is stored by reference, so changes made by the caller or by readers
            // of MapLayerCaches affect this instance.
            _mapLayerCaches = mapLayerCaches;
        }

        /// <summary>
        /// Gets a value indicating whether the layer will be visible upon intializing the map.
        /// </summary>
        /// <value>
        /// <c>true</c> if the layer will be visible upon intializing the map; otherwise, <c>false</c>.
        /// </value>
        public bool InitiallyVisible => _initiallyVisible;

        /// <summary>
        /// Gets the map layer caches for each bingmaps map type.
        /// </summary>
        /// <value>
        /// The map layer caches.
        /// </value>
        public Dictionary<BingMapsMapType, IMapLayerCache> MapLayerCaches => _mapLayerCaches;

        /// <summary>
        /// Explicit implementation, so Accept can only be called through IMapLayerMetadata.
        /// </summary>
        void IMapLayerMetadata.Accept(IMapLayerMetadataVisitor iMapLayerMetadataVisitor)
        {
            iMapLayerMetadataVisitor.Visit(this);
        }
    }
}
