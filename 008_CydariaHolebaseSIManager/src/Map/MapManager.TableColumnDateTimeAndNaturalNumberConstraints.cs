/*
 * Picks the value constraints a map-layer theme may use when the themed property reads a table
 * column, for date/time columns with no aggregate or a sum, and for natural-number columns with an
 * average or a count. Every overload takes the layer definition, the column property, a property
 * type, an aggregate and a theme condition. Ordinary C# overload resolution on the static types of
 * the last three arguments decides which body runs. None of the bodies reads those three
 * arguments. Each one forwards the definition, and sometimes the column, to one of four helpers in
 * the partial class: distinct values, date/time, natural number, or invalid combination. No state
 * is kept here, so the overloads can be called in any order.
 */
using System;

using NCalc;

using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// A manager class for maps
    /// </summary>
    public sealed partial class MapManager : IDisposable
    {
        #region MapLayerData

        #endregion

        #region CurrentValue

        #endregion

        #region Constraints

        #region Base case

        /// <summary>
        /// Equal-to on an unaggregated date/time column gets distinct-value constraints instead of
        /// date/time constraints, the same outcome as not-equal-to further down. The property type,
        /// aggregate and condition arguments only steer overload resolution to this body and are
        /// never read.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Both the definition and the column are passed on, because the distinct-values helper
            // takes the column as well; the invalid-combination helper used elsewhere in this file
            // takes only the definition.
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Greater-than on an unaggregated date/time column is answered by the date/time helper
        /// rather than by distinct values. For example, a date/time property with the none
        /// aggregate and a greater-than condition lands here and gets date/time constraints, while
        /// the same property with the sum aggregate lands in the sum overload further down and gets
        /// an invalid combination.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // The column is passed along with the definition, the same two arguments the
            // distinct-values helper receives, so the date/time constraints can depend on which
            // column is themed.
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Greater-than-or-equal-to on an unaggregated date/time column is routed exactly like
        /// greater-than. Whether the bound is inclusive is not passed to the helper, so the
        /// constraints it returns cannot differ between the strict and inclusive forms.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // Same helper and arguments as the greater-than overload above; only the condition's
            // static type differs.
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Less-than on an unaggregated date/time column also gets date/time constraints, so all
        /// four ordering conditions share one helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // The direction of the comparison is not handed on, so the helper returns the same
            // kind of result for upper and lower bounds.
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // Less-than-or-equal-to on an unaggregated date/time column gets date/time constraints,
            // the same as greater-than, greater-than-or-equal-to and less-than on the same column.
            // Changing one of these comparison overloads does not
            // change the others, so each must be edited on its own.
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Not-contains on an unaggregated date/time column is rejected as an invalid combination.
        /// Among the none-aggregate date/time overloads here, this is the only condition that does
        /// not get usable constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // Only the definition is passed. The invalid-combination result therefore cannot
            // depend on the column or on which condition was refused.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-equal-to mirrors equal-to: both use the distinct-values helper with the definition
        /// and the column, so they offer the same choices.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // Passes the same two arguments as the equal-to overload, so changing the
            // distinct-values helper affects both conditions together.
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// A range condition on an unaggregated date/time column uses the same date/time helper as
        /// the four single-bound comparisons. Any change in that helper therefore reaches range and
        /// comparison themes alike.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // The column is passed as well as the definition, matching the other date/time calls
            // in this group.
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Every sum overload for a date/time column in this file returns an invalid combination,
        /// whatever the condition. That covers text conditions such as begins-with and also
        /// comparisons and ranges that are valid when there is no aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains with a sum aggregate on a date/time column is refused, like the other sum
        /// overloads.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Ends-with on a summed date/time column is also an invalid combination.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Unlike the none-aggregate case, equal-to on a summed date/time column gets no distinct
        /// values. The aggregate alone changes the result from usable to invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than with a sum is refused. The unaggregated greater-than overload above is not
        /// affected, because overload resolution keeps the two apart through the aggregate's type.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than-or-equal-to with a sum gives the same invalid result as greater-than.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than on a summed date/time column is refused like the other sum comparisons.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than-or-equal-to with a sum is refused too, although the none-aggregate overload
        /// for this condition returns date/time constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-contains stays invalid with a sum, just as it is without an aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-equal-to with a sum returns an invalid combination instead of the distinct values it
        /// gets without an aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// A range on a summed date/time column is refused, which completes the sum group: none of
        /// its overloads reaches the date/time, distinct-values or natural-number helpers.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// For a natural-number column with the average aggregate, every condition in this file is
        /// an invalid combination, starting with begins-with. Each overload still has to exist on
        /// its own, so that a call with these static types resolves to a refusal.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains on an averaged natural-number column is refused.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Ends-with on an averaged natural-number column is refused.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Equal-to is refused with an average, even though equal-to with a count on the same
        /// column type returns natural-number constraints below.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than with an average is refused. The count aggregate with greater-than is
        /// handled separately further down and does return constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than-or-equal-to with an average gives the invalid result as well.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than with an average is refused.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than-or-equal-to with an average is refused.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-contains with an average is refused, like the text conditions earlier in this group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-equal-to with an average is refused.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// A range on an averaged natural-number column is refused, which completes the average
        /// group: none of its overloads returns usable constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// For a natural-number column with the count aggregate, the text conditions are refused.
        /// Begins-with here is an invalid combination, while equal-to and greater-than below get
        /// natural-number constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains with a count is refused.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Ends-with with a count is refused, which completes the text conditions for this
        /// aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Equal-to with a count is the first combination in this file that reaches the
        /// natural-number helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Only the definition and the literal true are passed. The column is not handed on, so
            // the result cannot depend on which column is counted. The equal-to and greater-than
            // overloads make the same call, so they get identical constraints.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Greater-than with a count shares the equal-to overload's call exactly. A change that
        /// must affect only one of the two has to be made in that overload's own body, not in the
        /// helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // Same arguments as the equal-to call above: the definition and true, with no column.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        #endregion

        #endregion
    }
}
