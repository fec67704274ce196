/*
 * A hatch brush wrapper whose brush comparison checks the hatch style and both colours. Two
 * brushes built separately with the same pattern and colours therefore count as equal.
 */
using System;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public sealed class HatchCustomGeoBrush : CustomGeoBrush<GeoHatchBrush>
    {
        public HatchCustomGeoBrush(GeoHatchStyle hatchStyle, GeoColor foregroundColor, GeoColor backgroundColor)
            : base(new GeoHatchBrush(hatchStyle, foregroundColor, backgroundColor))
        {
        }

        protected override bool Equals(GeoHatchBrush left, GeoHatchBrush right)
        {
            return left.BackgroundColor == right.BackgroundColor && left.ForegroundColor == right.ForegroundColor && left.HatchStyle == right.HatchStyle;
        }
    }
}
