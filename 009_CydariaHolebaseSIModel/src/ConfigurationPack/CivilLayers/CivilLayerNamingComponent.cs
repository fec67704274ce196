/*
 * Parts that a civil layer name can be built from, or None.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    public enum CivilLayerNamingComponent
    {
        None,
        Object,
        Element,
        Stratum
    }
}
