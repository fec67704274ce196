/*
 * Sends a WMS 1.3.0 GetFeatureInfo request for a screen point on the map and returns the response
 * as an XmlDocument. Get derives the bounding box, image size and pixel position from the map
 * tooltip query, starts the web request, and chains a visitor that turns the web result into a
 * document. An invalid URI, a web exception status, or a response that does not load as XML all
 * yield null rather than an exception; only cancellation is thrown.
 */
using System.Globalization;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common.Concurrency;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Concurrency;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Map.Wms.V130;
using System.Threading;
using System.Xml;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed class GetWmsFeatureInfo
    {
        private GetWmsFeatureInfo()
        {
        }

        public static Task<XmlDocument> Get(WmsFeatureInfoAsyncParameter wmsFeatureInfoAsyncParameter)
        {
            var getWmsFeatureInfo = new GetWmsFeatureInfo();
            var rectangleShape = wmsFeatureInfoAsyncParameter.MapToolTipQuery.MapQuery.MapParameters.Extent;
            // The corners are formatted with the invariant culture so that decimals use a point.
            // Example: lower-left (100.5, 200) and upper-right (300, 400.25) give
            // "100.5,200,300,400.25".
            string bbox = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", rectangleShape.LowerLeftPoint.X, rectangleShape.LowerLeftPoint.Y, rectangleShape.UpperRightPoint.X, rectangleShape.UpperRightPoint.Y);
            float mapScreenWidth = wmsFeatureInfoAsyncParameter.MapToolTipQuery.MapQuery.MapParameters.ScreenWidth;
            float mapScreenHeight = wmsFeatureInfoAsyncParameter.MapToolTipQuery.MapQuery.MapParameters.ScreenHeight;
            var screenPointF = wmsFeatureInfoAsyncParameter.MapToolTipQuery.ScreenPoint;
            Task<IWebResult> getTask;
            WmsFeatureInfoResultWebResultVisitor wmsFeatureInfoResultWebResultVisitor;
            using (var webResultBuilder = new WebResultBuilder())
            {
                webResultBuilder.CancellationToken = wmsFeatureInfoAsyncParameter.CancellationToken;
                webResultBuilder.ICredentials = wmsFeatureInfoAsyncParameter.WmsMapLayerMetadatum.WmsMapLayerMetadata.ICredentials;
                webResultBuilder.QueryParameters["version"] = "1.3.0";
                webResultBuilder.QueryParameters["request"] = "GetFeatureInfo";
                webResultBuilder.QueryParameters["layers"] = wmsFeatureInfoAsyncParameter.WmsMapLayerMetadatum.WmsLayer.Name;
                // An empty styles value requests the default style of the layer.
                webResultBuilder.QueryParameters["styles"] = string.Empty;
                webResultBuilder.QueryParameters["crs"] = wmsFeatureInfoAsyncParameter.Crs;
                webResultBuilder.QueryParameters["bbox"] = bbox;
                // The image size is the map's screen size, so the i and j pixel coordinates below
                // refer to the same grid as the bbox.
                webResultBuilder.QueryParameters["width"] = mapScreenWidth.ToString(CultureInfo.InvariantCulture);
                webResultBuilder.QueryParameters["height"] = mapScreenHeight.ToString(CultureInfo.InvariantCulture);
                webResultBuilder.QueryParameters["format"] = wmsFeatureInfoAsyncParameter.OutputFormat;
                // The same single layer is both named for drawing and queried.
                webResultBuilder.QueryParameters["query_layers"] = wmsFeatureInfoAsyncParameter.WmsMapLayerMetadatum.WmsLayer.Name;
                webResultBuilder.QueryParameters["info_format"] = ServiceLocator.Manager.Map.WmsLayerFeatureInfoFormat;
                // int.MaxValue (2147483647) asks for every feature found at the point.
                webResultBuilder.QueryParameters["feature_count"] = int.MaxValue.ToString(CultureInfo.InvariantCulture);
                // The screen point is truncated toward zero. Example: (12.7, 40.2) sends i=12 and
                // j=40.
                webResultBuilder.QueryParameters["i"] = ((int)screenPointF.X).ToString(CultureInfo.InvariantCulture);
                webResultBuilder.QueryParameters["j"] = ((int)screenPointF.Y).ToString(CultureInfo.InvariantCulture);
                webResultBuilder.QueryParameters["exceptions"] = "XML";
                // The request goes to the URI that the layer's capabilities were fetched from.
                webResultBuilder.SetUri(wmsFeatureInfoAsyncParameter.WmsMapLayerMetadatum.WmsLayer.WmsCapabilities.Uri);
                getTask = webResultBuilder.Build();
            }

            getTask.OnFaultedLogError();
            // A new visitor is made for each call because it keeps the loaded document in a field
            // between Accept and the return.
            wmsFeatureInfoResultWebResultVisitor = new WmsFeatureInfoResultWebResultVisitor(wmsFeatureInfoAsyncParameter);
            return getTask.OnRanToCompletion(
                                            wmsFeatureInfoResultWebResultVisitor.Visit,
                                            wmsFeatureInfoAsyncParameter.CancellationToken,
                                            TaskScheduler.Default);
        }

        private sealed class WmsFeatureInfoResultWebResultVisitor : IWebResultVisitor
        {
            private WmsFeatureInfoAsyncParameter _wmsFeatureInfoAsyncParameter;
            /// <summary>
            /// Set by whichever explicit Visit overload Accept calls back, then returned by the
            /// public Visit.
            /// </summary>
            private XmlDocument _xmlDocument;

            public WmsFeatureInfoResultWebResultVisitor(WmsFeatureInfoAsyncParameter wmsFeatureInfoAsyncParameter)
            {
                _wmsFeatureInfoAsyncParameter = wmsFeatureInfoAsyncParameter;
            }

            public XmlDocument Visit(IWebResult iWebResult)
            {
                iWebResult.Accept(this);
                return _xmlDocument;
            }

            void IWebResultVisitor.Visit(InvalidUriFailureWebResult invalidUriFailureWebResult)
            {
                // Request failures produce no document rather than an exception.
                _xmlDocument = null;
            }

            void IWebResultVisitor.Visit(SuccessWebResult successWebResult)
            {
                // Checked before the try block so that the catch-all cannot swallow the
                // cancellation.
                _wmsFeatureInfoAsyncParameter.ThrowIfCancellationRequested();
                try
                {
                    _xmlDocument = new XmlDocument();
                    // With no resolver, DTDs and external entities referenced by the response are
                    // not fetched.
                    _xmlDocument.XmlResolver = null;
                    _xmlDocument.Load(successWebResult.Stream);
                }
                catch
                {
                    // Any load error, including malformed XML, yields null, so callers cannot tell
                    // a bad response from a failed request.
                    _xmlDocument = null;
                }

                _wmsFeatureInfoAsyncParameter.ThrowIfCancellationRequested();
            }

            void IWebResultVisitor.Visit(WebExceptionStatusFailureWebResult webExceptionStatusFailureWebResult)
            {
                _xmlDocument = null;
            }
        }
    }
}
