/*
 * Works out the property constraints for a table-column map layer property through nested
 * visitors, where the property type, the aggregate and the theme condition each narrow the
 * dispatch by one level. For string-typed properties, the aggregate visitor sends Average, Count
 * and Maximum aggregates to a shared generic helper. Each call names the condition visitor type
 * that should finish the dispatch. For real-number properties, there is one condition visitor per
 * aggregate kind: Minimum, Maximum, Count, Sum and None. Each handles eleven condition kinds by
 * calling MapManager.GetMapLayerPropertyConstraints with the inherited definition, property, type
 * and aggregate plus the visited condition. The result is left in the inherited
 * MapLayerPropertyConstraints member, so callers set the inherited inputs, dispatch the condition
 * and then read that member.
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
                /// Takes no arguments; the property, type and aggregate this visitor works with
                /// come from the inherited Parameters members rather than from the constructor.
                /// </summary>
                public StringMapLayerPropertyTypeMapLayerThemeConditionVisitor()
                {
                }

                /// <summary>
                /// An average aggregate over a string column is not resolved here; it is forwarded
                /// to the shared helper together with the condition visitor type that should handle
                /// it.
                /// </summary>
                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    // The first type argument fixes the aggregate's concrete type and the second
                    // picks the condition visitor. Pairing the wrong visitor here would send
                    // average aggregates down another aggregate's path.
                    this.VisitMapLayerPropertyAggregate<AverageMapLayerPropertyAggregate, AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(averageMapLayerPropertyAggregate);
                }

                /// <summary>
                /// A count aggregate on a string column is routed exactly like the average case,
                /// only with its own aggregate and visitor types.
                /// </summary>
                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    // Only the type arguments differ between these forwarding methods; the
                    // aggregate instance itself is handed over unchanged.
                    this.VisitMapLayerPropertyAggregate<CountMapLayerPropertyAggregate, CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(countMapLayerPropertyAggregate);
                }

                /// <summary>
                /// A maximum aggregate on a string column is routed the same way as the average and
                /// count cases.
                /// </summary>
                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    // Keep the visitor type argument in step with the aggregate type argument when
                    // another aggregate kind is added.
                    this.VisitMapLayerPropertyAggregate<MaximumMapLayerPropertyAggregate, MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(maximumMapLayerPropertyAggregate);
                }
            }

            private sealed partial class RealNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, RealNumberMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                /// <summary>
                /// Condition visitor for a real-number column under a minimum aggregate; the
                /// generic base fixes the aggregate slot to MinimumMapLayerPropertyAggregate. Every
                /// Visit method reads the four inherited inputs and writes the outcome to the
                /// inherited MapLayerPropertyConstraints. The inputs must therefore be set before a
                /// condition is visited, and the result read only afterwards.
                /// </summary>
                private sealed class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, RealNumberMapLayerPropertyType, MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Parameterless; nothing is captured here, so the state each Visit reads is
                    /// whatever the inherited members hold at the time of the call.
                    /// </summary>
                    public MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// The condition is passed under its concrete static type, so C# compile-time
                    /// overload resolution binds the call to the GetMapLayerPropertyConstraints
                    /// overload that best matches a begins-with condition.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Assigns rather than accumulates: if one instance visits two conditions,
                        // only the second condition's constraints remain.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains condition, resolved with the same four inherited inputs plus this
                    /// condition.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        // Passing the definition first keeps the argument order identical across
                        // all eleven condition handlers in this visitor.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Ends-with condition; like the other text-matching handlers, it is resolved
                    /// by MapManager rather than rejected here.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        // No null check is made on the condition or the inherited inputs before
                        // they are passed on.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equal-to condition on a minimum aggregate of a real-number column.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        // The aggregate argument is the inherited minimum aggregate, so the chosen
                        // overload sees the minimum case, not the raw column.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Greater-than condition; the comparison threshold stays inside the condition
                    /// object and is read by MapManager.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        // Result replaces whatever constraints were stored before.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Greater-than-or-equal condition, kept distinct from greater-than so the
                    /// matching overload can tell inclusive from exclusive bounds.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        // Same delegation pattern as the strict comparison above.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Less-than condition under the minimum aggregate.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        // Stored in the shared result member for the caller to read once dispatch
                        // returns.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Less-than-or-equal condition, the inclusive counterpart of the previous
                    /// handler.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        // Argument order matches every other handler, so only the condition's
                        // static type changes the overload bound.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-contains condition, delegated like its positive counterpart.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        // Overwrites the inherited result member.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-equal-to condition under the minimum aggregate.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        // Delegates with the inherited inputs unchanged.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range condition; the whole range object is handed over, so both of its
                    /// bounds reach MapManager together.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Last handler of this visitor; the result is read from the inherited
                        // member after dispatch.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for a real-number column under a maximum aggregate. Its
                /// handlers mirror the minimum visitor above, but the base fixes the aggregate slot
                /// to MaximumMapLayerPropertyAggregate, so a different aggregate type reaches
                /// MapManager.
                /// </summary>
                private sealed class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, RealNumberMapLayerPropertyType, MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Parameterless; state comes from the inherited members.
                    /// </summary>
                    public MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Begins-with condition; overload resolution uses this parameter's concrete
                    /// type together with the maximum aggregate.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // The result lands in the inherited MapLayerPropertyConstraints, replacing
                        // any earlier value.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains condition under the maximum aggregate.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        // Same argument order as every other handler here.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Ends-with condition, delegated to MapManager.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        // Overwrites the stored constraints.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equal-to condition under the maximum aggregate.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        // Resolved from the four inherited inputs plus this condition.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Greater-than condition; its threshold is read inside MapManager, not here.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        // Result is stored for the caller.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive greater-than condition, kept separate from the strict one.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        // Same delegation as the other comparison handlers.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Less-than condition under the maximum aggregate.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        // Overwrites the inherited result member.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive less-than condition.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        // Delegates with the inherited inputs unchanged.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-contains condition under the maximum aggregate.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        // Result replaces any earlier one.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-equal-to condition.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        // Same call shape; only the condition's static type differs.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range condition, passed whole so both bounds travel together.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Final handler; the caller reads MapLayerPropertyConstraints after
                        // dispatch.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                private sealed partial class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, RealNumberMapLayerPropertyType, CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Begins-with condition for a real-number column under a count aggregate; the
                    /// base fixes the aggregate slot to CountMapLayerPropertyAggregate, so the
                    /// count case reaches MapManager.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Stores the result in the inherited member, replacing any prior value.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains condition under the count aggregate.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        // Same argument order as the sibling visitors.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Ends-with condition under the count aggregate.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        // Overwrites the stored constraints.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equal-to condition under the count aggregate.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        // Resolved from the inherited inputs plus this condition.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Greater-than condition under the count aggregate.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        // Result kept for the caller to read.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive greater-than condition.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        // Same delegation as the strict comparison.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Less-than condition under the count aggregate.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        // Overwrites the inherited result.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive less-than condition.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        // Delegates unchanged inputs.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-contains condition under the count aggregate.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        // Replaces any earlier result.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-equal-to condition.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        // Only the condition's static type varies between these calls.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range condition, passed as one object with both bounds.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Result read by the caller after dispatch.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for a real-number column under a sum aggregate; the base fixes
                /// the aggregate slot to SumMapLayerPropertyAggregate, and each handler follows the
                /// same delegate-and-store pattern as its siblings.
                /// </summary>
                private sealed class SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, RealNumberMapLayerPropertyType, SumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Parameterless; the inputs come from inherited members.
                    /// </summary>
                    public SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Begins-with condition under the sum aggregate, bound by the condition's
                    /// concrete type.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Stores the constraints in the inherited member.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains condition under the sum aggregate.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        // Same argument order as elsewhere.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Ends-with condition.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        // Overwrites the stored result.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equal-to condition under the sum aggregate.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        // Resolved from the inherited inputs.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Greater-than condition.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        // Result kept for the caller.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive greater-than condition.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        // Same delegation pattern.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Less-than condition.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        // Overwrites the inherited result.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive less-than condition.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        // Inputs passed unchanged.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-contains condition.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        // Replaces any earlier result.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-equal-to condition.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        // Only the condition type differs.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range condition passed whole.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Caller reads the result after dispatch.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for a real-number column with no aggregate;
                /// NoneMapLayerPropertyAggregate still fills the aggregate slot, so MapManager
                /// receives an explicit no-aggregate object rather than a missing one.
                /// </summary>
                private sealed class NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, RealNumberMapLayerPropertyType, NoneMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Parameterless; the state comes from inherited members.
                    /// </summary>
                    public NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Begins-with condition on the unaggregated column.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Stores the constraints in the inherited member.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains condition on the unaggregated column.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        // Same argument order as the aggregated visitors.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Ends-with condition.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        // Overwrites the stored result.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equal-to condition on the plain column value.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        // Resolved with the none aggregate in the aggregate slot.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Greater-than condition.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        // Result kept for the caller.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive greater-than condition.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        // Same delegation pattern.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Less-than condition.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        // Overwrites the inherited result.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive less-than condition.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        // Inputs passed unchanged.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-contains condition.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        // Replaces any earlier result.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-equal-to condition.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        // Only the condition type differs.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range condition, passed as one object with both bounds.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Final handler; MapLayerPropertyConstraints holds the outcome once this
                        // returns.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }
            }
        }
    }
}
