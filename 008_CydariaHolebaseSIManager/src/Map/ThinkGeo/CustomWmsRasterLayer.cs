/*
 * A WMS raster layer that reads its capabilities document from the stored cache held by its layer
 * metadatum rather than over the network. Other WMS requests, such as map images, go through the
 * normal base web request. The layer only installs its own raster source. That nested source
 * intercepts each request and wraps the cached stream in a minimal response.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using ThinkGeo.MapSuite.Core;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public sealed class CustomWmsRasterLayer : WmsRasterLayer
    {
        public CustomWmsRasterLayer(WmsMapLayerMetadatum wmsMapLayerMetadatum)
        {
            ImageSource = new CustomWmsRasterSource(wmsMapLayerMetadatum);
        }

        /// <summary>
        /// A minimal response whose only override returns the stream it was built with. All other
        /// WebResponse members keep their base behaviour.
        /// </summary>
        private sealed class CustomWebResponse : WebResponse
        {
            private readonly Stream _responseStream;

            public CustomWebResponse(Stream responseStream)
            {
                _responseStream = responseStream;
            }

            public override Stream GetResponseStream()
            {
                return _responseStream;
            }
        }

        [Serializable]
        private sealed class CustomWmsRasterSource : WmsRasterSource
        {
            private readonly WmsMapLayerMetadatum _wmsMapLayerMetadatum;

            public CustomWmsRasterSource(WmsMapLayerMetadatum wmsMapLayerMetadatum)
            {
                // Don't want any cached capabilities because our layer can be retrained later.
                CapabilitesCacheTimeout = TimeSpan.FromMilliseconds(1);
                _wmsMapLayerMetadatum = wmsMapLayerMetadatum;
            }

            protected override WebResponse SendWebRequestCore(WebRequest webRequest)
            {
                // The value of the request parameter is matched ignoring letter case, so
                // request=getcapabilities also takes the cached path. Any other request value
                // falls through to the base call.
                if (HttpUtility.ParseQueryString(webRequest.RequestUri.Query).GetValues("request").Contains("GetCapabilities", StringComparer.OrdinalIgnoreCase))
                {
                    return new CustomWebResponse(_wmsMapLayerMetadatum.WmsMapLayerMetadata.GetCapabilitiesCache.OpenRead());
                }

                return base.SendWebRequestCore(webRequest);
            }
        }
    }
}
