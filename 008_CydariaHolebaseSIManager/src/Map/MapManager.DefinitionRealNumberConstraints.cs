/*
 * Chooses the constraint set for a map layer theme whose property definition has a real-number
 * type, based on the aggregate (average, count, maximum or minimum) and the theme condition. The
 * choice is made by C# overload resolution on the static types of the aggregate and condition
 * arguments, so the caller must hold concretely typed values. Each overload forwards only the
 * layer definition to one of three shared helpers. BeginsWith, Contains, EndsWith and NotContains
 * conditions give invalid-combination constraints; comparison and range conditions give
 * real-number constraints for average and maximum, and natural-number constraints with a true flag
 * for count. The methods are static and keep no state, so call order does not matter.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using System;

namespace Cydaria.HolebaseSI.Manager.Map
{
  public sealed partial class MapManager : IDisposable
  {
    /// <summary>
    /// Average combined with an EndsWith condition is rejected. The property, type, aggregate and
    /// condition arguments only steer overload resolution, so a variable of one of these types that
    /// holds null still binds here.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
    {
      // Only the layer definition reaches the helper, so the invalid-combination result depends on
      // that definition alone and not on the condition's contents.
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Average with EqualTo keeps the real-number domain. An average of real values is itself real,
    /// so the compared value is not limited to whole numbers.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
    {
      // The real-number helper takes only the definition; nothing from the condition, such as its
      // compared value, is checked at this stage.
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Average with GreaterThan uses the same real-number constraints as EqualTo. Strict and
    /// non-strict comparisons are not told apart when choosing the constraints.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Average with GreaterThanOrEqualTo shares the real-number result of GreaterThan, so changing
    /// one of them without the other would make the two comparisons behave differently.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Average with LessThan gives real-number constraints, matching GreaterThan, so the direction
    /// of the comparison does not affect the result.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Average with LessThanOrEqualTo gives the same real-number constraints as the other ordered
    /// comparisons for this aggregate.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Average with NotContains is rejected in the same way as EndsWith, even though NotEqualTo is
    /// accepted for this aggregate.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
    {
      // Sends the definition to the invalid-combination helper, the same target used by every
      // BeginsWith, Contains, EndsWith and NotContains overload in this group.
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Average with NotEqualTo counts as a comparison, not a substring test, so it gets real-number
    /// constraints.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Average with Range gives real-number constraints. Both bounds of the range are therefore
    /// treated like a single compared value, and this method does not check them against each
    /// other.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Count with BeginsWith is rejected. Whatever the type of the underlying property, every
    /// condition paired with count is decided by the condition type alone.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
    {
      // Count combinations are invalid only for the BeginsWith, Contains, EndsWith and NotContains
      // conditions, as with the other aggregates.
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Count with Contains is rejected, with the same invalid-combination result as BeginsWith.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
    {
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Count with EndsWith is rejected, completing the text-match conditions for this aggregate
    /// apart from NotContains further on.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
    {
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Count with EqualTo does not keep the real-number domain of the property. The aggregate turns
    /// the operand into a natural number, so the constraints come from the natural-number helper.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
    {
      // Passes true as the second argument. Every Count overload in this file passes the same
      // value, so changing it here alone would make EqualTo differ from the other count
      // comparisons.
      return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
    }

    /// <summary>
    /// Count with GreaterThan also uses the natural-number constraints with the flag set to true,
    /// in the same way as EqualTo.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
    {
      return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
    }

    /// <summary>
    /// Count with GreaterThanOrEqualTo gives the same natural-number result as GreaterThan.
    /// Strictness does not change the constraints.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
    {
      return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
    }

    /// <summary>
    /// Count with LessThan gives natural-number constraints with the flag set to true, in the same
    /// way as the other count comparisons.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
    {
      return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
    }

    /// <summary>
    /// Count with LessThanOrEqualTo gives the same natural-number constraints as LessThan.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
    {
      return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
    }

    /// <summary>
    /// Count with NotContains is rejected, so an unordered comparison is accepted for count only in
    /// its NotEqualTo form.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
    {
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Count with NotEqualTo gives natural-number constraints with the flag set to true, unlike
    /// NotContains just above.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
    {
      return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
    }

    /// <summary>
    /// Count with Range gives natural-number constraints, so both range bounds come under the same
    /// whole-number domain as a single comparison value.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
    {
      // Uses the same call and flag as the other count comparisons. Both bounds of a count range
      // go through these shared constraints, and this method does not check them against each
      // other.
      return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
    }

    /// <summary>
    /// Maximum with BeginsWith is rejected. The maximum aggregate follows the same pattern as
    /// average, not the natural-number pattern of count.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
    {
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Maximum with Contains is rejected with the invalid-combination constraints.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
    {
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Maximum with EndsWith is rejected, the same as for average and count.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
    {
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Maximum with EqualTo keeps the real-number domain. The largest of several real values is one
    /// of those values, so the operand stays real.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Maximum with GreaterThan gives real-number constraints, the same as average with
    /// GreaterThan.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Maximum with GreaterThanOrEqualTo gives the same real-number result as GreaterThan for this
    /// aggregate.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Maximum with LessThan gives real-number constraints, so ordered comparisons are handled
    /// alike in both directions.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Maximum with LessThanOrEqualTo gives real-number constraints, in line with LessThan.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Maximum with NotContains is rejected, while NotEqualTo, just below, is accepted.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
    {
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Maximum with NotEqualTo gives the real-number constraints used by the other comparisons on
    /// this aggregate.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Maximum with Range gives real-number constraints, the same as average with Range.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
    {
      return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Minimum with BeginsWith is rejected, following the average and maximum overloads for this
    /// condition.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
    {
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Minimum with Contains is rejected with the same invalid-combination constraints.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
    {
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }

    /// <summary>
    /// Minimum with EndsWith is rejected. Like every overload here, it forwards only the layer
    /// definition to its helper.
    /// </summary>
    internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
    {
      return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
    }
  }
}
