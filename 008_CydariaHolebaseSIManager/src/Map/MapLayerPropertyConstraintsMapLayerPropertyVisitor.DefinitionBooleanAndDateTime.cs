/*
 * Resolves the constraints MapManager computes for a theme condition on a
 * PropertyDefinitionMapLayerProperty, choosing the path by the property's value type (date-time or
 * Boolean), then by its aggregate kind, then by the condition kind. The date-time visitor receives
 * an aggregate through IMapLayerPropertyAggregateVisitor and hands it to
 * VisitMapLayerPropertyAggregate, paired with the nested visitor type that will resolve conditions
 * for that aggregate. Each nested condition visitor inherits the layer definition, property, type
 * and aggregate through Parameters. Each of its Visit overloads forwards those four values, with
 * the concrete condition, to MapManager.GetMapLayerPropertyConstraints and stores the result in
 * MapLayerPropertyConstraints. The inherited values must be set before a Visit call and the result
 * read after it, and a later Visit on the same instance overwrites the earlier result.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
    {
        #region Internal Classes

        private sealed partial class PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<PropertyDefinitionMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
        {
            #region Internal Classes

            private sealed partial class DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                /// <summary>
                /// Takes no arguments; the layer definition, property, type and aggregate reach
                /// this visitor through the inherited Parameters members, not through the
                /// constructor.
                /// </summary>
                public DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor()
                {
                }

                /// <summary>
                /// Average aggregate on a date-time property. The second type argument names the
                /// nested visitor that resolves the theme condition for this aggregate, so changing
                /// it would send average conditions through another aggregate's visitor.
                /// </summary>
                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<AverageMapLayerPropertyAggregate, AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(averageMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Count aggregate, paired with
                /// CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor, so conditions on a
                /// counted date-time property are resolved by that visitor and not by the average
                /// one.
                /// </summary>
                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<CountMapLayerPropertyAggregate, CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(countMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Maximum aggregate, routed through the same generic helper to its own condition
                /// visitor type.
                /// </summary>
                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<MaximumMapLayerPropertyAggregate, MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(maximumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Minimum aggregate; the explicit type arguments fix both the aggregate's concrete
                /// type and its condition visitor at compile time.
                /// </summary>
                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<MinimumMapLayerPropertyAggregate, MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(minimumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// The None aggregate is routed like the others, to a condition visitor of its own,
                /// rather than being handled specially here.
                /// </summary>
                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<NoneMapLayerPropertyAggregate, NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(noneMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Sum aggregate. Across these six Visit overloads only the aggregate type and the
                /// visitor type passed to VisitMapLayerPropertyAggregate change.
                /// </summary>
                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<SumMapLayerPropertyAggregate, SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(sumMapLayerPropertyAggregate);
                }

                private sealed partial class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Resolves conditions for a date-time property under an Average aggregate. The
                    /// Parameters type arguments fix the property, type and aggregate kinds it
                    /// carries, and the empty constructor leaves all of them to be set through the
                    /// inherited members.
                    /// </summary>
                    public AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// BeginsWith condition. The four inherited values and the condition go to
                    /// MapManager, and the returned constraints replace any earlier
                    /// MapLayerPropertyConstraints value on this instance.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // The condition is passed with its concrete static type, so C# binds this
                        // call on BeginsWithMapLayerThemeCondition at compile time.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains condition for an averaged date-time property; the forwarding is the
                    /// same and only the condition argument differs.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EndsWith condition. Whatever MapManager returns for this combination is
                    /// stored as is; it is not checked or adjusted here.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EqualTo condition. MapLayerPropertyConstraints only reflects this condition
                    /// if the inherited layer definition, property, type and aggregate were set
                    /// before the call.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// GreaterThan condition, forwarded unchanged together with the averaged
                    /// date-time context.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// GreaterThanOrEqualTo condition, handled exactly like GreaterThan apart from
                    /// the condition object passed on.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// LessThan condition. Like every overload in this visitor it stores its result
                    /// instead of returning it, so the caller reads MapLayerPropertyConstraints
                    /// after dispatch.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }
                }
            }

            private sealed partial class BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                private sealed partial class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Resolves conditions for a Boolean property under a Maximum aggregate. A
                    /// BeginsWith condition is forwarded to MapManager with the Boolean type and
                    /// Maximum aggregate this visitor carries, and the result lands in
                    /// MapLayerPropertyConstraints.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains on a Boolean maximum. This visitor accepts it like any other
                    /// condition kind and leaves the outcome to MapManager.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EndsWith, forwarded with the same four inherited values as the other
                    /// overloads.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EqualTo. The condition object is passed as received, so any value it carries
                    /// reaches MapManager without being read here.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// GreaterThan on a Boolean maximum. Only the condition argument and its static
                    /// type differ from the neighbouring overloads.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// GreaterThanOrEqualTo, forwarded the same way; the previous result on this
                    /// instance is overwritten.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// LessThan, forwarded with the Boolean type and Maximum aggregate.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// LessThanOrEqualTo is one of four kinds, with NotContains, NotEqualTo and
                    /// Range, that the Boolean visitors handle in addition to the seven the average
                    /// date-time visitor defines.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotContains, forwarded unchanged; any negation it implies is handled by
                    /// MapManager and not by this visitor.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotEqualTo, forwarded with the same inherited context.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range condition, passed as a whole. Any bounds it holds are neither read nor
                    /// validated in this visitor.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Handles the same eleven condition kinds as the maximum visitor, but its
                /// Parameters arguments carry a MinimumMapLayerPropertyAggregate, so MapManager
                /// receives the Boolean type together with a minimum aggregate.
                /// </summary>
                private sealed class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// No setup happens here. The inherited definition, property, type and
                    /// aggregate must be assigned before any Visit call, because each call reads
                    /// them.
                    /// </summary>
                    public MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// BeginsWith on a Boolean minimum. The constraints MapManager returns become
                    /// this visitor's result.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains, forwarded with the minimum aggregate in place of the maximum one.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EndsWith, forwarded unchanged with the inherited context.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EqualTo. The result overwrites MapLayerPropertyConstraints, so only the most
                    /// recent Visit on this instance is kept.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// GreaterThan on a Boolean minimum, passed to MapManager as is.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// GreaterThanOrEqualTo, handled like GreaterThan apart from the condition
                    /// object.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// LessThan, forwarded with the Boolean type and Minimum aggregate.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// LessThanOrEqualTo; nothing here depends on the condition's contents, only on
                    /// its type.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotContains, forwarded to MapManager without further handling.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotEqualTo, forwarded the same way.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range on a Boolean minimum. The whole condition object goes to MapManager
                    /// and its result is stored.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Handles the eleven condition kinds for a Boolean property whose aggregate is
                /// NoneMapLayerPropertyAggregate. The code is identical to the minimum and maximum
                /// visitors, so only the aggregate's type and value sent to MapManager differ.
                /// </summary>
                private sealed class NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType, NoneMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Empty constructor; inputs come only from the inherited Parameters members.
                    /// </summary>
                    public NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// BeginsWith with the None aggregate. The result replaces any previous
                    /// MapLayerPropertyConstraints value.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains, forwarded with the None aggregate and the Boolean type.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EndsWith, forwarded without inspecting the condition.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EqualTo. The condition's own data is left for MapManager to use.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// GreaterThan, forwarded unchanged.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// GreaterThanOrEqualTo, forwarded unchanged.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// LessThan; the overload is picked by the condition's concrete type through
                    /// IMapLayerThemeConditionVisitor.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// LessThanOrEqualTo, handled like LessThan.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotContains, passed on to MapManager with the None aggregate.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotEqualTo, passed on the same way.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range with the None aggregate; the result is stored for the caller to read
                    /// after dispatch.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Handles the eleven condition kinds for a Boolean property under a Sum aggregate.
                /// It is the last of the four Boolean condition visitors here and forwards each
                /// condition exactly as they do.
                /// </summary>
                private sealed class SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType, SumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Parameterless; the Boolean type and Sum aggregate it passes on come from
                    /// inherited members set before a Visit call.
                    /// </summary>
                    public SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// BeginsWith on a Boolean sum, forwarded to MapManager with the stored result
                    /// replacing the old one.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains, forwarded with the Sum aggregate.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EndsWith, forwarded unchanged.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EqualTo; no comparison happens in this visitor, and MapManager alone
                    /// produces the constraints.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// GreaterThan, forwarded unchanged.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// GreaterThanOrEqualTo, forwarded unchanged.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// LessThan on a Boolean sum.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// LessThanOrEqualTo, handled like LessThan.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotContains, forwarded with the same four inherited values.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotEqualTo, forwarded with the same four inherited values.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range on a Boolean sum. Its bounds are not read here, and the constraints
                    /// MapManager returns become the final value of MapLayerPropertyConstraints.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
