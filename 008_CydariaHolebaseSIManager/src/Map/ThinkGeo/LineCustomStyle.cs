/*
 * Draws line features on a ThinkGeo map as one centre pen whose width is given in map distance
 * units and turned into screen pixels on every draw. The class wraps a library LineStyle and sends
 * its colour, size, dash and cap settings to that style's pens. DrawCore and DrawSampleCore first
 * set the centre pen width, then call Fix to scale it by the DPI ratio, then hand drawing to the
 * wrapped style. The colour and size setters both call UpdateCentrePen, so the pen turns
 * transparent whenever the size is zero or less. GetBuffer reports the area the drawn line covers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ThinkGeo.MapSuite.Core;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public sealed class LineCustomStyle : CustomStyle
    {
        /// <summary>
        /// The wrapped library style that does the drawing; of its pens, only CenterPen gets a
        /// width and colour in this class.
        /// </summary>
        private LineStyle _lineStyle;
        /// <summary>
        /// The colour is kept here as well as on the pen because a size of zero or less replaces
        /// the pen colour with transparent, and the chosen colour must be restored when the size
        /// grows again.
        /// </summary>
        private GeoColor _centrePenColour;
        private float _centrePenSize;
        private DistanceUnit? _centrePenSizeDistanceUnit;

        /// <summary>
        /// Every pen gets flat dash caps and round joins; the DashCap and LineJoin properties are
        /// private, so no caller can change them.
        /// </summary>
        public LineCustomStyle()
        {
            _lineStyle = new LineStyle();
            DashCap = GeoDashCap.Flat;
            LineJoin = DrawingLineJoin.Round;
        }

        public GeoColor CentrePenColour
        {
            get { return _centrePenColour; }
            set
            {
                _centrePenColour = value;
                UpdateCentrePen();
            }
        }

        /// <summary>
        /// There is no setter, so the dash pattern is edited through the collection this returns.
        /// </summary>
        public Collection<float> CentrePenPattern
        {
            get { return _lineStyle.CenterPen.DashPattern; }
        }

        public float CentrePenSize
        {
            get { return _centrePenSize; }
            set
            {
                _centrePenSize = value;
                UpdateCentrePen();
            }
        }

        public DistanceUnit? CentrePenSizeDistanceUnit
        {
            get { return _centrePenSizeDistanceUnit; }
            set { _centrePenSizeDistanceUnit = value; }
        }

        public LineDashStyle CentrePenStyle
        {
            get { return _lineStyle.CenterPen.DashStyle; }
            set { _lineStyle.CenterPen.DashStyle = value; }
        }

        private GeoDashCap DashCap
        {
            get { return _lineStyle.CenterPen.DashCap; }
            set
            {
                _lineStyle.CenterPen.DashCap = value;
                _lineStyle.InnerPen.DashCap = value;
                _lineStyle.OuterPen.DashCap = value;
            }
        }

        /// <summary>
        /// The setter writes all three pens so they stay in step, while the getter reads only
        /// CenterPen.
        /// </summary>
        public DrawingLineCap EndCap
        {
            get { return _lineStyle.CenterPen.EndCap; }
            set
            {
                _lineStyle.CenterPen.EndCap = value;
                _lineStyle.InnerPen.EndCap = value;
                _lineStyle.OuterPen.EndCap = value;
            }
        }

        private DrawingLineJoin LineJoin
        {
            get { return _lineStyle.CenterPen.LineJoin; }
            set
            {
                _lineStyle.CenterPen.LineJoin = value;
                _lineStyle.InnerPen.LineJoin = value;
                _lineStyle.OuterPen.LineJoin = value;
            }
        }

        public DrawingLineCap StartCap
        {
            get { return _lineStyle.CenterPen.StartCap; }
            set
            {
                _lineStyle.CenterPen.StartCap = value;
                _lineStyle.InnerPen.StartCap = value;
                _lineStyle.OuterPen.StartCap = value;
            }
        }

        /// <summary>
        /// The base clone creates the instance, and each field of this class is then copied onto
        /// it. UpdateCentrePen runs last so the copied pen colour matches the copied size.
        /// </summary>
        protected override Style CloneDeepCore()
        {
            LineCustomStyle lineCustomStyle = base.CloneDeepCore() as LineCustomStyle;
            // ReSharper disable PossibleNullReferenceException
            lineCustomStyle._lineStyle = _lineStyle.CloneDeep() as LineStyle;
            lineCustomStyle._centrePenColour = _centrePenColour;
            lineCustomStyle._centrePenSize = _centrePenSize;
            lineCustomStyle._centrePenSizeDistanceUnit = _centrePenSizeDistanceUnit;
            lineCustomStyle._lineStyle = _lineStyle.CloneDeep() as LineStyle;
            lineCustomStyle.UpdateCentrePen();
            return lineCustomStyle;
            // ReSharper restore PossibleNullReferenceException
        }

        /// <summary>
        /// The width is recomputed from the map-unit size before each draw, so it follows the
        /// current map scale. Fix multiplies the width already set, so it must run after that
        /// assignment and only once per draw.
        /// </summary>
        protected override void DrawCore(MapParameters mapParameters, IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            _lineStyle.CenterPen.Width = (float)mapParameters.ConvertToScreenDistance(_centrePenSize, _centrePenSizeDistanceUnit);
            Fix(mapParameters);
            _lineStyle.Draw(features, canvas, labelsInThisLayer, labelsInAllLayers);
        }

        /// <summary>
        /// The legend sample ignores the map-unit size and sizes the line from the canvas. Offsets
        /// are cleared so the sample sits centred.
        /// </summary>
        protected override void DrawSampleCore(MapParameters mapParameters, GeoCanvas canvas, DrawingRectangleF drawingExtent)
        {
            _lineStyle.XOffsetInPixel = 0;
            _lineStyle.YOffsetInPixel = 0;

            // Controls the Thickness of the lines
            float width;
            // When both ends are triangles the line is half as thick: a canvas 40 high gives width
            // 2 instead of 4, before Fix scales it by the DPI ratio.
            if (EndCap == DrawingLineCap.Triangle && StartCap == DrawingLineCap.Triangle)
            {
                width = canvas.Height / 20f;
            }
            else
            {
                width = canvas.Height / 10f;
            }

            _lineStyle.CenterPen.Width = width;
            Fix(mapParameters);

            // The sample keeps the centre of the given extent but is 1.225 times as wide, so an
            // extent 100 wide becomes 122.5.
            DrawingRectangleF sampleExtent = new DrawingRectangleF(drawingExtent.CenterX, drawingExtent.CenterY, drawingExtent.Width * 1.225f, drawingExtent.Height);
            _lineStyle.DrawSample(canvas, sampleExtent);
        }

        /// <summary>
        /// With a DpiScaleDownRatio of 0.5, a width of 4 becomes 2.
        /// </summary>
        private void Fix(MapParameters mapParameters)
        {
            _lineStyle.CenterPen.Width *= mapParameters.DpiScaleDownRatio;
        }

        public sealed override AreaBaseShape GetBuffer(BaseShape baseShape, MapParameters mapParameters)
        {
            return GetBuffer(baseShape.GetFeature(), mapParameters);
        }

        /// <summary>
        /// A round-capped buffer of the pen size around the shape gives the area the drawn line
        /// covers.
        /// </summary>
        public override AreaBaseShape GetBuffer(Feature feature, MapParameters mapParameters)
        {
            return feature.GetShape().BufferStandard(_centrePenSize, _centrePenSizeDistanceUnit, mapParameters, BufferCapType.Round);
        }

        /// <summary>
        /// Each dash pattern entry is yielded on its own, so two styles with the same pattern
        /// compare equal. The private cap and join values are included too.
        /// </summary>
        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return _centrePenColour;
            foreach (float f in CentrePenPattern)
            {
                yield return f;
            }
            yield return _centrePenSize;
            yield return _centrePenSizeDistanceUnit;
            yield return CentrePenStyle;
            yield return DashCap;
            yield return EndCap;
            yield return LineJoin;
            yield return StartCap;
        }

        /// <summary>
        /// Only line shapes are drawn by this style.
        /// </summary>
        public sealed override bool IsVisible(Feature feature)
        {
            return IsVisible(feature.GetShape());
        }

        private static bool IsVisible(BaseShape baseShape)
        {
            return baseShape.IsOfType<LineBaseShape>();
        }

        /// <summary>
        /// A size of zero or less hides the pen by making it transparent rather than giving it no
        /// width.
        /// </summary>
        private void UpdateCentrePen()
        {
            if (_centrePenSize <= 0)
            {
                _lineStyle.CenterPen.Color = GeoColor.StandardColors.Transparent;
                return;
            }

            _lineStyle.CenterPen.Color = _centrePenColour;
        }
    }
}
