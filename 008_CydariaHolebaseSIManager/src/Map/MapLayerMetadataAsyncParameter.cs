/*
 * Bundles a map layer definition, typed by its concrete definition type, with its legend group.
 * The bundle is an AsyncParameter, which also carries the cancellation that the metadata loaders
 * check. The non-generic static class only creates these bundles.
 */
using Cydaria.HolebaseSI.Model.Common.Concurrency;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map {
    /// <summary>Create with a static method (instead of directly) to avoid repeating long generic argument.</summary>
    public static class MapLayerMetadataAsyncParameter {
        /// <summary>
        /// Type inference on T lets callers write For(definition, group) without spelling out the
        /// generic argument.
        /// </summary>
        public static MapLayerMetadataAsyncParameter<T> For<T>(T iMapLayerDefinition, MapLegendGroup mapLegendGroup) where T : IMapLayerDefinition {
            return new MapLayerMetadataAsyncParameter<T>(iMapLayerDefinition, mapLegendGroup);
        }
    }

    public sealed class MapLayerMetadataAsyncParameter<T> : AsyncParameter where T : IMapLayerDefinition {
        private readonly T _iMapLayerDefinition;
        private readonly MapLegendGroup _mapLegendGroup;

        public MapLayerMetadataAsyncParameter(T iMapLayerDefinition, MapLegendGroup mapLegendGroup) {
            _iMapLayerDefinition = iMapLayerDefinition;
            _mapLegendGroup = mapLegendGroup;
        }

        public T IMapLayerDefinition {
            get { return _iMapLayerDefinition; }
        }

        public MapLegendGroup MapLegendGroup {
            get { return _mapLegendGroup; }
        }
    }
}
