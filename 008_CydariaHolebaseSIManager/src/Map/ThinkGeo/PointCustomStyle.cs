/*
 * Draws point features as a symbol or an image on a ThinkGeo map, with the size, outline width and
 * offset given in distance units and turned into screen pixels on each draw. The class wraps a
 * library PointStyle and pushes its brush, image, pen and symbol settings into it. DrawCore and
 * DrawSampleCore first size the symbol or image scale, then call Fix to apply DPI scaling, then
 * draw through the wrapped style. GetBuffer gives the area a drawn point covers, including its
 * offset and outline. The style owns the image and releases it on dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ThinkGeo.MapSuite.Core;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public sealed class PointCustomStyle : CustomStyle, ISizeStyle
    {
        /// <summary>
        /// The wrapped library style that does the drawing; the public properties read and write
        /// it.
        /// </summary>
        private PointStyle _pointStyle;
        private SolidCustomGeoBrush _fillSolidBrush;
        private CustomGeoImage _image;
        private float _offset;
        private MapOffsetPosition? _offsetPosition;
        private DistanceUnit? _offsetUnit;
        /// <summary>
        /// The outline colour is kept here because a size of zero or less replaces the pen colour
        /// with transparent; the chosen colour is restored when the size is set above zero.
        /// </summary>
        private GeoColor _outlinePenColour;
        private float _outlinePenSize;
        private DistanceUnit? _outlinePenSizeUnit;
        private float _size;
        private DistanceUnit? _sizeUnit;

        public PointCustomStyle()
        {
            _pointStyle = new PointStyle();
        }

        /// <summary>
        /// The value must not be null, because its GeoBrush is read at once and handed to the
        /// wrapped style.
        /// </summary>
        public SolidCustomGeoBrush FillSolidBrush
        {
            get { return _fillSolidBrush; }
            set
            {
                _fillSolidBrush = value;
                _pointStyle.SymbolSolidBrush = value.GeoBrush;
            }
        }

        /// <summary>
        /// The value must not be null, because its GeoImage is read at once; the wrapper is kept so
        /// its size can be read and it can be disposed.
        /// </summary>
        public CustomGeoImage Image
        {
            get { return _image; }
            set
            {
                _image = value;
                _pointStyle.Image = value.GeoImage;
            }
        }

        public float Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public MapOffsetPosition? OffsetPosition
        {
            get { return _offsetPosition; }
            set { _offsetPosition = value; }
        }

        public DistanceUnit? OffsetUnit
        {
            get { return _offsetUnit; }
            set { _offsetUnit = value; }
        }

        public GeoColor OutlinePenColour
        {
            get { return _outlinePenColour; }
            set
            {
                _outlinePenColour = value;
                UpdateOutlinePen();
            }
        }

        /// <summary>
        /// There is no setter, so the outline dash pattern is edited through the collection this
        /// returns.
        /// </summary>
        public Collection<float> OutlinePenPattern
        {
            get { return _pointStyle.SymbolPen.DashPattern; }
        }

        public float OutlinePenSize
        {
            get { return _outlinePenSize; }
            set
            {
                _outlinePenSize = value;
                UpdateOutlinePen();
            }
        }

        public DistanceUnit? OutlinePenSizeUnit
        {
            get { return _outlinePenSizeUnit; }
            set { _outlinePenSizeUnit = value; }
        }

        public LineDashStyle OutlinePenStyle
        {
            get { return _pointStyle.SymbolPen.DashStyle; }
            set { _pointStyle.SymbolPen.DashStyle = value; }
        }

        public PointSymbolType PointSymbolType
        {
            get
            {
                return _pointStyle.SymbolType;
            }
            set
            {
                _pointStyle.SymbolType = value;
            }
        }

        public PointType PointType
        {
            get { return _pointStyle.PointType; }
            set { _pointStyle.PointType = value; }
        }

        public float Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public DistanceUnit? SizeUnit
        {
            get { return _sizeUnit; }
            set { _sizeUnit = value; }
        }

        /// <summary>
        /// The base clone creates the instance; the wrapped style is deep-cloned and the size,
        /// offset and outline fields are copied. UpdateOutlinePen then sets the pen colour to match
        /// the copied outline size.
        /// </summary>
        protected override Style CloneDeepCore()
        {
            PointCustomStyle pointCustomStyle = base.CloneDeepCore() as PointCustomStyle;
            // ReSharper disable PossibleNullReferenceException
            pointCustomStyle._pointStyle = _pointStyle.CloneDeep() as PointStyle;
            pointCustomStyle._offsetPosition = _offsetPosition;
            pointCustomStyle._offset = _offset;
            pointCustomStyle._offsetUnit = _offsetUnit;
            pointCustomStyle._outlinePenSize = _outlinePenSize;
            pointCustomStyle._outlinePenSizeUnit = _outlinePenSizeUnit;
            pointCustomStyle._size = _size;
            pointCustomStyle._sizeUnit = _sizeUnit;
            pointCustomStyle.UpdateOutlinePen();
            return pointCustomStyle;
            // ReSharper restore PossibleNullReferenceException
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposable.Dispose(ref _image);
            }

            base.Dispose(disposing);
        }

        protected override void DrawCore(MapParameters mapParameters, IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            // The converted size comes from this style's size settings; a size of zero or less
            // draws nothing.
            double size = mapParameters.ConvertToScreenDistance(this);
            if (size <= 0)
            {
                return;
            }

            float xOffset;
            float yOffset;
            mapParameters.GetOffsetInScreenDistance(this, out xOffset, out yOffset);

            _pointStyle.XOffsetInPixel = xOffset;
            _pointStyle.YOffsetInPixel = yOffset;
            // An image is scaled so that its smaller side matches the size: a 48×32 image drawn at
            // 24 pixels gets scale 24 / 32 = 0.75. A symbol takes the size directly and gets a
            // converted outline width. Any other point type throws.
            switch (_pointStyle.PointType)
            {
                case PointType.Image:
                    // Proportional to minimum dimension
                    double imageSizeInPixels = Math.Min(_image.Height, _image.Width);
                    _pointStyle.ImageScale = size / imageSizeInPixels;
                    break;

                case PointType.Symbol:
                    _pointStyle.SymbolSize = (float)size;
                    _pointStyle.SymbolPen.Width = (float)mapParameters.ConvertToScreenDistance(_outlinePenSize, _outlinePenSizeUnit);
                    break;

                default:
                    throw new NotImplementedException();
            }
            // Fix must follow the sizing above, because it multiplies the values that were just
            // set.
            Fix(mapParameters);
            _pointStyle.Draw(features, canvas, labelsInThisLayer, labelsInAllLayers);
        }

        /// <summary>
        /// The legend sample is sized from the drawing extent, not from the map-unit size. Offsets
        /// are cleared so the sample is centred.
        /// </summary>
        protected override void DrawSampleCore(MapParameters mapParameters, GeoCanvas canvas, DrawingRectangleF drawingExtent)
        {
            _pointStyle.XOffsetInPixel = 0;
            _pointStyle.YOffsetInPixel = 0;
            switch (PointType)
            {
                case PointType.Symbol:
                    float min = Math.Min(drawingExtent.Height, drawingExtent.Width);
                    if (_outlinePenSize > 0)
                    {
                        // The border width follows the smaller side of the extent and the DPI
                        // ratio; Fix below multiplies this width by the ratio once more. With no
                        // outline the width is left as it was, and the pen is already transparent.
                        _pointStyle.SymbolPen.Width = (min / ServiceLocator.Manager.Map.DrawSampleBorderScaleFactor) * mapParameters.DpiScaleDownRatio;
                    }
                    // Space for the outline on both sides is removed, then 0.92 leaves a margin: a
                    // smaller side of 20 with an outline of 1 gives (20 − 2) × 0.92 = 16.56.
                    _pointStyle.SymbolSize = (min - 2 * _outlinePenSize) * 0.92f;
                    break;

                case PointType.Image:
                    // proportional to minimum dimension
                    double imageSizeInPixels = Math.Min(_image.Height, _image.Width);
                    double widgetSizeInPixels = Math.Min(drawingExtent.Height, drawingExtent.Width);
                    // An extent of 40×30 and a 64×64 image give 30 / 64 × 0.92 = 0.43125. Point
                    // types other than Symbol and Image keep their current sizes here.
                    _pointStyle.ImageScale = (widgetSizeInPixels / imageSizeInPixels) * 0.92f;
                    break;
            }
            Fix(mapParameters);
            _pointStyle.DrawSample(canvas, drawingExtent);
        }

        /// <summary>
        /// Only symbols are changed here. The pen width is scaled by the DPI ratio for every symbol
        /// type, but only the listed shapes also get their size or offsets changed.
        /// </summary>
        private void Fix(MapParameters mapParameters)
        {
            if (PointType != PointType.Symbol)
            {
                return;
            }

            // The outer symbol outline needs to be the same thickness as the image border drawn around the legend.
            _pointStyle.SymbolPen.Width *= mapParameters.DpiScaleDownRatio;

            switch (PointSymbolType)
            {
                case PointSymbolType.Square:
                case PointSymbolType.Star:
                case PointSymbolType.Triangle:
                case PointSymbolType.X:
                    // At a ratio of 1 the offsets are halved, so 8 becomes 4, and the size is
                    // unchanged. At a ratio of 0.5 the size 20 becomes 10 and offset 8 becomes 4.
                    if (mapParameters.DpiScaleDownRatio == 1)
                    {
                        _pointStyle.XOffsetInPixel *= 0.5f;
                        _pointStyle.YOffsetInPixel *= 0.5f;
                    }
                    else
                    {
                        _pointStyle.SymbolSize *= mapParameters.DpiScaleDownRatio;
                        _pointStyle.XOffsetInPixel *= mapParameters.DpiScaleDownRatio;
                        _pointStyle.YOffsetInPixel *= mapParameters.DpiScaleDownRatio;
                    }
                    break;
            }
        }

        /// <summary>
        /// Both public overloads pass true, so on their path the x offset is negated and the y
        /// offset is kept.
        /// </summary>
        public override AreaBaseShape GetBuffer(BaseShape baseShape, MapParameters mapParameters)
        {
            return GetBuffer(baseShape, mapParameters, true);
        }

        private AreaBaseShape GetBuffer(BaseShape baseShape, MapParameters mapParameters, bool invertOffset)
        {
            float xOffset;
            float yOffset;
            mapParameters.GetOffsetValues(this, out xOffset, out yOffset);
            if (invertOffset)
            {
                xOffset = -xOffset;
            }
            else
            {
                yOffset = -yOffset;
            }

            // The shape is moved by the style's offset before buffering, so the area sits where
            // the offset point is drawn.
            baseShape = baseShape.TranslateByOffset(xOffset, yOffset, mapParameters, _offsetUnit);

            // Two buffers are applied in turn, first the point size and then the outline width, so
            // the area includes the outline.
            AreaBaseShape areaBaseShape = baseShape
                .BufferStandard(_size, _sizeUnit, mapParameters)
                .BufferStandard(_outlinePenSize, _outlinePenSizeUnit, mapParameters);

            return areaBaseShape;
        }

        public override AreaBaseShape GetBuffer(Feature feature, MapParameters mapParameters)
        {
            return GetBuffer(feature.GetShape(), mapParameters);
        }
 
        /// <summary>
        /// Each dash pattern entry is yielded on its own, so equal patterns compare equal; the
        /// brush and image wrappers are compared too.
        /// </summary>
        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return FillSolidBrush;
            yield return Image;
            yield return _offset;
            yield return _offsetPosition;
            yield return _offsetUnit;
            yield return _outlinePenColour;
            foreach (float f in OutlinePenPattern)
            {
                yield return f;
            }
            yield return _outlinePenSize;
            yield return _outlinePenSizeUnit;
            yield return OutlinePenStyle;
            yield return PointSymbolType;
            yield return PointType;
            yield return _size;
            yield return _sizeUnit;
        }
 
        public override bool IsVisible(Feature feature)
        {
            return IsVisible(feature.GetShape());
        }

        /// <summary>
        /// Only point shapes are drawn by this style.
        /// </summary>
        private static bool IsVisible(BaseShape baseShape)
        {
            return baseShape.IsOfType<PointBaseShape>();
        }

        /// <summary>
        /// A size of zero or less hides the outline by making it transparent rather than giving it
        /// no width.
        /// </summary>
        private void UpdateOutlinePen()
        {
            if (_outlinePenSize <= 0)
            {
                _pointStyle.SymbolPen.Color = GeoColor.StandardColors.Transparent;
                return;
            }

            _pointStyle.SymbolPen.Color = _outlinePenColour;
        }
    }
}
