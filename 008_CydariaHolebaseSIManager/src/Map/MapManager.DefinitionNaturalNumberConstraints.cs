/*
 * Gives the constraints that apply when a map layer theme pairs a natural-number property with an
 * aggregate and a theme condition. C# overload resolution picks the method from the static types
 * of the aggregate and condition arguments, so the choice costs no run-time branching. Every
 * overload passes only the layer definition to one of three helpers: an invalid-combination
 * helper, a real-number helper, or a natural-number helper called with true. Text-matching
 * conditions always reach the invalid helper. With a numeric condition, Count gives natural-number
 * constraints, while Average and Maximum give real-number ones.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        /// <summary>
        /// Average with Contains resolves here only when both arguments carry these exact static
        /// types, unless the call uses dynamic. A text-matching condition on this aggregate is
        /// classed as an invalid combination, and the result comes wholly from the
        /// invalid-combination helper.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // Only the layer definition reaches the helper. The property, property type, aggregate
            // and condition arguments serve purely to steer overload selection, so the returned
            // constraints depend on the definition and on which helper is named.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EndsWith under Average is also an invalid combination. Every text-matching overload in
        /// this file routes through the same helper, so what an invalid pairing returns is decided
        /// there once rather than in each overload.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// EqualTo under Average yields real-number constraints rather than natural-number ones.
        /// The value the theme compares against the average is therefore governed by the
        /// real-number helper, even though the underlying property type is natural-number.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Unlike the Count overloads, this call passes no flag, because the real-number helper
            // takes only the definition.
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThan under Average takes the same real-number path as EqualTo. Every ordered
        /// comparison for this aggregate shares that helper.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// GreaterThanOrEqualTo under Average also gives real-number constraints. The inclusive and
        /// strict forms of the bound therefore produce identical constraints for a given
        /// definition.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThan under Average mirrors GreaterThan and reaches the real-number helper.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// LessThanOrEqualTo under Average gives real-number constraints too. Whether the upper
        /// bound is inclusive does not change the result here.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotContains under Average is invalid, just as Contains is. Negating a text-matching
        /// condition does not change how this file classes the pairing.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// NotEqualTo under Average stays on the real-number path, matching EqualTo. Negation
        /// leaves numeric conditions usable here, while text conditions are invalid whether negated
        /// or not.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Range under Average also yields real-number constraints. Any limits on the range's lower
        /// and upper values come from that helper, not from this overload.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with BeginsWith is an invalid combination. The Count group starts here, and for
        /// numeric conditions it switches to natural-number constraints instead of the real-number
        /// ones used by Average and Maximum.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with Contains is invalid. A literal null for the aggregate or condition would
        /// match several overloads and fail to compile as ambiguous. A null held in a typed
        /// variable still selects by that variable's declared type.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with EndsWith is invalid, like the other text-matching conditions.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with EqualTo is the first pairing in this file that yields natural-number
        /// constraints. For example, a caller holding a CountMapLayerPropertyAggregate and an
        /// EqualToMapLayerThemeCondition gets the natural-number helper's result for the definition
        /// with the flag true.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Every Count overload here that reaches the natural-number helper passes true.
            // Changing it for one condition would make that condition behave unlike its siblings,
            // and its effect is decided inside the helper.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with GreaterThan gives natural-number constraints with the flag true, the same
        /// result as Count with EqualTo.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with GreaterThanOrEqualTo goes down the same natural-number path. Inclusive and
        /// strict lower bounds are not told apart at this level.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with LessThan gives natural-number constraints and passes true, mirroring
        /// GreaterThan.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with LessThanOrEqualTo gives the same natural-number constraints as LessThan for
        /// any definition.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with NotContains is invalid. Across Count, Average and Maximum, every
        /// text-matching condition in this file lands on the invalid-combination helper.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with NotEqualTo keeps the natural-number constraints of EqualTo, so negating the
        /// comparison does not alter the allowed values.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with Range gives natural-number constraints with the flag true. Whatever that
        /// helper enforces applies equally to both ends of the range.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Maximum with BeginsWith is invalid. The Maximum group follows Average's pattern rather
        /// than Count's: text-matching conditions are invalid and numeric ones give real-number
        /// constraints.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with Contains is an invalid combination and returns what the invalid-combination
        /// helper builds for the definition.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with EndsWith is invalid, consistent with the other text-matching conditions
        /// under this aggregate.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with EqualTo gives real-number constraints, as Average does, although the
        /// property type is natural-number. Count is the only aggregate in this file whose numeric
        /// conditions reach the natural-number helper.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with GreaterThan takes the real-number path, like EqualTo.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with GreaterThanOrEqualTo gives the same real-number constraints as its strict
        /// counterpart.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with LessThan gives real-number constraints. These methods are static and touch
        /// no MapManager state, so they can be called in any order and need no instance.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with LessThanOrEqualTo reaches the real-number helper, matching LessThan.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with NotContains is invalid, just as Maximum with Contains is.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with NotEqualTo keeps the real-number constraints used for EqualTo under this
        /// aggregate.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with Range gives real-number constraints. Any limits on the range's lower and
        /// upper values come from that helper.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum with BeginsWith is invalid. The shown Minimum overloads cover only text-matching
        /// conditions, and each of them returns the invalid-combination result.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum with Contains is an invalid combination too, forwarding just the definition to
        /// the same helper as every other text-matching pairing here.
        /// </summary>
        internal static Cydaria.HolebaseSI.Model.Map.MapLayerPropertyConstraints GetMapLayerPropertyConstraints(Cydaria.HolebaseSI.Model.Map.IMapLayerThemeMapLayerDefinition
            iMapLayerThemeMapLayerDefinition, Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, Cydaria.HolebaseSI.Model.Map.NaturalNumberMapLayerPropertyType
            naturalNumberMapLayerPropertyType, Cydaria.HolebaseSI.Model.Map.MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, Cydaria.HolebaseSI.Model.ConfigurationPack.Map.ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
    }
}
