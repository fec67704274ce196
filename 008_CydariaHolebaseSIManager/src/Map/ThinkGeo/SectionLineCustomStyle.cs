/*
 * Draws section lines as a translucent buffer area plus a centre line, taking colour and arrow
 * direction from each feature's attribute columns. DrawCore reads each feature's colour and
 * direction, then looks up or builds a SectionLineStyle for that pair in a shared concurrent
 * cache. It computes the feature's buffer and hands both to that sub-style. Each draw stamps the
 * sub-styles it uses with a fresh token and afterwards evicts the rest, so the cache holds only
 * combinations seen in the latest draw. Sample drawing, visibility and the buffer fallback borrow
 * the first cached sub-style, so their result depends on what an earlier draw left behind.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public sealed class SectionLineCustomStyle : CustomStyle
    {
        #region Fields
        
        /// <summary>
        /// Cache of sub-styles keyed by colour and direction. Entries are created in DrawCore,
        /// pruned at the end of every draw and wiped whenever BufferFillAlpha changes.
        /// </summary>
        private ConcurrentDictionary<SectionLineKey, SectionLineStyle> _sectionLineStyles;
        /// <summary>
        /// Alpha of the buffer fill. It is baked into each sub-style's brush when that sub-style is
        /// built, so changing it must clear the cache.
        /// </summary>
        private byte _bufferFillAlpha;
        private float _bufferOutlinePenSize;
        private DistanceUnit? _bufferOutlinePenSizeDistanceUnit;
        /// <summary>
        /// Names of the columns read per feature for the buffer width and its distance unit.
        /// </summary>
        private string _bufferPenSizeColumnName;
        private string _bufferPenSizeDistanceUnitColumnName;
        private float _centrePenSize;
        private DistanceUnit? _centrePenSizeDistanceUnit;
        /// <summary>
        /// The colour column holds the string passed to MapManager.GetGeoColour; the direction
        /// column holds the boolean that picks which end of the line gets the arrow.
        /// </summary>
        private string _colourColumnName;
        private string _directionColumnName;
        
        #endregion
        #region Constructors
        
        public SectionLineCustomStyle()
        {
            _sectionLineStyles= new ConcurrentDictionary<SectionLineKey, SectionLineStyle>();
        }
        
        #endregion
        #region Properties
        
        public byte BufferFillAlpha
        {
            get { return _bufferFillAlpha; }
            set
            {
                // Only a real change clears the cache. Existing sub-styles keep their old fill
                // brush, so without the clear they would go on painting the previous alpha until
                // they were evicted.
                if (_bufferFillAlpha!= value)
                {
                    _bufferFillAlpha= value;
                    _sectionLineStyles.Clear();
                }
            }
        }
        
        /// <summary>
        /// Unlike the fill alpha, the outline and centre pen settings are copied into the
        /// sub-styles on every Draw, so setting them needs no cache clear.
        /// </summary>
        public float BufferOutlinePenSize
        {
            get { return _bufferOutlinePenSize; }
            set { _bufferOutlinePenSize = value; }
        }
        
        public DistanceUnit? BufferOutlinePenSizeDistanceUnit
        {
            get { return _bufferOutlinePenSizeDistanceUnit; }
            set { _bufferOutlinePenSizeDistanceUnit = value; }
        }
        
        public string BufferPenSizeColumnName
        {
            get { return _bufferPenSizeColumnName; }
            set { _bufferPenSizeColumnName = value; }
        }
        
        public string BufferPenSizeDistanceUnitColumnName
        {
            get { return _bufferPenSizeDistanceUnitColumnName; }
            set { _bufferPenSizeDistanceUnitColumnName = value; }
        }
        
        public float CentrePenSize
        {
            get { return _centrePenSize; }
            set { _centrePenSize = value; }
        }
        
        public DistanceUnit? CentrePenSizeDistanceUnit
        {
            get { return _centrePenSizeDistanceUnit; }
            set { _centrePenSizeDistanceUnit = value; }
        }
        
        public string ColourColumnName
        {
            get { return _colourColumnName; }
            set { _colourColumnName = value; }
        }
        
        public string DirectionColumnName
        {
            get { return _directionColumnName; }
            set { _directionColumnName = value; }
        }
        
        #endregion
        #region Methods
        
        /// <summary>
        /// Copies the colour, buffer width and buffer unit column names onto the instance returned
        /// by the base clone.
        /// </summary>
        protected override Style CloneDeepCore()
        {
            var customStyle = base.CloneDeepCore() as SectionLineCustomStyle;
            customStyle._colourColumnName= _colourColumnName;
            customStyle._bufferPenSizeColumnName= _bufferPenSizeColumnName;
            customStyle._bufferPenSizeDistanceUnitColumnName= _bufferPenSizeDistanceUnitColumnName;
            return customStyle;
        }
        
        protected override void DrawCore(HolebaseSI.Model.Map.MapParameters mapParameters, IEnumerable<Feature> features, GeoCanvas canvas,
            Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            // A new object each draw acts as a unique token. Sub-styles used in this pass store
            // it, and reference equality later tells them apart from ones left over from earlier
            // passes.
            var timeStamp= new object();
            foreach (var feature in features)
            {
                var colour= GetColour(feature);
                var direction= GetDirection(feature);
                var sectionLineKey= new SectionLineKey(colour, direction);
                SectionLineStyle sectionLineStyle;
                // If another thread adds the same key first, TryAdd returns false and this feature
                // is drawn with the local, uncached instance.
                if (!_sectionLineStyles.TryGetValue(sectionLineKey, out sectionLineStyle))
                {
                    sectionLineStyle= new SectionLineStyle(this, sectionLineKey);
                    _sectionLineStyles.TryAdd(sectionLineKey, sectionLineStyle);
                }
                // Features whose buffer comes back null are skipped entirely. Their sub-style is
                // then not stamped and may be evicted below, even if it was just created.
                BaseShape buffer= GetBuffer(feature, mapParameters);
                if (buffer!= null)
                {
                    sectionLineStyle.Draw(MapParameters, canvas, labelsInThisLayer, labelsInAllLayers, feature, buffer, timeStamp);
                }
            }

            // Stale keys are gathered before any removal. Example: if the previous draw used
            // red/true and blue/false and this one uses only red/true, blue/false is removed here.
            var sectionLineKeys= new List<SectionLineKey>(_sectionLineStyles.Count);
            foreach (var pair in _sectionLineStyles)
            {
                if (!pair.Value.HasTimeStamp(timeStamp))
                {
                    sectionLineKeys.Add(pair.Key);
                }
            }
            foreach (var sectionLineKey in sectionLineKeys)
            {
                SectionLineStyle sectionLineStyle;
                _sectionLineStyles.TryRemove(sectionLineKey, out sectionLineStyle);
            }
        }
        
        /// <summary>
        /// Draws nothing until some DrawCore call has cached a sub-style. After that, the sample
        /// shows whichever entry the dictionary enumerates first.
        /// </summary>
        protected override void DrawSampleCore(HolebaseSI.Model.Map.MapParameters mapParameters, GeoCanvas canvas, DrawingRectangleF drawingExtent)
        {
            if (_sectionLineStyles.Any())
            {
                _sectionLineStyles.Values.First().DrawSample(mapParameters, canvas, drawingExtent);
            }
        }

        /// <summary>
        /// Buffers the feature the shape belongs to, so the per-feature width columns are read the
        /// same way as in DrawCore.
        /// </summary>
        public override AreaBaseShape GetBuffer(BaseShape baseShape, HolebaseSI.Model.Map.MapParameters mapParameters)
        {
            return GetBuffer(baseShape.GetFeature(), mapParameters);
        }

        public override AreaBaseShape GetBuffer(Feature feature, HolebaseSI.Model.Map.MapParameters mapParameters)
        {
            // Zero, negative or missing widths fall back to the first cached sub-style's line
            // buffer. With an empty cache the result is null.
            var bufferPenSize = GetOuterPenSize(feature);
            if (bufferPenSize <= 0.0f)
            {
                return _sectionLineStyles.Any()
                    ? _sectionLineStyles.Values.First().GetBuffer(feature, mapParameters)
                    : null;
            }
            var bufferPenSizeDistanceUnit = GetOuterPenSizeDistanceUnit(feature);
            // Example: a width column of 5 and a unit column of Meter pass 5 and Meter to
            // BufferStandard with butt caps, so the buffer ends flat at the line's ends.
            return feature.GetShape().BufferStandard(bufferPenSize, bufferPenSizeDistanceUnit, mapParameters, BufferCapType.Butt);
        }

        private string GetColour(Feature feature)
        {
            return feature.Get<string>(_colourColumnName);
        }

        private bool GetDirection(Feature feature)
        {
            return feature.Get<bool>(_directionColumnName);
        }

        /// <summary>
        /// All nine settings feed the equality fields. The cache is left out, so what an instance
        /// has drawn does not affect equality.
        /// </summary>
        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return _bufferFillAlpha;
            yield return _bufferOutlinePenSize;
            yield return _bufferOutlinePenSizeDistanceUnit;
            yield return _bufferPenSizeColumnName;
            yield return _bufferPenSizeDistanceUnitColumnName;
            yield return _centrePenSize;
            yield return _centrePenSizeDistanceUnit;
            yield return _colourColumnName;
            yield return _directionColumnName;
        }

        private float GetOuterPenSize(Feature feature)
        {
            // A missing or null width becomes 0, which both GetBuffer methods treat as having no
            // buffer width.
            return feature.Get<float?>(_bufferPenSizeColumnName)?? 0.0f;
        }

        private DistanceUnit? GetOuterPenSizeDistanceUnit(Feature feature)
        {
            return feature.Get<DistanceUnit?>(_bufferPenSizeDistanceUnitColumnName);
        }

        /// <summary>
        /// Adds the four per-feature columns to the base list so their values are available on the
        /// features that DrawCore, GetBuffer and IsVisible read.
        /// </summary>
        protected override Collection<string> GetRequiredColumnNamesCore()
        {
            var requiredColumnNamesCore= base.GetRequiredColumnNamesCore();
            requiredColumnNamesCore.Add(_colourColumnName);
            requiredColumnNamesCore.Add(_directionColumnName);
            requiredColumnNamesCore.Add(_bufferPenSizeColumnName);
            requiredColumnNamesCore.Add(_bufferPenSizeDistanceUnitColumnName);
            return requiredColumnNamesCore;
        }

        public override bool IsVisible(Feature feature)
        {
            // When no sub-style has been cached yet, one is built for this feature.
            var sectionLineStyle= _sectionLineStyles.Values.FirstOrDefault()
                ?? new SectionLineStyle(this, new SectionLineKey(GetColour(feature), GetDirection(feature)));
            // Visibility is decided by the centre-line style alone. A fallback style built above
            // is used once and is not stored in the cache.
            return sectionLineStyle.IsVisible(feature);
        }
        #endregion
        
        #region Subclasses
        /// <summary>
        /// One cached rendering per colour/direction pair: an area style for the buffer, a line
        /// style for the centre line, and the token of the last draw that used it.
        /// </summary>
        private sealed class SectionLineStyle
        {
            #region Fields
            
            private readonly AreaCustomStyle _areaCustomStyle;
            private readonly LineCustomStyle _lineCustomStyle;
            private readonly SectionLineCustomStyle _sectionLineCustomStyle;
            private object _timeStamp;
            
            #endregion
            #region Constructors
            
            public SectionLineStyle(SectionLineCustomStyle sectionLineCustomStyle, SectionLineKey sectionLineKey)
            {
                // Both styles share this colour. The buffer fill is built from it using the
                // parent's BufferFillAlpha.
                var colour= MapManager.GetGeoColour(sectionLineKey.Colour, 255);
                _areaCustomStyle = new AreaCustomStyle
                {
                    FillBrush = new SolidCustomGeoBrush(new GeoColor(sectionLineCustomStyle._bufferFillAlpha, colour)),
                    OutlinePenColour = colour,
                    OutlinePenStyle = LineDashStyle.Solid,
                };
                // When Direction is true, the arrow goes at the start and a round cap at the end;
                // when false, the caps swap, so the arrow always marks exactly one end.
                var startCap= sectionLineKey.Direction? DrawingLineCap.Arrow: DrawingLineCap.Round;
                var endCap= sectionLineKey.Direction? DrawingLineCap.Round: DrawingLineCap.Arrow;
                _lineCustomStyle = new LineCustomStyle
                {
                    CentrePenColour = colour,
                    CentrePenSize = sectionLineCustomStyle._centrePenSize,
                    CentrePenSizeDistanceUnit = sectionLineCustomStyle._centrePenSizeDistanceUnit,
                    CentrePenStyle = LineDashStyle.Solid,
                    EndCap= endCap,
                    StartCap= startCap,
                };
                _sectionLineCustomStyle= sectionLineCustomStyle;
            }
            
            #endregion
            #region Methods
            
            /// <summary>
            /// Pen sizes and units are re-read from the parent on every call, so setting changes
            /// take effect without rebuilding. The buffer area is drawn before the line, and the
            /// token is stored last to mark this sub-style as used in the current pass.
            /// </summary>
            public void Draw(HolebaseSI.Model.Map.MapParameters mapParameters, GeoCanvas canvas, Collection<SimpleCandidate> labelsInThisLayer,
                Collection<SimpleCandidate> labelsInAllLayers, Feature feature, BaseShape baseShape, object timeStamp)
            {
                _areaCustomStyle.MapParameters= mapParameters;
                _areaCustomStyle.OutlinePenSize= _sectionLineCustomStyle._bufferOutlinePenSize;
                _areaCustomStyle.OutlinePenSizeDistanceUnit= _sectionLineCustomStyle._bufferOutlinePenSizeDistanceUnit;
                _areaCustomStyle.Draw(new[] {baseShape}, canvas, labelsInThisLayer, labelsInAllLayers);
                _lineCustomStyle.MapParameters = mapParameters;
                _lineCustomStyle.CentrePenSize = _sectionLineCustomStyle._centrePenSize;
                _lineCustomStyle.CentrePenSizeDistanceUnit = _sectionLineCustomStyle._centrePenSizeDistanceUnit;
                _lineCustomStyle.Draw(new[] { feature }, canvas, labelsInThisLayer, labelsInAllLayers);
                _timeStamp = timeStamp;
            }
            
            public void DrawSample(HolebaseSI.Model.Map.MapParameters mapParameters, GeoCanvas canvas, DrawingRectangleF drawingExtent)
            {
                _areaCustomStyle.DrawSample(canvas, drawingExtent);
                _lineCustomStyle.DrawSample(canvas, drawingExtent);
            }
            
            public AreaBaseShape GetBuffer(BaseShape baseShape, HolebaseSI.Model.Map.MapParameters mapParameters)
            {
                return GetBuffer(baseShape.GetFeature(), mapParameters);
            }

            /// <summary>
            /// For a zero or missing width, returns the centre-line style's own buffer. Otherwise
            /// it defers to the parent, which buffers the shape by the width column and cannot loop
            /// back here because the width is already known to be positive.
            /// </summary>
            public AreaBaseShape GetBuffer(Feature feature, HolebaseSI.Model.Map.MapParameters mapParameters)
            {
                if (_sectionLineCustomStyle.GetOuterPenSize(feature) <= 0.0f)
                {
                    return _lineCustomStyle.GetBuffer(feature, mapParameters);
                }
                _sectionLineCustomStyle.GetOuterPenSizeDistanceUnit(feature);
                var baseShape= feature.GetShape();
                return _sectionLineCustomStyle.GetBuffer(baseShape, mapParameters);
            }

            public bool IsVisible(Feature feature)
            {
                return _lineCustomStyle.IsVisible(feature);
            }

            /// <summary>
            /// Compares the token objects by reference. A style that has never been drawn holds
            /// null, so it never matches a live token.
            /// </summary>
            public bool HasTimeStamp(object timeStamp)
            {
                return Equals(_timeStamp, timeStamp);
            }
            
            #endregion
        }
        
        /// <summary>
        /// Immutable cache key. Equality uses direction and the colour string, and the hash is
        /// computed once in the constructor.
        /// </summary>
        private sealed class SectionLineKey
        {
            #region Fields
            
            public readonly string Colour;
            public readonly bool Direction;
            private readonly int _hashCode;
            
            #endregion
            #region Constructors
            
            public SectionLineKey(string colour, bool direction)
            {
                Colour = colour;
                Direction = direction;
                // The anonymous type's hash combines both values, so equal keys give equal hashes,
                // as Equals requires.
                _hashCode = new {colour, direction}.GetHashCode();
            }
            
            #endregion
            #region Methods
            
            public override bool Equals(object obj)
            {
                var that = obj as SectionLineKey;
                return that!= null && (ReferenceEquals(this, that) || Direction== that.Direction && Colour== that.Colour);
            }
            
            public override int GetHashCode()
            {
                return _hashCode;
            }
            
            public override string ToString()
            {
                return Colour+" "+Direction;
            }
            
            #endregion
        }
        #endregion
    }
}
