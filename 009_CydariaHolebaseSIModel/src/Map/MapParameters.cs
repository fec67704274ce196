using ThinkGeo.MapSuite.Core;
using CommonModelMap = Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Immutable snapshot of the map view, with DPI and latitude scale ratios computed once at
    /// construction.
    /// </summary>
    public sealed class MapParameters
    {
        public static readonly float DEFAULT_DPI = 96f;

        private readonly float _dpi;
        private readonly float _dpiScaleUpRatio;
        private readonly float _dpiScaleDownRatio;

        private readonly RectangleShape _extent;
        private readonly GeographyUnit _geographyUnit;
        private readonly double _latitudeScaleDownRatio;
        private readonly double _latitudeScaleUpRatio;
        private readonly CommonModelMap.MapCoordinateSystem _mapCoordinateSystem;
        private readonly CommonModelMap.MapZoomLevel _mapZoomLevel;
        private readonly double _scale;
        private readonly float _screenHeight;
        private readonly float _screenWidth;

        /// <summary>
        /// Initializes a new instance of the <see cref="MapParameters" /> class.
        /// </summary>
        /// <param name="mapCoordinateSystem">The map coordinate system.</param>
        /// <param name="geographyUnit">The geography unit.</param>
        /// <param name="extent">The extent.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="mapZoomLevel">The map zoom level.</param>
        /// <param name="screenWidth">Width of the screen.</param>
        /// <param name="screenHeight">Height of the screen.</param>
        /// <param name="latitudeScaleDownRatio">The latitude scale down ratio.</param>
        /// <param name="dpi">The dpi.</param>
        public MapParameters(CommonModelMap.MapCoordinateSystem mapCoordinateSystem, GeographyUnit geographyUnit,
            RectangleShape extent, double scale, CommonModelMap.MapZoomLevel mapZoomLevel,
            float screenWidth, float screenHeight, double latitudeScaleDownRatio,
            float? dpi = null)
        {
            // A null dpi falls back to 96, so both DPI ratios become 1.
            _dpi = dpi ?? DEFAULT_DPI;
            // For example, at 144 dpi the up ratio is 1.5 and the down ratio is about 0.667. A dpi
            // of 0 is not checked and gives an infinite down ratio.
            _dpiScaleUpRatio = GetDpiScaleUpRatio(_dpi);
            _dpiScaleDownRatio = GetDpiScaleDownRatio(_dpi);
            _extent = extent;
            _geographyUnit = geographyUnit;
            _latitudeScaleDownRatio = latitudeScaleDownRatio;
            _mapCoordinateSystem = mapCoordinateSystem;
            _mapZoomLevel = mapZoomLevel;
            _scale = scale;
            _screenHeight = screenHeight;
            _screenWidth = screenWidth;

            // Zero, infinite or NaN ratios cannot be inverted safely, so both ratios are set to
            // double.Epsilon instead. The IsInfinity check already covers the two signed infinity
            // checks after it.
            if (_latitudeScaleDownRatio == 0 || double.IsInfinity(_latitudeScaleDownRatio) ||
                double.IsNaN(_latitudeScaleDownRatio) || double.IsNegativeInfinity(_latitudeScaleDownRatio) ||
                double.IsPositiveInfinity(_latitudeScaleDownRatio))
            {
                // In this fallback the up ratio is also Epsilon, not the reciprocal, so both
                // ratios are effectively zero.
                _latitudeScaleDownRatio = double.Epsilon;
                _latitudeScaleUpRatio = double.Epsilon;
            }
            else
            {
                // For example, a down ratio of 0.5 gives an up ratio of 2. A negative ratio passes
                // through and gives a negative up ratio.
                _latitudeScaleUpRatio = 1/_latitudeScaleDownRatio;
            }
        }

        /// <summary>
        /// Gets the dpi.
        /// </summary>
        /// <value>
        /// The dpi.
        /// </value>
        public float Dpi => _dpi;

        /// <summary>
        /// Gets the DPI up scale ratio.
        /// </summary>
        /// <value>
        /// The DPI scale ratio.
        /// </value>
        public float DpiScaleUpRatio => _dpiScaleUpRatio;

        /// <summary>
        /// Gets the DPI down scale ratio.
        /// </summary>
        /// <value>
        /// The DPI scale ratio.
        /// </value>
        public float DpiScaleDownRatio => _dpiScaleDownRatio;

        /// <summary>
        /// Gets the extent.
        /// </summary>
        /// <value>
        /// The extent.
        /// </value>
        public RectangleShape Extent => _extent;

        /// <summary>
        /// Gets the geography unit.
        /// </summary>
        /// <value>
        /// The geography unit.
        /// </value>
        public GeographyUnit GeographyUnit => _geographyUnit;

        /// <summary>
        /// Gets the latitude scale down ratio.
        /// </summary>
        /// <value>
        /// The latitude scale down ratio.
        /// </value>
        public double LatitudeScaleDownRatio => _latitudeScaleDownRatio;

        /// <summary>
        /// Gets the latitude scale up ratio.
        /// </summary>
        /// <value>
        /// The latitude scale up ratio.
        /// </value>
        public double LatitudeScaleUpRatio => _latitudeScaleUpRatio;

        /// <summary>
        /// Gets the map coordinate system.
        /// </summary>
        /// <value>
        /// The map coordinate system.
        /// </value>
        public CommonModelMap.MapCoordinateSystem MapCoordinateSystem => _mapCoordinateSystem;

        /// <summary>
        /// Gets the map zoom level.
        /// </summary>
        /// <value>
        /// The map zoom level.
        /// </value>
        public CommonModelMap.MapZoomLevel MapZoomLevel => _mapZoomLevel;

        /// <summary>
        /// Gets the scale.
        /// </summary>
        /// <value>
        /// The scale.
        /// </value>
        public double Scale => _scale;

        /// <summary>
        /// Gets the height of the screen.
        /// </summary>
        /// <value>
        /// The height of the screen.
        /// </value>
        public float ScreenHeight => _screenHeight;

        /// <summary>
        /// Gets the width of the screen.
        /// </summary>
        /// <value>
        /// The width of the screen.
        /// </value>
        public float ScreenWidth => _screenWidth;

        /// <summary>
        /// Gets the down DPI scale ratio from the specified dpi.
        /// </summary>
        /// <param name="dpi">The dpi.</param>
        /// <returns>Returns the DPI scale ratio.</returns>
        public static float GetDpiScaleDownRatio(float dpi)
        {
            // The ratio of the 96 dpi baseline to this dpi, for example 96 / 192 = 0.5.
            return DEFAULT_DPI / dpi;
        }

        /// <summary>
        /// Gets the up DPI scale ratio from the specified dpi.
        /// </summary>
        /// <param name="dpi">The dpi.</param>
        /// <returns>Returns the DPI scale ratio.</returns>
        public static float GetDpiScaleUpRatio(float dpi)
        {
            // The ratio of this dpi to the 96 dpi baseline, for example 192 / 96 = 2.
            return dpi / DEFAULT_DPI;
        }
    }
}
