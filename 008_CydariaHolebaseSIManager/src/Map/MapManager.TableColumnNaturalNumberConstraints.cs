/*
 * Decides, for a whole-number table column, what a theme value may be for each pairing of
 * aggregate and condition, with one overload per pairing. Every overload returns straight from one
 * of three MapManager helpers: whole-number limits, the column's distinct values, or an
 * invalid-combination result. All three helpers receive the same layer definition. The column is
 * passed on only by the no-aggregate EqualTo, GreaterThan and GreaterThanOrEqualTo overloads,
 * while the Count overloads pass the literal true. Nothing is stored between calls, so the
 * overloads need no set order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using ThinkGeo.MapSuite.Core;
using Colour = System.Drawing.Color;
using Cydaria.HolebaseSI.Model.ConfigurationPack;

namespace Cydaria.HolebaseSI.Manager.Map
{
	sealed public partial class MapManager : IDisposable
	{
		#region Map Layer Property constraints

		/// <summary>
		/// Each overload covers one aggregate and condition pair for a whole-number table column.
		/// The overload is chosen only by the static parameter types, and the column-type,
		/// aggregate and condition arguments are never read in the bodies. Supporting a new pair
		/// means adding an overload with those exact parameter types.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
		{
			// For Count, the whole-number limits come from the layer definition alone. The column
			// is not passed on, so the limits do not depend on the values stored in the column.
			return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
		}

		/// <summary>
		/// The condition parameter only steers overload resolution. A null argument whose static
		/// type is LessThanMapLayerThemeCondition still binds here and gets the same limits,
		/// because the body never reads it.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
		{
			// LessThan shares the Count limits used for GreaterThanOrEqualTo, so the direction of
			// the comparison does not change the allowed range.
			return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
		}

		/// <summary>
		/// All three ordered comparisons under Count hand the helper identical arguments: the layer
		/// definition and true.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
		{
			// The literal true binds the bool overload of the whole-number helper. Passing the
			// column here instead would switch to the per-column lookup that the no-aggregate
			// comparisons at the end of this region use.
			return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
		}

		/// <summary>
		/// Only the layer definition reaches the invalid-combination helper, so the rejection is
		/// the same whichever column is chosen.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
		{
			// Count with NotContains is rejected. NotEqualTo, Range and the ordered comparisons
			// under Count all get whole-number limits.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// Moving this pairing to a value list would mean calling
		/// GetDistinctValuesMapLayerPropertyConstraints with the column, as the no-aggregate
		/// EqualTo overload does.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
		{
			// NotEqualTo on a count gets numeric limits rather than a distinct-value list, unlike
			// EqualTo with no aggregate.
			return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
		}

		/// <summary>
		/// Range makes the same single helper call as the other numeric Count overloads, with no
		/// second call for an upper bound. It is the only Range pairing in this region that gets
		/// limits.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
		{
			// Range gets the same single set of limits as the one-value comparisons under Count.
			return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
		}

		/// <summary>
		/// Under Maximum every condition is rejected for a whole-number column, including the
		/// numeric comparisons, EqualTo and Range as well as the text matches. The overloads from
		/// here through the Range one all return the invalid-combination result.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
		{
			// BeginsWith is a text match, and it is rejected here just as it is with no aggregate
			// further down.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// Contains gets the invalid result under Maximum, Minimum and None, so no overload in this
		/// region accepts it for a whole-number column.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);

		}

		/// <summary>
		/// EndsWith is rejected under each aggregate that has an EndsWith overload here: Maximum,
		/// Minimum and None.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
		{
			// EqualTo under Maximum is rejected, while the same condition with no aggregate gets
			// the column's distinct values.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// GreaterThan is rejected here but gets per-column whole-number limits with no aggregate,
		/// so for this condition the aggregate alone decides the outcome.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// GreaterThanOrEqualTo is the only condition here that reaches whole-number limits under
		/// two aggregates, Count and None. Under Maximum and Minimum it is still rejected.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// Under Count, LessThan receives whole-number limits. Under Maximum it receives the
		/// invalid result.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// LessThanOrEqualTo follows LessThan: limits under Count, rejection under Maximum and
		/// Minimum.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// NotContains is rejected under Count, Maximum and Minimum, the three aggregates that have
		/// a NotContains overload here.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// NotEqualTo splits by aggregate: whole-number limits under Count, rejection under Maximum
		/// and Minimum.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// This is the last Maximum overload. Together with the ten above it covers every condition
		/// type used in this region.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);

		}

		/// <summary>
		/// Minimum follows Maximum exactly: every condition, including EqualTo and Range, is marked
		/// invalid for a whole-number column.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// The Minimum group mirrors the Maximum group overload for overload. Nothing ties the two
		/// together, so a rule changed for one aggregate has to be changed by hand in the other.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
		{
			// As in the Maximum group, no argument from the column reaches the result, so the
			// outcome is fixed by the pairing alone.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// EqualTo under Minimum gets the invalid result. Only the no-aggregate EqualTo overload
		/// lists values.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// GreaterThan and GreaterThanOrEqualTo are rejected under Minimum even though the column
		/// holds whole numbers.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// LessThan is treated as under Maximum: every Minimum comparison returns before any limit
		/// lookup.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// NotContains under Minimum matches its Count and Maximum forms.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// NotEqualTo under Minimum is rejected, unlike its Count form, which gets flag-based
		/// limits.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// Range under Minimum is rejected as under Maximum. That leaves Count as the only
		/// aggregate where Range is allowed.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);

		}

		/// <summary>
		/// With no aggregate, the text conditions BeginsWith, Contains and EndsWith are rejected
		/// for a whole-number column.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
		{
			// The same invalid-combination helper as for the Maximum and Minimum text matches is
			// used here. Dropping the aggregate does not widen what the text conditions accept.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// Contains returns before the column is looked at, as the other text matches do.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);

		}

		/// <summary>
		/// This is the third text match under None. All three ignore the column argument.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// Both the layer definition and the column go to the distinct-value helper, in that order.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
		{
			// EqualTo without an aggregate gets the column's distinct values instead of numeric
			// limits. It is the only pair in this group that returns a value list.
			return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
		}

		/// <summary>
		/// GreaterThan reaches whole-number limits only through this no-aggregate overload in this
		/// region.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
		{
			// Unlike the Count overloads, the column itself is passed here rather than the flag,
			// so the limits are looked up for this column.
			return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
		}

		/// <summary>
		/// Of the six None overloads, three are rejected, one lists values, and two, this one and
		/// GreaterThan, get per-column limits.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition
			, TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType
			, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
		{
			// Same lookup as GreaterThan, so the inclusive and exclusive forms share one set of
			// limits for the column.
			return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
		}

		#endregion
	}
}
