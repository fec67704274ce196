/*
 * Resolves constraints for a string-typed table-column map layer property in two dispatch steps,
 * first on the aggregate and then on the theme condition. For the minimum, none and sum
 * aggregates, the outer visitor forwards the aggregate through VisitMapLayerPropertyAggregate and
 * names a nested condition visitor whose generic arguments pin the property, the string type and
 * that concrete aggregate. Each nested visitor handles eleven theme condition kinds, from
 * begins-with to range. For each one it passes its inherited definition, property, type and
 * aggregate, plus the condition, to MapManager's GetMapLayerPropertyConstraints, and keeps the
 * answer in its MapLayerPropertyConstraints property.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
    {
        private sealed partial class TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<TableColumnMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
        {
            private sealed partial class StringMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, StringMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                /// <summary>
                /// Entry for the minimum aggregate. The concrete aggregate leaves here as
                /// MinimumMapLayerPropertyAggregate rather than the interface, and the next step is
                /// named as the minimum condition visitor, so theme conditions are handled with the
                /// minimum aggregate type fixed.
                /// </summary>
                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    // Both type arguments are written out because the visitor type is not carried
                    // by the single argument, and C# never infers only some of a method's type
                    // arguments. Swapping the second argument for another nested visitor would
                    // send minimum aggregates down that visitor's calls with no compile error, as
                    // long as the constraints still hold.
                    VisitMapLayerPropertyAggregate<MinimumMapLayerPropertyAggregate, MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(minimumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Entry for the none aggregate. It follows the same path as the minimum case, with
                /// NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor as the next step. To
                /// change how conditions behave for this aggregate, edit that nested class, since
                /// this method only passes the aggregate on.
                /// </summary>
                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    // The first type argument matches the parameter's concrete type, so the helper
                    // sees NoneMapLayerPropertyAggregate, not IMapLayerPropertyAggregate.
                    VisitMapLayerPropertyAggregate<NoneMapLayerPropertyAggregate, NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(noneMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Entry for the sum aggregate. The next step is
                /// SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor, which is declared
                /// partial and has an empty body in this file.
                /// </summary>
                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    // The pairing of the sum aggregate with the sum condition visitor must stay
                    // one-to-one. The visitor's third base type argument is
                    // SumMapLayerPropertyAggregate, so pairing it with a different aggregate type
                    // would mismatch the visitor's declared aggregate.
                    VisitMapLayerPropertyAggregate<SumMapLayerPropertyAggregate, SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(sumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Condition visitor for the average aggregate. Its base, Parameters, is closed
                /// over the table-column property, the string property type and
                /// AverageMapLayerPropertyAggregate. It implements IMapLayerThemeConditionVisitor
                /// with one Visit per condition kind, and every overload makes the same call,
                /// differing only in the condition argument.
                /// </summary>
                private sealed class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, StringMapLayerPropertyType, AverageMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Each Visit forwards five values in a fixed order: layer definition,
                    /// property, property type, aggregate, and finally the condition. The condition
                    /// has its concrete static type here, so the compiler binds the call to the
                    /// GetMapLayerPropertyConstraints overload that best fits these static argument
                    /// types.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Assigning replaces any earlier value, so one visitor instance holds only
                        // the constraints from its most recent Visit. If the call throws, the
                        // exception leaves Visit and the assignment never happens, so the property
                        // keeps its previous value.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The condition is passed through with no null check, so whatever arrives here
                    /// reaches MapManager unchanged.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Selection among these overloads follows the condition's concrete type. An
                    /// equal-to condition lands here and no other Visit runs for it.
                    /// </summary>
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

                    /// <summary>
                    /// The negated containment condition is a separate type with its own overload,
                    /// so it gets its own GetMapLayerPropertyConstraints call rather than sharing
                    /// one with contains.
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
                    /// Range is the last of the eleven condition kinds this visitor accepts. Adding
                    /// a twelfth kind to IMapLayerThemeConditionVisitor would require a matching
                    /// Visit in every nested visitor that implements it.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for the count aggregate. Its body matches the average visitor
                /// line for line. The only difference is CountMapLayerPropertyAggregate as the
                /// third base type argument, so any change to condition handling made in one
                /// visitor has to be repeated in the others to keep them consistent.
                /// </summary>
                private sealed class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, StringMapLayerPropertyType, CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Same argument order as in the other visitors. The aggregate value comes from
                    /// this visitor's inherited state, not from the condition.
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

                    /// <summary>
                    /// The equal-to condition goes to MapManager together with the count-typed
                    /// aggregate held by this visitor.
                    /// </summary>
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

                    /// <summary>
                    /// Not-contains conditions get their own overload here, just as they do in the
                    /// average visitor.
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
                    /// The result of a range condition is stored the same way as every other kind:
                    /// by overwriting MapLayerPropertyConstraints.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for the maximum aggregate. Its base is closed over
                /// MaximumMapLayerPropertyAggregate, and apart from that its eleven Visit overloads
                /// repeat the average visitor's calls.
                /// </summary>
                private sealed class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, StringMapLayerPropertyType, MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// A begins-with condition, together with the maximum-typed aggregate held by
                    /// this visitor, goes to MapManager in the fixed five-argument order.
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
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Ordering conditions such as greater-than are handled by the same single-line
                    /// call, with no comparison done in this class. Any checking of the string
                    /// property type against the condition happens inside
                    /// GetMapLayerPropertyConstraints.
                    /// </summary>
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

                    /// <summary>
                    /// The not-equal-to condition keeps its concrete type through the call, like
                    /// every other condition here.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Any exception from MapManager for a range condition passes straight out, and
                    /// no partial result is stored.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for the minimum aggregate. It is the class named by
                /// Visit(MinimumMapLayerPropertyAggregate) in the outer visitor. Its base is closed
                /// over MinimumMapLayerPropertyAggregate, which gives this visitor the aggregate as
                /// that concrete type for every condition call below.
                /// </summary>
                private sealed class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, StringMapLayerPropertyType, MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Takes a begins-with condition after a minimum aggregate has been dispatched.
                    /// The stored constraints come from MapManager, combining this visitor's
                    /// inherited values with the condition.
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

                    /// <summary>
                    /// As in every overload, nothing is cached between calls. Visiting the same
                    /// condition twice calls MapManager twice and stores the second result.
                    /// </summary>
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

                    /// <summary>
                    /// The less-than condition is forwarded unchanged. This visitor keeps no bound
                    /// of its own.
                    /// </summary>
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
                    /// A range condition closes the minimum visitor's overload set, completing the
                    /// eleven kinds that IMapLayerThemeConditionVisitor requires.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for the none aggregate, reached from
                /// Visit(NoneMapLayerPropertyAggregate). Its base is closed over
                /// NoneMapLayerPropertyAggregate. Like the other visitors, it holds only the
                /// inherited values it passes on and the last constraints it received.
                /// </summary>
                private sealed class NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, StringMapLayerPropertyType, NoneMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Takes a begins-with condition after a none aggregate has been dispatched,
                    /// using the same five-argument call as the other visitors.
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

                    /// <summary>
                    /// The equal-to condition reaches MapManager with the none-typed aggregate as
                    /// the fourth argument.
                    /// </summary>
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

                    /// <summary>
                    /// The not-contains condition has its own call, separate from the contains case
                    /// above.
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
                    /// The range condition is the last overload here. Once it runs,
                    /// MapLayerPropertyConstraints holds MapManager's answer for this condition
                    /// with the none aggregate.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                private sealed partial class SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, StringMapLayerPropertyType, SumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                }
            }
        }
    }
}
