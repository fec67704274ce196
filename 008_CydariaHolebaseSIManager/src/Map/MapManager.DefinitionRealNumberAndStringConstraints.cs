/*
 * Decides which constraints a map layer property may take for each combination of property type,
 * aggregate and theme condition, with one static overload of the partial MapManager class per
 * combination. The static types of the arguments pick the overload. Each body then forwards to one
 * of three builders: real-number constraints, distinct-value constraints, or an
 * invalid-combination result. All three builders start from the layer definition. Real-number
 * properties are covered for the Minimum, None and Sum aggregates, and string properties for the
 * Average aggregate. Apart from the layer definition, only some no-aggregate real-number overloads
 * read an argument, and what they pass on is the property definition.
 */
using System;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
	public sealed partial class MapManager : IDisposable
	{
		/// <summary>
		/// This group covers a real-number property with the Minimum aggregate. Equal, not equal,
		/// greater, less, their inclusive forms and range all get real-number constraints, and
		/// NotContains is rejected. The property definition, type, aggregate and condition
		/// arguments are never read here. They only make each overload's signature distinct.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
	IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
	RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate,
	EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
		{
			// The one-argument builder sees only the layer definition, so under Minimum the result
			// never depends on which property definition the caller passed.
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// Only the condition type differs from the EqualTo overload above, and the result is the
		/// same real-number constraints.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate,
			GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
		{
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}
		
		/// <summary>
		/// The inclusive and strict greater-than forms share this builder, so at this stage the two
		/// are not told apart.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate,
			GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
		{
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}
		
		/// <summary>
		/// Neither the direction of the comparison nor the condition object reaches the builder.
		/// LessThan with Minimum therefore yields what GreaterThan does.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate,
			LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
		{
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// This follows the same routing as the strict LessThan overload just above.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate,
			LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
		{
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// In the Minimum group, NotContains is the only condition sent to the invalid-combination
		/// builder. That builder is also given nothing but the layer definition.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate,
			NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}
		
		/// <summary>
		/// NotEqualTo is treated like EqualTo under Minimum and gets real-number constraints. It
		/// does not get the distinct-value list that the no-aggregate NotEqualTo overload returns
		/// further down.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate,
			NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
		{
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}
		
		/// <summary>
		/// The range condition object is not read, so nothing about the range itself is passed on.
		/// The result matches every other comparison in this group.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate,
			RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
		{
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// This group covers a real-number property with no aggregate. BeginsWith, Contains,
		/// EndsWith and NotContains are rejected. EqualTo and NotEqualTo get distinct-value
		/// constraints. The ordering comparisons and Range use the three-argument real-number
		/// builder.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
		{
			// The invalid-combination result is built from the layer definition alone, so the
			// property definition has no influence on a rejected pairing.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
		{
			// Contains with no aggregate is rejected exactly as BeginsWith is.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
		{
			// EndsWith with no aggregate is rejected the same way.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// An unaggregated equality test gets distinct-value constraints. This is the first
		/// overload in the document that forwards the property definition.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
		{
			// Both the layer definition and the property definition go to the distinct-value
			// builder. Every Minimum and Sum overload passes the layer definition alone.
			return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
		}

		/// <summary>
		/// Ordering comparisons on an unaggregated real number use the three-argument form of the
		/// real-number builder, not the one-argument form used under Minimum and Sum.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
		{
			// The property definition and an explicit null go in as the second and third
			// arguments. For example, a real-number property with the None aggregate and a
			// GreaterThan condition resolves here, while the same property with Sum and
			// GreaterThan resolves to the one-argument call in the Sum group.
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
		}
		
		/// <summary>
		/// GreaterThanOrEqualTo with no aggregate makes the same three-argument call as the strict
		/// form, with null again in third place.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
		{
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
		}
		
		/// <summary>
		/// LessThan with no aggregate also reaches the three-argument builder, with the property
		/// definition and a null third argument.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
		{
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
		}
		
		/// <summary>
		/// LessThanOrEqualTo with no aggregate behaves like LessThan, so all four ordering
		/// comparisons give identical results here.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
		{
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
		}
		
		/// <summary>
		/// NotContains is rejected here too, as it is under Minimum and Sum. No real-number
		/// aggregate in this document accepts it.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}
		
		/// <summary>
		/// NotEqualTo without an aggregate shares the distinct-value builder with EqualTo. Both
		/// equality conditions on a raw real number therefore draw on the same builder and
		/// arguments.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
		{
			return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
		}

		/// <summary>
		/// Range without an aggregate joins the ordering comparisons: three-argument builder,
		/// property definition, null third argument.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate,
			RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
		{
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
		}

		// SumMapLayerPropertyAggregate
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
		{
			// In the Sum group, BeginsWith, Contains, EndsWith and NotContains are rejected. Every
			// other condition, EqualTo and NotEqualTo included, gets real-number constraints from
			// the one-argument builder, following the Minimum pattern rather than the None one.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
		{
			// Contains with Sum is rejected through the invalid-combination builder.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
		{
			// EndsWith with Sum is rejected the same way.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
		{
			// Under Sum, EqualTo goes to the real-number builder instead of the distinct-value
			// builder that the None aggregate uses for the same condition.
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
		{
			// GreaterThan with Sum builds from the layer definition only, like its Minimum
			// counterpart.
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
		{
			// The inclusive greater-than form with Sum gets the same result as the strict one.
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
		{
			// LessThan with Sum follows the same one-argument call.
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
		{
			// LessThanOrEqualTo with Sum also matches its strict form.
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
		{
			// NotContains with Sum is rejected, as in the Minimum and None groups.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
		{
			// NotEqualTo with Sum returns real-number constraints, mirroring EqualTo in this
			// group.
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate,
			RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
		{
			// Range with Sum reuses the one-argument builder, and the range condition object is
			// not read.
			return GetRealNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		/// <summary>
		/// This group covers a string property with the Average aggregate. All four overloads here
		/// (BeginsWith, Contains, EndsWith and EqualTo) return the invalid-combination result.
		/// </summary>
		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate,
			BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
		{
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate,
			ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
		{
			// Contains with Average on a string is rejected, like BeginsWith.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate,
			EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
		{
			// EndsWith with Average on a string is rejected as well.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

		internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty,
			StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate,
			EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
		{
			// EqualTo with Average on a string is also rejected, unlike EqualTo on a real number,
			// which is accepted under every aggregate in this document.
			return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
		}

	}
}
