/*
 * Eleven condition kinds matching the IMapLayerThemeConditionVisitor overloads, numbered 0 to 10.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public enum MapLayerThemeConditionType
    {
        BeginsWith, Contains, EndsWith, EqualTo, GreaterThan, GreaterThanOrEqualTo, LessThan, LessThanOrEqualTo,
        NotContains, NotEqualTo, Range
    }
}
