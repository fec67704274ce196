/*
 * Computes map layer property constraints for a table-column property of Boolean type in two
 * visitor steps: first on the aggregate, then on the theme condition. The outer visitor implements
 * IMapLayerPropertyAggregateVisitor. For a Sum aggregate it calls the generic
 * VisitMapLayerPropertyAggregate, passing the Sum-specific condition visitor as a type argument.
 * Each nested condition visitor is tied by its Parameters base to one concrete aggregate type and
 * implements IMapLayerThemeConditionVisitor, with one Visit overload per condition kind. Every
 * such Visit passes the theme definition, property, property type, aggregate and concrete
 * condition to MapManager.GetMapLayerPropertyConstraints. The answer is stored in the inherited
 * MapLayerPropertyConstraints member, not returned, so callers read it there after the visit.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
    {
        private sealed partial class TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor :
            Parameters<TableColumnMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
        {
            private sealed partial class BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor :
                Parameters<TableColumnMapLayerProperty, BooleanMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                /// <summary>
                /// This overload runs with the aggregate already resolved to
                /// SumMapLayerPropertyAggregate, so the aggregate kind is now a static type that
                /// the next step of dispatch can use.
                /// </summary>
                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    // The two explicit type arguments pair the Sum aggregate with
                    // SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor. If that nested
                    // class is renamed, or its Parameters type arguments change, this call has to
                    // change with it.
                    VisitMapLayerPropertyAggregate<SumMapLayerPropertyAggregate, SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(sumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Handles every condition kind when the aggregate is an Average. Its Visit bodies
                /// are character for character the same as those of the Count, Maximum, Minimum and
                /// None visitors below. The only difference is the third type argument of
                /// Parameters, so that argument alone decides which aggregate this visitor stands
                /// for.
                /// </summary>
                private sealed class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor :
                    Parameters<TableColumnMapLayerProperty, BooleanMapLayerPropertyType, AverageMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Empty public parameterless constructor: the visitor holds no state of its
                    /// own, and every value its Visit methods read comes from the inherited
                    /// Parameters members.
                    /// </summary>
                    public AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// One overload per condition class. Inside each, the argument's static type is
                    /// the concrete condition, which lets the call below bind at compile time to a
                    /// condition-specific MapManager overload.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Arguments go in a fixed order: theme definition, property, property
                        // type, aggregate, condition. The result overwrites
                        // MapLayerPropertyConstraints, so if one instance visits several
                        // conditions, only the last result remains.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains is treated the same way as BeginsWith. Nothing in this class checks
                    /// whether a text-style condition suits a Boolean property; the condition is
                    /// simply handed to the matching MapManager overload.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        // No null check is made on the inherited members or on the condition
                        // before the call; they are passed exactly as they are.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EndsWith, like the other text-style conditions, differs from its neighbours
                    /// only in the static type it passes on.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        // The condition object itself is passed, not any value taken from it, so
                        // reading the condition's contents is left to the callee.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EqualTo keeps its concrete type through the call, so MapManager receives it
                    /// as a different type from NotEqualTo even though both Visit bodies here look
                    /// the same.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Worked trace: a GreaterThan condition visited here becomes
                    /// GetMapLayerPropertyConstraints(definition, property, Boolean type, Average
                    /// aggregate, GreaterThan condition). The returned value becomes
                    /// MapLayerPropertyConstraints, and nothing else on the instance changes.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The inclusive comparison has its own overload rather than a flag, so
                    /// GreaterThan and GreaterThanOrEqualTo reach MapManager as separate types.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// LessThan and LessThanOrEqualTo mirror the greater-than pair. A new condition
                    /// method added to IMapLayerThemeConditionVisitor would need an overload here
                    /// and in every sibling visitor in this file.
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
                    /// NotContains is its own condition type, not a negated Contains, so it arrives
                    /// at its own MapManager overload.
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
                    /// Range is dispatched like the single-value conditions: the whole
                    /// RangeMapLayerThemeCondition is handed on, and whatever it holds is read by
                    /// the callee.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // If MapManager throws, the exception leaves Visit before the assignment,
                        // so MapLayerPropertyConstraints keeps whatever value it had before this
                        // call.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for a Count aggregate over a Boolean column. Its base fixes
                /// the aggregate type to CountMapLayerPropertyAggregate, while the property and
                /// property-type arguments match the Average visitor.
                /// </summary>
                private sealed class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor :
                    Parameters<TableColumnMapLayerProperty, BooleanMapLayerPropertyType, CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Like the other constructors here, it sets nothing. Reusing one instance for
                    /// several visits therefore reads the same inherited inputs each time.
                    /// </summary>
                    public CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Worked trace: with a Count aggregate and a BeginsWith condition, the call
                    /// becomes GetMapLayerPropertyConstraints(definition, property, Boolean type,
                    /// Count aggregate, BeginsWith condition). Only the aggregate argument
                    /// separates it from the Average case above.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The same five arguments in the same order as every other Visit in the file;
                    /// within one class, only the type of the last argument varies.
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
                    /// EqualTo on a Count aggregate gets no special handling here; the visitor only
                    /// selects the overload and stores its answer.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// No value is compared in this class. The comparison condition is passed on
                    /// whole, and the overload is picked from its type.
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

                    /// <summary>
                    /// NotContains on a Count aggregate follows exactly the path of Contains,
                    /// except for the overload it binds to.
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
                    /// Range on a Count aggregate: the result replaces any earlier value of
                    /// MapLayerPropertyConstraints on this instance.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for a Maximum aggregate. Apart from the base type argument,
                /// its members match the Average and Count visitors one for one, so an edit to one
                /// Visit body has to be repeated in each sibling to keep them alike.
                /// </summary>
                private sealed class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor :
                    Parameters<TableColumnMapLayerProperty, BooleanMapLayerPropertyType, MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Parameterless and empty, as the other condition visitors are; all inputs
                    /// come from the inherited members.
                    /// </summary>
                    public MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Worked trace: a Maximum aggregate with a BeginsWith condition gives
                    /// GetMapLayerPropertyConstraints(definition, property, Boolean type, Maximum
                    /// aggregate, BeginsWith condition).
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
                    /// For EqualTo with a Maximum aggregate, the condition and the aggregate are
                    /// both passed untouched.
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
                    /// LessThan on a Maximum aggregate: nothing here relates the bound to the
                    /// aggregate; both are passed on side by side.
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
                    /// Range with a Maximum aggregate ends the Maximum visitor. Like every Visit
                    /// here, it returns nothing and leaves its answer in
                    /// MapLayerPropertyConstraints.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor for a Minimum aggregate, built the same way as the Maximum
                /// one; the two differ only in the concrete aggregate type given to Parameters.
                /// </summary>
                private sealed class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor :
                    Parameters<TableColumnMapLayerProperty, BooleanMapLayerPropertyType, MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// No setup is done here, so the inherited members must already hold the values
                    /// to pass on when a Visit method is called.
                    /// </summary>
                    public MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Worked trace: a Minimum aggregate with a BeginsWith condition gives
                    /// GetMapLayerPropertyConstraints(definition, property, Boolean type, Minimum
                    /// aggregate, BeginsWith condition).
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
                    /// EqualTo on a Minimum aggregate reaches MapManager with the Minimum
                    /// aggregate's static type, not the interface type.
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
                    /// LessThan with a Minimum aggregate: the visitor stores whatever MapManager
                    /// returns, including null, without inspecting it.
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
                    /// Range with a Minimum aggregate closes this visitor; its result overwrites
                    /// any earlier one on the same instance.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Condition visitor used when the aggregate is None. The None aggregate object is
                /// still passed to MapManager rather than left out, so every call keeps the same
                /// five-argument shape.
                /// </summary>
                private sealed class NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor :
                    Parameters<TableColumnMapLayerProperty, BooleanMapLayerPropertyType, NoneMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Empty constructor, matching its siblings, so each aggregate's visitor can be
                    /// created the same way.
                    /// </summary>
                    public NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Worked trace: a None aggregate with a BeginsWith condition gives
                    /// GetMapLayerPropertyConstraints(definition, property, Boolean type, None
                    /// aggregate, BeginsWith condition).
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
                    /// EqualTo with no aggregate: the condition is compared against the plain
                    /// property by whatever overload MapManager provides; this visitor only routes
                    /// it.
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
                    /// LessThan with a None aggregate: nothing is computed here; the visitor only
                    /// selects the overload and stores the result.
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
                    /// Range with a None aggregate ends this visitor; as elsewhere, a throwing call
                    /// leaves the earlier MapLayerPropertyConstraints in place.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                private sealed partial class SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor :
                    Parameters<TableColumnMapLayerProperty, BooleanMapLayerPropertyType, SumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// This is the visitor type named in Visit(Sum) above. Its public parameterless
                    /// constructor matches its siblings and sets no state.
                    /// </summary>
                    public SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor()
                    {
                    }

                    /// <summary>
                    /// Worked trace: a Sum aggregate with a BeginsWith condition gives
                    /// GetMapLayerPropertyConstraints(definition, property, Boolean type, Sum
                    /// aggregate, BeginsWith condition).
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains on a Sum aggregate follows the same pattern; the Sum aggregate's
                    /// static type is what sets these calls apart from those in the other visitors.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EndsWith on a Sum aggregate: the condition is passed whole, and the result
                    /// replaces MapLayerPropertyConstraints.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        // Same argument order as every other call in the file, so a change to the
                        // MapManager signature has to be applied to each of these calls alike.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                }
            }
        }
    }
}
