/*
 * Decides which constraints apply to a theme condition's value, for each pairing of an aggregate
 * and a condition over a string-typed property-definition map layer property. C# picks one of the
 * static GetMapLayerPropertyConstraints overloads from the compile-time types of the aggregate and
 * condition arguments, so each pairing has its own body and nothing here checks types at runtime.
 * Each body passes only the layer definition to one of two helpers. A count paired with a range,
 * equality or ordered comparison condition gets natural-number constraints, and every other
 * pairing declared here gets the invalid-combination result. No state is read or written, so the
 * overloads can be called in any order. The using aliases bind each property, aggregate and
 * condition name to one exact namespace for these signatures.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using NHibernate.Criterion;
using NHibernate.Transform;
using Cydaria.HolebaseSI.Manager.Security;
using BooleanMapLayerPropertyType = Cydaria.HolebaseSI.Model.Map.BooleanMapLayerPropertyType;
using DateTimeMapLayerPropertyType = Cydaria.HolebaseSI.Model.Map.DateTimeMapLayerPropertyType;
using MapLayerProperty = Cydaria.HolebaseSI.Model.Map.MapLayerProperty;
using PropertyDefinitionMapLayerProperty = Cydaria.HolebaseSI.Model.Map.PropertyDefinitionMapLayerProperty;
using StringMapLayerPropertyType = Cydaria.HolebaseSI.Model.Map.StringMapLayerPropertyType;

using CountMapLayerPropertyAggregate = Cydaria.HolebaseSI.Model.Map.CountMapLayerPropertyAggregate;
using SumMapLayerPropertyAggregate = Cydaria.HolebaseSI.Model.Map.SumMapLayerPropertyAggregate;
using AverageMapLayerPropertyAggregate = Cydaria.HolebaseSI.Model.Map.AverageMapLayerPropertyAggregate;
using MaximumMapLayerPropertyAggregate = Cydaria.HolebaseSI.Model.Map.MaximumMapLayerPropertyAggregate;
using MinimumMapLayerPropertyAggregate = Cydaria.HolebaseSI.Model.Map.MinimumMapLayerPropertyAggregate;
using RangeMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.RangeMapLayerThemeCondition;
using EqualToMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EqualToMapLayerThemeCondition;
using NotEqualToMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotEqualToMapLayerThemeCondition;
using LessThanMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanMapLayerThemeCondition;
using GreaterThanMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanMapLayerThemeCondition;
using LessThanOrEqualToMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.LessThanOrEqualToMapLayerThemeCondition;
using GreaterThanOrEqualToMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.GreaterThanOrEqualToMapLayerThemeCondition;
using BeginsWithMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.BeginsWithMapLayerThemeCondition;
using EndsWithMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.EndsWithMapLayerThemeCondition;
using ContainsMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.ContainsMapLayerThemeCondition;
using NotContainsMapLayerThemeCondition = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.NotContainsMapLayerThemeCondition;


namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {

        /// <summary>
        /// Average over string values with a range condition. The overload is picked purely by
        /// parameter types, and only the definition is forwarded, so the property, its type, the
        /// aggregate and the range bounds never influence the outcome.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // Returns whatever the invalid-combination helper builds for this definition. A narrow
            // range and a wide one get the same result, because the condition object is not read.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Average over string values with a not-equal-to condition takes the same invalid path as
        /// the range case above.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // The condition argument is never dereferenced here, so its compared value has no
            // effect on the constraints returned.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Average with less-than is one of the ordered comparisons that, over string values, is
        /// routed to the invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // Each pairing has its own body, so changing the helper called here would affect only
            // Average with less-than and leave the other comparisons as they are.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Average over string values with greater-than, which is also treated as an invalid
        /// pairing.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // The definition is the helper's only input. The greater-than threshold is not
            // consulted.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Average with less-than-or-equal-to. It behaves exactly like the strict less-than
        /// overload above, so the inclusive bound makes no difference to the outcome.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // Delegates to the invalid-combination helper, the same as the other Average
            // comparison overloads.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Average with greater-than-or-equal-to over string values, which mirrors the strict
        /// greater-than case.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // Returns the invalid-combination constraints built from the definition alone.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Average combined with a not-contains text condition. Both the aggregate and the text
        /// match are declared invalid here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // Result comes from the invalid-combination helper, and the substring held by the
            // condition is ignored.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count over string values with a range condition. Unlike Average, counting string values
        /// yields a number, so this pairing goes to the natural-number helper rather than the
        /// invalid one.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // Passes true as the second argument. Every Count overload with a range, equality or
            // ordered comparison condition passes the same flag, so for one definition they all
            // yield matching constraints.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with equal-to, for example a rule comparing a layer's count with 3. The value 3 is
        /// constrained by natural-number rules regardless of the underlying strings.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Same natural-number call as the range case. The equality target stored in the
            // condition is not read here.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with not-equal-to is handled like equal-to, since both compare a single numeric
        /// count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // Forwards the definition and true to the natural-number helper.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with less-than over string values, an ordered comparison on the count itself.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // Natural-number constraints with the same true flag as the other Count comparisons.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// A call whose aggregate is statically typed CountMapLayerPropertyAggregate and whose
        /// condition is statically typed GreaterThanMapLayerThemeCondition binds here at compile
        /// time. It then yields GetNaturalNumberMapLayerPropertyConstraints(definition, true).
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // The greater-than threshold does not affect the result. Only the definition and the
            // constant flag reach the helper.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with less-than-or-equal-to follows the same natural-number route as strict
        /// less-than.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // Delegates with true, keeping this inclusive comparison consistent with the strict
            // one.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with greater-than-or-equal-to, the last of the Count comparisons that produce
        /// natural-number constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // Same natural-number helper call and flag as the other Count comparison overloads.
            return GetNaturalNumberMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition, true);
        }

        /// <summary>
        /// Count with begins-with applies a text match to a numeric count. This overload and the
        /// ends-with, contains and not-contains Count overloads below all return the
        /// invalid-combination result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // Falls back to the invalid-combination helper even though Count itself was valid for
            // the comparison conditions above.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with ends-with, a text-matching condition on a numeric result, so it is rejected.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // Returns invalid-combination constraints for the definition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with contains is invalid for the same reason as begins-with and ends-with.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // Invalid-combination result. The condition's search text is not examined.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Count with not-contains closes the set of text conditions rejected for Count.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // Delegates to the invalid-combination helper with only the definition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum over string values. Every Maximum overload declared here returns the
        /// invalid-combination result, whether the condition is a range, an equality, an ordered
        /// comparison or a text match.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            // The range bounds are irrelevant. Only the definition reaches the helper.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with equal-to is rejected, unlike Count with equal-to, which yields
        /// natural-number constraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Invalid-combination constraints built from the definition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with not-equal-to over string values.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            // Same invalid result as the other Maximum pairings.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with less-than, an ordered comparison rejected for this aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            // Returns the invalid-combination constraints. The threshold is not read.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with greater-than over string values.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // Delegates to the invalid-combination helper.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with less-than-or-equal-to, treated like the strict form.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            // Invalid-combination result for the definition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with greater-than-or-equal-to over string values.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // Same invalid-combination delegation as the other Maximum comparisons.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with begins-with, a text match paired with this aggregate.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // Returns the invalid-combination constraints. The prefix in the condition is ignored.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with ends-with over string values.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // Invalid-combination result, as for every Maximum pairing.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with contains. For example, a condition typed ContainsMapLayerThemeCondition
        /// together with a Maximum aggregate binds here and gets the invalid result.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // Delegates to the invalid-combination helper with the definition only.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Maximum with not-contains, the last Maximum pairing declared here.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            // Returns invalid-combination constraints for the definition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum over string values with begins-with. The Minimum overloads are declared in a
        /// different order from the others, but declaration order has no effect on which overload
        /// the compiler selects.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            // Invalid-combination result. The prefix text is not consulted.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum with contains over string values, rejected like the Maximum counterpart.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            // Delegates to the invalid-combination helper.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum with ends-with, another text match paired with Minimum.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            // Returns invalid-combination constraints for the definition.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum with equal-to is rejected here, whereas Count with equal-to goes to the
        /// natural-number helper.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            // Same invalid-combination delegation. The equality target is not read.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum with greater-than over string values.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            // Invalid-combination constraints from the definition alone.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        /// <summary>
        /// Minimum with greater-than-or-equal-to, handled the same way as strict greater-than.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            // Returns the invalid-combination result, so the inclusive and strict forms agree for
            // Minimum.
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
    }
}
