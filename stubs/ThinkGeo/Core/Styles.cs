// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): the styles that
// features are drawn with. They keep the pens, brushes, fonts and settings given to them; drawing
// hands over to the subclass's DrawCore, and the library's own styles draw nothing (no renderer).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ThinkGeo.MapSuite.Core
{
    public enum PointType
    {
        Symbol,
        Character,
        Image
    }

    public enum LabelOverlappingRule
    {
        NoOverlapping,
        AllowOverlapping
    }

    public enum LabelDuplicateRule
    {
        OneDuplicateLabelPerQuadrant,
        NoDuplicateLabels,
        UnlimitedDuplicateLabels
    }

    public enum PointPlacement
    {
        Center,
        UpperLeft,
        UpperCenter,
        UpperRight,
        CenterLeft,
        CenterRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum PolygonLabelingLocationMode
    {
        Centroid,
        BoundingBoxCenter,
        PointOnSurface
    }

    public enum SplineType
    {
        None,
        StandardSplining,
        ForceSplining
    }

    [Serializable]
    public abstract class Style
    {
        protected Style()
        {
            IsActive = true;
        }

        public string Name { get; set; }

        public bool IsActive { get; set; }

        public float XOffsetInPixel { get; set; }

        public float YOffsetInPixel { get; set; }

        public Style CloneDeep()
        {
            return CloneDeepCore();
        }

        /// <summary>
        /// A shallow copy; subclasses copy what they own.
        /// </summary>
        protected virtual Style CloneDeepCore()
        {
            return (Style)MemberwiseClone();
        }

        public void Draw(IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            DrawCore(features, canvas, labelsInThisLayer, labelsInAllLayers);
        }

        public void Draw(IEnumerable<BaseShape> shapes, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            DrawCore(shapes.Select(shape => new Feature(shape)).ToList(), canvas, labelsInThisLayer, labelsInAllLayers);
        }

        protected abstract void DrawCore(IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers);

        public void DrawSample(GeoCanvas canvas)
        {
            DrawSample(canvas, new DrawingRectangleF(canvas.Width / 2, canvas.Height / 2, canvas.Width, canvas.Height));
        }

        public void DrawSample(GeoCanvas canvas, DrawingRectangleF drawingExtent)
        {
            DrawSampleCore(canvas, drawingExtent);
        }

        /// <summary>
        /// This is empty, and no style in this stub overrides it, so DrawSample draws nothing; in
        /// ThinkGeo the area, line and point styles draw a sample of themselves on the canvas.
        /// </summary>
        protected virtual void DrawSampleCore(GeoCanvas canvas, DrawingRectangleF drawingExtent)
        {
        }

        public Collection<string> GetRequiredColumnNames()
        {
            return GetRequiredColumnNamesCore();
        }

        protected virtual Collection<string> GetRequiredColumnNamesCore()
        {
            return new Collection<string>();
        }
    }

    [Serializable]
    public class AreaStyleAdvanced
    {
        public GeoBrush FillCustomBrush { get; set; }
    }

    [Serializable]
    public class AreaStyle : Style
    {
        public GeoPen OutlinePen { get; set; } = new GeoPen(GeoColor.StandardColors.Transparent, 1);

        public GeoSolidBrush FillSolidBrush { get; set; } = new GeoSolidBrush(GeoColor.StandardColors.Transparent);

        public AreaStyleAdvanced Advanced { get; private set; } = new AreaStyleAdvanced();

        protected override Style CloneDeepCore()
        {
            var clone = (AreaStyle)base.CloneDeepCore();
            clone.OutlinePen = OutlinePen.Clone();
            clone.Advanced = new AreaStyleAdvanced { FillCustomBrush = Advanced.FillCustomBrush };
            return clone;
        }

        /// <summary>
        /// This draws nothing in the stub, unlike ThinkGeo, whose AreaStyle fills and outlines each
        /// feature's area on the canvas with FillSolidBrush and OutlinePen.
        /// </summary>
        protected override void DrawCore(IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
        }
    }

    public static class AreaStyles
    {
        public static AreaStyle CreateSimpleAreaStyle(GeoColor fillBrushColor, GeoColor outlinePenColor, int outlinePenWidth)
        {
            return new AreaStyle
            {
                FillSolidBrush = new GeoSolidBrush(fillBrushColor),
                OutlinePen = new GeoPen(outlinePenColor, outlinePenWidth)
            };
        }
    }

    [Serializable]
    public class LineStyle : Style
    {
        public GeoPen OuterPen { get; set; } = new GeoPen(GeoColor.StandardColors.Transparent, 1);

        public GeoPen InnerPen { get; set; } = new GeoPen(GeoColor.StandardColors.Transparent, 1);

        public GeoPen CenterPen { get; set; } = new GeoPen(GeoColor.StandardColors.Transparent, 1);

        protected override Style CloneDeepCore()
        {
            var clone = (LineStyle)base.CloneDeepCore();
            clone.OuterPen = OuterPen.Clone();
            clone.InnerPen = InnerPen.Clone();
            clone.CenterPen = CenterPen.Clone();
            return clone;
        }

        /// <summary>
        /// This draws nothing in the stub, unlike ThinkGeo, whose LineStyle strokes each feature's
        /// line on the canvas with its outer, inner and centre pens.
        /// </summary>
        protected override void DrawCore(IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
        }
    }

    [Serializable]
    public class PointStyle : Style
    {
        public PointType PointType { get; set; }

        public PointSymbolType SymbolType { get; set; }

        public float SymbolSize { get; set; } = 6;

        public GeoPen SymbolPen { get; set; } = new GeoPen(GeoColor.StandardColors.Transparent, 1);

        public GeoSolidBrush SymbolSolidBrush { get; set; } = new GeoSolidBrush(GeoColor.StandardColors.Transparent);

        public GeoImage Image { get; set; }

        public double ImageScale { get; set; } = 1;

        protected override Style CloneDeepCore()
        {
            var clone = (PointStyle)base.CloneDeepCore();
            clone.SymbolPen = SymbolPen.Clone();
            return clone;
        }

        /// <summary>
        /// This draws nothing in the stub, unlike ThinkGeo, whose PointStyle draws a symbol,
        /// character or image at each feature's point.
        /// </summary>
        protected override void DrawCore(IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
        }
    }

    /// <summary>
    /// Passed to TextStyle.Formatting: the text of one label, which the handler may change.
    /// </summary>
    public class FormattingPositionStyleEventArgs : EventArgs
    {
        public string Text { get; set; }
    }

    [Serializable]
    public class TextStyle : Style
    {
        public event EventHandler<FormattingPositionStyleEventArgs> Formatting;

        public bool AllowLineCarriage { get; set; }

        public bool BestPlacement { get; set; }

        public bool FittingLineInScreen { get; set; }

        public bool FittingPolygon { get; set; }

        public bool FittingPolygonInScreen { get; set; }

        public GeoFont Font { get; set; } = new GeoFont("Arial", 9);

        public bool ForceHorizontalLabelForLine { get; set; }

        public bool ForceLineCarriage { get; set; }

        public bool LabelAllLineParts { get; set; }

        public bool LabelAllPolygonParts { get; set; }

        public LabelOverlappingRule OverlappingRule { get; set; }

        public LabelDuplicateRule DuplicateRule { get; set; }

        public PointPlacement PointPlacement { get; set; }

        public PolygonLabelingLocationMode PolygonLabelingLocationMode { get; set; }

        public SplineType SplineType { get; set; }

        public bool SuppressPartialLabels { get; set; }

        public double TextLineSegmentRatio { get; set; }

        public GeoPen HaloPen { get; set; }

        public string TextColumnName { get; set; }

        public GeoSolidBrush TextSolidBrush { get; set; } = new GeoSolidBrush(GeoColor.StandardColors.Black);

        public double RotationAngle { get; set; }

        protected override Style CloneDeepCore()
        {
            var clone = (TextStyle)base.CloneDeepCore();
            clone.Formatting = null;
            return clone;
        }

        /// <summary>
        /// This places and draws no labels, so the stub never raises Formatting; ThinkGeo's
        /// TextStyle draws each feature's label text on the canvas.
        /// </summary>
        protected override void DrawCore(IEnumerable<Feature> features, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
        }

        protected override Collection<string> GetRequiredColumnNamesCore()
        {
            var columnNames = base.GetRequiredColumnNamesCore();
            if (TextColumnName != null && !columnNames.Contains(TextColumnName))
            {
                columnNames.Add(TextColumnName);
            }
            return columnNames;
        }
    }
}
