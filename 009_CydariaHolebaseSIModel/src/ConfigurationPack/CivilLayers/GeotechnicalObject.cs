/*
 * The same object kinds as CivilObject without profile views, in a different order, so their
 * numeric values do not match.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    public enum GeotechnicalObject
    {
        Surface,
        Fence,
        PlanStrip,
        ProfileStrip,
        PlanBorehole,
        ModelBorehole,
    }
}
