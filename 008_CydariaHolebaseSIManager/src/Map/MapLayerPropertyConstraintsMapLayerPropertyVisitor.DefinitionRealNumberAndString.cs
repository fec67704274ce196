/*
 * Works out the constraints for a property-definition map layer property through nested visitors,
 * one level for each runtime type involved: the property type, then the aggregate, then the theme
 * condition. The string-type visitor takes the concrete aggregate and passes it, with the matching
 * condition visitor class as a type argument, to the shared generic helper
 * VisitMapLayerPropertyAggregate. At the innermost level, each Visit method passes the layer
 * definition, property, property type, aggregate and concrete condition to
 * MapManager.GetMapLayerPropertyConstraints. It stores the result in MapLayerPropertyConstraints.
 * Those inputs are read from inherited Parameters members when a condition is visited, so they
 * must be set first, and the caller reads the result back after the visit.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
	/// <summary>
	/// Visitor for calculating the constraints on a <see cref="MapLayerProperty"/>
	/// </summary>
	internal sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
	{
		#region Classes

		private sealed partial class PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<PropertyDefinitionMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
		{
			#region Classes
			
			private sealed partial class RealNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
			{
				#region Classes
				
				private sealed partial class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Methods
					
					/// <summary>
					/// This visitor handles a minimum aggregate over a real-number property. The
					/// condition arrives as the concrete EqualToMapLayerThemeCondition, and C#
					/// picks overloads at compile time from the static types of the arguments. The
					/// call below therefore binds the equality overload of
					/// GetMapLayerPropertyConstraints, not a general one.
					/// </summary>
					public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
					{
						// The first four arguments come from the inherited Parameters members, so
						// they must already hold this visit's values. The returned constraints
						// replace whatever an earlier call stored.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
					}
					
					public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
					{
						// Strict and inclusive comparisons are separate condition types. Keeping
						// one method per type keeps each bound to its own MapManager overload.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
					}
					
					public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
					}
					
					/// <summary>
					/// Like every method here, this returns nothing. The caller reads
					/// MapLayerPropertyConstraints once the condition has been dispatched to this
					/// visitor.
					/// </summary>
					public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
					}
					
					public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
					}
					
					/// <summary>
					/// NotContains is forwarded exactly like the comparisons. This visitor makes no
					/// choice of its own about which conditions suit a minimum, and leaves that to
					/// the bound MapManager overload.
					/// </summary>
					public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
					}
					
					public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
					}
					
					/// <summary>
					/// Example path: a range condition dispatched here calls
					/// GetMapLayerPropertyConstraints with the RangeMapLayerThemeCondition, and the
					/// returned object lands in MapLayerPropertyConstraints. A second dispatch of
					/// an EqualTo condition on the same instance would overwrite that object.
					/// </summary>
					public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}
					#endregion
				}
				
				/// <summary>
				/// This visitor handles the NoneMapLayerPropertyAggregate case for a real-number
				/// property. The class is sealed and not partial, so its eleven Visit overloads,
				/// one per condition type from BeginsWith to Range, are all declared here. Adding a
				/// member to IMapLayerThemeConditionVisitor would require one more method here.
				/// </summary>
				private sealed class NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Methods
					
					/// <summary>
					/// Text conditions such as BeginsWith are passed on even though the property
					/// type is numeric. Which constraints, if any, result is decided entirely
					/// inside the bound MapManager overload.
					/// </summary>
					public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
					}
					
					public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
					}
					
					public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
					{
						// The methods in this class differ only in the static type of the
						// condition argument, and that type alone selects the overload.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
					}
					
					public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
					}
					
					public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
					}
					
					public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
					{
						// The first four arguments are identical in every method of this class, so
						// only the condition changes from one overload to the next.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
					}
					
					public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
					}
					
					public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
					{
						// The overload is chosen from the declared parameter type, not the runtime
						// object. Widening this parameter to a base condition type would make the
						// call bind a different overload.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
					}
					
					public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
					}
					
					public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
					}
					
					public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
					{
						// Range conditions with no aggregate end here. The result is stored rather
						// than returned because Visit is void, and the interface it implements
						// must match that signature.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}
					#endregion
				}
				
				/// <summary>
				/// This visitor handles the SumMapLayerPropertyAggregate case for a real-number
				/// property. It declares the same eleven overloads as the None visitor, and differs
				/// from it only in the aggregate type closed into its Parameters base.
				/// </summary>
				private sealed class SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType, SumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Methods
					
					/// <summary>
					/// As with the None visitor, text conditions are forwarded without any check
					/// against the numeric property type.
					/// </summary>
					public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
					}
					
					public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
					}
					
					public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
					}
					
					public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
					{
						// Equality on a summed value binds the equality overload. The sum
						// aggregate travels with it as the fourth argument.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
					}
					
					public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
					}
					
					public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
					}
					
					public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
					{
						// The strict upper bound binds separately from LessThanOrEqualTo below,
						// for the same static-type reason as the other paired comparisons.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
					}
					
					public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
					}
					
					public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
					}
					
					public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
					}
					
					public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
					{
						// Example path for a summed range: dispatching a
						// RangeMapLayerThemeCondition here calls GetMapLayerPropertyConstraints
						// with the sum aggregate and the range. The result is stored for the
						// caller.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}
					#endregion
				}
				#endregion
			}
			
			private sealed partial class StringMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, StringMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
			{
				#region Methods
				
				/// <summary>
				/// This method handles an average over a string property. The concrete aggregate
				/// goes to the shared generic helper along with the condition visitor class that
				/// handles it, so the aggregate's runtime type becomes a compile-time type
				/// argument.
				/// </summary>
				public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
				{
					// Keep the two type arguments matched: each aggregate kind here is paired with
					// the condition visitor class named after it.
					VisitMapLayerPropertyAggregate<AverageMapLayerPropertyAggregate, AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(averageMapLayerPropertyAggregate);
				}
				
				public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
				{
					// Count pairs with
					// CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor, which is
					// declared below.
					VisitMapLayerPropertyAggregate<CountMapLayerPropertyAggregate, CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(countMapLayerPropertyAggregate);
				}
				
				public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
				{
					// Maximum follows the same pairing. Only the aggregate type, the visitor type
					// and the argument change.
					VisitMapLayerPropertyAggregate<MaximumMapLayerPropertyAggregate, MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(maximumMapLayerPropertyAggregate);
				}
				
				public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
				{
					// Minimum on a string property names its own condition visitor class. It does
					// not reuse the real-number minimum visitor declared above.
					VisitMapLayerPropertyAggregate<MinimumMapLayerPropertyAggregate, MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(minimumMapLayerPropertyAggregate);
				}
				
				public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
				{
					// A string property with no aggregate is routed the same way as every other
					// aggregate kind.
					VisitMapLayerPropertyAggregate<NoneMapLayerPropertyAggregate, NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(noneMapLayerPropertyAggregate);
				}
				
				public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
				{
					// Sum completes the set of six aggregate overloads. Each one differs only in
					// its two type arguments and the aggregate it passes.
					VisitMapLayerPropertyAggregate<SumMapLayerPropertyAggregate, SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(sumMapLayerPropertyAggregate);
				}
				#endregion
				#region Classes
				
				/// <summary>
				/// This condition visitor handles an average aggregate over a string property and
				/// is reached through VisitMapLayerPropertyAggregate above. It is sealed and not
				/// partial, so its eleven overloads are complete here, and each forwards to the
				/// MapManager overload for its condition type.
				/// </summary>
				private sealed class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, StringMapLayerPropertyType, AverageMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Methods
					
					/// <summary>
					/// The condition keeps its concrete type, so the begins-with overload of
					/// GetMapLayerPropertyConstraints is chosen at compile time.
					/// </summary>
					public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
					}
					
					public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
					}
					
					public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
					}
					
					public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
					{
						// Equality against an averaged string property forwards unchanged. Any
						// meaning the comparison has for this pairing lies inside MapManager.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
					}
					
					public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
					}
					
					public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
					{
						// The inclusive lower bound binds its own overload, separate from
						// GreaterThan above.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
					}
					
					public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
					}
					
					public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
					}
					
					public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
					{
						// NotContains reaches MapManager with the average aggregate as its fourth
						// argument. Nothing is filtered here.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
					}
					
					public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
					}
					
					public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
					{
						// Range is the last overload of the average visitor. As in every method, a
						// repeated visit replaces the stored constraints.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}
					#endregion
				}
				
				private sealed partial class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, StringMapLayerPropertyType, CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					#region Methods
					
					/// <summary>
					/// This visitor handles a count over a string property and follows the average
					/// visitor's pattern: one Visit per condition type, each storing the MapManager
					/// result in MapLayerPropertyConstraints.
					/// </summary>
					public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
					}
					
					public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
					}
					
					public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
					}
					
					public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
					{
						// The count aggregate is passed along with the equality condition, which
						// binds the overload for that pairing.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
					}
					
					public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
					}
					
					public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
					{
						// Inclusive comparisons have their own condition type, so this call binds
						// separately from GreaterThan.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
					}
					
					public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
					}
					
					public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
					{
						// LessThanOrEqualTo binds separately from the strict LessThan above.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
					}
					
					public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
					}
					
					public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
					{
						// NotEqualTo stores its result like every other overload, and a later
						// visit on the same instance overwrites it.
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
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
