/*
 * Kinds of civil drawing object: boreholes, strips, profile views, surfaces and fences.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    public enum CivilObject
    {
        ModelBoreholes,
        PlanBoreholes,
        PlanStrips,
        ProfileStrips,
        ProfileViews,
        Surfaces,
        Fences,
    }
}
