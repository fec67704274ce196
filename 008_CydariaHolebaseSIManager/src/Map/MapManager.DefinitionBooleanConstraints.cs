/*
 * Picks the constraint set for a map theme condition applied to a boolean property-definition
 * property, with one overload for each pairing of aggregate (average, count, maximum, minimum) and
 * condition kind. Each overload reads only the layer definition. The property, property type,
 * aggregate and condition arguments are never read, so their only effect is to decide, by their
 * types, which overload runs. Every pairing shown gets one of two results:
 * GetInvalidCombinationMapLayerPropertyConstraints, or GetNaturalNumberMapLayerPropertyConstraints
 * called with true. Only count paired with equal-to, not-equal-to or one of the four ordering
 * comparisons takes the natural-number path; every other pairing shown is invalid. The overloads
 * are static and keep no state of their own, so calls can come in any order.
 */
using System;
using System.Linq.Expressions;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using System.Data.SqlClient;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        /// <summary>
        /// Average paired with contains is rejected. Every average overload in this file returns
        /// the invalid-combination constraints, whatever the condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // Only the layer definition is passed on, so
            // GetInvalidCombinationMapLayerPropertyConstraints gets nothing that says which
            // aggregate or condition was rejected.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Ends-with under average is rejected the same way as contains. None of the aggregate or
        /// condition arguments is dereferenced here, so a null variable passed for any of them does
        /// not change the result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Equal-to under average is invalid, while equal-to under count further down takes the
        /// natural-number path. For this condition the aggregate type alone decides between the two
        /// results.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than under average returns the invalid-combination constraints. Overload
        /// resolution routes exactly this type pairing here, so allowing it means changing this
        /// body only.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than-or-equal-to under average is rejected like strict greater-than. The two are
        /// separate overloads, so changing one leaves the other as it is.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than under average is rejected, mirroring greater-than above.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than-or-equal-to under average is rejected in the same way.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-contains under average is rejected. Not-contains is rejected under average, count
        /// and maximum, and contains under all four aggregates shown.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-equal-to under average is rejected, whereas the count overload for not-equal-to is
        /// accepted.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Range under average is rejected. Range is rejected under average, count and maximum
        /// alike.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The count pairings start here. Begins-with under count is rejected, which shows that the
        /// count aggregate alone does not make a pairing valid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains under count is rejected, although count paired with the comparison conditions
        /// is accepted below.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Ends-with under count is rejected like the other text-matching conditions under count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Equal-to under count is the first accepted pairing. It hands the layer definition to the
        /// natural-number builder instead of the invalid-combination one.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // All six accepted count overloads pass the same true argument here, and the layer
            // definition is the only other input.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Greater-than under count is accepted. A condition such as count greater than 5 reaches
        /// this overload by its type alone; the threshold inside the condition is never read, so 5
        /// and 500 give the same constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Greater-than-or-equal-to under count is accepted, with the same call and the same true
        /// argument as strict greater-than.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Less-than under count is accepted and routed to the natural-number builder.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Less-than-or-equal-to under count is accepted in the same way.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Not-contains under count is rejected, even though it sits among the accepted count
        /// overloads.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-equal-to under count is accepted. With equal-to and the four ordering comparisons,
        /// this makes six accepted pairings, and these are the only accepted ones in the file.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Range under count is rejected. Under count, the ordering comparisons are accepted but
        /// range is not.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The maximum pairings start here. Every one shown returns the invalid-combination
        /// constraints, whatever the condition, beginning with begins-with.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains under maximum is rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Ends-with under maximum is rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Equal-to under maximum is rejected, unlike equal-to under count. Swapping the aggregate
        /// from count to maximum changes the result for the same condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than under maximum is rejected, though the same condition is accepted under
        /// count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than-or-equal-to under maximum is rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than under maximum is rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than-or-equal-to under maximum is rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-contains under maximum is rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-equal-to under maximum is rejected, while under count it is accepted.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Range under maximum is rejected, as it is under average and count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The minimum pairings start here. Begins-with under minimum is rejected, matching the
        /// maximum and count results for begins-with.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains under minimum is rejected, so contains is invalid under average, count, maximum
        /// and minimum alike.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Ends-with under minimum is rejected, so ends-with is invalid under all four aggregates
        /// shown.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
    }
}
