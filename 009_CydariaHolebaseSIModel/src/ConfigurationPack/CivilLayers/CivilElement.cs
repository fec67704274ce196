/*
 * Kinds of drawing element that civil layer settings refer to, plus an Undefined value.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    public enum CivilElement
    {
        CrossingBoundaries,
        CrossingAlignments,
        PointMarkers,
        PointLabels,
        StripLabels,
        Text,
        Hatches,
        Symbols,
        Undefined
    }
}
