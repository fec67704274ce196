/*
 * Builds metadata for a WMS map layer asynchronously. It fetches the service's capabilities, then,
 * once that task completes, turns the capabilities result into a WmsMapLayerMetadata with one
 * metadatum per layer. A private visitor is created before the request because it resolves the
 * layer entity the request needs; it later converts the result by double dispatch. Failed requests
 * and invalid XML yield null metadata rather than an exception. On success it also writes the
 * capabilities document to a cache file and picks an image format for each layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common.Concurrency;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Concurrency;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Map.Wms.V130;

namespace Cydaria.HolebaseSI.Manager.Map {
    public sealed class GetWmsMapLayerMetadata {
        /// <summary>
        /// Only the static Get is used; instances are never created.
        /// </summary>
        private GetWmsMapLayerMetadata() {}

        public static Task<WmsMapLayerMetadata> Get<T>(MapLayerMetadataAsyncParameter<T> mapLayerMetadataAsyncParameter)
            where T : IWmsMapLayerDefinition {
            // The visitor resolves the WMS entity in its constructor, so it must exist before the
            // capabilities request can be built.
            var wmsMapLayerMetadataWmsCapabilitiesResultVisitor = new WmsMapLayerMetadataWmsCapabilitiesResultVisitor<T>(mapLayerMetadataAsyncParameter);
            var wmsCapabilitiesAsyncParameter = new WmsCapabilitiesAsyncParameter(wmsMapLayerMetadataWmsCapabilitiesResultVisitor.WmsMapLayerEntity) {
                // MapLayerMetadataAsyncParameter<T> contains a single token source for both a cancellation token
                // and http timeout, whereas WmsCapabilities has separate timeout and cancellation options.
                // Pass the CancellationToken.
                CancellationToken = mapLayerMetadataAsyncParameter.CancellationToken
            };
            // Chains the conversion onto the capabilities task with the same token and the
            // thread-pool scheduler, so the conversion does not run on the caller's
            // synchronization context.
            var result = GetWmsCapabilities.Get(wmsCapabilitiesAsyncParameter).OnRanToCompletion(wmsMapLayerMetadataWmsCapabilitiesResultVisitor.GetWmsMapLayerMetadata,
                wmsCapabilitiesAsyncParameter.CancellationToken, TaskScheduler.Default);
            // Faults are handed to the error-logging hook, and the same task is still returned to
            // the caller.
            result.OnFaultedLogError();
            return result;
        }

        /// <summary>
        /// Collects the outcome of one capabilities result in _wmsMapLayerMetadata; each Get call
        /// makes its own instance.
        /// </summary>
        private sealed class
            WmsMapLayerMetadataWmsCapabilitiesResultVisitor<T> : IWmsCapabilitiesResultVisitor
            where T : IWmsMapLayerDefinition {
            private readonly MapLayerMetadataAsyncParameter<T> _mapLayerMetadataAsyncParameter;
            private WmsMapLayerMetadata _wmsMapLayerMetadata;
            private readonly WmsMapLayerEntity _wmsMapLayerEntity;

            public WmsMapLayerMetadataWmsCapabilitiesResultVisitor(MapLayerMetadataAsyncParameter<T> mapLayerMetadataAsyncParameter) {
                _mapLayerMetadataAsyncParameter = mapLayerMetadataAsyncParameter;
                // Resolved eagerly because Get needs the entity before any capabilities result
                // exists.
                _wmsMapLayerEntity = MapManager.GetWmsMapLayerEntity(_mapLayerMetadataAsyncParameter.IMapLayerDefinition);
            }

            public WmsMapLayerEntity WmsMapLayerEntity {
                get { return _wmsMapLayerEntity; }
            }

            /// <summary>May return null.</summary>
            public WmsMapLayerMetadata GetWmsMapLayerMetadata(IWmsCapabilitiesResult iWmsCapabilitiesResult) {
                // The result's Accept runs exactly the Visit overload for its outcome, which sets
                // the field read here.
                iWmsCapabilitiesResult.Accept(this);
                return _wmsMapLayerMetadata;
            }

            /// <summary>
            /// A failed web request yields null metadata, not an exception.
            /// </summary>
            void IWmsCapabilitiesResultVisitor.Visit(FailureWebResultWmsCapabilitiesResult invalidWebRequestWmsCapabilitiesResult) {
                _wmsMapLayerMetadata = null;
            }

            /// <summary>
            /// Capabilities XML that failed validation also yields null.
            /// </summary>
            void IWmsCapabilitiesResultVisitor.Visit(InvalidXmlWmsCapabilitiesResult invalidXmlWmsCapabilitiesResult) {
                _wmsMapLayerMetadata = null;
            }

            void IWmsCapabilitiesResultVisitor.Visit(SuccessWmsCapabilitiesResult successWmsCapabilitiesResult) {
                var wmsCapabilities = successWmsCapabilitiesResult.WmsCapabilities;
                var wmsMapLayerMetadataList = new LinkedList<WmsMapLayerMetadatum>();
                // A configured layer name takes precedence; the service's title is used only when
                // the name is null, so an empty name still wins.
                var title = _mapLayerMetadataAsyncParameter.IMapLayerDefinition.Name ?? wmsCapabilities.Title;
                // Basic-auth credentials from the definition travel with the metadata for later
                // requests to the same service.
                var networkCredential = new NetworkCredential(_mapLayerMetadataAsyncParameter.IMapLayerDefinition.HttpBasicUsername,
                    _mapLayerMetadataAsyncParameter.IMapLayerDefinition.HttpBasicPassword);
                // A legend group whose InitiallyVisible is unset is treated as hidden.
                _wmsMapLayerMetadata = new WmsMapLayerMetadata(title, networkCredential,
                    _mapLayerMetadataAsyncParameter.MapLegendGroup.InitiallyVisible.GetValueOrDefault(false), wmsMapLayerMetadataList,
                    WmsMapLayerCache.GetMapLayerCacheFile(_mapLayerMetadataAsyncParameter.IMapLayerDefinition));
                // Writes the raw capabilities XML to the cache file the new metadata points at,
                // replacing any earlier copy; an IO failure here faults the task.
                successWmsCapabilitiesResult.XmlValidationResult.XDocument.Save(_wmsMapLayerMetadata.GetCapabilitiesCache.FullName);

                foreach (var wmsLayer in wmsCapabilities.LayersFlat) {
                    // Checked per layer so a long layer list can be abandoned partway; the thrown
                    // exception ends the continuation.
                    _mapLayerMetadataAsyncParameter.ThrowIfCancellationRequested();
                    var wmsLayerStatus = ServiceLocator.Manager.Map.GetWmsLayerStatus(wmsLayer);

                    // Preference order is tried first-to-last against the server's list. Example:
                    // with server formats "image/jpeg" and "IMAGE/PNG", "image/png" is tried first
                    // and matches case-insensitively, and the server's own spelling "IMAGE/PNG" is
                    // kept.
                    var mapFormatPreference = new[] {"image/png", "image/png8", "image/png24", "image/png32", "image/tiff", "image/gif", "image/bmp", "image/jpeg"};
                    string mapFormat = null;
                    foreach (var preferredFormat in mapFormatPreference)
                    {
                        foreach (var format in wmsCapabilities.MapFormats)
                        {
                            if (format.Equals(preferredFormat, StringComparison.OrdinalIgnoreCase))
                            {
                                mapFormat = format;
                                break;
                            }
                        }

                        if (mapFormat != null)
                            break;
                    }
                    // When no preferred format is offered, the server's first listed format is
                    // used; First throws if the server lists none.
                    if (mapFormat == null)
                        mapFormat = wmsCapabilities.MapFormats.First();
                    var iMapLayerCache = new WmsMapLayerCache(_mapLayerMetadataAsyncParameter.IMapLayerDefinition, wmsLayer);
                    var wmsMapLayerMetadatum = new WmsMapLayerMetadatum(_wmsMapLayerMetadata, _mapLayerMetadataAsyncParameter.IMapLayerDefinition, mapFormat, wmsLayer,
                        ServiceLocator.Manager.Map.GetCanDisplay(wmsLayerStatus),
                        ServiceLocator.Manager.Map.GetProjection(wmsLayerStatus),
                        ServiceLocator.Manager.Map.GetIsQueryable(wmsLayer), iMapLayerCache);
                    // AddFirst prepends, so the list ends up in reverse of LayersFlat order; for
                    // example, layers A, B, C become C, B, A.
                    wmsMapLayerMetadataList.AddFirst(wmsMapLayerMetadatum);
                }
            }
        }
    }
}
