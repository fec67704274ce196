/*
 * Works out the constraints for a table-column map layer property through nested visitors. The
 * property-type visitor picks a visitor for the column's type. That visitor picks one for the
 * aggregate, and the aggregate visitor finally receives the theme condition. Date-time and
 * natural-number column types are covered here, with the None, Sum, Minimum, Average, Count and
 * Maximum aggregates. Each innermost Visit overload passes the theme map layer definition, the
 * property, its type, its aggregate and the concrete condition to
 * MapManager.GetMapLayerPropertyConstraints, then stores the answer in the
 * MapLayerPropertyConstraints member inherited from the Parameters base.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
	internal sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
	{
		#region Nested type: TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor

		private sealed partial class TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<TableColumnMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
		{
			#region Nested type: DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor

			private sealed partial class DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, DateTimeMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
			{
				#region Nested type: MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor

				private sealed partial class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, DateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Methods: Public

					/// <summary>
					/// Handles a range condition on the minimum of a date-time column. The
					/// Parameters type arguments fix the property, type and aggregate as
					/// TableColumnMapLayerProperty, DateTimeMapLayerPropertyType and
					/// MinimumMapLayerPropertyAggregate.
					/// </summary>
					public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
					{
						// Visit returns nothing, so the result is read back from
						// MapLayerPropertyConstraints. A second Visit on the same instance
						// overwrites the earlier value rather than merging with it.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}

					#endregion
				}

				#endregion
				#region Nested type: NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor

				/// <summary>
				/// Handles date-time columns used with the None aggregate. The eleven overloads
				/// below differ only in the static type of the condition they forward.
				/// </summary>
				private sealed class NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, DateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Constructors

					/// <summary>
					/// This constructor sets none of the inherited inputs itself. The Visit
					/// overloads read the definition, property, type and aggregate from the
					/// Parameters base at the moment they run.
					/// </summary>
					public NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
					{
					}

					#endregion
					#region Methods: Public

					/// <summary>
					/// A prefix condition on a date-time column is still forwarded. This visitor
					/// does no compatibility check of its own, so the pairing is not filtered here.
					/// </summary>
					public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
					{
						// The condition is passed with its concrete static type, so the compiler
						// binds the GetMapLayerPropertyConstraints overload for
						// BeginsWithMapLayerThemeCondition; changing the parameter type would
						// silently rebind to another overload if one fits.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
					}

					/// <summary>
					/// Like the prefix case, a containment condition is passed on for a date-time
					/// column without any check at this level.
					/// </summary>
					public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
					}

					/// <summary>
					/// Suffix conditions take the same path; only the overload chosen on MapManager
					/// differs.
					/// </summary>
					public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
					}

					/// <summary>
					/// Equality is forwarded with the None aggregate, so MapManager sees the raw
					/// column rather than a summarised value.
					/// </summary>
					public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
					}

					/// <summary>
					/// Strict lower bound on the unaggregated date-time column, forwarded as is.
					/// </summary>
					public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
					}

					/// <summary>
					/// Inclusive lower bound; whether bounds are inclusive is carried only by the
					/// condition's type, not by any flag set here.
					/// </summary>
					public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// Strict upper bound on the date-time column, handled exactly like the
					/// lower-bound overloads.
					/// </summary>
					public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
					}

					/// <summary>
					/// Inclusive upper bound, forwarded unchanged.
					/// </summary>
					public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// The negated containment condition gets its own overload rather than reusing
					/// the containment one, so MapManager can tell the two apart by type.
					/// </summary>
					public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
					}

					/// <summary>
					/// Inequality is forwarded through its own overload, separate from the equality
					/// one.
					/// </summary>
					public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// The range overload for the None aggregate repeats the Minimum visitor's
					/// call; only the aggregate type fixed by the base differs.
					/// </summary>
					public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
					{
						// The result again replaces MapLayerPropertyConstraints; nothing from a
						// previous condition survives.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}

					#endregion
				}

				#endregion
				#region Nested type: SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor

				/// <summary>
				/// Fixes the aggregate as SumMapLayerPropertyAggregate for a date-time column.
				/// Apart from that, it matches the None visitor overload for overload, so
				/// MapManager receives the sum aggregate alongside the date-time type.
				/// </summary>
				private sealed class SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, DateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Constructors

					/// <summary>
					/// Empty, like the None visitor's constructor; all inputs come from the
					/// Parameters base.
					/// </summary>
					public SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
					{
					}

					#endregion
					#region Methods: Public

					/// <summary>
					/// A prefix condition on a summed date-time column is passed through
					/// unfiltered, as in the None visitor.
					/// </summary>
					public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
					}

					/// <summary>
					/// Containment on the summed value is forwarded the same way.
					/// </summary>
					public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
					}

					/// <summary>
					/// Suffix condition, forwarded with the sum aggregate attached.
					/// </summary>
					public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
					}

					/// <summary>
					/// Equality is tested against the summed value, and the aggregate object goes
					/// along so MapManager can account for it.
					/// </summary>
					public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
					}

					/// <summary>
					/// Strict lower bound on the sum.
					/// </summary>
					public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
					}

					/// <summary>
					/// Inclusive lower bound on the sum.
					/// </summary>
					public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// Strict upper bound on the sum.
					/// </summary>
					public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
					}

					/// <summary>
					/// Inclusive upper bound on the sum.
					/// </summary>
					public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// Negated containment on the summed date-time value.
					/// </summary>
					public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
					}

					/// <summary>
					/// Inequality against the sum.
					/// </summary>
					public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
					}

					public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
					{
						// The stored constraints overwrite any previous result on this instance.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}

					#endregion
				}

				#endregion
			}

			#endregion
			#region Nested type: NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor

			private sealed partial class NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
			{
				#region Constructors

				/// <summary>
				/// No state is set here; the aggregate overloads below rely only on the inherited
				/// Parameters members and on the generic helper they call.
				/// </summary>
				public NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor()
				{
				}

				#endregion
				#region Methods: Public

				/// <summary>
				/// Each aggregate overload passes the aggregate to VisitMapLayerPropertyAggregate.
				/// The first type argument names the aggregate class, and the second names the
				/// condition visitor nested in this class for that aggregate.
				/// </summary>
				public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
				{
					// For average, the helper is handed
					// AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor, defined
					// further down inside this natural-number visitor.
					VisitMapLayerPropertyAggregate<AverageMapLayerPropertyAggregate, AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(averageMapLayerPropertyAggregate);
				}

				public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
				{
					// Count follows the same shape; both type arguments must name the count
					// classes, so the aggregate and its visitor stay paired.
					VisitMapLayerPropertyAggregate<CountMapLayerPropertyAggregate, CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(countMapLayerPropertyAggregate);
				}

				public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
				{
					// Selects the natural-number Maximum visitor, which is nested below.
					VisitMapLayerPropertyAggregate<MaximumMapLayerPropertyAggregate, MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(maximumMapLayerPropertyAggregate);
				}

				public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
				{
					// This name resolves to a Minimum visitor nested in this natural-number class.
					// The date-time visitor's class of the same name sits inside a sibling class
					// and is not in scope here.
					VisitMapLayerPropertyAggregate<MinimumMapLayerPropertyAggregate, MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(minimumMapLayerPropertyAggregate);
				}

				public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
				{
					// As with Minimum, the None visitor named here is the natural-number one, not
					// the date-time class of the same name.
					VisitMapLayerPropertyAggregate<NoneMapLayerPropertyAggregate, NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(noneMapLayerPropertyAggregate);
				}

				public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
				{
					// Likewise resolves to the Sum visitor nested in this class, not the date-time
					// one.
					VisitMapLayerPropertyAggregate<SumMapLayerPropertyAggregate, SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(sumMapLayerPropertyAggregate);
				}

				#endregion
				#region Nested type: AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor

				/// <summary>
				/// Handles the average of a natural-number column, with the Parameters base typed
				/// to NaturalNumberMapLayerPropertyType and AverageMapLayerPropertyAggregate.
				/// </summary>
				private sealed class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Constructors

					/// <summary>
					/// Parameterless and empty, matching the other condition visitors.
					/// </summary>
					public AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
					{
					}

					#endregion
					#region Methods: Public

					/// <summary>
					/// A text prefix condition on an averaged number is forwarded without a check
					/// here.
					/// </summary>
					public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
					}

					/// <summary>
					/// Containment on the averaged value, forwarded unchanged.
					/// </summary>
					public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
					}

					/// <summary>
					/// Suffix condition on the averaged value.
					/// </summary>
					public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
					}

					/// <summary>
					/// Equality compares against the average, with the aggregate passed along.
					/// </summary>
					public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
					}

					/// <summary>
					/// Strict lower bound on the average.
					/// </summary>
					public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
					}

					/// <summary>
					/// Inclusive lower bound on the average.
					/// </summary>
					public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// Strict upper bound on the average.
					/// </summary>
					public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
					}

					/// <summary>
					/// Inclusive upper bound on the average.
					/// </summary>
					public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// Negated containment on the average.
					/// </summary>
					public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
					}

					/// <summary>
					/// Inequality against the average.
					/// </summary>
					public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// The range condition on the average; as everywhere in this class, the
					/// assignment discards any earlier result.
					/// </summary>
					public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}

					#endregion
				}

				#endregion
				#region Nested type: CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor

				/// <summary>
				/// Handles the count of a natural-number column. Its overloads match the Average
				/// visitor's, with the base typed to CountMapLayerPropertyAggregate.
				/// </summary>
				private sealed class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType, CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Constructors

					/// <summary>
					/// Empty constructor; inputs come from the Parameters base.
					/// </summary>
					public CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
					{
					}

					#endregion
					#region Methods: Public

					/// <summary>
					/// A prefix condition on a count is forwarded unfiltered.
					/// </summary>
					public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
					}

					/// <summary>
					/// Containment on the count value.
					/// </summary>
					public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
					}

					/// <summary>
					/// Suffix condition on the count value.
					/// </summary>
					public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
					}

					/// <summary>
					/// Equality against the count.
					/// </summary>
					public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
					}

					/// <summary>
					/// Strict lower bound on the count.
					/// </summary>
					public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
					}

					/// <summary>
					/// Inclusive lower bound on the count.
					/// </summary>
					public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// Strict upper bound on the count.
					/// </summary>
					public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
					}

					/// <summary>
					/// Inclusive upper bound on the count.
					/// </summary>
					public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// Negated containment on the count.
					/// </summary>
					public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
					}

					/// <summary>
					/// Inequality against the count.
					/// </summary>
					public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
					}

					/// <summary>
					/// Range on the count. The aggregate instance passed here is the one fixed by
					/// this class's base type argument.
					/// </summary>
					public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}

					#endregion
				}

				#endregion
				#region Nested type: MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor

				private sealed partial class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Constructors

					/// <summary>
					/// Empty constructor for the natural-number Maximum visitor, whose base is
					/// typed to MaximumMapLayerPropertyAggregate.
					/// </summary>
					public MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
					{
					}

					#endregion
					#region Methods: Public

					/// <summary>
					/// A prefix condition on the maximum is forwarded unfiltered, following the
					/// same pattern as the other aggregate visitors.
					/// </summary>
					public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
					}

					/// <summary>
					/// Containment on the maximum value.
					/// </summary>
					public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
					}

					/// <summary>
					/// Suffix condition on the maximum value.
					/// </summary>
					public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
					}

					/// <summary>
					/// Equality against the maximum.
					/// </summary>
					public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
					}

					/// <summary>
					/// Strict lower bound on the maximum.
					/// </summary>
					public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
					{
						// Stores the result for the caller to read from
						// MapLayerPropertyConstraints, replacing any earlier value.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
					}

					#endregion
				}

				#endregion
			}

			#endregion
		}

		#endregion
	}
}
