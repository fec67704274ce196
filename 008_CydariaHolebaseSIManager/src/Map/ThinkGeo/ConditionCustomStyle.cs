using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    /// <summary>
    /// A custom style which draws contained styles based on the composite rule used
    /// </summary>
    [Serializable]
    public abstract class ConditionCustomStyle : CustomStyle
    {
        private CustomStyle _style;

        /// <summary>
        /// Gets or sets the collection of styles that will be rendered
        /// </summary>
        /// <value>
        /// A collection of styles to be rendered
        /// </value>
        public CustomStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Clone this instance (deep)
        /// </summary>
        /// <returns>
        /// A cloned instance (deep)
        /// </returns>
        protected override Style CloneDeepCore()
        {
            // The contained style is deep-cloned so the copy does not share or dispose the
            // original's instance.
            var style = base.CloneDeepCore() as ConditionCustomStyle;
            if (_style != null)
                style._style = _style.CloneDeep();
            return style;
        }

        /// <summary>
        /// Disposes the unmanaged resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The contained style is owned and disposed with this style, and the field is cleared
            // through the ref.
            if (disposing)
                Disposable.Dispose(ref _style);

            base.Dispose(disposing);
        }

        /// <summary>
        /// The draw core.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="features">The features.</param>
        /// <param name="canvas">The canvas.</param>
        /// <param name="labelsInThisLayer">Labels in this layer.</param>
        /// <param name="labelsInAllLayers">Labels in all layers.</param>
        protected override void DrawCore(MapParameters mapParameters, IEnumerable<Feature> features, GeoCanvas canvas,
            Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
            // The contained style gets this style's map parameters before each draw so both use
            // the same scale and DPI settings.
            _style.MapParameters = MapParameters;
            // A feature is drawn only if the subclass condition and the contained style's own
            // visibility both hold.
            ICollection<Feature> matchingFeatures = new LinkedList<Feature>();
            foreach (var feature in features)
            {
                if (IsVisible(feature))
                    matchingFeatures.Add(feature);
            }

            // The contained style is not called when no feature matches.
            if (matchingFeatures.Count > 0)
                Style.Draw(matchingFeatures, canvas, labelsInThisLayer, labelsInAllLayers);
        }

        /// <summary>
        /// Draws the sample core.
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="canvas">The canvas.</param>
        /// <param name="drawingExtent">The drawing extent.</param>
        protected override void DrawSampleCore(MapParameters mapParameters, GeoCanvas canvas, DrawingRectangleF drawingExtent)
        {
            // Legend samples always draw the contained style, whatever the condition.
            _style.MapParameters = MapParameters;
            _style.DrawSample(canvas, drawingExtent);
        }

        /// <summary>
        /// Gets the buffer.
        /// </summary>
        /// <param name="baseShape">The base shape.</param>
        /// <param name="mapParameters">The map parameters.</param>
        /// <returns></returns>
        public override AreaBaseShape GetBuffer(BaseShape baseShape, MapParameters mapParameters)
        {
            // Buffer size comes only from the contained style; the condition does not affect it.
            return _style.GetBuffer(baseShape, mapParameters);
        }

        /// <summary>
        /// Gets the buffer.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="mapParameters">The map parameters.</param>
        /// <returns></returns>
        public override AreaBaseShape GetBuffer(Feature feature, MapParameters mapParameters)
        {
            return _style.GetBuffer(feature, mapParameters);
        }
    }
}
