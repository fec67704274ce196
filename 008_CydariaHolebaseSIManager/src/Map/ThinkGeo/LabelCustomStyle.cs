/*
 * A label style that wraps a fixed TextStyle and adapts it to each draw. It resizes the font and
 * offsets for the current map parameters, and it groups features by a rotation angle read from a
 * column. Every label text passes through the formatter before it is drawn. The constructor sets
 * the placement rules and subscribes to the TextStyle's Formatting event, and Dispose removes that
 * subscription. The TextStyle's font, offsets, rotation and duplicate rule are shared state: each
 * draw call overwrites them before drawing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    [DebuggerDisplay("{TextColumnName}")]
    public sealed class LabelCustomStyle : CustomStyle, ISizeStyle
    {
        private ILabelCustomStyleFormatter _iLabelCustomStyleFormatter;
        private TextStyle _textStyle;
        private float _offset;
        private MapOffsetPosition? _offsetPosition;
        private DistanceUnit? _offsetUnit;
        private string _rotationColumnName;
        private float _size;
        private DistanceUnit? _sizeUnit;
        private SolidCustomGeoBrush _textSolidBrush;

        public LabelCustomStyle(GeoFont geoFont, ILabelCustomStyleFormatter iLabelCustomStyleFormatter)
        {
            _iLabelCustomStyleFormatter = iLabelCustomStyleFormatter;
            // Labels may not overlap, points are labelled at their centre and polygons at a point
            // on their surface. These settings stay fixed, while the font, offsets, rotation and
            // duplicate rule are set on each draw.
            _textStyle = new TextStyle() 
            {
                AllowLineCarriage = true,
                BestPlacement = true,
                FittingLineInScreen = true,
                FittingPolygon = false,
                FittingPolygonInScreen = true,
                Font = geoFont,
                ForceHorizontalLabelForLine = false,
                ForceLineCarriage = true,
                LabelAllLineParts = false,
                LabelAllPolygonParts = true,
                OverlappingRule = LabelOverlappingRule.NoOverlapping,
                PointPlacement = PointPlacement.Center,
                PolygonLabelingLocationMode = PolygonLabelingLocationMode.PointOnSurface,
                SplineType = SplineType.None,
                SuppressPartialLabels = false,
                TextLineSegmentRatio = double.MaxValue,
            };
            _textStyle.Formatting += TextStyleFormatting;
        }

        public GeoPen HaloPen
        {
            get { return _textStyle.HaloPen; }
            set { _textStyle.HaloPen = value; }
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

        public string RotationColumnName
        {
            get { return _rotationColumnName; }
            set { _rotationColumnName = value; }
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

        public string TextColumnName
        {
            get { return _textStyle.TextColumnName; }
            set { _textStyle.TextColumnName = value; }
        }

        public SolidCustomGeoBrush TextSolidBrush
        {
            get { return _textSolidBrush; }
            // The wrapper is kept for equality, and its inner brush is handed to the TextStyle. A
            // null value throws when GeoBrush is read.
            set
            {
                _textSolidBrush = value;
                _textStyle.TextSolidBrush = value.GeoBrush;
            }
        }

        protected override Style CloneDeepCore()
        {
            var clone = base.CloneDeepCore() as LabelCustomStyle;
            // The TextStyle is deep-cloned so that the font and offset changes the copy makes
            // while drawing stay off the original's TextStyle.
            clone._textStyle = _textStyle.CloneDeep() as TextStyle;
            clone._offsetPosition = _offsetPosition;
            clone._offset = _offset;
            clone._offsetPosition = _offsetPosition;
            clone._offsetUnit = _offsetUnit;
            clone._size = _size;
            clone._sizeUnit = _sizeUnit;
            return clone;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is detached only on explicit disposal, so the TextStyle no longer
                // refers back to this style.
                _textStyle.Formatting -= TextStyleFormatting;
            }
            base.Dispose(disposing);
        }

        protected override void DrawCore(MapParameters mapParameters, IEnumerable<Feature> features, GeoCanvas canvas,
            Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            var geoFont = _textStyle.Font;
            string fontName = geoFont.FontName;
            // The font is resized to the screen distance this style converts to under the current
            // map parameters. The result is stored back into the TextStyle, so the next draw
            // starts from the resized font.
            var distance = (float)mapParameters.ConvertToScreenDistance(this);
            geoFont = mapParameters.ResizeFont(geoFont, distance, 1);
            _textStyle.Font = geoFont;
            // A resized font size of zero or less skips drawing for every feature in this call.
            if (_textStyle.Font.Size <= 0)
            {
                return;
            }
            float xOffset;
            float yOffset;
            mapParameters.GetOffsetInScreenDistance(this, out xOffset, out yOffset);
            _textStyle.XOffsetInPixel = xOffset * mapParameters.DpiScaleDownRatio;
            // The offsets are scaled by the DPI ratio. The Y offset is negated, which flips its
            // direction between the offset calculation and the TextStyle's pixel offset.
            _textStyle.YOffsetInPixel = -(yOffset * mapParameters.DpiScaleDownRatio);
            // Features are bucketed first by rotation angle and then into points versus other
            // shapes, so each bucket is drawn under a single RotationAngle.
            var groupedFeatures = new Dictionary<double, FeatureGroups>(50);
            foreach (var feature in features)
            {
                double key = 0;
                if (string.IsNullOrEmpty(_rotationColumnName) == false)
                {
                    string value;
                    feature.ColumnValues.TryGetValue(_rotationColumnName, out value);
                    // Without a rotation column, or when the value is missing or not a number,
                    // TryParse leaves the key at 0 and the label is unrotated. A value of '45'
                    // goes to the 45-degree bucket. Parsing here uses the current culture.
                    double.TryParse(value, out key);
                }
                FeatureGroups featureGroup;
                if (!groupedFeatures.TryGetValue(key, out featureGroup))
                {
                    groupedFeatures[key] = featureGroup = new FeatureGroups();
                }
                // Only point shapes go to the point list; lines, polygons and other shapes share
                // the non-point list.
                if (feature.GetShape().IsOfType<PointBaseShape>())
                {
                    featureGroup.Points.Add(feature);
                }
                else
                {
                    featureGroup.NonPoints.Add(feature);
                }
            }
            foreach (double angle in groupedFeatures.Keys)
            {
                FeatureGroups featureGroup = groupedFeatures[angle];
                _textStyle.RotationAngle = angle;
                // Within each angle bucket, lines and polygons are drawn first with duplicate
                // label texts suppressed. Points are then drawn allowing duplicates, so each point
                // keeps its own label. Both draws share the label collections passed in.
                _textStyle.DuplicateRule = LabelDuplicateRule.NoDuplicateLabels;
                _textStyle.Draw(featureGroup.NonPoints, canvas, labelsInThisLayer, labelsInAllLayers);
                _textStyle.DuplicateRule = LabelDuplicateRule.UnlimitedDuplicateLabels;
                _textStyle.Draw(featureGroup.Points, canvas, labelsInThisLayer, labelsInAllLayers);
            }
        }

        /// <summary>
        /// Holds the point and non-point features of one rotation angle, filled in input order.
        /// </summary>
        private sealed class FeatureGroups
        {
            public readonly ICollection<Feature> NonPoints;
            public readonly ICollection<Feature> Points;

            public FeatureGroups()
            {
                Points = new LinkedList<Feature>();
                NonPoints = new LinkedList<Feature>();
            }
        }

        protected override void DrawSampleCore(MapParameters mapParameters, GeoCanvas canvas, DrawingRectangleF drawingExtent)
        {
            // The text column name is set to 'Abc', which is also the text measured for the
            // sample. The name and font are restored afterwards. Rotation and offsets are left at
            // zero, and DrawCore sets them again before it draws.
            string originalText = TextColumnName;
            TextColumnName = "Abc";
            _textStyle.RotationAngle = 0;
            _textStyle.XOffsetInPixel = 0;
            _textStyle.YOffsetInPixel = 0;
            GeoFont originalFont = _textStyle.Font;
            float minCanvasDimension = Math.Min(canvas.Width, canvas.Height);
            // The font is first sized to the smaller canvas side and then scaled by the tighter of
            // the width and height ratios. For example, a 100x40 canvas with text measuring 200x50
            // gives ratios 0.5 and 0.8, so the size becomes 0.5 x 40 = 20.
            _textStyle.Font = mapParameters.ResizeFont(originalFont, minCanvasDimension, 0);
            DrawingRectangleF textSize = canvas.MeasureText(TextColumnName, _textStyle.Font);
            float widthRatio = canvas.Width / textSize.Width;
            float heightRatio = canvas.Height / textSize.Height;
            minCanvasDimension = Math.Min(widthRatio, heightRatio) * minCanvasDimension;
            _textStyle.Font = mapParameters.ResizeFont(_textStyle.Font, minCanvasDimension, 0);
            _textStyle.DrawSample(canvas, drawingExtent);
            _textStyle.Font = originalFont;
            TextColumnName = originalText;
        }

        protected override IEnumerable<object> GetEqualityFields()
        {
            // Equality covers the halo, offset, size, rotation column, text column and brush
            // wrapper. The font and the formatter take no part.
            yield return HaloPen;
            yield return _offset;
            yield return _offsetPosition;
            yield return _offsetUnit;
            yield return _rotationColumnName;
            yield return _size;
            yield return _sizeUnit;
            yield return TextColumnName;
            yield return _textSolidBrush;
        }

        public override AreaBaseShape GetBuffer(BaseShape baseShape, MapParameters mapParameters)
        {
            return null;
        }

        public override AreaBaseShape GetBuffer(Feature feature, MapParameters mapParameters)
        {
            return null;
        }

        protected override Collection<string> GetRequiredColumnNamesCore()
        {
            // The text column comes from the TextStyle's own list, and the rotation column is
            // added when one is set.
            Collection<string> result = _textStyle.GetRequiredColumnNames();
            if (_rotationColumnName != null)
            {
                result.Add(_rotationColumnName);
            }
            return result;
        }

        public override bool IsVisible(Feature feature)
        {
            // A feature counts as visible whenever it carries the text column, even if that
            // column's value is empty.
            return feature.ColumnValues.ContainsKey(TextColumnName);
        }

        private void TextStyleFormatting(object sender, FormattingPositionStyleEventArgs args)
        {
            // Replaces each label's text with the formatter's result as the TextStyle formats it.
            args.Text = _iLabelCustomStyleFormatter.Format(args.Text);
        }
    }
}
