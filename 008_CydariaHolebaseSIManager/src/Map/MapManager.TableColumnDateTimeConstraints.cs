/*
 * Decides which constraint set a map-layer property gets when a date-time table column is paired
 * with an aggregate and a theme condition, with one overload per pairing. Each overload passes
 * only the layer definition on, to one of two factories:
 * GetNaturalNumberMapLayerPropertyConstraints with a true flag, or
 * GetInvalidCombinationMapLayerPropertyConstraints. The aggregate decides most of the outcome.
 * Count with equality, ordering or range conditions gives natural-number constraints, while Count
 * with text-matching conditions is rejected, and Maximum, Minimum and None return the
 * invalid-combination result for every condition shown. The methods are static and read no
 * instance state, so they can be called in any order.
 */
using NCalc;
using Cydaria.HolebaseSI.Manager.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using Microsoft.SqlServer.Types;
using System;
using LumenWorks.Framework.IO.Csv;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        #region New END-OF-YEAR functions
        /// <summary>
        /// Count with Contains is rejected. These overloads are told apart only by the static types
        /// of their last three arguments, so C# overload resolution picks one only when a caller
        /// holds the arguments as these concrete types, or binds dynamically. Among the Count
        /// overloads here, Contains, EndsWith and NotContains are the only conditions routed to the
        /// invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Count with EndsWith is rejected like Contains, so a suffix test on a counted date-time
        /// column never produces numeric constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Count with EqualTo is the first pairing accepted. Its result comes from the
        /// natural-number factory, and every accepted Count overload passes the same true flag.
        /// Changing the flag here alone would make EqualTo behave differently from the other
        /// comparisons in this group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition,true);
        }
        /// <summary>
        /// Count with GreaterThan gives the same natural-number result as EqualTo. The condition
        /// type only decides which overload is bound, not the result, so the comparison direction
        /// is not examined here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition,true);
        }
        /// <summary>
        /// Count with GreaterThanOrEqualTo gives the same natural-number result. The inclusive and
        /// exclusive forms are not told apart at this level.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition,true);
        }
        /// <summary>
        /// Count with LessThan gives natural-number constraints. Only
        /// iMapLayerThemeMapLayerDefinition reaches the factory, so a null
        /// tableColumnMapLayerProperty, aggregate or condition variable has no effect on this call.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition,true);
        }
        /// <summary>
        /// Count with LessThanOrEqualTo matches LessThan and the other ordering comparisons:
        /// natural-number constraints with the shared true flag.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition,true);
        }
        /// <summary>
        /// Count with NotContains is rejected just as Contains is, so negating a text test does not
        /// make it acceptable under Count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Count with NotEqualTo is accepted with natural-number constraints, unlike NotContains
        /// above. Negation does not decide validity; the kind of condition does.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition,true);
        }
        /// <summary>
        /// Count with Range gives natural-number constraints. The condition's contents are never
        /// read, so no check on its bounds happens in this overload. This is the last Count pairing
        /// in the file.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition,true);
        }
        /// <summary>
        /// The Maximum group starts here. Every Maximum overload in this file returns the
        /// invalid-combination result, beginning with BeginsWith.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Maximum with Contains is rejected. Contains is rejected under all four aggregates in
        /// this file, so no aggregate choice makes it valid here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Maximum with EndsWith is rejected. Like Contains, EndsWith fails under Count, Maximum,
        /// Minimum and None alike.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Maximum with EqualTo is rejected, while Count with EqualTo is accepted. For example, the
        /// same EqualTo condition gives natural-number constraints when paired with a Count
        /// aggregate and the invalid result when paired with a Maximum aggregate, so the aggregate
        /// is what changes the outcome.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Maximum with GreaterThan is rejected. None of the ordering comparisons that Count
        /// accepts are accepted for Maximum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Maximum with GreaterThanOrEqualTo is rejected, consistent with the exclusive form above.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Maximum with LessThan is rejected; the lower-bound comparisons follow the same rule as
        /// the upper-bound ones.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Maximum with LessThanOrEqualTo is rejected. The factory receives only the layer
        /// definition, so what it builds cannot depend on which comparison was chosen.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Maximum with NotContains is rejected, as is every text-matching condition in this file
        /// whatever the aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Maximum with NotEqualTo is rejected, although Count accepts NotEqualTo.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Maximum with Range is rejected, which closes the Maximum group. Among the overloads
        /// here, Range is accepted only under Count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// The Minimum group starts here and mirrors Maximum pairing for pairing, with every
        /// condition giving the invalid-combination result. Keeping the two groups in step
        /// preserves that symmetry.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Minimum with Contains is rejected, matching Maximum and Count for this condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Minimum with EndsWith is rejected, as under every other aggregate in this file.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Minimum with EqualTo is rejected. Only Count turns EqualTo into natural-number
        /// constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Minimum with GreaterThan is rejected, the same as Maximum with GreaterThan.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Minimum with GreaterThanOrEqualTo is rejected; inclusive and exclusive forms are treated
        /// alike.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Minimum with LessThan is rejected, mirroring Maximum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Minimum with LessThanOrEqualTo is rejected. As with all these overloads, only the
        /// definition is forwarded.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Minimum with NotContains is rejected, as text-matching conditions are throughout this
        /// file.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Minimum with NotEqualTo is rejected, in contrast with Count, where NotEqualTo is
        /// accepted.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// Minimum with Range is rejected, which closes the Minimum group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// The None group starts here. Even with no aggregate applied, BeginsWith on a date-time
        /// table column gives the invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// None with Contains is rejected, so Contains fails under every aggregate in this file,
        /// None included.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <summary>
        /// None with EndsWith is rejected, the last pairing here. It is consistent with EndsWith
        /// being rejected under Count, Maximum and Minimum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        #endregion
    }
}
