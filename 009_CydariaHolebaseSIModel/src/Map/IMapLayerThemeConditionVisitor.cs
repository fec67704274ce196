/*
 * Eleven overloads, one per condition class, in the same alphabetical order as the eleven
 * MapLayerThemeConditionType members. Each member name is its class name without the
 * MapLayerThemeCondition suffix. Keep the two lists in step when adding or removing a condition
 * kind.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerThemeConditionVisitor
    {
        void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition);
        void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition);
        void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition);
        void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition);
        void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition);
        void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition);
        void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition);
        void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition);
        void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition);
        void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition);
        void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition);
    }
}
