/*
 * Contract for a map style with a size and an offset, each with an optional ThinkGeo DistanceUnit,
 * plus an optional offset position.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map 
{
    public interface ISizeStyle
    {
        float Offset { get; set; }
        MapOffsetPosition? OffsetPosition { get; set; }
        DistanceUnit? OffsetUnit { get; set; }
        float Size { get; set; }
        DistanceUnit? SizeUnit { get; set; }
    }
}
