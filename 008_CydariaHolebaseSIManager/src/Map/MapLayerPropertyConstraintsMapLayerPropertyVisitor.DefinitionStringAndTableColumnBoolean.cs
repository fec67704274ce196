/*
 * Works out the constraints for a map layer property by dispatching step by step on its concrete
 * kinds through a chain of nested visitor classes. When a property-definition property has a
 * string type, there is one visitor per aggregate kind (count, maximum, minimum, none, sum). Each
 * of these accepts theme conditions and forwards the definition, property, type, aggregate and
 * condition to MapManager.GetMapLayerPropertyConstraints. For a table-column property, the type
 * visitor passes each concrete property type, together with the visitor class for the next level,
 * to VisitMapLayerPropertyType. The boolean-type visitor then does the same for aggregates through
 * VisitMapLayerPropertyAggregate. Values reach each visitor through its Parameters base, and each
 * leaf Visit stores its answer in MapLayerPropertyConstraints, so that member is set only once a
 * Visit call has run.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
    {
        private sealed partial class PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<PropertyDefinitionMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
        {
            private sealed partial class StringMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, StringMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                private sealed partial class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, StringMapLayerPropertyType, CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Handles a range condition when the string property is counted. The argument
                    /// keeps its concrete static type, so C# overload resolution can choose a
                    /// GetMapLayerPropertyConstraints overload by the condition's class rather than
                    /// by a general condition interface.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // The visitor method returns void, so the constraints are stored in
                        // MapLayerPropertyConstraints instead of returned. Calling Visit twice on
                        // the same instance replaces the first answer with the second.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Visitor for the maximum aggregate over a string property definition. It accepts
                /// all eleven condition kinds listed below, and every method has the same one-line
                /// body. The kinds therefore differ only in which GetMapLayerPropertyConstraints
                /// overload the compiler binds for each condition class.
                /// </summary>
                private sealed class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, StringMapLayerPropertyType, MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Prefix test under a maximum: the begins-with condition is passed on
                    /// unchanged, together with the definition, property, type and aggregate taken
                    /// from the Parameters base.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // This method makes no check of its own on whether a begins-with condition
                        // suits a maximum of strings. It passes the pairing straight through, and
                        // whatever comes back overwrites MapLayerPropertyConstraints.
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Substring test under a maximum. Only the static type of the last argument
                    /// changes from the neighbouring methods, and that is what selects the
                    /// overload.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Suffix test under a maximum; it has the same forwarding as the prefix and
                    /// substring cases.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equality under a maximum. If this method is removed while the class still
                    /// implements IMapLayerThemeConditionVisitor, the class no longer compiles, so
                    /// every condition kind needs a method here.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict lower bound under a maximum. Ordering conditions are accepted for
                    /// strings just like the text-matching ones, with no special handling at this
                    /// level.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive lower bound under a maximum. Whether the bound is inclusive is
                    /// carried only by the condition's class; this method forwards it as is.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict upper bound under a maximum, forwarded unchanged.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive upper bound under a maximum, forwarded unchanged.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Negated substring test under a maximum. It is a separate class from the
                    /// contains condition, so it reaches its own overload rather than a shared one
                    /// with a flag.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inequality under a maximum. It pairs with the equal-to method above, and the
                    /// two reach different overloads only because their condition classes differ.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range condition under a maximum. It is forwarded whole, so any splitting of
                    /// the range into bounds happens inside the called method, not here.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Visitor for the minimum aggregate over a string property definition. It mirrors
                /// the maximum visitor method for method, and only its third Parameters type
                /// argument differs, which gives IMapLayerPropertyAggregate a different class for
                /// these calls.
                /// </summary>
                private sealed class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, StringMapLayerPropertyType, MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Prefix test under a minimum. The aggregate argument here comes from a
                    /// Parameters base specialised on MinimumMapLayerPropertyAggregate, which keeps
                    /// it apart from the maximum case.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Substring test under a minimum, forwarded with the stored definition,
                    /// property, type and aggregate.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Suffix test under a minimum, forwarded unchanged.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equality under a minimum. Any change to the argument order here must match
                    /// the overloads of GetMapLayerPropertyConstraints, because all five values are
                    /// passed by position.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict lower bound under a minimum, forwarded unchanged.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive lower bound under a minimum, forwarded unchanged.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict upper bound under a minimum, forwarded unchanged.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive upper bound under a minimum, forwarded unchanged.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Negated substring test under a minimum, forwarded unchanged.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inequality under a minimum, forwarded unchanged.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range under a minimum. As with every leaf in this visitor, the result
                    /// replaces any earlier value of MapLayerPropertyConstraints.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Visitor for a string property definition with the none aggregate. It covers the
                /// same eleven condition kinds as the maximum and minimum visitors, using identical
                /// forwarding bodies.
                /// </summary>
                private sealed class NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, StringMapLayerPropertyType, NoneMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Prefix test with no aggregate, forwarded with the none aggregate object held
                    /// in the Parameters base.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Substring test with no aggregate, forwarded unchanged.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Suffix test with no aggregate, forwarded unchanged.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equality with no aggregate. The condition object is the one the dispatcher
                    /// handed in, and this method does not read or alter it.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict lower bound with no aggregate, forwarded unchanged.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive lower bound with no aggregate, forwarded unchanged.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict upper bound with no aggregate, forwarded unchanged.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive upper bound with no aggregate, forwarded unchanged.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Negated substring test with no aggregate, forwarded unchanged.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inequality with no aggregate, forwarded unchanged.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range with no aggregate, forwarded whole to the matching overload.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Visitor for the sum aggregate over a string property definition. It has the same
                /// eleven condition methods and the same forwarding as its maximum, minimum and
                /// none siblings.
                /// </summary>
                private sealed class SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, StringMapLayerPropertyType, SumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Prefix test under a sum, forwarded with the sum aggregate stored in the
                    /// Parameters base.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Substring test under a sum, forwarded unchanged.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Suffix test under a sum, forwarded unchanged.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Equality under a sum, forwarded unchanged.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict lower bound under a sum, forwarded unchanged.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive lower bound under a sum, forwarded unchanged.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Strict upper bound under a sum, forwarded unchanged.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive upper bound under a sum, forwarded unchanged.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Negated substring test under a sum, forwarded unchanged.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inequality under a sum, forwarded unchanged.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range under a sum. This is the last leaf of the string property-definition
                    /// chain, and like the others it stores its answer in
                    /// MapLayerPropertyConstraints.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition, MapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }
            }
        }

        private sealed partial class TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<TableColumnMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
        {
            /// <summary>
            /// First dispatch step for a table-column property. A boolean type goes to
            /// VisitMapLayerPropertyType, and the second type argument names the visitor that then
            /// chooses by aggregate kind.
            /// </summary>
            public void Visit(BooleanMapLayerPropertyType booleanMapLayerPropertyType)
            {
                // The generic arguments pair the concrete type class with its next-level visitor.
                // Passing the wrong visitor class here would route boolean columns through another
                // type's aggregate handling.
                VisitMapLayerPropertyType<BooleanMapLayerPropertyType, BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor>(booleanMapLayerPropertyType);
            }

            /// <summary>
            /// Date-time column types are handed on with their own next-level visitor class.
            /// </summary>
            public void Visit(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType)
            {
                // Same helper as for booleans; only the type class and the visitor class differ.
                VisitMapLayerPropertyType<DateTimeMapLayerPropertyType, DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor>(dateTimeMapLayerPropertyType);
            }

            /// <summary>
            /// Natural-number column types are handed on with their own next-level visitor class.
            /// </summary>
            public void Visit(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType)
            {
                VisitMapLayerPropertyType<NaturalNumberMapLayerPropertyType, NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor>(naturalNumberMapLayerPropertyType);
            }

            /// <summary>
            /// Real-number column types are handed on with their own next-level visitor class, kept
            /// apart from natural numbers.
            /// </summary>
            public void Visit(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType)
            {
                VisitMapLayerPropertyType<RealNumberMapLayerPropertyType, RealNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor>(realNumberMapLayerPropertyType);
            }

            /// <summary>
            /// String column types are handed on with a visitor class of the same name as the one
            /// in the property-definition branch. That name refers to the class nested here, not to
            /// the string visitor above.
            /// </summary>
            public void Visit(StringMapLayerPropertyType stringMapLayerPropertyType)
            {
                VisitMapLayerPropertyType<StringMapLayerPropertyType, StringMapLayerPropertyTypeMapLayerThemeConditionVisitor>(stringMapLayerPropertyType);
            }

            public void Visit(XmlMapLayerPropertyType xmlMapLayerPropertyType)
            {
                throw new System.NotImplementedException();
            }

            private sealed partial class BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<TableColumnMapLayerProperty, BooleanMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                /// <summary>
                /// Second dispatch step for a boolean table column: an average aggregate goes to
                /// VisitMapLayerPropertyAggregate, together with the visitor that will accept the
                /// theme condition.
                /// </summary>
                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    // The generic pair names the concrete aggregate class and the condition
                    // visitor for it. The helper receives the aggregate object the caller
                    // dispatched on.
                    VisitMapLayerPropertyAggregate<AverageMapLayerPropertyAggregate, AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(averageMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Count aggregate on a boolean column, routed to its own condition visitor.
                /// </summary>
                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<CountMapLayerPropertyAggregate, CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(countMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Maximum aggregate on a boolean column, routed to its own condition visitor.
                /// </summary>
                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<MaximumMapLayerPropertyAggregate, MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(maximumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// Minimum aggregate on a boolean column, routed to its own condition visitor.
                /// </summary>
                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<MinimumMapLayerPropertyAggregate, MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(minimumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// None aggregate on a boolean column. It follows the same routing, so a plain
                /// unaggregated column still passes through a condition visitor before constraints
                /// are produced.
                /// </summary>
                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    VisitMapLayerPropertyAggregate<NoneMapLayerPropertyAggregate, NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor>(noneMapLayerPropertyAggregate);
                }
            }
        }
    }
}
