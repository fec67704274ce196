// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): layers and the zoom
// levels that carry their styles. A layer keeps its settings; the WMS layer asks its server for
// the capabilities when opened; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;

namespace ThinkGeo.MapSuite.Core
{
    /// <summary>
    /// Opening a FeatureLayer opens its feature source. Opening a WmsRasterLayer first copies its
    /// address, credentials, proxy and timeout onto its WmsRasterSource and then opens that source,
    /// which sends one GetCapabilities request.
    /// </summary>
    public enum DrawingExceptionMode
    {
        ThrowException,
        DrawException
    }

    public enum WrappingMode
    {
        None,
        WrapDateline,
        OnlyDetailsBased
    }

    public enum WmsAxisOrder
    {
        Default,
        LongitudeLatitude,
        LatitudeLongitude
    }

    public enum RestrictionMode
    {
        HideZones,
        ShowZones,
        OutsideZones
    }

    public enum RestrictionStyle
    {
        HatchPattern,
        CircleWithSlashImage,
        UseCustomStyles,
        BackgroundAndRestriction
    }

    [Serializable]
    public class ZoomLevel
    {
        public ZoomLevel(double scale)
        {
            Scale = scale;
        }

        public double Scale { get; set; }

        public Collection<Style> CustomStyles { get; } = new Collection<Style>();
    }

    /// <summary>
    /// Twenty zoom levels, each at half the scale of the one before.
    /// </summary>
    [Serializable]
    public class ZoomLevelSet
    {
        private readonly ZoomLevel[] _zoomLevels = new ZoomLevel[20];

        public ZoomLevelSet()
            : this(590591790)
        {
        }

        protected ZoomLevelSet(double zoomLevel01Scale)
        {
            for (int i = 0; i < _zoomLevels.Length; i++)
            {
                _zoomLevels[i] = new ZoomLevel(zoomLevel01Scale / Math.Pow(2, i));
            }
        }

        public ZoomLevel ZoomLevel01 => _zoomLevels[0];
        public ZoomLevel ZoomLevel02 => _zoomLevels[1];
        public ZoomLevel ZoomLevel03 => _zoomLevels[2];
        public ZoomLevel ZoomLevel04 => _zoomLevels[3];
        public ZoomLevel ZoomLevel05 => _zoomLevels[4];
        public ZoomLevel ZoomLevel06 => _zoomLevels[5];
        public ZoomLevel ZoomLevel07 => _zoomLevels[6];
        public ZoomLevel ZoomLevel08 => _zoomLevels[7];
        public ZoomLevel ZoomLevel09 => _zoomLevels[8];
        public ZoomLevel ZoomLevel10 => _zoomLevels[9];
        public ZoomLevel ZoomLevel11 => _zoomLevels[10];
        public ZoomLevel ZoomLevel12 => _zoomLevels[11];
        public ZoomLevel ZoomLevel13 => _zoomLevels[12];
        public ZoomLevel ZoomLevel14 => _zoomLevels[13];
        public ZoomLevel ZoomLevel15 => _zoomLevels[14];
        public ZoomLevel ZoomLevel16 => _zoomLevels[15];
        public ZoomLevel ZoomLevel17 => _zoomLevels[16];
        public ZoomLevel ZoomLevel18 => _zoomLevels[17];
        public ZoomLevel ZoomLevel19 => _zoomLevels[18];
        public ZoomLevel ZoomLevel20 => _zoomLevels[19];

        public Collection<ZoomLevel> GetZoomLevels()
        {
            return new Collection<ZoomLevel>(new List<ZoomLevel>(_zoomLevels));
        }
    }

    /// <summary>
    /// The zoom levels of the Bing Maps tiles (Web Mercator at 96 dpi).
    /// </summary>
    [Serializable]
    public class BingMapsZoomLevelSet : ZoomLevelSet
    {
        public BingMapsZoomLevelSet()
            : base(591657527.591555)
        {
        }
    }

    [Serializable]
    public abstract class Layer
    {
        protected Layer()
        {
            IsVisible = true;
        }

        public string Name { get; set; }

        public bool IsVisible { get; set; }

        public DrawingExceptionMode DrawingExceptionMode { get; set; }

        public DrawingQuality DrawingQuality { get; set; }

        public float Transparency { get; set; } = 255;

        public void Open()
        {
            OpenCore();
        }

        protected virtual void OpenCore()
        {
        }

        protected virtual void DrawCore(GeoCanvas canvas, Collection<SimpleCandidate> labelsInAllLayers)
        {
        }
    }

    [Serializable]
    public class FeatureLayer : Layer
    {
        public FeatureSource FeatureSource { get; set; }

        public double DrawingMarginPercentage { get; set; }

        public WrappingMode WrappingMode { get; set; }

        protected override void OpenCore()
        {
            FeatureSource.Open();
        }
    }

    [Serializable]
    public class InMemoryFeatureLayer : FeatureLayer
    {
        public InMemoryFeatureLayer()
        {
            FeatureSource = new InMemoryFeatureSource();
        }
    }

    [Serializable]
    public class RestrictionLayer : Layer
    {
        public RestrictionMode RestrictionMode { get; set; }

        public RestrictionStyle RestrictionStyle { get; set; }

        public Collection<AreaStyle> CustomStyles { get; } = new Collection<AreaStyle>();

        public Collection<AreaBaseShape> Zones { get; } = new Collection<AreaBaseShape>();
    }

    [Serializable]
    public abstract class AdornmentLayer : Layer
    {
        public float Width { get; set; } = 200;

        public float Height { get; set; } = 200;

        public float XOffsetInPixel { get; set; }

        public float YOffsetInPixel { get; set; }

        /// <summary>
        /// The upper left corner of the adornment, moved by its offsets.
        /// </summary>
        public virtual ScreenPointF GetDrawingLocation(GeoCanvas canvas, float adornmentWidth, float adornmentHeight)
        {
            // Both the canvas and the two sizes are ignored, so every adornment is placed only by
            // its offsets from the upper left; ThinkGeo also positions an adornment by the layer's
            // location setting.
            return new ScreenPointF(XOffsetInPixel, YOffsetInPixel);
        }
    }

    [Serializable]
    public class GdiPlusRasterLayer : Layer
    {
        public InterpolationMode InterpolationMode { get; set; }

        public string PathFilename { get; set; }
    }

    [Serializable]
    public class BingMapsLayer : Layer
    {
        public GeoImage Logo { get; set; }

        public WebProxy Proxy { get; set; }

        public int TimeoutInSeconds { get; set; }
    }

    /// <summary>
    /// Where a WMS layer's requests go. Opening it fetches the server's capabilities document
    /// through SendWebRequestCore.
    /// </summary>
    [Serializable]
    public class WmsRasterSource
    {
        public Uri Uri { get; set; }

        public ICredentials Credentials { get; set; }

        public WebProxy Proxy { get; set; }

        public int TimeoutInSeconds { get; set; } = 20;

        public TimeSpan CapabilitesCacheTimeout { get; set; }

        public void Open()
        {
            var builder = new UriBuilder(Uri);
            string query = builder.Query.TrimStart('?');
            builder.Query = (query.Length == 0 ? string.Empty : query + "&") + "SERVICE=WMS&REQUEST=GetCapabilities&VERSION=1.3.0";
            var webRequest = WebRequest.Create(builder.Uri);
            webRequest.Credentials = Credentials;
            webRequest.Timeout = TimeoutInSeconds * 1000;
            if (Proxy != null)
            {
                webRequest.Proxy = Proxy;
            }
            using (var webResponse = SendWebRequestCore(webRequest))
            using (var reader = new StreamReader(webResponse.GetResponseStream()))
            {
                // The capabilities document is read to the end and then discarded, unlike
                // ThinkGeo, which uses it.
                reader.ReadToEnd();
            }
        }

        protected virtual WebResponse SendWebRequestCore(WebRequest webRequest)
        {
            return webRequest.GetResponse();
        }
    }

    [Serializable]
    public class WmsRasterLayer : Layer
    {
        public WmsRasterSource ImageSource { get; set; } = new WmsRasterSource();

        public WmsAxisOrder AxisOrder { get; set; }

        public ICredentials Credentials { get; set; }

        public bool IsTransparent { get; set; }

        public double LowerThreshold { get; set; }

        public double UpperThreshold { get; set; }

        public string OutputFormat { get; set; }

        public WebProxy Proxy { get; set; }

        public int TimeoutInSecond { get; set; }

        public Uri Uri { get; set; }

        public Collection<string> ActiveLayerNames { get; } = new Collection<string>();

        protected override void OpenCore()
        {
            ImageSource.Uri = Uri;
            ImageSource.Credentials = Credentials;
            ImageSource.Proxy = Proxy;
            ImageSource.TimeoutInSeconds = TimeoutInSecond;
            ImageSource.Open();
        }
    }
}
