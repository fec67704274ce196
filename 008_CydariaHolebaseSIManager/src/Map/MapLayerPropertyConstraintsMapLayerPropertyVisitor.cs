/*
 * Computes MapLayerPropertyConstraints for one combination of map layer property, property type,
 * aggregate and theme condition by chaining four visitor dispatches, one for each input. The
 * static Visit dispatches on the property, and each Visit overload hands off to a Parameters
 * helper that builds the next visitor, copies the shared inputs into it and dispatches on the next
 * object: property type, then aggregate, then theme condition. Each step narrows one generic
 * argument of Parameters to a concrete class, so the innermost visitor holds the inputs under
 * their concrete static types when it calls MapManager.GetMapLayerPropertyConstraints. The result
 * is written to the innermost visitor's MapLayerPropertyConstraints field and copied outward,
 * level by level, after each Accept returns, until Visit returns it.
 */
using System;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
    {
        /// <summary>
        /// Private, so code outside this class cannot create instances and goes through the static
        /// Visit instead.
        /// </summary>
        MapLayerPropertyConstraintsMapLayerPropertyVisitor()
        {
        }

        #region Methods

        /// <summary>
        /// Entry point: resolves the aggregate, seeds the first visitor with every input and
        /// returns whatever constraints the chain produced. For example, a
        /// PropertyDefinitionMapLayerProperty of BooleanMapLayerPropertyType with an Average
        /// aggregate and an EqualTo condition runs through MapLayerPropertyVisitor,
        /// PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor,
        /// BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor and
        /// AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor, and ends in its EqualTo
        /// overload.
        /// </summary>
        public static MapLayerPropertyConstraints Visit(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerProperty mapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, MapLayerThemeCondition mapLayerThemeCondition)
        {
            // The aggregate used for dispatch is the one passed in, resolved by MapManager into its
            // IMapLayerPropertyAggregate form.
            var iMapLayerPropertyAggregate = MapManager.GetIMapLayerPropertyAggregate(mapLayerPropertyAggregate);
#pragma warning disable SA1117 // Parameters must be on same line or all on separate lines
            // The property type is read from the property itself, so the type dispatched on later
            // is the one the property carries. The layer definition and theme condition are
            // carried unchanged down to the innermost visitor.
            var mapLayerPropertyVisitor = new MapLayerPropertyVisitor { IMapLayerThemeMapLayerDefinition = iMapLayerThemeMapLayerDefinition, IMapLayerPropertyAggregate = iMapLayerPropertyAggregate, IMapLayerPropertyType = mapLayerProperty.IMapLayerPropertyType, MapLayerProperty = mapLayerProperty, MapLayerThemeCondition = mapLayerThemeCondition };
#pragma warning restore SA1117 // Parameters must be on same line or all on separate lines
            // Accept calls back the Visit overload for the property's concrete class, and that
            // overload runs the rest of the chain before returning. The result field is therefore
            // set only once this call returns.
            mapLayerProperty.Accept(mapLayerPropertyVisitor);
            // Read only after Accept, because each level copies the result out of its inner
            // visitor on the way back.
            return mapLayerPropertyVisitor.MapLayerPropertyConstraints;
        }

        #endregion

        #region MapLayerPropertyVisitor

        /// <summary>
        /// First level, which dispatches on the concrete property class. Its generic arguments are
        /// still the base class and interfaces, because nothing has been narrowed yet.
        /// </summary>
        sealed class MapLayerPropertyVisitor : Parameters<MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyVisitor
        {
            public void Visit(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
            {
                // Narrows TMapLayerProperty to PropertyDefinitionMapLayerProperty and continues by
                // dispatching on the property type through
                // PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor.
                VisitMapLayerProperty<PropertyDefinitionMapLayerProperty, PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor>(propertyDefinitionMapLayerProperty);
            }

            public void Visit(TableColumnMapLayerProperty tableColumnMapLayerProperty)
            {
                // Same step as the property definition case, handing on to
                // TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor with the property
                // narrowed to TableColumnMapLayerProperty.
                VisitMapLayerProperty<TableColumnMapLayerProperty, TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor>(tableColumnMapLayerProperty);
            }

            public void Visit(XmlMapLayerProperty xmlMapLayerProperty)
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        #region Parameters<TMapLayerProperty, TMapLayerPropertyType, TMapLayerPropertyAggregate>

        /// <summary>
        /// Shared state for every visitor in the chain, plus the three hand-off helpers. Each
        /// generic argument starts as a base type and is replaced by a concrete class at the level
        /// that dispatches on it. That narrowing lets the innermost visitor pass concrete static
        /// types on. A visitor instance is created for a single dispatch and then read for its
        /// result.
        /// </summary>
        abstract class Parameters<
			#region Generic Arguments
			TMapLayerProperty,
			TMapLayerPropertyType,
			TMapLayerPropertyAggregate
			#endregion
		>
			#region Constraints
			where
				TMapLayerProperty: MapLayerProperty
			where
				TMapLayerPropertyType: IMapLayerPropertyType
			where
				TMapLayerPropertyAggregate: IMapLayerPropertyAggregate
			#endregion
		{
			/// <summary>
			/// Passed through unchanged at every level and finally given to
			/// MapManager.GetMapLayerPropertyConstraints.
			/// </summary>
			public IMapLayerThemeMapLayerDefinition IMapLayerThemeMapLayerDefinition;

			/// <summary>
			/// Typed by TMapLayerPropertyAggregate, which stays the base interface until
			/// VisitMapLayerPropertyAggregate puts the concrete aggregate class in its place.
			/// </summary>
			public TMapLayerPropertyAggregate IMapLayerPropertyAggregate;

			/// <summary>
			/// VisitMapLayerProperty dispatches on this field. From VisitMapLayerPropertyType
			/// onward, it holds the concrete type class under its own static type.
			/// </summary>
			public TMapLayerPropertyType IMapLayerPropertyType;

			/// <summary>
			/// Narrowed first, by VisitMapLayerProperty, which takes the concrete property from its
			/// parameter rather than from this field.
			/// </summary>
			public TMapLayerProperty MapLayerProperty;

			/// <summary>
			/// Output of the chain. The innermost visitor assigns it, and each outer helper copies
			/// it from its inner visitor after Accept returns.
			/// </summary>
			public MapLayerPropertyConstraints MapLayerPropertyConstraints;

			/// <summary>
			/// Dispatched on last, by VisitMapLayerPropertyAggregate. It keeps its base type
			/// throughout, because the condition visitors receive the concrete condition as a Visit
			/// parameter instead.
			/// </summary>
			public MapLayerThemeCondition MapLayerThemeCondition;

			#region Methods

			/// <summary>
			/// Hand-off from property dispatch to type dispatch. The new visitor takes the narrowed
			/// property from the parameter and every other input from this instance, and
			/// IMapLayerPropertyType.Accept then calls its matching Visit overload. The generic
			/// constraint ties the visitor class to the narrowed property class and to this level's
			/// type and aggregate arguments, so a visitor written for a different property class is
			/// rejected at compile time.
			/// </summary>
			protected void VisitMapLayerProperty<
				#region Generic Arguments
				TMapLayerProperty2,
				TMapLayerPropertyTypeVisitor
				#endregion
			>(TMapLayerProperty2 mapLayerProperty)
				#region Constraints
					where
					TMapLayerProperty2 : MapLayerProperty
					where
					TMapLayerPropertyTypeVisitor : Parameters<TMapLayerProperty2, TMapLayerPropertyType, TMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor, new()
				#endregion
			{
#pragma warning disable SA1117 // Parameters must be on same line or all on separate lines
				var mapLayerPropertyTypeVisitor = new TMapLayerPropertyTypeVisitor { IMapLayerThemeMapLayerDefinition = IMapLayerThemeMapLayerDefinition, IMapLayerPropertyAggregate = IMapLayerPropertyAggregate, IMapLayerPropertyType = IMapLayerPropertyType, MapLayerProperty = mapLayerProperty, MapLayerThemeCondition = MapLayerThemeCondition };
#pragma warning restore SA1117 // Parameters must be on same line or all on separate lines
				IMapLayerPropertyType.Accept(mapLayerPropertyTypeVisitor);
				MapLayerPropertyConstraints = mapLayerPropertyTypeVisitor.MapLayerPropertyConstraints;
			}


			/// <summary>
			/// Hand-off from type dispatch to aggregate dispatch, following the same pattern. The
			/// concrete type comes from the parameter and the rest from this instance, and the
			/// chain continues through IMapLayerPropertyAggregate.Accept. The result is copied back
			/// only after Accept returns, so this level reads the value the deeper levels produced.
			/// </summary>
			protected void VisitMapLayerPropertyType<
				#region Generic Arguments
				TMapLayerPropertyType2,
				TMapLayerPropertyAggregateVisitor
				#endregion
			>(TMapLayerPropertyType2 mapLayerPropertyType)
				#region Constraints
					where
					TMapLayerPropertyType2 : IMapLayerPropertyType
					where
					TMapLayerPropertyAggregateVisitor : Parameters<TMapLayerProperty, TMapLayerPropertyType2, TMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor, new()
				#endregion
			{
#pragma warning disable SA1117 // Parameters must be on same line or all on separate lines
				var mapLayerPropertyAggregateVisitor = new TMapLayerPropertyAggregateVisitor { IMapLayerThemeMapLayerDefinition = IMapLayerThemeMapLayerDefinition, IMapLayerPropertyAggregate = IMapLayerPropertyAggregate, IMapLayerPropertyType = mapLayerPropertyType, MapLayerProperty = MapLayerProperty, MapLayerThemeCondition = MapLayerThemeCondition };
#pragma warning restore SA1117 // Parameters must be on same line or all on separate lines
				IMapLayerPropertyAggregate.Accept(mapLayerPropertyAggregateVisitor);
				MapLayerPropertyConstraints = mapLayerPropertyAggregateVisitor.MapLayerPropertyConstraints;
			}

			/// <summary>
			/// Moves from aggregate dispatch to condition dispatch. It accepts on
			/// MapLayerThemeCondition; the aggregate was chosen at the outer Visit from the
			/// aggregate passed there.
			/// </summary>
			protected void VisitMapLayerPropertyAggregate<
				#region Generic Arguments
				TMapLayerPropertyAggregate2,
				TMapLayerThemeConditionVisitor
				#endregion
			>(TMapLayerPropertyAggregate2 iMapLayerPropertyAggregate)
				#region Constraints
					where
					TMapLayerPropertyAggregate2 : IMapLayerPropertyAggregate
					where
					TMapLayerThemeConditionVisitor : Parameters<TMapLayerProperty, TMapLayerPropertyType, TMapLayerPropertyAggregate2>, IMapLayerThemeConditionVisitor, new()
				#endregion
			{
#pragma warning disable SA1117 // Parameters must be on same line or all on separate lines
				var mapLayerThemeConditionVisitor = new TMapLayerThemeConditionVisitor { IMapLayerThemeMapLayerDefinition = IMapLayerThemeMapLayerDefinition, IMapLayerPropertyAggregate = iMapLayerPropertyAggregate, IMapLayerPropertyType = IMapLayerPropertyType, MapLayerProperty = MapLayerProperty, MapLayerThemeCondition = MapLayerThemeCondition };
#pragma warning restore SA1117 // Parameters must be on same line or all on separate lines
				MapLayerThemeCondition.Accept(mapLayerThemeConditionVisitor);
				MapLayerPropertyConstraints = mapLayerThemeConditionVisitor.MapLayerPropertyConstraints;
			}

			#endregion
		}

		#endregion

		#region PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor

		sealed partial class PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<PropertyDefinitionMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
		{
			/// <summary>
			/// Type level for a property definition. Each overload narrows TMapLayerPropertyType to
			/// the visited class and hands off to that type's own aggregate-dispatching visitor.
			/// </summary>
			public void Visit(BooleanMapLayerPropertyType booleanMapLayerPropertyType)
			{
				// Narrows the type argument to BooleanMapLayerPropertyType. The visitor named here
				// is nested inside this class and is built fresh for this one dispatch.
				VisitMapLayerPropertyType<BooleanMapLayerPropertyType, BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor>(booleanMapLayerPropertyType);
			}

			public void Visit(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType)
			{
				VisitMapLayerPropertyType<DateTimeMapLayerPropertyType, DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor>(dateTimeMapLayerPropertyType);
			}

			public void Visit(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType)
			{
				VisitMapLayerPropertyType<NaturalNumberMapLayerPropertyType, NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor>(naturalNumberMapLayerPropertyType);
			}

			public void Visit(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType)
			{
				VisitMapLayerPropertyType<RealNumberMapLayerPropertyType, RealNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor>(realNumberMapLayerPropertyType);
			}

			public void Visit(StringMapLayerPropertyType stringMapLayerPropertyType)
			{
				VisitMapLayerPropertyType<StringMapLayerPropertyType, StringMapLayerPropertyTypeMapLayerThemeConditionVisitor>(stringMapLayerPropertyType);
			}

			public void Visit(XmlMapLayerPropertyType xmlMapLayerPropertyType)
			{
				throw new NotImplementedException();
			}

			#region BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor

			sealed partial class BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor :
				Parameters<PropertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType, IMapLayerPropertyAggregate>,
				IMapLayerPropertyAggregateVisitor
			{
				/// <summary>
				/// Although its name refers to theme conditions, this class implements
				/// IMapLayerPropertyAggregateVisitor. Each overload narrows the aggregate argument
				/// to the visited class and hands off to a visitor that dispatches on the theme
				/// condition.
				/// </summary>
				public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
				{
					VisitMapLayerPropertyAggregate<AverageMapLayerPropertyAggregate, AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(averageMapLayerPropertyAggregate);
				}

				public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
				{
					VisitMapLayerPropertyAggregate<CountMapLayerPropertyAggregate, CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(countMapLayerPropertyAggregate);
				}

				public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
				{
					VisitMapLayerPropertyAggregate<MaximumMapLayerPropertyAggregate, MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(maximumMapLayerPropertyAggregate);
				}

				public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
				{
					VisitMapLayerPropertyAggregate<MinimumMapLayerPropertyAggregate, MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(minimumMapLayerPropertyAggregate);
				}

				public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
				{
					VisitMapLayerPropertyAggregate<NoneMapLayerPropertyAggregate, NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(noneMapLayerPropertyAggregate);
				}

				public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
				{
					VisitMapLayerPropertyAggregate<SumMapLayerPropertyAggregate, SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(sumMapLayerPropertyAggregate);
				}

				#region AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor

				/// <summary>
				/// Innermost level for a Boolean type with an Average aggregate. The property, type
				/// and aggregate now have concrete static types, and each condition overload passes
				/// them, together with the concrete condition, to
				/// MapManager.GetMapLayerPropertyConstraints. The call is therefore bound at
				/// compile time against those static types rather than against the base types.
				/// </summary>
				sealed class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType, AverageMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
					public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
					{
						// This assignment is the value that every outer level reads back after its
						// own Accept call returns.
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
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}
				}
				#endregion

				#region CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor

				/// <summary>
				/// Same as the Average visitor, except that the aggregate argument is
				/// CountMapLayerPropertyAggregate. Each call therefore passes the aggregate under
				/// that static type.
				/// </summary>
				sealed class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType, CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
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

					/// <summary>
					/// If a condition class is added to IMapLayerThemeConditionVisitor, it needs an
					/// overload here and in every other implementing visitor, written with the same
					/// single call.
					/// </summary>
					public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
					{
						MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
					}
				}
				#endregion

				#region MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor

				sealed partial class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
				{
				}
				#endregion
			}

			#endregion
		}

		#endregion
	}
}
