/*
 * Turns map layer theme conditions into custom style objects, decides which condition types a
 * layer property offers for a given aggregate, and creates theme tooltips. Each condition-to-style
 * builder registers its condition with a MapLayerPropertyProjectionSet, which hands back the
 * column name the style reads, and then copies the condition's comparison value or bounds. The
 * condition-type and tooltip lookups are delegated to visitor objects. The internal static
 * overloads in the visitor regions are keyed by a property type and aggregate pair, and each
 * returns one of a few fixed sequences: date/time, natural number, real number, string, or empty.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Map;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.Map
{
	public sealed partial class MapManager : IDisposable
	{
		#region Static Methods

		/// <summary>
		/// Registers the condition with the shared projection set, which also assigns the column
		/// name, and builds a style from that column and the condition's Value. The set is mutated,
		/// so calling this for several conditions against one set accumulates all their
		/// projections.
		/// </summary>
		internal static EndsWithConditionCustomStyle GetCustomConditionStyle(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
		{
			string columnName;
			// The out column name only exists after Add runs, so registration must come before the
			// style is built; the same Add-then-build pattern repeats in every builder below.
			mapLayerPropertyProjectionSet.Add(endsWithMapLayerThemeCondition, out columnName);

			return new EndsWithConditionCustomStyle
			{
				ColumnName = columnName,
				Value = endsWithMapLayerThemeCondition.Value
			};
		}

		/// <summary>
		/// Equality builder, with the same steps as the ends-with one. Value is copied as is, and
		/// the projection set must be the one the layer's query will later use, or the column name
		/// will not resolve.
		/// </summary>
		internal static EqualToConditionCustomStyle GetCustomConditionStyle(EqualToMapLayerThemeCondition equalityMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
		{
			string columnName;
			mapLayerPropertyProjectionSet.Add(equalityMapLayerThemeCondition, out columnName);

			return new EqualToConditionCustomStyle
			{
				ColumnName = columnName,
				Value = equalityMapLayerThemeCondition.Value
			};
		}

		/// <summary>
		/// Strict lower-bound comparison. The condition's Minimum becomes the style's MinimumValue,
		/// and no MaximumValue is set.
		/// </summary>
		internal static GreaterThanConditionCustomStyle GetCustomConditionStyle(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
		{
			string columnName;
			mapLayerPropertyProjectionSet.Add(greaterThanMapLayerThemeCondition, out columnName);

			return new GreaterThanConditionCustomStyle
			{
				ColumnName = columnName,
				MinimumValue = greaterThanMapLayerThemeCondition.Minimum
			};
		}

		/// <summary>
		/// Inclusive lower-bound counterpart of the greater-than builder. It likewise maps Minimum
		/// to MinimumValue and sets no upper bound.
		/// </summary>
		internal static GreaterThanOrEqualToConditionCustomStyle GetCustomConditionStyle(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
		{
			string columnName;
			mapLayerPropertyProjectionSet.Add(greaterThanOrEqualToMapLayerThemeCondition, out columnName);

			return new GreaterThanOrEqualToConditionCustomStyle
			{
				ColumnName = columnName,
				MinimumValue = greaterThanOrEqualToMapLayerThemeCondition.Minimum
			};
		}

		/// <summary>
		/// Strict upper-bound comparison. The condition's Maximum goes to the style's MaximumValue,
		/// and the minimum is left unset.
		/// </summary>
		internal static LessThanConditionCustomStyle GetCustomConditionStyle(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
		{
			string columnName;
			mapLayerPropertyProjectionSet.Add(lessThanMapLayerThemeCondition, out columnName);

			return new LessThanConditionCustomStyle
			{
				ColumnName = columnName,
				MaximumValue = lessThanMapLayerThemeCondition.Maximum
			};
		}

		/// <summary>
		/// Inclusive upper-bound counterpart of the less-than builder. It maps Maximum to
		/// MaximumValue only.
		/// </summary>
		internal static LessThanOrEqualToConditionCustomStyle GetCustomConditionStyle(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
		{
			string columnName;
			mapLayerPropertyProjectionSet.Add(lessThanOrEqualToMapLayerThemeCondition, out columnName);

			return new LessThanOrEqualToConditionCustomStyle
			{
				ColumnName = columnName,
				MaximumValue = lessThanOrEqualToMapLayerThemeCondition.Maximum
			};
		}

		/// <summary>
		/// Negated substring comparison. The condition's Value is copied unchanged next to the
		/// column name from the projection set.
		/// </summary>
		internal static NotContainsConditionCustomStyle GetCustomConditionStyle(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
		{
			string columnName;
			mapLayerPropertyProjectionSet.Add(notContainsMapLayerThemeCondition, out columnName);

			return new NotContainsConditionCustomStyle
			{
				ColumnName = columnName,
				Value = notContainsMapLayerThemeCondition.Value
			};
		}

		/// <summary>
		/// Inequality builder. It mirrors the equality one, differing only in the style type
		/// returned.
		/// </summary>
		internal static NotEqualToConditionCustomStyle GetCustomConditionStyle(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
		{
			string columnName;
			mapLayerPropertyProjectionSet.Add(notEqualToMapLayerThemeCondition, out columnName);

			return new NotEqualToConditionCustomStyle
			{
				ColumnName = columnName,
				Value = notEqualToMapLayerThemeCondition.Value
			};
		}

		/// <summary>
		/// Copies both bounds from the condition. Nothing here checks that Minimum does not exceed
		/// Maximum, so such a pair reaches the style as given.
		/// </summary>
		internal static RangeConditionCustomStyle GetCustomConditionStyle(RangeMapLayerThemeCondition rangeMapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
		{
			string columnName;
			mapLayerPropertyProjectionSet.Add(rangeMapLayerThemeCondition, out columnName);

			return new RangeConditionCustomStyle
			{
				ColumnName = columnName,
				MaximumValue = rangeMapLayerThemeCondition.Maximum,
				MinimumValue = rangeMapLayerThemeCondition.Minimum
			};
		}

		/// <summary>
		/// Lazily yields the aggregate choices in a fixed order. A null, meaning no aggregate,
		/// comes first if allowed, then Average, Count, Maximum, Minimum and Sum, then Range last
		/// if allowed. For example, (true, false) yields null, Average, Count, Maximum, Minimum,
		/// Sum (six items), while (true, true) yields seven.
		/// </summary>
		private static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerThemeMapLayerPropertyAggregates(bool allowNoMapLayerPropertyAggregate, bool allowRangeMapLayerPropertyAggregates)
		{
			// Because this is an iterator, the body only runs when the result is enumerated, and
			// it runs again on each enumeration.
			if (allowNoMapLayerPropertyAggregate)
				yield return null;

			yield return MapLayerPropertyAggregate.Average;
			yield return MapLayerPropertyAggregate.Count;
			yield return MapLayerPropertyAggregate.Maximum;
			yield return MapLayerPropertyAggregate.Minimum;
			yield return MapLayerPropertyAggregate.Sum;

			if (allowRangeMapLayerPropertyAggregates)
				yield return MapLayerPropertyAggregate.Range;
		}

		/// <summary>
		/// Six comparison types for date/time values, in the order callers receive them. Unlike the
		/// numeric lists, it has no Range entry and no text operations.
		/// </summary>
		private static IEnumerable<MapLayerThemeConditionType> GetDateTimeMapLayerThemeConditionTypes()
		{
			yield return MapLayerThemeConditionType.EqualTo;
			yield return MapLayerThemeConditionType.GreaterThan;
			yield return MapLayerThemeConditionType.GreaterThanOrEqualTo;
			yield return MapLayerThemeConditionType.LessThan;
			yield return MapLayerThemeConditionType.LessThanOrEqualTo;
			yield return MapLayerThemeConditionType.NotEqualTo;
		}

		/// <summary>
		/// Returns an empty sequence rather than null for property type and aggregate pairs that
		/// allow no conditions. Callers can therefore enumerate or count the result without a null
		/// check, for example getting Count() == 0 for a boolean property.
		/// </summary>
		private static IEnumerable<MapLayerThemeConditionType> GetInvalidCombinationMapLayerThemeConditionTypes()
		{
			return Enumerable.Empty<MapLayerThemeConditionType>();
		}

		/// <summary>
		/// Gets the <see cref="MapLayerThemeConditionType" />s supported by the <see cref="MapLayerProperty" />.
		/// </summary>
		/// <param name="mapLayerProperty">The <see cref="MapLayerProperty" />.</param>
		/// <param name="mapLayerPropertyAggregate">The <see cref="MapLayerPropertyAggregate" />.</param>
		/// <returns>The <see cref="MapLayerThemeConditionType" />s supported by the <see cref="MapLayerProperty" />.</returns>
		public IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(MapLayerProperty mapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate)
		{
			// Dispatches on the property and the optional aggregate to one of the overloads below.
			// The result depends on both, so a real-number property yields the natural-number list
			// with Count but the real-number list with Average.
			return MapLayerThemeConditionTypeMapLayerPropertyVisitor.Visit(mapLayerProperty, mapLayerPropertyAggregate);
		}

		/// <summary>
		/// Gets the <see cref="MapLayerThemeConditionType" /> of the <see cref="MapLayerThemeCondition" />.
		/// </summary>
		/// <param name="mapLayerThemeCondition">The <see cref="MapLayerThemeCondition" />.</param>
		/// <returns>The <see cref="MapLayerThemeConditionType" /> of the <see cref="MapLayerThemeCondition" />.</returns>
		public MapLayerThemeConditionType GetMapLayerThemeConditionType(MapLayerThemeCondition mapLayerThemeCondition)
		{
			// Maps a concrete condition instance back to its enum value through a visitor, the
			// reverse of choosing a condition type and building a condition from it.
			return MapLayerThemeConditionTypeMapLayerThemeConditionVisitor.Visit(mapLayerThemeCondition);
		}

		/// <summary>
		/// Seven entries: the six comparisons plus Range. In content and order this list currently
		/// matches the real-number list, but the two are kept as separate methods, so editing one
		/// does not change the other.
		/// </summary>
		private static IEnumerable<MapLayerThemeConditionType> GetNaturalNumberMapLayerThemeConditionTypes()
		{
			yield return MapLayerThemeConditionType.EqualTo;
			yield return MapLayerThemeConditionType.GreaterThan;
			yield return MapLayerThemeConditionType.GreaterThanOrEqualTo;
			yield return MapLayerThemeConditionType.LessThan;
			yield return MapLayerThemeConditionType.LessThanOrEqualTo;
			yield return MapLayerThemeConditionType.NotEqualTo;
			yield return MapLayerThemeConditionType.Range;
		}

		/// <summary>
		/// Only equality and inequality, with no ordering or range comparisons.
		/// </summary>
		private static IEnumerable<MapLayerThemeConditionType> GetPickListMapLayerThemeConditionTypes()
		{
			yield return MapLayerThemeConditionType.EqualTo;
			yield return MapLayerThemeConditionType.NotEqualTo;
		}

		/// <summary>
		/// Same seven entries and order as the natural-number list. It is returned for real-number
		/// properties and for any numeric property under Average.
		/// </summary>
		private static IEnumerable<MapLayerThemeConditionType> GetRealNumberMapLayerThemeConditionTypes()
		{
			yield return MapLayerThemeConditionType.EqualTo;
			yield return MapLayerThemeConditionType.GreaterThan;
			yield return MapLayerThemeConditionType.GreaterThanOrEqualTo;
			yield return MapLayerThemeConditionType.LessThan;
			yield return MapLayerThemeConditionType.LessThanOrEqualTo;
			yield return MapLayerThemeConditionType.NotEqualTo;
			yield return MapLayerThemeConditionType.Range;
		}

		/// <summary>
		/// Six text operations in a fixed, non-alphabetical order: Contains, EndsWith, NotContains,
		/// EqualTo, BeginsWith, NotEqualTo. Any consumer that shows this sequence directly shows
		/// them in this order. The list is returned only for a string property with no aggregate.
		/// </summary>
		private static IEnumerable<MapLayerThemeConditionType> GetStringMapLayerThemeConditionTypes()
		{
			yield return MapLayerThemeConditionType.Contains;
			yield return MapLayerThemeConditionType.EndsWith;
			yield return MapLayerThemeConditionType.NotContains;
			yield return MapLayerThemeConditionType.EqualTo;
			yield return MapLayerThemeConditionType.BeginsWith;
			yield return MapLayerThemeConditionType.NotEqualTo;
		}

		#endregion Static Methods

		#region IVisitors<MapLayerProperty, MapLayerPropertyAggregate?, IEnumerable<MapLayerThemeConditionType>>
		
		/// <summary>
		/// Every boolean overload, including the no-aggregate one, returns the empty list, so
		/// boolean properties offer no condition types at all.
		/// </summary>
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
		{
			return GetInvalidCombinationMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(BooleanMapLayerPropertyType booleanMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
		{
			return GetInvalidCombinationMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(BooleanMapLayerPropertyType booleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
		{
			return GetInvalidCombinationMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(BooleanMapLayerPropertyType booleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
		{
			return GetInvalidCombinationMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(BooleanMapLayerPropertyType booleanMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
		{
			return GetInvalidCombinationMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(BooleanMapLayerPropertyType booleanMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
		{
			return GetInvalidCombinationMapLayerThemeConditionTypes();
		}
		
		/// <summary>
		/// Date/time properties keep the date/time list under Average, Maximum, Minimum, None and
		/// Sum. Only Count switches them to the natural-number list.
		/// </summary>
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
		{
			return GetDateTimeMapLayerThemeConditionTypes();
		}
		
		/// <summary>
		/// A count of date/time values is compared as a whole number, so it gets the natural-number
		/// list with Range instead of the date/time list.
		/// </summary>
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
		{
			return GetNaturalNumberMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
		{
			return GetDateTimeMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
		{
			return GetDateTimeMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
 		{
			return GetDateTimeMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
		{
			return GetDateTimeMapLayerThemeConditionTypes();
		}
		
		/// <summary>
		/// A natural-number property under Average gets the real-number list, because the average
		/// of whole numbers can be fractional; for example, the average of 1 and 2 is 1.5.
		/// </summary>
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
		{
			return GetRealNumberMapLayerThemeConditionTypes();
		}
		
		/// <summary>
		/// Under Count, Maximum, Minimum, None and Sum, a natural-number property stays in the
		/// natural-number list.
		/// </summary>
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
		{
			return GetNaturalNumberMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
		{
			return GetNaturalNumberMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
		{
			return GetNaturalNumberMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
		{
			return GetNaturalNumberMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
		{
			return GetNaturalNumberMapLayerThemeConditionTypes();
		}
		
		/// <summary>
		/// A real-number property keeps the real-number list under every aggregate except Count.
		/// </summary>
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
		{
			return GetRealNumberMapLayerThemeConditionTypes();
		}
		
		/// <summary>
		/// A count is a whole number regardless of the property's own type, so Count yields the
		/// natural-number list here too.
		/// </summary>
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
		{
			return GetNaturalNumberMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
		{
			return GetRealNumberMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
		{
			return GetRealNumberMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
		{
			return GetRealNumberMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
		{
			return GetRealNumberMapLayerThemeConditionTypes();
		}
		
		/// <summary>
		/// For a string property, numeric aggregates (Average, Maximum, Minimum, Sum) return the
		/// empty list. Only Count and no aggregate produce conditions.
		/// </summary>
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
 		{
			return GetInvalidCombinationMapLayerThemeConditionTypes();
		}
		
		/// <summary>
		/// Counting string values gives a whole number, so numeric comparisons and Range apply.
		/// </summary>
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
		{
			return GetNaturalNumberMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
		{
			return GetInvalidCombinationMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
		{
			return GetInvalidCombinationMapLayerThemeConditionTypes();
		}
		
		/// <summary>
		/// With no aggregate, the raw text is compared, so the text operations list is returned.
		/// </summary>
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
		{
			return GetStringMapLayerThemeConditionTypes();
		}
		
		internal static IEnumerable<MapLayerThemeConditionType> GetMapLayerThemeConditionTypes(StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
		{
			return GetInvalidCombinationMapLayerThemeConditionTypes();
		}

		#endregion IVisitors<MapLayerProperty, MapLayerPropertyAggregate?, IEnumerable<MapLayerThemeConditionType>>

		#region IVisitors<MapLayerProperty, MapLayerPropertyAggregate?, MapLayerThemeToolTip, MapLayerThemeToolTip>

		/// <summary>
		/// Creates a new <see cref="MapLayerThemeToolTip" />.
		/// </summary>
		/// <param name="mapLayerProperty">The <see cref="MapLayerProperty" />.</param>
		/// <param name="mapLayerPropertyAggregate">The <see cref="MapLayerPropertyAggregate" />.</param>
		/// <param name="toolTipMapLayerTheme">The <see cref="ToolTipMapLayerTheme" /> to which the <see cref="MapLayerThemeToolTip" /> is to belong.</param>
		/// <returns>A new <see cref="MapLayerThemeToolTip" />.</returns>
		public MapLayerThemeToolTip CreateMapLayerThemeToolTip(MapLayerProperty mapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, ToolTipMapLayerTheme toolTipMapLayerTheme)
		{
			// A null property short-circuits to a null tooltip without invoking the visitor.
			// Otherwise the visitor chooses the creation routine from the property's concrete
			// type, passing the aggregate and owning theme through unchanged.
			return (mapLayerProperty == null
				? null
				: MapLayerThemeToolTipMapLayerPropertyVisitor.Visit(mapLayerProperty, mapLayerPropertyAggregate, toolTipMapLayerTheme));
		}

		/// <summary>
		/// Creates a new <see cref="PropertyDefinitionMapLayerThemeToolTip" />.
		/// </summary>
		/// <param name="propertyDefinitionMapLayerProperty">The <see cref="PropertyDefinitionMapLayerProperty" />.</param>
		/// <param name="mapLayerPropertyAggregate">The <see cref="MapLayerPropertyAggregate" />.</param>
		/// <param name="toolTipMapLayerTheme">The <see cref="ToolTipMapLayerTheme" /> to which the <see cref="PropertyDefinitionMapLayerThemeToolTip" /> is to belong.</param>
		/// <returns>A new <see cref="PropertyDefinitionMapLayerThemeToolTip" />.</returns>
		internal static PropertyDefinitionMapLayerThemeToolTip CreateNewMapLayerThemeToolTip(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, ToolTipMapLayerTheme toolTipMapLayerTheme)
		{
			// Entity and property names on the new tooltip both come from this property
			// definition, so it must be set on the property before a tooltip is created.
			PropertyDefinition propertyDefinition = propertyDefinitionMapLayerProperty.PropertyDefinition;

			// Order is requested from ServiceLocator.CPM.Map for this theme at creation time, and
			// the theme's Id is copied into uui_MapLayerTheme, so the theme must already have its
			// Id. A null aggregate is stored as given, and Format starts at the class's default
			// tooltip format constant.
			return new PropertyDefinitionMapLayerThemeToolTip
			{
				Entity = propertyDefinition.EntityName,
				Format = DEFAULT_MAP_LAYER_THEME_TOOLTIP_FORMAT,
				Aggregate = mapLayerPropertyAggregate,
				Name = propertyDefinitionMapLayerProperty.LongName,
				Order = ServiceLocator.CPM.Map.GetNextMapLayerThemeToolTipOrder(toolTipMapLayerTheme),
				Property = propertyDefinition.PropertyName,
				uui_MapLayerTheme = toolTipMapLayerTheme.Id
			};
		}

		#endregion IVisitors<MapLayerProperty, MapLayerPropertyAggregate?, MapLayerThemeToolTip, MapLayerThemeToolTip>
	}
}
