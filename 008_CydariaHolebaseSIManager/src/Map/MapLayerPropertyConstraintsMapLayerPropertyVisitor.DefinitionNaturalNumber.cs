/*
 * Works out map layer property constraints for a property-definition property whose type is a
 * natural number, by turning first the runtime kind of its aggregate and then the runtime kind of
 * its theme condition into static types. The aggregate visitor here receives one concrete
 * aggregate through a Visit overload and passes it, with a matching nested visitor type, to
 * VisitMapLayerPropertyAggregate. Each nested class is a condition visitor whose Parameters base
 * type arguments fix the property, the natural-number type and one aggregate type. Its Visit
 * overloads call MapManager.GetMapLayerPropertyConstraints with the condition under its concrete
 * static type, so C# overload resolution binds each call at compile time. The result is stored in
 * MapLayerPropertyConstraints.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
    {
        private sealed partial class PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<PropertyDefinitionMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
        {
            private sealed partial class NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                #region Instance Methods
                /// <summary>
                /// Public parameterless constructor with an empty body. The Parameters base is
                /// typed here with the general IMapLayerPropertyAggregate, because the concrete
                /// aggregate kind is only fixed once one of the Visit overloads below is chosen.
                /// </summary>
                public NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor() { }

                /// <summary>
                /// Called for an average aggregate. Like every overload in this class it only
                /// forwards, so a change to how average aggregates are handled belongs in the
                /// nested visitor named in the second type argument, or in the MapManager overloads
                /// that visitor reaches.
                /// </summary>
                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    // The first type argument is the concrete aggregate type and the second is the
                    // nested condition visitor paired with it. That visitor's Parameters base
                    // names the same AverageMapLayerPropertyAggregate, so the two arguments have
                    // to be kept in step when either is changed.
                    VisitMapLayerPropertyAggregate<AverageMapLayerPropertyAggregate, NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor.AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(averageMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Count aggregates take the same route. Their nested visitor carries
                /// CountMapLayerPropertyAggregate as its aggregate type argument, which keeps
                /// counts apart from averages of the same natural-number property all the way to
                /// the MapManager call.
                /// </summary>
                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    // Pairs CountMapLayerPropertyAggregate with the Count nested visitor. Swapping
                    // the visitor type here for another aggregate's visitor would send count
                    // aggregates down that other aggregate's path.
                    VisitMapLayerPropertyAggregate<CountMapLayerPropertyAggregate, NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor.CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(countMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Maximum aggregates. Trace: a MaximumMapLayerPropertyAggregate arriving here is
                /// passed on with MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor as
                /// the visitor type. If that visitor then sees a RangeMapLayerThemeCondition, the
                /// call it makes is GetMapLayerPropertyConstraints with the range condition as its
                /// last argument.
                /// </summary>
                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    // The pairing is by type argument only. The aggregate instance itself is the
                    // single runtime value handed over.
                    VisitMapLayerPropertyAggregate<MaximumMapLayerPropertyAggregate, NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor.MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(maximumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Minimum aggregates, paired with the Minimum nested visitor. This overload is
                /// reached because the class implements IMapLayerPropertyAggregateVisitor, so a
                /// further aggregate kind would need an overload both there and here, plus a
                /// matching nested visitor.
                /// </summary>
                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    // Same forwarding pattern as the other overloads. Only the two type arguments
                    // change.
                    VisitMapLayerPropertyAggregate<MinimumMapLayerPropertyAggregate, NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor.MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(minimumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// The None aggregate is not short-circuited. It goes through the same dispatch,
                /// and its constraints also come from a MapManager call made by its own nested
                /// visitor.
                /// </summary>
                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    // Uses the None nested visitor declared at the end of this class. That
                    // visitor's Parameters base names NoneMapLayerPropertyAggregate.
                    VisitMapLayerPropertyAggregate<NoneMapLayerPropertyAggregate, NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor.NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(noneMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Sum aggregates follow the same two-step dispatch as the other five overloads in
                /// this class.
                /// </summary>
                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    // Pairs SumMapLayerPropertyAggregate with
                    // SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor, which is nested
                    // in this class like the other condition visitors.
                    VisitMapLayerPropertyAggregate<SumMapLayerPropertyAggregate, NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor.SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(sumMapLayerPropertyAggregate);
                }
                #endregion

                #region Nested Types
                /// <summary>
                /// Condition visitor for a natural-number property under an average aggregate. The
                /// Parameters type arguments fix the property, type and aggregate types it works
                /// with. Each Visit overload below adds the fourth type, the condition's, and
                /// passes everything to MapManager in a single call.
                /// </summary>
                private sealed class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    #region Instance Methods
                    /// <summary>
                    /// Empty public constructor. The definition, property, type and aggregate that
                    /// Visit reads are not constructor arguments, so they have to be in place on
                    /// the object before any Visit overload runs; otherwise the call receives
                    /// whatever they hold at that moment.
                    /// </summary>
                    public AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor() { }

                    /// <summary>
                    /// Text-style conditions such as begins-with are still sent to MapManager for a
                    /// natural-number average. Whether that combination yields any constraints is
                    /// decided there, not in this class.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // The result is assigned, not merged. If one instance visited two
                        // conditions in turn, only the constraints from the last one would remain
                        // in MapLayerPropertyConstraints.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        // Contains is handled exactly like begins-with. Only the static type of
                        // the last argument differs.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        // Equal-to: the condition and the four context values are passed
                        // unchanged, with no checking or conversion in this class.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        // The condition is passed under its own static type,
                        // GreaterThanMapLayerThemeCondition, so overload resolution binds to the
                        // best GetMapLayerPropertyConstraints match for that type rather than to
                        // the general condition interface.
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
                        // Less-than-or-equal-to, bound the same way as the other comparison
                        // overloads.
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
                        // Range condition for average aggregates. Like the other ten Visit
                        // overloads of this class, it differs only in the static type of its last
                        // argument.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                    #endregion
                }

                /// <summary>
                /// Same shape as the average visitor, but with CountMapLayerPropertyAggregate as
                /// the aggregate type argument. The argument lists read identically to the average
                /// visitor's; the difference lies only in this class's base type arguments.
                /// </summary>
                private sealed class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType, CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    #region Instance Methods
                    /// <summary>
                    /// Empty constructor. As with the average visitor, the values that Visit reads
                    /// have to be set before any Visit overload runs.
                    /// </summary>
                    public CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor() { }

                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Begins-with under a count aggregate. The call text matches the average
                        // visitor's, so edits to one visitor's calls are not picked up by the
                        // others.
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
                        // Greater-than on a count: the four context values and the condition go to
                        // MapManager unchanged.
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
                        // Not-contains under a count, overwriting any earlier result.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Range condition under a count aggregate. It is the last of eleven
                        // overloads, and each one overwrites MapLayerPropertyConstraints with the
                        // result of its single call.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                    #endregion
                }

                /// <summary>
                /// Condition visitor for a natural-number property under a maximum aggregate. Its
                /// eleven Visit overloads mirror those of the average and count visitors, each with
                /// one MapManager call.
                /// </summary>
                private sealed class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    #region Instance Methods
                    /// <summary>
                    /// Empty constructor. The values read by Visit come from the Parameters base
                    /// and have to be in place first.
                    /// </summary>
                    public MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor() { }

                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Begins-with under a maximum aggregate, routed to MapManager like every
                        // other condition here.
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
                        // Greater-than under a maximum: a direct call, with the greater-than
                        // condition as the static type of the last argument.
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
                        // Not-contains under a maximum aggregate.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Range under a maximum aggregate. This is the case traced at the Maximum
                        // overload of the outer class.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                    #endregion
                }

                /// <summary>
                /// Condition visitor for a natural-number property under a minimum aggregate. Its
                /// base type arguments name MinimumMapLayerPropertyAggregate, and its eleven
                /// overloads follow the same one-call pattern.
                /// </summary>
                private sealed class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    #region Instance Methods
                    /// <summary>
                    /// Empty constructor. State is read from the Parameters base at Visit time, not
                    /// captured here.
                    /// </summary>
                    public MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor() { }

                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Begins-with under a minimum aggregate.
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
                        // Greater-than under a minimum aggregate, bound by the static type of the
                        // condition.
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
                        // Not-contains under a minimum aggregate.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Range under a minimum aggregate. Like every overload here, it replaces
                        // rather than combines any earlier MapLayerPropertyConstraints value.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                    #endregion
                }

                private sealed partial class NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    #region Instance Methods
                    /// <summary>
                    /// Condition visitor for a natural-number property with the None aggregate,
                    /// declared partial and built like the other condition visitors. The empty
                    /// constructor leaves the values read by Visit to be set beforehand.
                    /// </summary>
                    public NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor() { }

                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Begins-with with the None aggregate. The aggregate is still passed to
                        // MapManager, so the None case is selected there and not here.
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
                        // Greater-than with the None aggregate, bound by the static type of the
                        // condition like the other comparisons.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        // Less-than with the None aggregate.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        // Less-than-or-equal-to with the None aggregate. Its single call replaces
                        // any earlier MapLayerPropertyConstraints value.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }
                    #endregion
                }
                #endregion
            }
        }
    }
}
