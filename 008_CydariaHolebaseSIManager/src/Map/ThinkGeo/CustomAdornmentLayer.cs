using System;
using System.Collections.ObjectModel;
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    /// <summary>
    /// Base class for all custom adornment layers
    /// </summary>
    [Serializable]
    public abstract class CustomAdornmentLayer : AdornmentLayer, IMapParametersConsumer
    {
        private MapParameters _mapParameters;

        /// <summary>
        /// Called when [draw core].
        /// </summary>
        /// <param name="mapParameters">The map parameters.</param>
        /// <param name="canvas">The canvas.</param>
        protected abstract void DrawCore(MapParameters mapParameters, GeoCanvas canvas);

        /// <summary>
        /// Gets or sets the map parameters.
        /// </summary>
        /// <value>The map parameters.</value>
        public MapParameters MapParameters
        {
            get { return _mapParameters; }
            set { _mapParameters = value; }
        }

        /// <summary>
        /// Called when [draw core].
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="labelsInAllLayers">The labels in all layers.</param>
        protected sealed override void DrawCore(GeoCanvas canvas, Collection<SimpleCandidate> labelsInAllLayers)
        {
            // Nothing is drawn until map parameters are set, including the base adornment drawing.
            if (_mapParameters != null)
            {
                // The size is scaled up only for this draw and always restored, even on failure,
                // so repeated draws do not compound the scaling.
                float tempWidth = Width;
                float tempHeight = Height;
                try
                {
                    Width = Width * _mapParameters.DpiScaleUpRatio;
                    Height = Height * _mapParameters.DpiScaleUpRatio;
                    // The base layer draws first, then the subclass draws on the same canvas with
                    // the scaled size.
                    base.DrawCore(canvas, labelsInAllLayers);
                    this.DrawCore(_mapParameters, canvas);
                }
                finally
                {
                    Width = tempWidth;
                    Height = tempHeight;
                }
            }
        }

        /// <summary>
        /// Gets the drawing location.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="adornmentWidth">Width of the adornment.</param>
        /// <param name="adornmentHeight">Height of the adornment.</param>
        /// <returns/>
        public sealed override ScreenPointF GetDrawingLocation(GeoCanvas canvas, float adornmentWidth,
            float adornmentHeight)
        {
            ScreenPointF returnValue = base.GetDrawingLocation(canvas, adornmentWidth, adornmentHeight);
            // The base location already includes the unscaled pixel offsets; they are swapped for
            // scaled ones. Example: offset 10 at ratio 2 moves the point 10 pixels further.
            float dpiScaleUpRatio = MapParameters.GetDpiScaleUpRatio(canvas.Dpi);
            float newXOffset = XOffsetInPixel*dpiScaleUpRatio;
            float newYOffset = YOffsetInPixel*dpiScaleUpRatio;
            returnValue = new ScreenPointF(returnValue.X - XOffsetInPixel + newXOffset, returnValue.Y - YOffsetInPixel + newYOffset);
            return returnValue;
        }
    }
}
