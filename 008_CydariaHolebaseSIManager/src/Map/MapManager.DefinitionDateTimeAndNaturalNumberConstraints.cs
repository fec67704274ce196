/*
 * Decides which constraints a map layer property offers for each combination of property value
 * type, aggregate and theme condition, with one overload per combination. Every body forwards to
 * one of three helpers: the property's distinct stored values, date-time constraints built with a
 * null aggregate, or an invalid-combination result built from the layer definition alone. Among
 * the date-time overloads, ordering comparisons and ranges always give date-time constraints, and
 * every text-matching condition gives an invalid combination. The equality pair gives distinct
 * values under minimum and no aggregate, but an invalid combination under sum. The single
 * natural-number overload, average with begins-with, is also invalid.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using System.Data.Common;

using System;
using System.Drawing.Imaging;
using System.IO.Compression;
using Cydaria.Shared.Utilities;
using System.Drawing.Drawing2D;
using NCalc;
using log4net;

#region

#endregion

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        #region <<MethodGroup CreateMapLayerPropertyConstraints2>>
        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Minimum aggregate with equal-to on a date-time property resolves to the property's
        /// distinct stored values, so the condition can offer concrete values to pick from. The
        /// type, aggregate and condition arguments are not read in the body; they only decide which
        /// overload runs.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            #region <<code>>
            // The helper gets no aggregate, so a minimum here gives exactly what the matching
            // no-aggregate equal-to overload further down gives, since that overload makes the
            // same call.
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Greater-than under minimum goes to the date-time helper with the aggregate dropped, so
        /// the constraints match those of greater-than with no aggregate or with a sum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            #region <<code>>
            // This literal null and the default(MapLayerPropertyAggregate?) used in neighbouring
            // overloads both supply a null aggregate value.
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Greater-than-or-equal makes the same call as greater-than, so the helper cannot tell an
        /// inclusive bound from a strict one. Any difference between the two must be handled after
        /// this result is returned.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Less-than under minimum also yields date-time constraints with a null aggregate. It is
        /// the same call as every other ordering comparison in this group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Less-than-or-equal under minimum follows the other ordering comparisons. Its result is
        /// identical to less-than here, because the condition object is never passed on.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Not-contains is a text-matching condition, and against a minimum date-time value it is
        /// reported as an invalid combination. Only the layer definition is passed on, so the
        /// result cannot vary with the chosen property.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            #region <<code>>
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Not-equal-to under minimum shares equal-to's result, the property's distinct stored
        /// values, giving a list of values to exclude.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Range under minimum goes to the same date-time helper as the one-sided comparisons.
        /// Nothing passed to the helper tells a range apart from a single bound.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
            #endregion
        }
        #endregion
        #endregion

        #region <<MethodGroup 5>>
        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// The no-aggregate group starts here. Begins-with on an unaggregated date-time value is an
        /// invalid combination, and contains and ends-with below are handled the same way.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            #region <<code>>
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Contains with no aggregate is invalid for a date-time property. The call is identical to
        /// begins-with and ends-with, so all three text conditions produce the same result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            #region <<code>>
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Ends-with is the last of the three text-matching conditions that are rejected for an
        /// unaggregated date-time property.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            #region <<code>>
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Equal-to with no aggregate returns distinct stored values, the same call as the minimum
        /// equal-to overload. Keep these two aligned when changing either one.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Greater-than with no aggregate yields date-time constraints. Because a null aggregate is
        /// passed, this matches the minimum and sum variants of the same condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Greater-than-or-equal with no aggregate is routed like greater-than. The inclusive or
        /// strict distinction is not forwarded.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Less-than with no aggregate gives date-time constraints, built from the layer definition
        /// and property only.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Less-than-or-equal with no aggregate makes the same date-time call as the other ordering
        /// conditions in this group.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Not-contains with no aggregate is invalid, consistent with every other text-matching
        /// condition on a date-time property.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            #region <<code>>
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Not-equal-to with no aggregate returns distinct values. For example, a call with a
        /// date-time type, no aggregate and a not-equal-to condition gets the value list, while the
        /// same call with a sum aggregate gets an invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Range with no aggregate yields date-time constraints with a null aggregate, the same as
        /// range under minimum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion
        #endregion

        #region <<MethodGroup 10>>
        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// The sum group starts here. Begins-with on summed date-time values is an invalid
        /// combination, as in the other groups that include this condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            #region <<code>>
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Contains under sum is invalid. Only the layer definition reaches the helper, so the
        /// property definition plays no part in the result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            #region <<code>>
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Ends-with under sum is rejected like the other text-matching conditions.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            #region <<code>>
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Sum with equal-to breaks from the minimum and no-aggregate groups, which send equal-to
        /// to the distinct-values helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            #region <<code>>
            // Equal-to under a sum aggregate is treated as an invalid combination, because the
            // distinct stored values cannot match a summed value.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Greater-than under sum still yields date-time constraints with a null aggregate. The
        /// helper therefore builds the same constraints as for an unaggregated date-time property,
        /// even though the sum is what gets compared.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Greater-than-or-equal under sum is routed exactly like greater-than under sum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Less-than under sum gives date-time constraints, the same as less-than under minimum or
        /// with no aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Less-than-or-equal under sum makes the same date-time call, with the aggregate dropped.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Not-contains under sum is invalid. Together with the two equality conditions, this makes
        /// every non-ordering condition in the sum group invalid.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            #region <<code>>
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Not-equal-to under sum returns the invalid-combination result, where the other two
        /// groups return distinct values.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            #region <<code>>
            // Unlike the minimum and no-aggregate groups, not-equal-to with a sum aggregate is
            // treated as an invalid combination, as is equal-to under the same aggregate.
            // Changing either case will make the two equality conditions behave differently for
            // sums.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion

        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// Range under sum yields date-time constraints with a null aggregate. Ranges and one-sided
        /// comparisons are the only conditions the sum group accepts.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            #region <<code>>
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, default(MapLayerPropertyAggregate?));
            #endregion
        }
        #endregion
        #endregion

        #region <<MethodGroup 15>>
        #region <<Method GetMapLayerPropertyConstraints>>
        /// <summary>
        /// For a natural-number property with an average aggregate, begins-with is an invalid
        /// combination. As with the date-time text conditions, only the layer definition is handed
        /// to the helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            #region <<code>>
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
            #endregion
        }
        #endregion
        #endregion

    }
}
