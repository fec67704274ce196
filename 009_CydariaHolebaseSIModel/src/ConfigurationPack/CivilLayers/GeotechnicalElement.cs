/*
 * Drawing elements for geotechnical objects: markers, labels, text, hatches and symbols.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    public enum GeotechnicalElement
    {
        PointMarkers,
        PointLabels,
        Text,
        Hatches,
        Symbols
    }
}
