/*
 * Decides, for a table-column map layer property of boolean or date-time type, whether a given
 * aggregate and theme condition may be combined, and returns the matching property constraints. C#
 * overload resolution picks the overload from the static types of the last three arguments. Those
 * three objects are never read in the bodies, so they only steer the choice. A rejected
 * combination sends just the worker to GetInvalidCombinationMapLayerPropertyConstraints. An
 * accepted one passes the worker and the column to GetBooleanMapLayerPropertyConstraints or
 * GetDateTimeMapLayerPropertyConstraints. Of the overloads below, booleans are accepted only with
 * no aggregate and an equal-to or not-equal-to condition, and date-times only with an average
 * aggregate and an equality, ordering or range condition.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager
    {
        /// <summary>
        /// Boolean column, minimum aggregate, range condition: rejected. Only the worker reaches
        /// the invalid-combination helper; the column, type, aggregate and condition arguments are
        /// ignored.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Boolean column, no aggregate, equal-to condition: accepted. This is one of only two
        /// boolean pairings that reach GetBooleanMapLayerPropertyConstraints, so the column is
        /// forwarded along with the worker. For example, a plain boolean column tested for equality
        /// resolves to this overload and gets the boolean constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetBooleanMapLayerPropertyConstraints(iMapLayerWorker, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Greater-than on a non-aggregated boolean is rejected. Among the no-aggregate boolean
        /// overloads, only equal-to and not-equal-to reach the boolean helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Rejected like strict greater-than. No ordering condition is accepted for a boolean
        /// column without an aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Less-than on a non-aggregated boolean: rejected, and the column is not passed on.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Less-than-or-equal-to on a non-aggregated boolean: rejected, completing the four
        /// ordering conditions that all fail here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Begins-with on a non-aggregated boolean: rejected. Begins-with, contains, ends-with and
        /// not-contains are all turned down for this type and aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Contains on a non-aggregated boolean: rejected, as with the other text-matching
        /// conditions.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Ends-with on a non-aggregated boolean: rejected; only the worker is forwarded.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Not-equal-to on a non-aggregated boolean: accepted. It makes the same call with the same
        /// two arguments as the equal-to overload, so both conditions yield identical constraints;
        /// the condition kind does not alter the result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetBooleanMapLayerPropertyConstraints(iMapLayerWorker, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Not-contains on a non-aggregated boolean is rejected, even though not-equal-to with the
        /// same aggregate is accepted.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Range on a non-aggregated boolean: rejected, matching the rejection of range under a
        /// minimum aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Boolean column, sum aggregate, range condition: rejected. Every sum overload for a
        /// boolean column gives the invalid-combination result, whatever the condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Begins-with under a sum aggregate on a boolean: rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Contains under a sum aggregate on a boolean: rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Ends-with under a sum aggregate on a boolean: rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Equal-to under a sum aggregate on a boolean is rejected, although the same condition
        /// with no aggregate is accepted. The aggregate alone decides the outcome here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Greater-than under a sum aggregate on a boolean: rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Greater-than-or-equal-to under a sum aggregate on a boolean: rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Less-than under a sum aggregate on a boolean: rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Less-than-or-equal-to under a sum aggregate on a boolean: rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Not-contains under a sum aggregate on a boolean: rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Not-equal-to under a sum aggregate on a boolean is rejected, unlike the no-aggregate
        /// not-equal-to overload, which reaches the boolean helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Date-time column, average aggregate, begins-with condition: rejected. Under an average
        /// aggregate, the text-matching conditions begins-with, contains, ends-with and
        /// not-contains are the ones turned down for date-time.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Contains on an averaged date-time: rejected; only the worker is forwarded.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Ends-with on an averaged date-time: rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Equal-to on an averaged date-time: accepted. The worker and column go to
        /// GetDateTimeMapLayerPropertyConstraints. For example, an average of a date-time column
        /// compared for equality resolves here and receives date-time constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerWorker, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Greater-than on an averaged date-time: accepted, through the same date-time helper call
        /// as equal-to.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerWorker, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Greater-than-or-equal-to on an averaged date-time: accepted, with the same two arguments
        /// forwarded, so the result does not depend on the condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerWorker, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Less-than on an averaged date-time: accepted via the date-time helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerWorker, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Less-than-or-equal-to on an averaged date-time: accepted. All four ordering conditions
        /// lead to the same date-time constraints call.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerWorker, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Not-contains on an averaged date-time is rejected. The neighbouring not-equal-to
        /// overload is accepted, so the split falls between text-matching and comparison
        /// conditions.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }

        /// <summary>
        /// Not-equal-to on an averaged date-time: accepted, giving the same result as equal-to
        /// because the helper receives identical arguments.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerWorker, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Range on an averaged date-time is accepted, whereas range on a boolean column is
        /// rejected under every aggregate shown.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerWorker, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Date-time column, count aggregate, begins-with condition: rejected. Only the worker is
        /// passed to the invalid-combination helper, and the column is not read.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerWorker, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerWorker);
        }
    }
}
