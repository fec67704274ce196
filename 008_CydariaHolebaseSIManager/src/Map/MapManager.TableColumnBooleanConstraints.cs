/*
 * Decides, for a table-column property holding yes/no values, which constraints a theme map layer
 * gets for each pairing of aggregate and theme condition. Each overload is a static function with
 * one call in its body. It forwards only the layer definition, either to a builder for refused
 * combinations or to a builder for whole-number limits. Which builder runs depends only on the
 * parameter types, so choosing the overload is the whole decision and no runtime check is made.
 * Here only count reaches the whole-number builder, and only with numeric comparisons. Average,
 * maximum and minimum always reach the refusal builder.
 */
using System;

using NCalc;

using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// Manager responsible for performing all map-related operations.
    /// Including management of map layers, producing theme maps as well as
    /// saving queries.
    /// </summary>
    public sealed partial class MapManager : IDisposable
    {

        #region Internal Static Methods

#pragma warning disable 0618
        /// <summary>
        /// These overloads form a lookup table keyed on parameter types. Only the aggregate and
        /// condition types vary between them, and no parameter value is read, so each method gives
        /// the same kind of result for any instance of its types. The layer definition is the only
        /// argument passed on, so the returned constraints are built for that layer. The
        /// obsolete-member warning is switched off around this region, so obsolete types in these
        /// signatures are not reported here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // Every average overload here refuses its condition. This includes not-equal-to and
            // range, which a count accepts.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// The not-equal-to parameter only selects this overload. Its value is never dereferenced
        /// in this body, so a null held in a variable of that type returns the same refusal for the
        /// same layer.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // The count overload for not-equal-to further down calls the whole-number builder
            // instead. Changing only the aggregate type turns a refusal into accepted limits.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// A range under average is refused, while the range overload for count is accepted. The
        /// result therefore cannot be keyed on the condition type alone.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // Only the layer definition is passed on, so this refusal can vary by layer but never
            // by the range's bounds, which this body does not read.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Begins-with, contains and ends-with compare text, but a count is a number. These
        /// conditions are refused for counts.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // Begins-with under count goes to the refusal builder, and the layer definition is its
            // only input.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains is one of three text matches refused for a count, with begins-with and
        /// ends-with. Not-contains is refused separately further down.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // The body is identical to the begins-with one above. The contains condition object
            // plays no part in what is returned.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Ends-with completes the prefix, substring and suffix tests on a count. All three share
        /// the same refusal call.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // For a given layer definition this returns the same kind of refusal as the other two
            // text matches.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// A count is a whole number whatever the column holds, so each accepted numeric comparison
        /// on it shares the same limits. A threshold of 3 suits a count, while 2.5 does not.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // The condition object is not passed on. Equal-to and every other accepted comparison
            // on a count therefore reach the builder with identical arguments for the same layer
            // definition.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// The compiler picks this overload from the static argument types. An argument whose
        /// static type is a base condition class cannot bind to this parameter.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // Example: greater-than on a count and less-than on a count for the same layer both
            // end in the same call with the same two arguments. They therefore get the same kind
            // of limits.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Greater-than-or-equal-to differs from greater-than only in its parameter type. The
        /// bodies match, so the inclusive-or-exclusive distinction does not reach the builder.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // The layer definition and the literal flag are the only inputs. The condition's own
            // data never affects these limits.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Less-than mirrors greater-than on a count: same builder, same arguments, same result for
        /// a given layer.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // As with the other numeric comparisons, the less-than condition value is ignored.
            // Only the parameter type matters.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Less-than-or-equal-to is the last of the single-bound comparisons accepted for a count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // The call is identical to those for less-than and greater-than-or-equal-to. A new
            // numeric condition on a count would take the same form to match them.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Not-contains is treated as a text match, not as a negated equality. A count of a yes/no
        /// column is a number, so a substring test on it is refused, while not-equal-to just below
        /// is accepted.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // The refusal matches the one for begins-with, contains and ends-with under count.
            // Not-contains is grouped with the text matches, not with not-equal-to.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-equal-to on a count gets the same whole-number limits as the other numeric
        /// comparisons. For counts, only the text matches, including not-contains above, are
        /// refused.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // Average with not-equal-to sends the same layer to the refusal builder. Only the
            // aggregate type differs from this overload, yet the outcome is the opposite.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// A range on a count takes the same whole-number limits as a single comparison. True is
        /// passed as the second argument by all seven accepted count overloads (equal-to,
        /// greater-than, greater-than-or-equal-to, less-than, less-than-or-equal-to, not-equal-to
        /// and range), so a change to it should be made in all of them together.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // A range has two bounds, yet it goes through the same single call as one comparison.
            // The builder sees only the layer definition and the flag, never the bounds.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Maximum over a yes/no column is refused with every condition in this set, whether the
        /// condition compares numbers or text.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // The maximum group covers eleven conditions, text and numeric alike. Every body is
            // the same single refusal call on the layer definition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains under maximum is refused, as it is under count. For text matches the aggregate
        /// makes no difference here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // The aggregate and condition arguments are not read. A null held in either typed
            // variable gives the same refusal for the layer.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Ends-with under maximum follows the begins-with and contains overloads just above.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // The same refusal call again. Only the parameter list tells this overload apart from
            // its neighbours.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Equal-to is refused here even though it is accepted for a count. The result depends on
        /// the aggregate, not only on the condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // The maximum aggregate decides the refusal before the condition's kind matters, just
            // as average does for not-equal-to and range.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than is accepted for a count but refused here. The count and maximum groups
        /// differ for every numeric comparison.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // The refusal is built from the layer definition alone, so the greater-than threshold
            // has no effect on the result.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than-or-equal-to under maximum is refused in the same way as greater-than.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than under maximum mirrors greater-than: refused with the layer definition as the
        /// only input.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than-or-equal-to under maximum is refused, unlike the matching count overload.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-contains under maximum is refused, as it is under count and average. It is refused
        /// for every aggregate shown here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-equal-to under maximum is refused, which matches average and differs from count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Range is the last maximum overload. It is refused like every other condition in this
        /// group, so maximum never reaches the whole-number builder.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // The range bounds are not read, so a range with any bounds returns the same refusal
            // for a given layer.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum follows the same rule as maximum: every condition, numeric or text, returns the
        /// invalid-combination constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // The minimum group starts with the text matches. Each body is the same single refusal
            // call used for maximum.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Contains under minimum is refused for the same layer definition, whatever the condition
        /// holds.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Ends-with under minimum completes the three text matches in this group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// As with maximum, numeric comparisons on a minimum are refused. Only the count aggregate
        /// yields accepted limits for a yes/no column.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Equal-to under minimum is refused even though equal-to is accepted for a count. The
            // aggregate, not the condition, decides here.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than under minimum is refused. Its body matches the greater-than overload under
        /// maximum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Greater-than-or-equal-to under minimum is refused, matching maximum and differing from
        /// count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than under minimum reaches the refusal builder with only the layer definition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Less-than-or-equal-to under minimum is refused, like every numeric comparison in this
        /// group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-contains under minimum is refused, as it is under every aggregate here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Not-equal-to under minimum is the last overload before the obsolete-member warning is
        /// restored. It is refused like the rest of the minimum group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // Like every minimum body, this forwards only the layer definition. The aggregate and
            // condition objects play no part in the refusal.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
#pragma warning restore 0618

        #endregion
    }
}
