/*
 * Maps each combination of property source, value type, aggregate and theme condition to the edit
 * constraints for a map layer property, giving every combination its own overload of
 * GetMapLayerPropertyConstraints. C# picks the overload from the argument types, so the property
 * type, aggregate and condition arguments only select a method; no body here reads them. Each body
 * forwards to one of four helpers: GetInvalidCombinationMapLayerPropertyConstraints,
 * GetStringMapLayerPropertyConstraints, GetDistinctValuesMapLayerPropertyConstraints, or
 * GetNaturalNumberMapLayerPropertyConstraints with true. The methods are static, share no state
 * and never call one another, so they can be called in any order, and changing one combination
 * means editing only its overload.
 */
using System;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        #region GetMapLayerPropertyConstraints combinations
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // A string definition property under a Minimum aggregate with a LessThan condition
            // goes to the invalid-combination helper. Only the layer definition is passed on, so
            // the property argument has no effect on the result.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // This has the same outcome as the LessThan case above: LessThanOrEqualTo on a Minimum
            // of a string definition property goes to the invalid-combination helper with the
            // definition alone.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // NotContains with a Minimum aggregate is rejected here. The same condition with the
            // None aggregate, further down, goes to the string helper, so the aggregate type alone
            // decides between the two.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // NotEqualTo under Minimum returns the invalid-combination result. Compare the None
            // and Sum overloads below, where NotEqualTo leads to distinct-values and
            // natural-number constraints.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // Range with Minimum is invalid as well. Every Minimum overload in this file delegates
            // to the invalid-combination helper, so none of them passes the property definition
            // on.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // With the None aggregate, BeginsWith on a string definition property uses the string
            // helper. That helper receives both the layer definition and the property definition,
            // whereas the invalid-combination helper gets only the definition.
            return GetStringMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // Contains follows BeginsWith: the None aggregate plus a text-matching condition goes
            // to the string helper with the same two arguments, and the condition object itself is
            // not read.
            return GetStringMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // EndsWith is the third of the text-matching conditions that share the string helper
            // under the None aggregate; under Sum, all three are rejected instead.
            return GetStringMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // EqualTo under None calls the distinct-values helper rather than the string helper,
            // still passing the definition and the property definition. NotEqualTo below takes the
            // same path, so both equality tests share one kind of constraint.
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // Ordering conditions on a string with the None aggregate are rejected. GreaterThan
            // goes to the invalid-combination helper, as do GreaterThanOrEqualTo, LessThan and
            // LessThanOrEqualTo just after it.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // GreaterThanOrEqualTo under None is invalid, matching GreaterThan, and only the layer
            // definition is handed to the helper.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // LessThan under None is invalid. Changing this body affects only this combination,
            // because no overload here calls another.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // LessThanOrEqualTo under None is invalid. It is the last of the four ordering
            // conditions routed this way for the None aggregate.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // NotContains under None joins BeginsWith, Contains and EndsWith on the string helper,
            // so four None conditions produce string constraints.
            return GetStringMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // NotEqualTo under None mirrors EqualTo and calls the distinct-values helper with the
            // definition and the property definition.
            return GetDistinctValuesMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // Range under None is invalid. Across the eleven None overloads, four go to the string
            // helper, two to distinct values and five to the invalid-combination helper.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // Summing a string property with a BeginsWith condition is rejected. Under Sum, the
            // text-matching conditions go to the invalid-combination helper.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // Contains under Sum is invalid, the reverse of the None case above, where Contains
            // yields string constraints.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // EndsWith under Sum is invalid as well, and only the definition reaches the helper.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // EqualTo under Sum moves to numeric constraints: the natural-number helper gets the
            // definition and the literal true, and the property definition is not passed. The five
            // other comparison conditions below make the same call, so all six share one result.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // GreaterThan under Sum makes the same natural-number call as EqualTo. The flag
            // argument is true in every natural-number call in this file.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // GreaterThanOrEqualTo under Sum makes the identical natural-number call, so these
            // overloads differ only in which condition type selects them.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // LessThan under Sum is accepted with natural-number constraints, whereas LessThan
            // under None or Minimum is rejected. The aggregate type is what turns the ordering
            // conditions from invalid to numeric.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // LessThanOrEqualTo under Sum also returns natural-number constraints built from the
            // definition and true.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // NotContains under Sum is invalid. It is grouped with the text-matching conditions
            // rather than with NotEqualTo, which is accepted just below.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // NotEqualTo under Sum returns natural-number constraints. That makes six accepted Sum
            // conditions: EqualTo, GreaterThan, GreaterThanOrEqualTo, LessThan, LessThanOrEqualTo
            // and NotEqualTo.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }
        /// <history date="08/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // Range under Sum is rejected, so of the eleven Sum overloads, five are invalid and
            // six are numeric.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="16/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // From here the selectors change to a table column property with a Boolean type and an
            // Average aggregate. BeginsWith in this set is invalid, and only the definition is
            // forwarded.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="16/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // Contains on an averaged Boolean column is invalid. None of these overloads reads the
            // table column argument.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="16/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // EndsWith on an averaged Boolean column also goes to the invalid-combination helper.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="16/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // EqualTo is invalid for an averaged Boolean column, even though string properties
            // accept it under the None aggregate.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="16/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // GreaterThan on an averaged Boolean column is invalid. Unlike Sum on strings, Average
            // here does not make the ordering conditions acceptable.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="16/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // GreaterThanOrEqualTo on an averaged Boolean column is invalid as well.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="16/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // LessThan on an averaged Boolean column returns the invalid-combination result.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        /// <history date="16/June/2017"> Constraints to indicate how a MapLayerProperty can be edited</history>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // LessThanOrEqualTo on an averaged Boolean column is invalid. Each Boolean Average
            // overload in this file calls the same helper with the definition alone.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
        #endregion
    }
}
