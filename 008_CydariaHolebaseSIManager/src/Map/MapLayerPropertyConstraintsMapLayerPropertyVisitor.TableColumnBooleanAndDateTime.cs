/*
 * Works out the constraints for one theme condition on a map layer table column by walking a chain
 * of nested visitors, one level per choice: property, value type, aggregate, then condition. Each
 * class fixes the choices already made through the type arguments of its Parameters base, and each
 * Visit adds the next choice. It either hands on to the visitor one level down or, at the
 * innermost level, calls MapManager.GetMapLayerPropertyConstraints. The overload of that call is
 * picked at compile time from the static types of all five arguments, so the combination reached
 * along the path selects it. The result is left in MapLayerPropertyConstraints for the caller to
 * read.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
    {
        private sealed partial class TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<TableColumnMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
        {
            private sealed partial class BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, BooleanMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                private sealed partial class SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, BooleanMapLayerPropertyType, SumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// This visitor handles a Boolean table column summed across records. Results
                    /// leave by assignment rather than by return, so the caller reads
                    /// MapLayerPropertyConstraints after the condition has accepted this visitor.
                    /// Each Visit overwrites that value, so a reused instance reports only the last
                    /// condition it saw.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        // The condition is passed under its concrete type, so the compiler binds
                        // this call to the MapManager overload for equal-to. The other arguments
                        // come from the Parameters base, which this class closes over Boolean and
                        // Sum.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Greater-than on a summed Boolean column is passed on unchanged. This class
                    /// makes no comparison itself, and whatever value the condition holds reaches
                    /// MapManager inside the condition object.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Or-equal is a separate condition type, not a variant of greater-than, so it
                    /// needs its own overload here and its own overload in MapManager.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The comparison overloads differ only in their parameter type. If they were
                    /// merged into one method taking a less specific type, the compiler could no
                    /// longer tell them apart when binding the MapManager call.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The Parameters values are read when this call runs, so they must be set on
                    /// this instance before any condition accepts it.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-contains is forwarded even though the column is Boolean. Whether it
                    /// means anything for a Boolean sum is left to the MapManager overload for this
                    /// exact combination.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-equal goes through the same call. The constraints that come back depend
                    /// only on the overload MapManager has for Sum over a Boolean column with this
                    /// condition.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Range is forwarded like the single-value conditions. This visitor does
                        // not compare or validate the bounds.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }// End SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor
            }// End BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor

            private sealed partial class DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, DateTimeMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                /// <summary>
                /// Each aggregate overload hands off to the helper with the matching nested
                /// visitor. The next level then has both the date-time type and one aggregate fixed
                /// by its base class, and only the condition is left to dispatch.
                /// </summary>
                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    // Keep the two type arguments paired. The visitor named second must be the one
                    // whose Parameters base names the aggregate given first. Otherwise the
                    // conditions are looked up for an aggregate other than the one being visited.
                    VisitMapLayerPropertyAggregate<AverageMapLayerPropertyAggregate, AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(averageMapLayerPropertyAggregate);
                }

                /// <summary>
                /// With only the aggregate passed as an argument, the visitor type has nothing to
                /// be inferred from, so both type arguments are spelled out.
                /// </summary>
                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<CountMapLayerPropertyAggregate, CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(countMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Maximum and Minimum each get their own visitor because their aggregate types
                /// differ, and the aggregate type is part of what picks the MapManager overload.
                /// </summary>
                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<MaximumMapLayerPropertyAggregate, MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(maximumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Minimum's visitor is declared partial, unlike the Average, Count and Maximum
                /// visitors in this class.
                /// </summary>
                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<MinimumMapLayerPropertyAggregate, MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(minimumMapLayerPropertyAggregate);
                }

                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    // None still goes through its own visitor, like the other aggregates. Its
                    // conditions are dispatched by type in the same way as the rest.
                    VisitMapLayerPropertyAggregate<NoneMapLayerPropertyAggregate, NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(noneMapLayerPropertyAggregate);
                }

                /// <summary>
                /// The Sum visitor nested in the Boolean visitor is not in scope here. This name
                /// resolves from this class outward, so it cannot mean the Boolean one.
                /// </summary>
                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<SumMapLayerPropertyAggregate, SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(sumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// This visitor handles a date-time column under Average. All its Visit methods
                /// share one pattern: forward the fixed property, type and aggregate together with
                /// the concrete condition, and store whatever MapManager returns. No condition is
                /// filtered out here. Whether a combination is allowed, and with what constraints,
                /// comes only from the GetMapLayerPropertyConstraints overload.
                /// </summary>
                private sealed class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, DateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Text conditions such as begins-with are accepted on a date-time value at
                    /// this level. The MapManager overload decides what constraints, if any, they
                    /// carry.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains reaches MapManager with Average fixed as the aggregate type, so it
                    /// selects the overload for an averaged date-time. That overload is distinct
                    /// from the Count and Maximum versions below.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Ends-with has no handling of its own. If MapManager throws for this
                    /// combination, the exception leaves Visit and the earlier
                    /// MapLayerPropertyConstraints value stays, because the assignment never runs.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equal-to is passed as the concrete EqualToMapLayerThemeCondition. Passed as
                    /// a more general type, it would bind to a different
                    /// GetMapLayerPropertyConstraints overload, or to none.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Greater-than and greater-than-or-equal are separate types, so the strict and
                    /// inclusive cases are never merged at this level.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The layer definition, property, type and aggregate come from the Parameters
                    /// base and are read at call time. They must already be set before the
                    /// condition accepts this visitor.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Less-than mirrors greater-than. Only the parameter type differs, and that
                    /// type alone decides which MapManager overload computes the constraints.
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
                    /// Not-contains has its own type and its own MapManager overload. This visitor
                    /// does not derive it from the contains result.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The argument is not checked. A null not-equal condition handed straight to
                    /// this method is forwarded to MapManager as is.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The range overload receives the whole condition object. Both bounds reach
                    /// MapManager in one call, not as two comparisons.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }// End AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor

                /// <summary>
                /// This visitor handles a date-time column under Count. The shape matches the
                /// Average visitor, and only the aggregate type in the base differs. That
                /// difference alone is what selects a separate set of MapManager overloads.
                /// </summary>
                private sealed class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, DateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Text conditions reach MapManager here too. Nothing at this level narrows
                    /// them because the aggregate is a count.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Under Count the value type in the base is still date-time, so MapManager
                    /// sees both facts. Whether a count is compared as a number is up to that
                    /// overload.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// A Visit copied from the Average visitor works here unchanged. The
                    /// aggregate's static type comes from IMapLayerPropertyAggregate in the base,
                    /// not from the method body, so the same text binds to the Count overload.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The condition passed in is the one that accepted this visitor. MapManager
                    /// reads the equal-to value straight from that object, and nothing is copied
                    /// out first.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// This method takes the strict greater-than and the next takes the inclusive
                    /// one. Swapping their parameter types would swap which MapManager overload
                    /// each condition reaches.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// An exception from MapManager is not caught here. It propagates to whatever
                    /// made the condition accept this visitor.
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
                    /// Not-contains is forwarded even under Count. These methods return void, so
                    /// the visitor has no way to refuse a condition other than what MapManager
                    /// returns or throws.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-equal is picked by the same four static types as the other overloads,
                    /// plus NotEqualToMapLayerThemeCondition.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // The assignment replaces any earlier result on this instance. Nothing
                        // from a previous condition is merged in.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }// End CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor

                /// <summary>
                /// This visitor handles a date-time column under Maximum. It has the same
                /// forwarding pattern as the Average and Count visitors. Adding a condition kind
                /// means adding an overload here as well, because IMapLayerThemeConditionVisitor is
                /// implemented directly by each of these classes.
                /// </summary>
                private sealed class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, DateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// The begins-with condition is forwarded as is. Any restriction on text
                    /// conditions over a maximum comes from MapManager.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Maximum is fixed in the base, so Contains selects the Maximum overload.
                    /// Moving this class under another aggregate means changing only its base type
                    /// argument, not the method bodies.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Ends-with is accepted on a date-time maximum without any conversion. The
                    /// visitor never reads the condition's contents.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equal-to is evaluated by MapManager, not here. This method only decides
                    /// which overload runs.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// No Visit in this class changes the Parameters values. One instance can
                    /// therefore serve several conditions on the same property, type and aggregate,
                    /// keeping only the latest result.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Each comparison type maps to exactly one overload, so this visitor never
                    /// branches on an operator value.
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
                    /// The call must resolve at compile time. Each method here therefore depends on
                    /// MapManager having an overload that accepts this combination of types,
                    /// whether exact or broader.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Not-equal is forwarded without a null check, like every other condition in
                    /// this visitor.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // As with every Visit here, the only effect is setting
                        // MapLayerPropertyConstraints. No exception or default is produced at this
                        // level.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }// End MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor

                private sealed partial class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, DateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// This visitor handles a date-time column under Minimum. The aggregate,
                    /// property and value type are fixed by the Parameters base. Each overload only
                    /// contributes the concrete condition type to the MapManager call.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains is paired with Minimum and selects the Minimum overload. A change
                    /// to the constraints for contains over a minimum belongs in MapManager, not in
                    /// this method.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Ends-with is forwarded exactly like begins-with and contains. The three text
                    /// conditions differ only in their parameter type.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The class is sealed, so no subclass can replace this overload, and the path
                    /// from the condition to MapManager stays fixed.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The result is only stored. Whether the strict bound excludes equal values is
                    /// for MapManager's overload to decide.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// This overload and the strict one above pass different condition types. That
                    /// difference is all that keeps their MapManager results apart.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The visitor adds nothing of its own. The four fixed values and this
                    /// condition are everything MapManager receives.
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
                    /// Not-contains on a minimum is forwarded unfiltered. Any exception MapManager
                    /// raises leaves Visit and keeps the earlier constraints in place.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        // The not-equal overload follows the same rule as the others. Its result
                        // overwrites MapLayerPropertyConstraints and is read by the caller once
                        // the visit returns.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }
                }// End MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor
            }// End DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor
        }// End TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor
    }// End MapLayerPropertyConstraintsMapLayerPropertyVisitor
}// End Cydaria.HolebaseSI.Manager.Map
