/*
 * Works out the constraints a map layer property may take for each combination of property value
 * type, aggregate and theme condition, with one static overload per combination. The property
 * type, aggregate and condition arguments only steer C# overload resolution to the right method.
 * Each body is a single call into a shared helper: the invalid-combination result, real-number
 * constraints, distinct-value constraints, or one of two natural-number forms. Every text-matching
 * condition here (BeginsWith, Contains, EndsWith, NotContains) leads to the invalid-combination
 * helper. The methods keep no state of their own, so they can be called in any order.
 */
using System;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    { 
        #region Constraints Methods

        /// <summary>
        /// Chosen when the arguments are a natural-number property type, a Minimum aggregate and an
        /// EndsWith condition. A suffix test on a numeric minimum is treated as an invalid
        /// combination, so the result is built from the theme definition alone and the property
        /// definition is not forwarded.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum with EqualTo goes to the real-number helper rather than a natural-number one. A
        /// minimum of natural-number values is therefore constrained along the same path as a
        /// real-number property, and only the theme definition is passed.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Switching this call to a natural-number helper would change the constraints for
            // every theme that compares a natural-number minimum for equality.
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThan on a Minimum aggregate follows EqualTo to the real-number helper. The
        /// property definition and the three marker arguments serve only to pick this overload and
        /// are not passed on.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThanOrEqualTo uses the same real-number route as the other ordering comparisons
        /// in the Minimum group. Keep these siblings in step when the Minimum mapping changes, or
        /// the comparisons would produce inconsistent constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThan under Minimum also returns real-number constraints built only from the theme
        /// definition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThanOrEqualTo under Minimum follows the same real-number route as LessThan.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotContains is a text condition, so under Minimum it is rejected through the
        /// invalid-combination helper, matching EndsWith in this group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo under Minimum goes to real-number constraints. This differs from the None
        /// aggregate, where NotEqualTo draws distinct values using the property definition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Range under Minimum closes the Minimum group and shares its real-number result. The
        /// group therefore gives two outcomes: invalid for text conditions and real-number for
        /// every comparison.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Start of the None aggregate group for natural-number properties. BeginsWith is a text
        /// condition and is rejected like the other prefix and suffix tests.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains with no aggregate is also routed to the invalid-combination helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EndsWith with no aggregate is rejected the same way as under Minimum and Sum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EqualTo with no aggregate is one of only two routes here that pass the property
        /// definition to the distinct-values helper, so the result can depend on the property as
        /// well as on the theme definition. NotEqualTo is the other.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Both arguments are needed: dropping the property definition would leave the helper
            // with only the theme definition to work from.
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }

        /// <summary>
        /// GreaterThan with no aggregate calls the three-argument natural-number helper with the
        /// property definition and an explicit null. For example, a natural-number property themed
        /// by GreaterThan without aggregation arrives here and yields
        /// GetNaturalNumberMapLayerPropertyConstraints(definition, property, null).
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // The null fills the helper's third parameter. Its effect is decided inside the
            // helper, so keep it null in line with the other ordering comparisons of this group.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// GreaterThanOrEqualTo with no aggregate takes the same natural-number call as
        /// GreaterThan.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// LessThan with no aggregate also forwards the property definition and null to the
        /// natural-number helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// LessThanOrEqualTo completes the four ordering comparisons of the None group, and all
        /// four share one call.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// NotContains with no aggregate is rejected as an invalid combination, like every text
        /// condition in this document.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo mirrors EqualTo in the None group and returns distinct-value constraints
        /// built from the theme and property definitions.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }

        /// <summary>
        /// Range with no aggregate joins the ordering comparisons on the natural-number helper with
        /// a null third argument, not the distinct-values path used by EqualTo and NotEqualTo.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Start of the Sum aggregate group for natural-number properties. BeginsWith is rejected
        /// through the invalid-combination helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains on a summed value is rejected in the same way.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EndsWith on a summed value is also an invalid combination.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Under Sum, EqualTo uses the two-argument natural-number helper with true. The property
        /// definition is not passed, unlike the None group, so the result depends only on the theme
        /// definition and that flag.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // The literal true selects a different helper signature from the (definition,
            // property, null) form used when there is no aggregate. Mixing the two forms up would
            // change which constraints a summed property gets.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// GreaterThan under Sum shares the EqualTo call, so every comparison on a sum yields the
        /// same natural-number constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// GreaterThanOrEqualTo under Sum uses the same natural-number call with true.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// LessThan under Sum is also handled by the flagged natural-number helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// LessThanOrEqualTo under Sum follows the same route.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// NotContains under Sum is the last text condition of the group and returns the
        /// invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo under Sum stays on the natural-number helper. The None group sends NotEqualTo
        /// to distinct values instead, because only there is the property definition forwarded.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Range under Sum, for example a summed natural-number property themed by Range, resolves
        /// here and yields GetNaturalNumberMapLayerPropertyConstraints(definition, true), the same
        /// as every other comparison in the Sum group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// First real-number combination: an Average aggregate with BeginsWith is rejected through
        /// the invalid-combination helper, as with natural-number properties.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains on an averaged real number is also an invalid combination, built from the theme
        /// definition alone.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        #endregion
    }
}
