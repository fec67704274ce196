using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Map.Wms.V130;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// What a WMS 1.3.0 layer inherits from the layers above it while GetWmsCapabilities reads the
    /// capabilities document: bounding boxes per CRS, the geographic box, scale range, flags and
    /// styles, with the service's size limits and the capabilities it belongs to.
    /// </summary>
    internal sealed class WmsLayerCascade
    {
        public WmsLayerCascade(WmsCapabilities wmsCapabilities, int? maxRequestHeight, int? maxRequestWidth)
        {
            WmsCapabilities = wmsCapabilities;
            MaxRequestHeight = maxRequestHeight;
            MaxRequestWidth = maxRequestWidth;
        }

        public Dictionary<string, RectangleShape> CrsWithBoundingBoxs { get; } = new Dictionary<string, RectangleShape>();

        public RectangleShape EXGeographicBoundingBox { get; set; }

        public int? MaxRequestHeight { get; }

        public int? MaxRequestWidth { get; }

        public double? MaxScaleDenominator { get; set; }

        public double? MinScaleDenominator { get; set; }

        public bool Opaque { get; set; }

        public bool Queryable { get; set; }

        public Dictionary<string, WmsStyle> Styles { get; } = new Dictionary<string, WmsStyle>();

        public WmsCapabilities WmsCapabilities { get; }
    }
}
