/*
 * Decides which input constraints a string table-column property offers for each shown pairing of
 * aggregate (Maximum, Minimum, None, Sum) and theme condition. Each pairing has its own overload,
 * and the static types of the arguments pick it. Every overload forwards to one of three shared
 * helpers: one rejects the pairing, one gives free-text string constraints, and one gives a
 * pick-list of the column's distinct values. Only the None aggregate ever reaches the free-text or
 * pick-list helpers. No state is shared, so the overloads may be called in any order.
 */
using System;
using Microsoft.SqlServer.Types;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using NHibernate;
using NCalc;
using Cydaria.HoleBASESI.CoreResources;
using System.Drawing.Imaging;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// A manager to perform database manipulation based on the business rules applied by this application
    /// </summary>
    public sealed partial class MapManager : IDisposable
    {
        #region private
        #region methods
        /// <summary>
        /// Every pairing of a string property with the Maximum aggregate in this file returns the
        /// invalid-combination constraints. None of these bodies reads the property type, aggregate
        /// or condition arguments. Their types alone select the overload, so the parameter lists
        /// form the rule table. Only the definition is passed on, because rejecting a pairing needs
        /// no column values.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // A Contains condition over the Maximum of a string column ends here. The column
            // argument is never read, so every string column gets the same rejection for this
            // pairing.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The overloads in this group differ only in the type of the condition parameter. Adding a
        /// new condition type therefore means adding one more overload to each aggregate group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // A suffix test on a Maximum is rejected just like Contains above. The helper's result
            // does not depend on which condition was chosen.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EqualTo gets a pick-list of distinct values under the None aggregate further down, but
        /// once Maximum is applied it is rejected like every other condition in this group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // The caller sees exactly what the shared rejection helper builds for this layer
            // definition. The EqualTo argument plays no part in that result.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The four ordering conditions start here. Each is rejected, which agrees with the None
        /// group, where ordering is refused for strings even with no aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // Greater-than on a string maximum is rejected, and no bound value is read from the
            // condition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The inclusive form is rejected too. Whether the bound is inclusive or exclusive never
        /// changes the outcome for a string Maximum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than mirrors greater-than above. Both sides of the ordering are refused for this
        /// aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than-or-equal-to closes the ordering set for Maximum. All four ordering overloads
        /// return the same rejection.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotContains is a substring test like Contains, and like Contains it is rejected once
        /// Maximum is applied.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo is rejected here even though it shares the distinct-values pick-list with
        /// EqualTo under None.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Range needs an ordering on both bounds, and ordering is refused for a string Maximum, so
        /// Range is rejected as well.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // This is the last Maximum overload. Its body is the same single forwarding call as
            // the others in the group.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The Minimum aggregate on a string property is rejected for every condition in this file,
        /// including BeginsWith, just as in the Maximum group. If either group is changed, keep the
        /// two aligned.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // A BeginsWith prefix test over the smallest string in a group is refused. The same
            // condition with the None aggregate gets free-text constraints instead.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains with Minimum is rejected. The Minimum aggregate argument only steers overload
        /// resolution and is never read.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EndsWith with Minimum is rejected, so none of the pattern conditions can be combined
        /// with Minimum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EqualTo with Minimum is rejected, just as it is with Maximum. No pick-list is built for
        /// an aggregated string.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The ordering group for Minimum begins here. All four ordering conditions return the
        /// rejection result, as in the Maximum group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The inclusive lower bound is rejected for the same reason as the exclusive one above.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than with Minimum is rejected. Switching the aggregate from Maximum to Minimum does
        /// not change the answer for any condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than-or-equal-to with Minimum is rejected, which completes the ordering set for
        /// this aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotContains with Minimum is rejected, matching Contains in this group and NotContains in
        /// the Maximum group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo with Minimum is rejected. Under None it would share the distinct-values
        /// pick-list with EqualTo.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Range with Minimum is rejected, in line with the Maximum group and with Range under
        /// None.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // This is the last Minimum overload. Every overload in the group forwards only the
            // layer definition to the rejection helper.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// With the None aggregate, the string pairings here can yield usable constraints. The
        /// condition type then chooses between free text, a pick-list of distinct values, and
        /// rejection. No other aggregate in this file gets anything but rejection for a string
        /// property.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // The pattern conditions BeginsWith, Contains, EndsWith and NotContains take free text
            // when there is no aggregate. A partial pattern need not equal any stored value, so a
            // pick-list of whole values would not fit them.
            return GetStringMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// Contains with no aggregate goes to the free-text helper with the column, like BeginsWith
        /// above, so the user can type any fragment of text.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // The column property is passed on so the helper can tie the constraints to this
            // column. The rejection overloads leave it out.
            return GetStringMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// EndsWith with no aggregate also gets free text. It is the third of the four pattern
        /// conditions routed to the string helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // This is the same call as the Contains and BeginsWith overloads, so the three pattern
            // conditions produce constraints built the same way.
            return GetStringMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// EqualTo and NotEqualTo are the only two conditions in this file that are routed to the
        /// distinct-values helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // EqualTo with no aggregate offers the column's distinct values instead of free text.
            // An exact match can only succeed against a value already stored, so a typed value
            // absent from the column would match nothing. The table column property is passed so
            // the values can be drawn from that column.
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// GreaterThan, GreaterThanOrEqualTo, LessThan and LessThanOrEqualTo are rejected for a
        /// string property even with no aggregate. The four overloads below must stay consistent
        /// with each other, or one ordering comparison would be offered while its neighbours are
        /// refused.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // GreaterThan with no aggregate is rejected, even though the column holds plain,
            // unaggregated text values.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // The inclusive variant is rejected as well, keeping it consistent with the exclusive
            // one above.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // Less-than is rejected with no aggregate, so neither direction of ordering is offered
            // for a string column.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // This is the last ordering overload in the None group, and all four return the
            // rejection result.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotContains is grouped with Contains as free text, not with NotEqualTo, because it is a
        /// substring test rather than a whole-value comparison.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // Free text, as for Contains. A fragment that appears in no stored value is still
            // valid input here, which a pick-list of whole values could not offer.
            return GetStringMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// For the None group as a whole, four conditions get free text, two get distinct values,
        /// and the four ordering conditions plus Range are rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // NotEqualTo mirrors EqualTo and draws from the same distinct values. If one of the
            // two is changed without the other, a condition and its negation would offer different
            // kinds of input.
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty);
        }

        /// <summary>
        /// This matches the condition-type list for a string with no aggregate, which offers the
        /// four pattern conditions and the two equality ones but no ordering condition and no
        /// Range.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // Range with no aggregate is rejected. The single-sided ordering comparisons are rejected
            // for this string type, and a range needs the same ordering, so no bounded condition in
            // the None group is accepted.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The Sum aggregate is rejected for the pattern conditions as well, since a sum has no
        /// meaning for text values.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // BeginsWith with Sum is rejected, while the same condition under None gets free-text
            // constraints.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains with Sum is rejected. The condition-type list for a string with Sum is empty,
        /// so these overloads agree with what a user can be offered.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // The Sum aggregate argument is never read. Only its type sends the call to this
            // rejecting overload.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EndsWith with Sum is rejected, the same as the other pattern conditions in this group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // This rejection result is the same one returned for every Maximum and Minimum
            // pairing, so callers can handle every refused string pairing the same way.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        #endregion
        #endregion
    }
}
