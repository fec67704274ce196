/*
 * Computes map-layer property constraints for a theme condition when the layer property is a
 * property definition whose type is date-time, with one visitor class per aggregate kind. The
 * nested classes narrow the generic arguments of Parameters level by level: the type level fixes
 * DateTimeMapLayerPropertyType, and each innermost class fixes one concrete aggregate (Average,
 * Count, Maximum, Minimum, None or Sum). Each innermost class implements
 * IMapLayerThemeConditionVisitor. Its Visit overloads read the theme definition, property, type
 * and aggregate from the inherited Parameters state and pass them, with the concrete condition, to
 * MapManager.GetMapLayerPropertyConstraints. The answer lands in the inherited
 * MapLayerPropertyConstraints, so the four inputs must be set before a condition is visited and
 * the result is read only afterwards.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
#pragma warning disable 1591

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed partial class MapLayerPropertyConstraintsMapLayerPropertyVisitor
    {
        private sealed partial class PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<PropertyDefinitionMapLayerProperty, IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
        {
            private sealed partial class DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                private sealed partial class AverageMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType, AverageMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// The parameter is typed as the concrete NotContains condition class, so C#
                    /// overload resolution binds the MapManager call at compile time to the
                    /// overload for that condition type; the visitor adds no logic of its own, and
                    /// any acceptance or rejection of a not-contains test on an averaged date-time
                    /// is decided inside that overload.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        // The assignment replaces whatever MapLayerPropertyConstraints held
                        // before, so visiting a second condition with the same instance overwrites
                        // the first answer instead of combining with it; read the property between
                        // visits if both are needed.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Nothing in the condition object is read or checked here, so whatever bound
                    /// it carries reaches MapManager unchanged together with the Average aggregate
                    /// stored in the inherited state.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        // IMapLayerPropertyAggregate here comes from the Parameters base whose
                        // third generic argument is AverageMapLayerPropertyAggregate, which is
                        // what distinguishes this call from the identical-looking lines in the
                        // sibling classes below.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Same forwarding pattern as the other overloads; only the static type of the
                    /// last argument differs, and that type alone selects which MapManager overload
                    /// runs.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Any bounds a Range condition holds are not inspected in this method, so an
                    /// empty or reversed range is passed through as given and its handling depends
                    /// entirely on the called overload.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Trace: an averaged date-time property themed by a Range condition
                        // reaches this line, and MapManager receives the stored definition,
                        // property, date-time type and Average aggregate plus the range condition
                        // itself.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Handles every theme condition for a date-time property aggregated with Count; it
                /// differs from its siblings only in the third generic argument,
                /// CountMapLayerPropertyAggregate, and being private and nested it can only be
                /// created from within the enclosing visitor classes.
                /// </summary>
                private sealed class CountMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType, CountMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Text-matching conditions such as BeginsWith are accepted by the visitor for
                    /// a counted date-time property; whether that pairing is valid is decided by
                    /// the MapManager overload, not here.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        // Inputs come from the inherited state rather than from parameters, so the
                        // caller must have filled IMapLayerThemeMapLayerDefinition,
                        // MapLayerProperty, IMapLayerPropertyType and IMapLayerPropertyAggregate
                        // before handing the condition to this visitor.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains follows the same shape: the condition is forwarded as-is, and the
                    /// aggregate passed along is the Count one carried by this class's base.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// EndsWith, like BeginsWith and Contains, is forwarded without any string
                    /// handling here; no value is formatted or parsed in this class.
                    /// </summary>
                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Example: a date-time property counted per feature and themed by an EqualTo
                    /// condition lands in this method, which calls the overload whose last
                    /// parameter is EqualToMapLayerThemeCondition.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// The comparison direction lives only in the condition's class; swapping this
                    /// argument for a different condition type would silently route to another
                    /// MapManager overload without a compile error if that overload exists.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Inclusive and exclusive bounds are separate condition classes, so
                    /// GreaterThanOrEqualTo gets its own overload rather than a flag on
                    /// GreaterThan.
                    /// </summary>
                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Forwarded unchanged; the Count aggregate and date-time type travel with it
                    /// from the inherited state.
                    /// </summary>
                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Same as the LessThan case above with the inclusive condition class; keep the
                    /// argument type matched to the method parameter so the intended overload is
                    /// bound.
                    /// </summary>
                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotContains is forwarded like the other text conditions; the visitor itself
                    /// never negates or inverts anything.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotEqualTo is its own condition class and therefore its own overload; no
                    /// equality test is performed in this visitor.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// A Range condition on a counted date-time property is passed through without
                    /// reading its bounds; the result replaces any earlier constraints stored on
                    /// this instance.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Visitor for a date-time property aggregated with Maximum; its generic base fixes
                /// MaximumMapLayerPropertyAggregate, so the aggregate handed to MapManager from
                /// here is always typed as the maximum variant.
                /// </summary>
                private sealed class MaximumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType, MaximumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Trace: a layer whose date-time field is summarised with Maximum and themed
                    /// by BeginsWith ends here, and the call receives the stored four values plus
                    /// this BeginsWith condition.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Contains is forwarded unchanged; this class holds no fields of its own, so
                    /// all context comes from the Parameters base.
                    /// </summary>
                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        // The call shape matches every other Visit in this file; only the
                        // aggregate type behind this.IMapLayerPropertyAggregate and the condition
                        // type vary.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// For EqualTo on a maximum, the overload receives the condition object
                    /// directly; no comparison against any date value happens in this class.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Example: 'latest date greater than a bound' arrives as a GreaterThan
                    /// condition under the Maximum aggregate and is bound to the MapManager
                    /// overload taking GreaterThanMapLayerThemeCondition.
                    /// </summary>
                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        // The inclusive variant is routed separately from GreaterThan purely
                        // through the static type of the argument.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        // LessThan under Maximum follows the same path; any bound in the condition
                        // is interpreted by MapManager, not read here.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// NotContains is accepted for a maximum date-time as for every other aggregate
                    /// in this file, leaving any rejection to the called overload.
                    /// </summary>
                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Forwarded unchanged; the result overwrites MapLayerPropertyConstraints on
                    /// this visitor instance.
                    /// </summary>
                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range bounds are neither ordered nor validated here; the condition reaches
                    /// MapManager exactly as the visitor received it.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Visitor for a date-time property aggregated with Minimum; apart from the
                /// MinimumMapLayerPropertyAggregate generic argument its body mirrors the Maximum
                /// visitor, so a change to one usually needs the same change in the others.
                /// </summary>
                private sealed class MinimumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType, MinimumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// BeginsWith under Minimum is forwarded as-is with the stored definition,
                    /// property, date-time type and minimum aggregate.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        // Contains takes the same path; this visitor adds nothing beyond choosing
                        // the overload by argument type.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Example: 'earliest date equal to a value' arrives as an EqualTo condition
                    /// here and goes to the MapManager overload for EqualToMapLayerThemeCondition.
                    /// </summary>
                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        // Greater-than on a minimum is forwarded unchanged; whatever bound the
                        // condition holds is interpreted downstream.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        // LessThan is its own overload; mixing it up with LessThanOrEqualTo would
                        // change which MapManager method computes the constraints.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        // NotContains is forwarded without any negation or string work in this
                        // class.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    /// <summary>
                    /// Range under Minimum is passed through with bounds unchecked, and the result
                    /// replaces any earlier value in MapLayerPropertyConstraints.
                    /// </summary>
                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Visitor for a date-time property with the None aggregate, which is still carried
                /// as a concrete NoneMapLayerPropertyAggregate in the inherited state and passed to
                /// MapManager like any other aggregate.
                /// </summary>
                private sealed class NoneMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType, NoneMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// Even without a real aggregate the call still passes
                    /// this.IMapLayerPropertyAggregate, so the None instance in the state must be
                    /// set before visiting, just as for the other aggregates.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        // Contains on an unaggregated date-time is forwarded unchanged; any
                        // meaning for a date value is settled by the called overload.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        // Example: a plain date-time field themed by EqualTo reaches here and is
                        // bound to the EqualTo overload with the None aggregate.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        // GreaterThanOrEqualTo is forwarded with its concrete type so the
                        // inclusive-bound overload is chosen.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        // Same inclusive routing for the upper side; the condition object itself
                        // is not read here.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        // NotEqualTo is forwarded as-is; the visitor performs no comparison.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // A Range on an unaggregated date-time goes straight to MapManager with
                        // its bounds unchecked by this class.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }

                /// <summary>
                /// Visitor for a date-time property aggregated with Sum; its generic base fixes
                /// SumMapLayerPropertyAggregate, and like its siblings it accepts every condition
                /// class it has a Visit for, leaving any rejection to MapManager.
                /// </summary>
                private sealed class SumMapLayerPropertyAggregateMapLayerThemeConditionVisitor : Parameters<PropertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType, SumMapLayerPropertyAggregate>, IMapLayerThemeConditionVisitor
                {
                    /// <summary>
                    /// BeginsWith under Sum is forwarded unchanged with the stored four values.
                    /// </summary>
                    public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, beginsWithMapLayerThemeCondition);
                    }

                    public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, containsMapLayerThemeCondition);
                    }

                    public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
                    {
                        // EndsWith is forwarded like the other text conditions; no string
                        // conversion of dates happens in this visitor.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, endsWithMapLayerThemeCondition);
                    }

                    public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, equalToMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
                    {
                        // GreaterThan under Sum is bound to its own overload by the static
                        // argument type, and the aggregate passed is the Sum one from the base.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanMapLayerThemeCondition);
                    }

                    public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, greaterThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
                    {
                        // LessThan follows the same forwarding shape; any bound it carries is
                        // interpreted by MapManager.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanMapLayerThemeCondition);
                    }

                    public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, lessThanOrEqualToMapLayerThemeCondition);
                    }

                    public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
                    {
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notContainsMapLayerThemeCondition);
                    }

                    public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
                    {
                        // NotEqualTo under Sum is forwarded as-is, and the result replaces earlier
                        // constraints on this instance.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, notEqualToMapLayerThemeCondition);
                    }

                    public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
                    {
                        // Last overload of the Sum visitor: a Range condition reaches MapManager
                        // with the definition, property, date-time type and Sum aggregate, and the
                        // caller reads MapLayerPropertyConstraints after the visit returns.
                        this.MapLayerPropertyConstraints = MapManager.GetMapLayerPropertyConstraints(this.IMapLayerThemeMapLayerDefinition, this.MapLayerProperty, this.IMapLayerPropertyType, this.IMapLayerPropertyAggregate, rangeMapLayerThemeCondition);
                    }
                }
            }
        }
    }
}
