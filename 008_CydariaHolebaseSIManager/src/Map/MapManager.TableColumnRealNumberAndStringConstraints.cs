/*
 * Maps one combination of table-column property, value type, aggregate and theme condition to the
 * constraints for a map layer theme, with one static overload per combination. C# overload
 * resolution picks the method from the types of the last three arguments, so the combination
 * itself does the lookup and no body branches. Each body forwards to one of three helpers: real
 * number constraints built from the definition and the column property, natural number constraints
 * built from the definition with the flag true, or a result marking the combination invalid. The
 * methods are static and share no state, so calls may come in any order.
 */
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using System;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        /// <summary>
        /// Real numbers with no aggregate and a Range condition form the only combination here that
        /// yields real number constraints. The type, aggregate and condition arguments serve only
        /// to select this overload by their types.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // The column property is passed on only in this body; every other overload in the file
            // hands its helper just the definition.
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Starts the block for real numbers with a Sum aggregate, in which each of the eleven
        /// conditions, BeginsWith through Range, resolves to the invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // Only the definition reaches the helper, so the invalid result here is the same
            // whatever column or condition values are supplied.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Text conditions such as Contains are rejected for a summed real number exactly as the
        /// numeric comparisons further down are; the Sum block draws no line between kinds of
        /// condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Like its neighbours, EndsWith with Sum has its own overload so that the pairing resolves
        /// to an explicit result; removing it would change which method, if any, these argument
        /// types bind to.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EqualTo is invalid here, yet a Count aggregate over strings accepts it further down, so
        /// validity depends on the aggregate and not on the condition alone.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThan with Sum is invalid; compare the Count block below, where the same condition
        /// gives natural number constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThanOrEqualTo follows the same rule as GreaterThan in this block, with the
        /// definition alone deciding the invalid result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThan with Sum is rejected in the same way; the order of overloads in the file has no
        /// bearing on which one C# selects.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThanOrEqualTo completes the ordered comparisons for Sum, and each of those four
        /// returns the invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotContains with Sum is invalid, matching its treatment under Count for strings below.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo with Sum is invalid, whereas the Count block accepts NotEqualTo as a natural
        /// number condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Only the aggregate separates this from the first overload: real number, None and Range
        /// gives real number constraints, while real number, Sum and Range gives the
        /// invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Starts the block for string values with an Average aggregate, in which each of the
        /// eleven conditions, BeginsWith through Range, returns the invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // Even a string condition such as BeginsWith is rejected once Average is chosen,
            // because the body hands the helper nothing but the definition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains with Average is invalid, the same outcome it has under Sum for real numbers.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EndsWith with Average takes the shared invalid path; no overload in this block reaches a
        /// constraint-building helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EqualTo with Average is invalid, while EqualTo with Count over strings, a few overloads
        /// below, is accepted.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThan with Average is rejected like every other Average condition here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThanOrEqualTo with Average returns the invalid-combination result built from the
        /// definition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThan with Average is invalid; an ordered comparison on strings is accepted in this
        /// file only when the aggregate is Count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThanOrEqualTo with Average follows the same invalid path as LessThan.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotContains with Average is invalid, as it is under every aggregate declared in this
        /// file.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo with Average is invalid, in contrast to NotEqualTo with Count below.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Range with Average closes the block and, like the rest of it, yields the
        /// invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Starts the block for strings with a Count aggregate, which splits by condition:
        /// BeginsWith, Contains, EndsWith and NotContains are invalid, while EqualTo, GreaterThan,
        /// GreaterThanOrEqualTo, LessThan, LessThanOrEqualTo, NotEqualTo and Range give natural
        /// number constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains with Count is rejected, one of the four text-matching conditions this block
        /// treats as invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EndsWith with Count takes the invalid path, like BeginsWith and Contains before it.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// For example, a string column with Count and EqualTo lands here and receives natural
        /// number constraints rather than the invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // The flag true is passed in every natural number case in this file, so changing it
            // here alone would make EqualTo behave differently from the other accepted Count
            // conditions.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// GreaterThan with Count is accepted and builds the same natural number constraints as
        /// EqualTo.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// GreaterThanOrEqualTo with Count returns natural number constraints from the definition
        /// and the flag true.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// LessThan with Count is accepted, the same outcome as the other ordered comparisons in
        /// this block.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// LessThanOrEqualTo with Count yields natural number constraints identical to those of
        /// LessThan.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// NotContains with Count sits between accepted conditions in file order but is invalid,
        /// the last of the four text-matching conditions rejected under Count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo with Count is accepted and takes the natural number path with the flag true.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Among the overloads in this file, Range is accepted only here with Count over strings
        /// and at the top with a real number and no aggregate; under Sum and Average it is invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Maximum over strings appears here only with BeginsWith, which returns the
        /// invalid-combination result; no other condition is declared for Maximum in this file.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
    }
}
