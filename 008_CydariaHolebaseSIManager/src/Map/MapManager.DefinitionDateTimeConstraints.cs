/*
 * Chooses the value constraints for a map layer theme condition on a date-time property. There is
 * one overload for each pairing of aggregate type (average, count, maximum or minimum) with a
 * condition type. The types of the aggregate and condition arguments select the overload, and each
 * overload makes exactly one call to one of four helpers in the partial class: date-time,
 * distinct-value, natural-number or invalid-combination constraints. In this file every
 * text-matching condition (begins with, contains, ends with, not contains) gets the
 * invalid-combination result, and every count overload with another condition gets natural-number
 * constraints. Average and maximum send ordering and range tests to the date-time helper and
 * equality tests to distinct values.
 */
using System;
using System.Drawing;
using System.Windows;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Model;
using NHibernate;
using NHibernate.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HoleBASESI.Web.SDK;
using NHibernate.Criterion;
using ComboBox = System.Windows.Controls.ComboBox;
using Point = System.Windows.Point;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// MapManager class
    /// </summary>
    public sealed partial class MapManager : IDisposable
    {
        /// <summary>
        /// Average with greater-than. The dateTimeMapLayerPropertyType, aggregate and condition
        /// arguments only pick this overload. The result depends only on the layer definition and
        /// the property definition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // Null is passed as the third argument. Every date-time call in this file does the
            // same, so no overload adds anything to what the property definition supplies.
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Average with greater-than-or-equal-to gets the same date-time constraints as strict
        /// greater-than. Strict and inclusive bounds produce identical constraints here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Average with less-than. Like the other ordering conditions under average, it goes to the
        /// date-time helper with the property definition and a null third argument.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Average with less-than-or-equal-to. Its result is identical to the less-than overload,
        /// so changing one without the other would make inclusive and strict bounds behave
        /// differently.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Average with not-contains is rejected as an invalid combination. Only the layer
        /// definition reaches the helper, so the property definition has no effect on the result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Average with not-equal-to gets distinct-value constraints from the layer and property
        /// definitions, not a date-time range. This is the one average overload here that is
        /// neither invalid nor date-time.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }

        /// <summary>
        /// Average with a range condition goes to the same date-time helper with the same arguments
        /// as the single-bound comparisons. The range's two bounds therefore share one set of
        /// constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Count with begins-with is an invalid combination. Only the layer definition reaches the
        /// helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with contains: a text-matching condition, so it is rejected in the same way as
        /// begins-with.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with ends-with is also rejected. Every text-matching condition under count in this
        /// file gives the invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with equal-to gets natural-number constraints. The property definition is not
        /// passed on, so the result is the same whichever date-time property is counted.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // The literal true is the flag passed by every count overload in this file. A change
            // here should be matched in the other count cases to keep them consistent.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with greater-than uses the same natural-number constraints as equal-to, not the
        /// date-time helper the average and maximum aggregates use for this condition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with greater-than-or-equal-to: natural-number constraints with the flag true, the
        /// same as the other count comparisons.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with less-than: natural-number constraints, independent of the property
        /// definition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with less-than-or-equal-to matches the less-than case exactly.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with not-contains is the fourth text-matching condition under count. Like
        /// begins-with, contains and ends-with, it is an invalid combination.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with not-equal-to still gets natural-number constraints. Average and maximum send
        /// this condition to distinct values instead, so the aggregate decides the outcome.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with a range condition uses the same natural-number constraints as the single
        /// comparisons. Both bounds are constrained alike.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Maximum with begins-with is an invalid combination. Only the layer definition reaches
        /// the helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with contains: a text-matching condition, so the combination is rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with ends-with is rejected like the other text-matching conditions.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with equal-to offers distinct values from the layer and property definitions. A
        /// maximum date can be matched against dates that actually occur.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }

        /// <summary>
        /// Maximum with greater-than uses date-time constraints with a null third argument, the
        /// same as average with greater-than.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Maximum with greater-than-or-equal-to: identical date-time constraints to the strict
        /// greater-than case.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Maximum with less-than goes to the date-time helper with the property definition.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Maximum with less-than-or-equal-to: same result as maximum with less-than.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Maximum with not-contains: a text-matching condition, so the combination is rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with not-equal-to uses distinct values, the same as maximum with equal-to. Under
        /// maximum, equality and inequality share one set of constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }

        /// <summary>
        /// Maximum with a range condition uses the same date-time constraints as the single-bound
        /// comparisons.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetDateTimeMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
        }

        /// <summary>
        /// Minimum with begins-with is an invalid combination. Only the layer definition reaches
        /// the helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum with contains: a text-matching condition, so the combination is rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum with ends-with is rejected like the other text-matching conditions under
        /// minimum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
    }
}
