/*
 * Chooses the constraints for a property-definition map layer property by dispatching in three
 * stages: first on the property's type, then on its aggregate, then on the theme condition. Each
 * stage is a nested visitor class. The Parameters base of each class is typed with the property,
 * type and aggregate chosen so far, so each innermost class stands for one fixed combination of
 * these. For real numbers, the aggregate stage moves on through VisitMapLayerPropertyAggregate,
 * which takes the next visitor class as a type argument. At the last stage, each Visit overload
 * passes the theme definition, property, type, aggregate and condition to
 * MapManager.GetMapLayerPropertyConstraints and stores the result in MapLayerPropertyConstraints,
 * which is the only output of these void Visit methods.
 */
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
    {
        sealed partial class PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor
            : Parameters<PropertyDefinitionMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>,
              IMapLayerPropertyTypeVisitor
        {
            sealed partial class NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor
                : Parameters<PropertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType,
                    IMapLayerPropertyAggregate>,
                  IMapLayerPropertyAggregateVisitor
            {
                sealed partial class
                    NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<PropertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType,
                        NoneMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Runs when the condition being visited is a NotContainsMapLayerThemeCondition
                    /// and the property is a natural number with no aggregate. The parameter's
                    /// declared type is what the forwarded call is resolved against at compile
                    /// time.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        // Visit returns void, so the result is kept on the visitor instead.
                        // Calling another Visit on the same instance replaces this value; it does
                        // not merge with it.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-equal-to on an unaggregated natural number is handled by the same
                    /// five-argument call. Only the declared type of the last argument separates it
                    /// from the neighbouring overloads.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        // Every call in this file passes its arguments in the same order:
                        // definition, property, type, aggregate, condition. A new overload should
                        // keep that order.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The range condition object is forwarded whole. Its bounds are not read or
                    /// checked in this class.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for a natural-number property with a
                /// SumMapLayerPropertyAggregate. It has eleven Visit overloads, from begins-with to
                /// range, and each one forwards its condition to MapManager without filtering.
                /// </summary>
                sealed class
                    SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<PropertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType,
                        SumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Takes no arguments. The definition, property, type and aggregate that each
                    /// Visit forwards are not supplied here, so they have to be in place before any
                    /// Visit is called.
                    /// </summary>
                    public SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// No condition kind is turned away here. Whatever pairing of a summed natural
                    /// number and a condition arrives is passed on unchanged.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The fourth argument is this visitor's aggregate. For this class, that
                    /// aggregate was dispatched as a sum.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The visitor has no per-kind checks. A new condition kind only needs one more
                    /// overload of this same shape.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Example: a natural-number property with a sum aggregate and an equal-to
                    /// condition reaches this overload. The MapManager call then receives the sum
                    /// aggregate together with that equal-to condition.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Greater-than and greater-than-or-equal-to are separate condition types with
                    /// separate overloads. Each reaches GetMapLayerPropertyConstraints under its
                    /// own static type, and the two are never merged here.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(
                        GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Less-than mirrors greater-than. Neither the condition's value nor the
                    /// property is read in this class, so no comparison happens here.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Negation is carried by the condition type itself. Not-contains arrives as
                    /// its own overload, not as contains with an extra argument.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Last of the eleven overloads. Once it returns, MapLayerPropertyConstraints
                    /// holds the result for the summed natural number under a range condition.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }
            }

            sealed partial class RealNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor
                : Parameters<PropertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType,
                    IMapLayerPropertyAggregate>,
                  IMapLayerPropertyAggregateVisitor
            {
                /// <summary>
                /// The base type arguments fix the property type as RealNumberMapLayerPropertyType.
                /// The aggregate stays typed as the IMapLayerPropertyAggregate interface, because
                /// the aggregate is what this class dispatches on.
                /// </summary>
                public RealNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor()
                {
                }

                /// <summary>
                /// Second-stage dispatch. An average aggregate is passed to
                /// VisitMapLayerPropertyAggregate with
                /// AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor as the next
                /// visitor type, so the condition stage runs in a class whose base is typed with
                /// the average aggregate.
                /// </summary>
                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    // The first type argument names the aggregate type and the second names the
                    // condition visitor. Pairing a visitor with the wrong aggregate would send
                    // conditions to the wrong class.
                    VisitMapLayerPropertyAggregate<AverageMapLayerPropertyAggregate,
                            AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(
                        averageMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Condition visitor for a real-number property with an
                /// AverageMapLayerPropertyAggregate. It has eleven Visit overloads, one per theme
                /// condition kind, and each forwards to MapManager.
                /// </summary>
                sealed class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<PropertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType,
                        AverageMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Nothing is set up here. The definition, property, type and aggregate
                    /// forwarded by each Visit are read from members when the call happens, so
                    /// their values at that moment are the ones that count.
                    /// </summary>
                    public AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Example: a real-number property with an average aggregate and a begins-with
                    /// condition goes through Visit(AverageMapLayerPropertyAggregate) and then
                    /// here. The MapManager call receives that average aggregate and the
                    /// begins-with condition.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// No averaged value is computed here. Only the aggregate object that describes
                    /// the average is passed on, together with the equal-to condition.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The inclusive lower bound on an averaged real number is forwarded like the
                    /// exclusive one. The two remain distinct types in the call.
                    /// </summary>
                    public void Visit(
                        GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// As elsewhere, the negation is carried by the condition type and not by a
                    /// separate argument.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Last overload of the average visitor. Each of its eleven overloads writes
                    /// the same MapLayerPropertyConstraints member, so only one result survives per
                    /// visitor instance.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// A count aggregate on a real-number property goes to the count condition visitor,
                /// which, like the average visitor, has eleven condition overloads.
                /// </summary>
                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<CountMapLayerPropertyAggregate,
                            CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(countMapLayerPropertyAggregate)
                        ;
                }

                /// <summary>
                /// Condition visitor for a real-number property with a count aggregate. Its base
                /// differs from the average visitor's only in the third type argument,
                /// CountMapLayerPropertyAggregate, and its method bodies are the same.
                /// </summary>
                sealed class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<PropertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType,
                        CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    public CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Example: a real-number type, a count aggregate and a begins-with condition
                    /// arrive here through Visit(CountMapLayerPropertyAggregate). The count
                    /// aggregate is passed as the fourth argument.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// No numeric value is read from the equal-to condition here. The condition is
                    /// passed on as is.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(
                        GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Any bound the less-than condition holds reaches
                    /// GetMapLayerPropertyConstraints untouched. This class neither unpacks nor
                    /// adjusts it.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Same five values, in the same order, as every other call in this file. Only
                    /// the condition's type differs.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Closes the count visitor. After dispatch, MapLayerPropertyConstraints holds
                    /// the result for the count aggregate under a range condition.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// A maximum aggregate is routed the same way as average and count. Only the pair
                /// of type arguments given to the helper changes.
                /// </summary>
                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<MaximumMapLayerPropertyAggregate,
                            MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(
                        maximumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Condition visitor for a real-number property with a
                /// MaximumMapLayerPropertyAggregate. It has eleven overloads, with bodies the same
                /// as those of the average and count visitors.
                /// </summary>
                sealed class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<PropertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType,
                        MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    public MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Example: a real-number property, a maximum aggregate and a greater-than
                    /// condition take the path Visit(MaximumMapLayerPropertyAggregate), then this
                    /// overload, then one GetMapLayerPropertyConstraints call. That call receives
                    /// those three together with the definition and the property.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(
                        GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The inclusive upper bound on a maximum passes through like its exclusive
                    /// counterpart. Its separate type keeps the two apart.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Final overload of the maximum visitor. Like the others, it replaces any
                    /// earlier MapLayerPropertyConstraints value on this instance.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// A minimum aggregate is handed to
                /// MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor through the same
                /// helper. The second type argument selects that class.
                /// </summary>
                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<MinimumMapLayerPropertyAggregate,
                            MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(
                        minimumMapLayerPropertyAggregate);
                }

                sealed partial class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<PropertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType,
                        MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Empty, like the other constructors. This visitor's base fixes the aggregate
                    /// type as MinimumMapLayerPropertyAggregate.
                    /// </summary>
                    public MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Example: a real-number type, a minimum aggregate and a begins-with condition
                    /// reach this overload after Visit(MinimumMapLayerPropertyAggregate). All five
                    /// values are then forwarded in the usual order.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// An ends-with condition on a minimum is forwarded with the same argument
                    /// order as in the other condition visitors.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(
                            IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType,
                            IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Having no aggregate is modelled as an object of its own type,
                /// NoneMapLayerPropertyAggregate, and not as a null aggregate. An unaggregated
                /// real-number property therefore reaches a condition visitor the same way an
                /// aggregated one does.
                /// </summary>
                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<NoneMapLayerPropertyAggregate,
                            NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(noneMapLayerPropertyAggregate)
                        ;
                }

                /// <summary>
                /// The sum aggregate is the last of the six aggregate Visit overloads here, next to
                /// average, count, maximum, minimum and none. Each overload differs only in its
                /// pair of type arguments.
                /// </summary>
                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<SumMapLayerPropertyAggregate,
                            SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(sumMapLayerPropertyAggregate);
                }
            }
        }
    }
}
