/*
 * Picks the constraints for a map layer property that reads a table column, based on four things:
 * the column, its number type (natural or real), the aggregate (None, Sum, Average or Count) and
 * the theme condition. There is one static overload for each combination. None of the bodies reads
 * the type, aggregate or condition argument; those arguments only decide which body runs. Each
 * body returns the result of one of three helpers: natural-number constraints, invalid-combination
 * constraints or distinct-values constraints. No body reads state from a MapManager instance, and
 * the calls need no particular order.
 */
using System;

using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        #region Property Constraint Queries

        /// <summary>
        /// Natural-number column, no aggregate, LessThan condition. This case yields natural-number
        /// constraints built from the definition and the column, not an invalid result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // The column goes to the helper together with the definition. The Sum and Average
            // overloads below pass only the definition, so the column can shape the result only in
            // cases like this one.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Handles LessThanOrEqualTo with the same natural-number, no-aggregate pairing as the
        /// overload above, and returns the same result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // The body matches the LessThan and Range overloads word for word. If the
            // natural-number rule changes for one of these three, change the other two as well, or
            // the three conditions will constrain the same column differently.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// NotContains on a natural-number column with no aggregate is classed as an invalid
        /// combination. It is the only condition in the no-aggregate group that gets this result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // Only the layer definition reaches the invalid-combination helper; the column is
            // dropped. The Sum and Average groups below get their invalid results the same way.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo is the only case in this file answered with distinct values rather than
        /// natural-number or invalid constraints. A theme that excludes one natural-number value,
        /// with no aggregate, lands here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // Gives the distinct-values helper both the definition and the column, the same
            // argument pair the natural-number helper receives in the other no-aggregate cases.
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Range is the third no-aggregate condition that shares the natural-number helper with
        /// LessThan and LessThanOrEqualTo, so all three give identical constraints for the same
        /// column.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // The column is passed through here as well, so a Range theme and a LessThan theme on
            // the same column end up with identical constraints.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Starts the Sum group for natural-number columns. Every one of its eleven overloads, from
        /// BeginsWith through Range, returns the invalid-combination result. That includes the
        /// ordering conditions, which are valid without an aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // For example, a theme that sums a natural-number column and tests it with BeginsWith
            // arrives here and gets the invalid result from the definition alone.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains under Sum is invalid, just like BeginsWith and EndsWith next to it.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // The column and the Sum aggregate are not read. The invalid result depends only on
            // which overload was selected.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EndsWith under Sum closes the run of text-style conditions in this group, all of which
        /// are invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // Same invalid-combination call as the other Sum overloads.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EqualTo under Sum is invalid. In the Count group for real numbers below, EqualTo instead
        /// yields natural-number constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Passes only the definition, so a column-specific constraint can never come back for
            // this combination.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThan under Sum is invalid, although the same kind of condition is accepted
        /// without an aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // Invalid result built from the layer definition alone.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThanOrEqualTo under Sum follows the same invalid rule as GreaterThan.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // Same call as its neighbours. Making this case valid would mean replacing this body,
            // and only this body.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Compare with the no-aggregate LessThan overload: same column type and condition, but
        /// adding Sum changes the result from natural-number constraints to invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // The aggregate argument decides the outcome only by selecting this overload; its
            // value is never inspected.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThanOrEqualTo under Sum is likewise invalid, unlike its no-aggregate counterpart.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // Invalid-combination result from the definition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotContains is invalid with Sum, just as it is with no aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // Definition-only call, matching the no-aggregate NotContains overload.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo under Sum is invalid. Without an aggregate the same condition gets distinct
        /// values instead.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // No distinct-values lookup happens here; the column is not passed on.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Range under Sum is the last natural-number overload in this file, and it is invalid like
        /// the rest of the Sum group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // Invalid result. Range without an aggregate takes the natural-number helper instead.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Starts the Average group for real-number columns. All eleven conditions, from BeginsWith
        /// through Range, return the invalid-combination result, so this file builds no constraints
        /// for averaged real numbers.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // A real-number column averaged and tested with BeginsWith gets the invalid result
            // from the definition alone.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains under Average is invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // Same definition-only invalid call as the rest of this group.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EndsWith under Average is invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // The real-number type and the Average aggregate are not read here.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EqualTo under Average is invalid. With Count instead of Average, the same column type
        /// and condition yield natural-number constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Invalid-combination result.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThan under Average is invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // Definition-only invalid call.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThanOrEqualTo under Average is invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // Same invalid call as GreaterThan above.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThan under Average is invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // Invalid result built from the definition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThanOrEqualTo under Average is invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // Definition-only invalid call.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotContains under Average is invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // Same invalid call. The column does not take part.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo under Average is invalid; no distinct-values lookup is made.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // Invalid-combination result.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Range under Average is invalid, which closes the Average group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // Last invalid call for averaged real numbers.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Starts the Count group for real-number columns. BeginsWith, Contains and EndsWith are
        /// invalid; EqualTo and the four ordering conditions yield natural-number constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // BeginsWith under Count gets the invalid result from the definition alone.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains under Count is invalid, like BeginsWith.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // Definition-only invalid call.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EndsWith under Count is the last of the three invalid conditions in this group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // Invalid result. The overloads after this one switch to the natural-number helper.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EqualTo under Count yields natural-number constraints even though the column is typed as
        /// real numbers. This is the only case in the file where a real-number column gets a
        /// non-invalid result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // The literal true is passed where the no-aggregate natural-number cases pass the
            // column, so the column does not reach the helper. The result depends on the
            // definition and that flag only.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// GreaterThan under Count gets the same natural-number result as EqualTo.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // Same call as the EqualTo overload: definition plus true, without the column.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// GreaterThanOrEqualTo under Count gets natural-number constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // Same flag-based natural-number call. Keep it in step with the other four Count
            // comparison overloads.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// LessThan under Count gets natural-number constraints. Under Average the same condition
        /// is invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // Definition plus true; the real-number column is not consulted.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// LessThanOrEqualTo under Count is the last overload in this file and follows the same
        /// natural-number rule as the other Count comparisons.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // Same call as the other Count comparison overloads, so all five Count comparisons
            // give identical constraints for a given definition.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        #endregion
    }
}
