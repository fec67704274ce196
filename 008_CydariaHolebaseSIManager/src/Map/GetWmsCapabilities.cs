/*
 * Requests a WMS 1.3.0 GetCapabilities document for a map layer's URI and turns the response into
 * a WmsCapabilities model. Get builds and starts the web request, then hands the completed
 * IWebResult to a visitor that maps each kind of result to an IWmsCapabilitiesResult. On success
 * the stream is loaded and validated against preloaded schemas. GetWmsCapabilitiesObject then
 * walks the Service and Capability elements and recurses through nested Layer elements. One
 * WmsLayerCascade is shared by that recursion. Each layer writes its inheritable values into it,
 * builds itself, reads its children, then restores what it changed, so a layer's siblings see only
 * the values of their common ancestors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Cydaria.HolebaseSI.Manager.Common.Concurrency;
using Cydaria.HolebaseSI.Manager.Common.XML;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Concurrency;
using Cydaria.HolebaseSI.Model.Common.Xml;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Map.Wms.V130;
using Cydaria.HoleBASESI.CoreResources.Xml;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed class GetWmsCapabilities
    {
        private GetWmsCapabilities()
        {
        }

        /// <summary>
        /// Builds the GetCapabilities query and starts it. The visitor's Visit is chained onto the
        /// returned task with the caller's cancellation token and the default scheduler, so the
        /// caller receives the mapped result rather than the raw IWebResult.
        /// </summary>
        public static Task<IWmsCapabilitiesResult> Get(WmsCapabilitiesAsyncParameter wmsCapabilitiesAsyncParameter)
        {
            var getWmsCapabilities = new GetWmsCapabilities();
            Task<IWebResult> getTask;
            WmsCapabilitiesResultWebResultVisitor wmsCapabilitiesResultWebResultVisitor;
            using (var webResultBuilder = new WebResultBuilder())
            {
                webResultBuilder.CancellationToken = wmsCapabilitiesAsyncParameter.CancellationToken;
                webResultBuilder.ICredentials = wmsCapabilitiesAsyncParameter.WmsMapLayerEntity.ICredentials;
                // These parameters are fixed. The parser below reads only elements in
                // WmsCapabilities.WMS_NAMESPACE, so the requested version has to match that model.
                webResultBuilder.QueryParameters["service"] = "WMS";
                webResultBuilder.QueryParameters["version"] = "1.3.0";
                webResultBuilder.QueryParameters["request"] = "GetCapabilities";
                webResultBuilder.SetUri(wmsCapabilitiesAsyncParameter.WmsMapLayerEntity.Uri);
                // The timeout comes from map configuration, not from the parameter object.
                webResultBuilder.Timeout = ServiceLocator.CPM.Map.ConnectionTimeout;
                // The builder is disposed as soon as this block ends, so every setting has to be
                // assigned before Build is called.
                getTask = webResultBuilder.Build();
            }

            // Faults of the web task are logged here; the result mapping is attached separately as
            // the completion continuation below.
            getTask.OnFaultedLogError();
            // A new visitor is made for each call because it keeps the mapped result in a field
            // between Accept and the return.
            wmsCapabilitiesResultWebResultVisitor = new WmsCapabilitiesResultWebResultVisitor(wmsCapabilitiesAsyncParameter);
            return getTask.OnRanToCompletion(
                                            wmsCapabilitiesResultWebResultVisitor.Visit,
                                            wmsCapabilitiesAsyncParameter.CancellationToken,
                                            TaskScheduler.Default);
        }

        /// <summary>
        /// Returns this layer's CRS-to-bounding-box map, which also includes every CRS inherited
        /// from ancestor layers. The cascade's dictionary is changed in place, so descendants see
        /// these entries until GetLayer restores the dictionary after reading the children.
        /// </summary>
        private static Dictionary<string, RectangleShape> GetCrsWithBoundingBoxs(XElement layer, WmsLayerCascade wmsLayerCascade)
        {
            // Only CRS values declared in this layer's own CRS elements are processed. A
            // BoundingBox whose CRS attribute names no CRS element of this layer is ignored.
            foreach (XElement crsXElement in layer.Elements(WmsCapabilities.WMS_NAMESPACE + "CRS"))
            {
                string crs = (string)crsXElement;
                RectangleShape boundingBox;
                // Starts from the box inherited for the same CRS, or null when no ancestor
                // declared it. A CRS that is redeclared without its own BoundingBox therefore
                // keeps the ancestor's box.
                wmsLayerCascade.CrsWithBoundingBoxs.TryGetValue(crs, out boundingBox);
                foreach (var boundingBoxElement in layer.Elements(WmsCapabilities.WMS_NAMESPACE + "BoundingBox"))
                {
                    // When several BoundingBox elements share the CRS, the last one in document
                    // order wins. A matching element missing any of minx, maxx, miny or maxy makes
                    // the double cast throw, which ends the whole parse.
                    if (string.Equals((string)boundingBoxElement.Attribute("CRS"), crs))
                    {
                        double minx = (double)boundingBoxElement.Attribute("minx");
                        double maxx = (double)boundingBoxElement.Attribute("maxx");
                        double miny = (double)boundingBoxElement.Attribute("miny");
                        double maxy = (double)boundingBoxElement.Attribute("maxy");
                        // RectangleShape takes upper-left X, upper-left Y, lower-right X,
                        // lower-right Y, hence maxy comes before maxx. Example: minx=0, miny=10,
                        // maxx=5, maxy=20 gives upper-left (0,20) and lower-right (5,10).
                        boundingBox = new RectangleShape(minx, maxy, maxx, miny);
                    }
                }

                // Written into the shared cascade so that child layers inherit it.
                wmsLayerCascade.CrsWithBoundingBoxs[crs] = boundingBox;
            }

            // A copy is returned so that the layer keeps its own map after GetLayer clears and
            // refills the cascade's dictionary.
            return new Dictionary<string, RectangleShape>(wmsLayerCascade.CrsWithBoundingBoxs);
        }

        private static RectangleShape GetEXGeographicBoundingBox(XElement layer)
        {
            RectangleShape rectangleShape;
            var exGeographicBoundingBoxElement = layer.Element(WmsCapabilities.WMS_NAMESPACE + "EX_GeographicBoundingBox");
            // An absent element yields null, which GetLayer treats as keeping the inherited box.
            if (exGeographicBoundingBoxElement == null)
            {
                rectangleShape = null;
            }
            else
            {
                double west = (double)exGeographicBoundingBoxElement.Element(WmsCapabilities.WMS_NAMESPACE + "westBoundLongitude");
                double east = (double)exGeographicBoundingBoxElement.Element(WmsCapabilities.WMS_NAMESPACE + "eastBoundLongitude");
                double south = (double)exGeographicBoundingBoxElement.Element(WmsCapabilities.WMS_NAMESPACE + "southBoundLatitude");
                double north = (double)exGeographicBoundingBoxElement.Element(WmsCapabilities.WMS_NAMESPACE + "northBoundLatitude");
                // Uses the same corner order as the CRS boxes: (west, north) is upper-left and
                // (east, south) is lower-right. A missing bound element makes the double cast
                // throw.
                rectangleShape = new RectangleShape(west, north, east, south);
            }

            return rectangleShape;
        }

        private static IEnumerable<string> GetFeatureInfoFormats(XElement getFeatureInfo)
        {
            var formats = new List<string>();
            // getFeatureInfo is dereferenced directly, so a document without a GetFeatureInfo
            // request element throws here, and the visitor reports that as invalid XML.
            foreach (XElement formatElement in getFeatureInfo.Elements(WmsCapabilities.WMS_NAMESPACE + "Format"))
            {
                string format = (string)formatElement;
                formats.Add(format);
            }

            return formats;
        }

        private static WmsLayer GetLayer(XElement layer, WmsLayerCascade wmsLayerCascade, CancellationToken cancellationToken)
        {
            // This snapshot is taken before GetCrsWithBoundingBoxs adds this layer's entries to
            // the shared dictionary; it is written back after the children are read.
            var inheritedCrsWithBoundingBoxs = wmsLayerCascade.CrsWithBoundingBoxs.ToDictionary(pair => pair.Key, pair => pair.Value);
            var crsWithBoundingBoxs = GetCrsWithBoundingBoxs(layer, wmsLayerCascade);
            // Saves the inherited values that the assignments below may overwrite, so they can be
            // restored at the end.
            var inheritedEXGeographicBoundingBox = wmsLayerCascade.EXGeographicBoundingBox;
            var inheritedMaxScaleDenominator = wmsLayerCascade.MaxScaleDenominator;
            var inheritedMinScaleDenominator = wmsLayerCascade.MinScaleDenominator;
            var inheritedOpaque = wmsLayerCascade.Opaque;
            var inheritedQueryable = wmsLayerCascade.Queryable;
            // These assignments are undone once the children are read, so only this layer's
            // children inherit its values, not its later siblings.
            wmsLayerCascade.EXGeographicBoundingBox = GetEXGeographicBoundingBox(layer) ?? wmsLayerCascade.EXGeographicBoundingBox;
            // Each value is taken from this layer when present, and otherwise stays at the value
            // of the nearest ancestor that set one.
            wmsLayerCascade.MaxScaleDenominator = (double?)layer.Element(WmsCapabilities.WMS_NAMESPACE + "MaxScaleDenominator") ?? wmsLayerCascade.MaxScaleDenominator;
            wmsLayerCascade.MinScaleDenominator = (double?)layer.Element(WmsCapabilities.WMS_NAMESPACE + "MinScaleDenominator") ?? wmsLayerCascade.MinScaleDenominator;
            // The nullable bool cast accepts "true", "false", "1" and "0". Any other text throws
            // and fails the parse.
            wmsLayerCascade.Opaque = (bool?)layer.Attribute("opaque") ?? wmsLayerCascade.Opaque;
            wmsLayerCascade.Queryable = (bool?)layer.Attribute("queryable") ?? wmsLayerCascade.Queryable;
            string @abstract, name, title;
            GetNamedElementComponents(layer, out @abstract, out name, out title);
            var wmsLayers = new List<WmsLayer>();
            var wmsStyles = GetStyles(layer, wmsLayerCascade);
            // This snapshot of the inherited styles is taken before this layer adds its own. A
            // style with the same name as an inherited one replaces it in the dictionary.
            var inheritedStyles = wmsLayerCascade.Styles.ToDictionary(pair => pair.Key, pair => pair.Value);
            foreach (var wmsStyle in wmsStyles)
            {
                wmsLayerCascade.Styles[wmsStyle.Name] = wmsStyle;
            }

            // The layer is built before its children are read, so it captures this layer's cascade
            // values and a ToArray copy of the current styles. wmsLayers is filled afterwards.
            // MaxRequestHeight and MaxRequestWidth come from the Service element and are the same
            // for every layer.
            var wmsLayer = new WmsLayer(
                                        name,
                                        crsWithBoundingBoxs,
                                        wmsLayerCascade.EXGeographicBoundingBox,
                                        wmsLayers,
                                        wmsLayerCascade.MaxScaleDenominator,
                                        wmsLayerCascade.MaxRequestHeight,
                                        wmsLayerCascade.MaxRequestWidth,
                                        wmsLayerCascade.MinScaleDenominator,
                                        @abstract,
                                        wmsLayerCascade.Opaque,
                                        wmsLayerCascade.Queryable,
                                        wmsLayerCascade.Styles.Values.ToArray(),
                                        title,
                                        wmsLayerCascade.WmsCapabilities);
            // The children read the cascade as this layer left it, and each child restores it
            // before the next child is read.
            wmsLayers.AddRange(GetLayers(layer, wmsLayerCascade, cancellationToken));
            // The dictionary is emptied and refilled from the snapshot. This drops the CRS entries
            // this layer added and puts back any inherited boxes it replaced.
            wmsLayerCascade.CrsWithBoundingBoxs.Clear();
            foreach (var pair in inheritedCrsWithBoundingBoxs)
            {
                wmsLayerCascade.CrsWithBoundingBoxs[pair.Key] = pair.Value;
            }

            wmsLayerCascade.EXGeographicBoundingBox = inheritedEXGeographicBoundingBox;
            wmsLayerCascade.MaxScaleDenominator = inheritedMaxScaleDenominator;
            wmsLayerCascade.MinScaleDenominator = inheritedMinScaleDenominator;
            wmsLayerCascade.Opaque = inheritedOpaque;
            wmsLayerCascade.Queryable = inheritedQueryable;
            // Removing by name would also remove an inherited style that this layer had
            // overridden under the same name, so that inherited style is put back.
            foreach (var wmsStyle in wmsStyles)
            {
                wmsLayerCascade.Styles.Remove(wmsStyle.Name);
                // If this layer lists the same style name twice, the second Remove finds nothing
                // and the inherited style is restored again, so the end state is the same.
                if (inheritedStyles.ContainsKey(wmsStyle.Name))
                {
                    wmsLayerCascade.Styles[wmsStyle.Name] = inheritedStyles[wmsStyle.Name];
                }
            }

            return wmsLayer;
        }

        private static IEnumerable<WmsLayer> GetLayers(XElement layerParent, WmsLayerCascade wmsLayerCascade, CancellationToken cancellationToken)
        {
            var wmsLayers = new List<WmsLayer>();
            foreach (XElement layerElement in layerParent.Elements(WmsCapabilities.WMS_NAMESPACE + "Layer"))
            {
                // Checked before each Layer element. GetLayer recurses through this method, so
                // nested layers are checked as well.
                cancellationToken.ThrowIfCancellationRequested();
                var wmsLayer = GetLayer(layerElement, wmsLayerCascade, cancellationToken);
                wmsLayers.Add(wmsLayer);
            }

            return wmsLayers;
        }

        private static IEnumerable<WmsLegend> GetLegends(XElement style)
        {
            var wmsLegends = new List<WmsLegend>();
            foreach (XElement legendElement in style.Elements(WmsCapabilities.WMS_NAMESPACE + "LegendURL"))
            {
                var wmsLegend = GetLegend(legendElement);
                wmsLegends.Add(wmsLegend);
            }

            return wmsLegends;
        }

        private static WmsLegend GetLegend(XElement legend)
        {
            // OnlineResource and its xlink:href are optional here: if either is missing, the URL
            // is null. A missing Format gives a null format. Neither case throws.
            var onlineResource = legend.Element(WmsCapabilities.WMS_NAMESPACE + "OnlineResource");
            XAttribute hrefAttribute = null;
            if (onlineResource != null)
            {
                hrefAttribute = onlineResource.Attribute(WmsCapabilities.XLINK_NAMESPACE + "href");
            }

            return new WmsLegend(
                                 (string)legend.Element(WmsCapabilities.WMS_NAMESPACE + "Format"),
                                 (string)hrefAttribute);
        }

        private static string GetMapFormat(XElement format)
        {
            // Casting an XElement to string returns its concatenated text content.
            return ((string)format);
        }

        private static IEnumerable<string> GetMapFormats(XElement getMap)
        {
            var formats = new List<string>();
            // getMap is dereferenced directly, so a document without a GetMap request element
            // fails the parse.
            foreach (XElement formatElement in getMap.Elements(WmsCapabilities.WMS_NAMESPACE + "Format"))
            {
                string format = GetMapFormat(formatElement);
                formats.Add(format);
            }

            return formats;
        }

        private static void GetNamedElementComponents(XElement xElement, out string @abstract, out string name, out string title)
        {
            // Each component is null when its element is absent; nothing is validated here.
            @abstract = (string)xElement.Element(WmsCapabilities.WMS_NAMESPACE + "Abstract");
            name = (string)xElement.Element(WmsCapabilities.WMS_NAMESPACE + "Name");
            title = (string)xElement.Element(WmsCapabilities.WMS_NAMESPACE + "Title");
        }

        private static PreloadedXmlSchema[] GetPreloadedXmlSchemas()
        {
            // Schemas for the WMS 1.3.0 capabilities namespace, the XLink namespace and the XML
            // namespace, passed to LoadAsXmlAndValidate by the success visitor.
            return new[]
                   {
                new PreloadedXmlSchema(XmlResources.WmsCapabilitiesV130NamespaceAlias, XmlResources.WmsCapabilitiesV130Xsd),
                new PreloadedXmlSchema(XmlResources.XLinkNamespaceAlias, XmlResources.XLinkXsd),
                new PreloadedXmlSchema(XmlResources.XmlNamespaceAlias, XmlResources.XmlXsd)
            };
        }

        private static IEnumerable<WmsStyle> GetStyles(XElement layer, WmsLayerCascade wmsLayerCascade)
        {
            // The LinkedList keeps document order. When two styles share a name, the later one
            // ends up in the cascade.
            ICollection<WmsStyle> wmsStyles = new LinkedList<WmsStyle>();
            foreach (XElement styleElement in layer.Elements(WmsCapabilities.WMS_NAMESPACE + "Style"))
            {
                string @abstract, name, title;
                GetNamedElementComponents(styleElement, out @abstract, out name, out title);
                var wmsLegends = GetLegends(styleElement);
                WmsStyle wmsStyle = new WmsStyle(
                                                 name,
                                                 wmsLegends,
                                                 @abstract,
                                                 title);
                wmsStyles.Add(wmsStyle);
            }

            return wmsStyles;
        }

        private static WmsCapabilities GetWmsCapabilitiesObject(XDocument xDocument, Uri uri, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var root = xDocument.Root;
            // If Service, Capability or Request is missing, the next dereference throws a
            // NullReferenceException, which the visitor reports as invalid XML.
            var service = root.Element(WmsCapabilities.WMS_NAMESPACE + "Service");
            var capability = root.Element(WmsCapabilities.WMS_NAMESPACE + "Capability");
            var request = capability.Element(WmsCapabilities.WMS_NAMESPACE + "Request");
            string @abstract, name, title;
            GetNamedElementComponents(service, out @abstract, out name, out title);
            var wmsLayers = new List<WmsLayer>();
            var getMapFormats = GetMapFormats(request.Element(WmsCapabilities.WMS_NAMESPACE + "GetMap"));
            var getFeatureInfoFormats = GetFeatureInfoFormats(request.Element(WmsCapabilities.WMS_NAMESPACE + "GetFeatureInfo"));
            // wmsLayers is handed in empty and filled only after wmsCapabilities exists, because
            // every WmsLayer is constructed with this object through the cascade.
            var wmsCapabilities = new WmsCapabilities(@abstract, wmsLayers, getMapFormats, getFeatureInfoFormats, name, title, uri);
            int? maxHeight = (int?)service.Element(WmsCapabilities.WMS_NAMESPACE + "MaxHeight");
            int? maxWidth = (int?)service.Element(WmsCapabilities.WMS_NAMESPACE + "MaxWidth");
            // The cascade is seeded with the service object and its MaxHeight and MaxWidth limits.
            // Each limit is null when its element is absent.
            WmsLayerCascade wmsLayerCascade = new WmsLayerCascade(wmsCapabilities, maxHeight, maxWidth);
            cancellationToken.ThrowIfCancellationRequested();
            // Top-level Layer elements are direct children of Capability.
            wmsLayers.AddRange(GetLayers(capability, wmsLayerCascade, cancellationToken));
            cancellationToken.ThrowIfCancellationRequested();
            return wmsCapabilities;
        }

        private sealed class WmsCapabilitiesResultWebResultVisitor : IWebResultVisitor
        {
            private WmsCapabilitiesAsyncParameter _wmsCapabilitiesAsyncParameter;
            /// <summary>
            /// Set by whichever explicit Visit overload Accept calls back, then read by the public
            /// Visit.
            /// </summary>
            private IWmsCapabilitiesResult _iWmsCapabilitiesResult;

            public WmsCapabilitiesResultWebResultVisitor(WmsCapabilitiesAsyncParameter wmsCapabilitiesAsyncParameter)
            {
                _wmsCapabilitiesAsyncParameter = wmsCapabilitiesAsyncParameter;
            }

            /// <summary>
            /// Double dispatch: Accept calls back the overload that matches the concrete result
            /// type, and that overload sets _iWmsCapabilitiesResult.
            /// </summary>
            public IWmsCapabilitiesResult Visit(IWebResult iWebResult)
            {
                iWebResult.Accept(this);
                return _iWmsCapabilitiesResult;
            }

            void IWebResultVisitor.Visit(InvalidUriFailureWebResult invalidUriFailureWebResult)
            {
                // An invalid URI and a web exception status both become a
                // FailureWebResultWmsCapabilitiesResult that wraps the original result.
                _iWmsCapabilitiesResult = new FailureWebResultWmsCapabilitiesResult(invalidUriFailureWebResult);
            }

            void IWebResultVisitor.Visit(SuccessWebResult successWebResult)
            {
                var stream = successWebResult.Stream;
                _wmsCapabilitiesAsyncParameter.ThrowIfCancellationRequested();
                PreloadedXmlSchema[] preloadedXmlSchemas = GetPreloadedXmlSchemas();
                // Validation runs before parsing. Its result travels with both the success result
                // and the invalid-XML result.
                var xmlValidationResult = stream.LoadAsXmlAndValidate(preloadedXmlSchemas);
                bool containsNamespace = xmlValidationResult.XmlSchemaSet.ContainsNamespace(WmsCapabilities.WMS_NAMESPACE.NamespaceName);
                try
                {
                    WmsCapabilities wmsCapabilities = GetWmsCapabilitiesObject(
                                                                               xmlValidationResult.XDocument,
                                                                               _wmsCapabilitiesAsyncParameter.WmsMapLayerEntity.Uri,
                                                                               _wmsCapabilitiesAsyncParameter.CancellationToken);
                    _iWmsCapabilitiesResult = new SuccessWmsCapabilitiesResult(wmsCapabilities, xmlValidationResult);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch
                {
                    // Any other exception while walking the document, such as a missing required
                    // element or an unparsable number, becomes an invalid-XML result carrying the
                    // schema validation errors.
                    _iWmsCapabilitiesResult = new InvalidXmlWmsCapabilitiesResult(xmlValidationResult.ValidationErrors);
                }

                // Checked again after parsing, so a cancellation that arrives during the walk
                // still cancels the result.
                _wmsCapabilitiesAsyncParameter.ThrowIfCancellationRequested();
            }

            void IWebResultVisitor.Visit(WebExceptionStatusFailureWebResult webExceptionStatusFailureWebResult)
            {
                _iWmsCapabilitiesResult = new FailureWebResultWmsCapabilitiesResult(webExceptionStatusFailureWebResult);
            }
        }
    }
}
