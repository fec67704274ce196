/*
 * Wraps a MapSuite AreaStyle and keeps its outline pen and fill in step with the properties set on
 * this style. The fill brush, outline colour and outline size setters push their values into the
 * inner style right away. The pen width is recomputed on each draw from a size held in map
 * distance units. Only area shapes are drawn, buffering uses the same outline size, and equality
 * compares the brush, colour, dash settings, size and unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ThinkGeo.MapSuite;
using ThinkGeo.MapSuite.Core;
using System.Collections.ObjectModel;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public sealed class AreaCustomStyle : CustomStyle
    {

        /// <summary>
        /// The inner style does the actual drawing; every pen and brush setting ends up on it.
        /// </summary>
        private AreaStyle _areaStyle;

        private ICustomGeoBrush _fillBrush;

        private GeoColor _outlinePenColour;

        private float _outlinePenSize;

        /// <summary>
        /// The unit for _outlinePenSize, passed to both the draw-time width conversion and
        /// GetBuffer.
        /// </summary>
        private DistanceUnit? _outlinePenSizeDistanceUnit;


        public AreaCustomStyle()
        {
            _areaStyle = new AreaStyle();
        }

        public ICustomGeoBrush FillBrush
        {
            get
            {
                return _fillBrush;
            }
            set
            {
                _fillBrush = value;
                UpdateFillBrush();
            }
        }

        public GeoColor OutlinePenColour
        {
            get
            {
                return _outlinePenColour;
            }
            set
            {
                _outlinePenColour = value;
                UpdateOutlinePen();
            }
        }

        /// <summary>
        /// Dash pattern and style live only on the inner pen, so a clone keeps them only through
        /// the deep-copied _areaStyle.
        /// </summary>
        public Collection<float> OutlinePenPattern
        {
            get
            {
                return _areaStyle.OutlinePen.DashPattern;
            }
        }

        public LineDashStyle OutlinePenStyle
        {
            get
            {
                return _areaStyle.OutlinePen.DashStyle;
            }
            set
            {
                _areaStyle.OutlinePen.DashStyle = value;
            }
        }

        public float OutlinePenSize
        {
            get
            {
                return _outlinePenSize;
            }
            set
            {
                _outlinePenSize = value;
                UpdateOutlinePen();
            }
        }

        /// <summary>
        /// This setter does not call UpdateOutlinePen because only the pen colour depends on size;
        /// the width picks up the unit at the next draw.
        /// </summary>
        public DistanceUnit? OutlinePenSizeDistanceUnit
        {
            get
            {
                return _outlinePenSizeDistanceUnit;
            }
            set
            {
                _outlinePenSizeDistanceUnit = value;
            }
        }

        /// <summary>
        /// After copying the inner style and the size fields, UpdateOutlinePen reapplies the rule
        /// that hides the outline when the size is not positive.
        /// </summary>
        protected override Style CloneDeepCore()
        {
            AreaCustomStyle style = base.CloneDeepCore() as AreaCustomStyle;
            style._areaStyle = _areaStyle.CloneDeep() as AreaStyle;
            style._outlinePenSize = _outlinePenSize;
            style._outlinePenSizeDistanceUnit = _outlinePenSizeDistanceUnit;
            style.UpdateOutlinePen();
            return style;
        }

        protected override void DrawCore(HolebaseSI.Model.Map.MapParameters mapParameters, IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            // update the border thickness because it depends on the distance unit and scale
            _areaStyle.OutlinePen.Width = (float)mapParameters
                .ConvertToScreenDistance(_outlinePenSize, _outlinePenSizeDistanceUnit)
                * mapParameters.DpiScaleDownRatio;

            // DpiScaleDownRatio scales the converted screen width; for example, 4 screen units
            // with a ratio of 0.5 give a 2-unit pen.
            _areaStyle.Draw(features, canvas, labelsInThisLayer, labelsInAllLayers);
        }

        /// <summary>
        /// Legend samples ignore the map scale: a visible outline is resized to the shorter canvas
        /// side divided by a factor, so a 32 by 20 canvas with factor 10 gets width 2. The next
        /// DrawCore resets the width, so this overwrite does not leak into map drawing.
        /// </summary>
        protected override void DrawSampleCore(HolebaseSI.Model.Map.MapParameters mapParameters, GeoCanvas canvas, DrawingRectangleF drawingExtent)
        {
            _areaStyle.XOffsetInPixel = 0;
            _areaStyle.YOffsetInPixel = 0;
            if (_areaStyle.OutlinePen.Width > 0)
            {
                float len = Math.Min(canvas.Height, canvas.Width);
                _areaStyle.OutlinePen.Width = len / IOC.ServiceLocator.Manager.Map.DrawSampleBorderScaleFactor;
            }
            _areaStyle.DrawSample(canvas, drawingExtent);
        }

        /// <summary>
        /// Buffers by the outline size in its own unit, matching the area that the drawn border
        /// covers.
        /// </summary>
        public override AreaBaseShape GetBuffer(BaseShape baseShape, HolebaseSI.Model.Map.MapParameters mapParameters)
        {
            return baseShape.BufferStandard(_outlinePenSize, _outlinePenSizeDistanceUnit, mapParameters);
        }

        public override AreaBaseShape GetBuffer(Feature feature, HolebaseSI.Model.Map.MapParameters mapParameters)
        {
            return GetBuffer(feature.GetShape(), mapParameters);
        }

        /// <summary>
        /// Each dash-pattern entry is yielded separately, so patterns of different lengths or
        /// values make styles unequal.
        /// </summary>
        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return _fillBrush;
            yield return _outlinePenColour;
            foreach (var field in this.OutlinePenPattern)
            {
                yield return field;
            }
            yield return this.OutlinePenStyle;
            yield return _outlinePenSize;
            yield return _outlinePenSizeDistanceUnit;
        }

        public override bool IsVisible(Feature feature)
        {
            return IsVisible(feature.GetShape());
        }

        /// <summary>
        /// Lines and points are not drawn by this style; only shapes deriving from AreaBaseShape
        /// count as visible.
        /// </summary>
        private static bool IsVisible(BaseShape baseShape)
        {
            return baseShape.IsOfType<AreaBaseShape>();
        }

        /// <summary>
        /// A solid brush is used directly as the fill. Any other brush is drawn through the
        /// advanced custom fill, with the solid fill set to transparent so that it does not cover
        /// it.
        /// </summary>
        private void UpdateFillBrush()
        {
            GeoSolidBrush solidBrush = _fillBrush as GeoSolidBrush;
            if (solidBrush == null)
            {
                solidBrush = new GeoSolidBrush(GeoColor.StandardColors.Transparent);
                _areaStyle.Advanced.FillCustomBrush = _fillBrush.GeoBrush;
            }
            _areaStyle.FillSolidBrush = solidBrush;
        }

        /// <summary>
        /// Because both the colour and size setters call this, they can be set in either order. A
        /// size of zero or less hides the outline by making it transparent.
        /// </summary>
        private void UpdateOutlinePen()
        {
            if (OutlinePenSize <= 0)
            {
                _areaStyle.OutlinePen.Color = GeoColor.StandardColors.Transparent;
            }
            else
            {
                _areaStyle.OutlinePen.Color = _outlinePenColour;
            }
        }

    }
}
