/*
 * Works out map layer property constraints for a table column property whose type is a natural
 * number or a real number, using three nested levels of visitors. At the type level a Visit for an
 * aggregate hands on to an aggregate-level visitor. That visitor's Visit for a theme condition
 * makes the final call to MapManager.GetMapLayerPropertyConstraints. Every level derives from
 * Parameters, and its generic arguments narrow the column, type and aggregate as each becomes
 * known. The Visit methods here are the only code that assigns MapLayerPropertyConstraints, so a
 * result exists only after a condition has reached the innermost visitor.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
    {
        private sealed partial class TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor
            : Parameters<TableColumnMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>,
                IMapLayerPropertyTypeVisitor
        {
            private sealed partial class NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor
                : Parameters<TableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType, IMapLayerPropertyAggregate>,
                    IMapLayerPropertyAggregateVisitor
            {
                private sealed partial class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<TableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate>,
                        IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Handles a greater-than-or-equal condition for a natural-number column under
                    /// the maximum aggregate. Like every condition Visit in these classes, it
                    /// passes the stored layer definition, column, type and aggregate on unchanged,
                    /// with the condition last. The condition argument keeps its concrete class, so
                    /// C# overload resolution picks the matching GetMapLayerPropertyConstraints
                    /// overload at compile time. The returned value replaces any earlier
                    /// MapLayerPropertyConstraints, so visiting a second condition on the same
                    /// instance discards the first answer.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict less-than is its own condition class, separate from
                    /// less-than-or-equal, so it gets its own Visit and reaches the manager with
                    /// its own static type. Folding the two into one handler that takes a shared
                    /// base type would lose that distinction before the overload is chosen.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// This is the inclusive counterpart of the handler above. For example, a
                    /// condition "maximum is at most 10" arrives here, not in the strict handler,
                    /// and is forwarded as one call that carries the whole condition object.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// A text-style condition on a numeric aggregate is forwarded exactly like a
                    /// numeric one. Nothing in this class filters out or rejects a combination, so
                    /// deciding whether the pairing makes sense is left entirely to the overload
                    /// that is chosen.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-equal is forwarded unchanged. If any comparison against the condition's
                    /// value takes place, it happens in the manager, not here.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// A range arrives as a single condition object and is handed over whole. Any
                    /// check of its bounds, such as whether the lower one exceeds the upper one, is
                    /// done, if at all, by the manager.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }
                /// <summary>
                /// Handles natural-number columns under the minimum aggregate. It has one Visit for
                /// each of the eleven theme condition classes it accepts, and each one differs from
                /// the others only in the static type of the condition it forwards. Its generic
                /// arguments are what tie the aggregate to MinimumMapLayerPropertyAggregate for
                /// everything it inherits from Parameters.
                /// </summary>
                private sealed class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<TableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate>,
                        IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Begins-with is a text condition, but the natural-number column is not
                    /// converted to text here. The column and condition are forwarded as they are,
                    /// and the overload receives both.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains is forwarded with the same four stored inputs. Apart from the
                    /// method name, nothing here separates it from the begins-with and ends-with
                    /// handlers.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equality under the minimum aggregate. For example, a theme condition
                    /// "minimum equals 3" becomes one call with that condition object, and the
                    /// value 3 is read only by whatever the manager overload does with it.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict greater-than. For example, "minimum greater than 5" lands here, while
                    /// "minimum at least 5" lands in the next handler. Each reaches its own
                    /// overload.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The strict upper bound stays a distinct visit from the inclusive one that
                    /// follows, for the same reason as in the maximum visitor.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range under the minimum aggregate is passed whole to the manager, so this
                    /// visitor never splits it into a lower and an upper comparison.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }
                /// <summary>
                /// Handles natural-number columns whose aggregate is NoneMapLayerPropertyAggregate.
                /// It has the same eleven condition handlers as the minimum visitor and differs
                /// only in the aggregate generic argument. A change to the call pattern in one
                /// handler usually has to be repeated in every sibling class to keep their results
                /// consistent.
                /// </summary>
                private sealed class NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<TableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate>,
                        IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Begins-with with no aggregate is still routed through the aggregate-specific
                    /// class. The aggregate argument is the none aggregate instance, not null, as
                    /// long as the dispatcher supplied it.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equality with the none aggregate. The result lands in the same inherited
                    /// MapLayerPropertyConstraints member as in every other handler, so callers
                    /// read it the same way whatever the aggregate.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The inclusive lower bound is forwarded unchanged. Whether the bound compares
                    /// against a single value or against all values is up to the manager overload
                    /// for the none aggregate.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The range condition is forwarded whole, mirroring the range handlers in the
                    /// minimum and maximum visitors.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }
                /// <summary>
                /// Handles natural-number columns under the sum aggregate, again with the eleven
                /// condition handlers. Because the column type stays
                /// NaturalNumberMapLayerPropertyType here, the sum case for real-number columns is
                /// a different class under the real-number visitor, even though the method bodies
                /// are identical.
                /// </summary>
                private sealed class SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<TableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType, SumMapLayerPropertyAggregate>,
                        IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// A text condition on a summed numeric column is forwarded without any check,
                    /// in the same way as in the minimum and none visitors.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict greater-than on a sum. For example, "sum greater than 100" becomes
                    /// one call, and the manager receives the sum aggregate instance and the
                    /// condition carrying 100.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The inclusive upper bound on a sum is kept separate from strict less-than,
                    /// so the manager overload can tell the two apart.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// A range on a sum is handed over whole, as in every other range handler.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }
            }
            private sealed partial class RealNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor
                : Parameters<TableColumnMapLayerProperty, RealNumberMapLayerPropertyType, IMapLayerPropertyAggregate>,
                    IMapLayerPropertyAggregateVisitor
            {
                /// <summary>
                /// At the real-number type level, each aggregate Visit hands off to the generic
                /// VisitMapLayerPropertyAggregate helper. Its type arguments name both the concrete
                /// aggregate class and the condition-visitor class to use. That pairing exists only
                /// in these type arguments, so swapping them would send conditions to a visitor
                /// whose generic arguments describe a different aggregate.
                /// </summary>
                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<AverageMapLayerPropertyAggregate,
                        AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(averageMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Pairs the count aggregate with
                /// CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor. That visitor's
                /// generic arguments combine the real-number column type with
                /// CountMapLayerPropertyAggregate.
                /// </summary>
                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<CountMapLayerPropertyAggregate,
                        CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(countMapLayerPropertyAggregate);
                }

                /// <summary>
                /// The maximum aggregate for real-number columns goes to the maximum condition
                /// visitor in this real-number class, not the natural-number one, because the
                /// nested class name is resolved inside this enclosing class.
                /// </summary>
                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<MaximumMapLayerPropertyAggregate,
                        MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(maximumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// The minimum aggregate is routed the same way, to the real-number minimum
                /// condition visitor, and the aggregate instance is passed as the argument.
                /// </summary>
                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<MinimumMapLayerPropertyAggregate,
                        MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(minimumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// The none aggregate follows the same pattern. Even the no-aggregate case passes
                /// through an aggregate-specific condition visitor, so every combination arrives at
                /// the manager with all four inputs.
                /// </summary>
                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<NoneMapLayerPropertyAggregate,
                        NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(noneMapLayerPropertyAggregate);
                }

                /// <summary>
                /// The sum aggregate goes to the sum condition visitor for real numbers. This is
                /// the last aggregate this type-level visitor handles.
                /// </summary>
                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<SumMapLayerPropertyAggregate,
                        SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(sumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Handles real-number columns under the average aggregate, with one Visit for each
                /// of the eleven condition classes. Every handler forwards the stored inputs and
                /// stores the manager's answer in MapLayerPropertyConstraints.
                /// </summary>
                private sealed class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<TableColumnMapLayerProperty, RealNumberMapLayerPropertyType, AverageMapLayerPropertyAggregate>,
                        IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Begins-with on an averaged real column is forwarded without conversion, as
                    /// in the natural-number visitors.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equality on an average. For example, "average equals 2.5" reaches the
                    /// manager as one call with the condition object, and any rounding or tolerance
                    /// is up to the overload.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict greater-than on an average is its own visit, so it stays distinct
                    /// from the inclusive form in the next handler.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The strict upper bound on an average is forwarded unchanged. The inclusive
                    /// form follows as a separate handler.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-contains on a numeric average is passed through as it is, and any
                    /// rejection is left to the manager.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range on an average is forwarded whole. This is the last handler in this
                    /// visitor, and, as everywhere else, it overwrites MapLayerPropertyConstraints.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty,
                            IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }
                private sealed partial class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor
                    : Parameters<TableColumnMapLayerProperty, RealNumberMapLayerPropertyType, CountMapLayerPropertyAggregate>,
                        IMapLayerThemeConditionVisitor
                {
                }
            }
        }
    }
}
