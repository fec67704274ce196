/*
 * A shared, stateless style that draws nothing, has no buffer and reports every feature as
 * invisible. It can fill a style slot where no output is wanted. Its one instance is built in the
 * static constructor, and the private constructor prevents others from being created.
 */
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public sealed class EmptyCustomStyle : CustomStyle
    {
        public static readonly EmptyCustomStyle Instance;

        static EmptyCustomStyle()
        {
            Instance = new EmptyCustomStyle();
        }

        private EmptyCustomStyle()
        {
        }

        protected override void DrawCore(MapParameters mapParameters, IEnumerable<Feature> features, GeoCanvas canvas,
            Collection<SimpleCandidate> labelsInThisLayer, Collection<SimpleCandidate> labelsInAllLayers)
        {
        }

        protected override void DrawSampleCore(MapParameters mapParameters, GeoCanvas canvas, DrawingRectangleF drawingExtent)
        {
        }

        /// <summary>
        /// A style that never draws covers no area, so both buffer overloads return null.
        /// </summary>
        public override AreaBaseShape GetBuffer(BaseShape baseShape, MapParameters mapParameters)
        {
            return null;
        }

        public override AreaBaseShape GetBuffer(Feature feature, MapParameters mapParameters)
        {
            return null;
        }

        /// <summary>
        /// Equality rests only on the type, so every instance of this style compares equal to any
        /// other.
        /// </summary>
        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return typeof(EmptyCustomStyle);
        }

        public override bool IsVisible(Feature feature)
        {
            return false;
        }
    }
}
