/*
 * Works out which aggregate functions a map layer property offers, and computes the value
 * constraints (ranges or lists of allowed values) that a theme condition on that property may use.
 * Properties come in two kinds, and each kind is handled differently. Entity property definitions
 * are queried through search criteria built from the map layer's value query and run by the direct
 * SQL manager. Table columns are read through Scripts helpers that take a table and column name.
 * The public entry points hand the property to visitor classes, and the typed overloads give a
 * fixed answer for each pairing of property kind and value type. A null aggregate means "no
 * aggregate" throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        /// <summary>
        /// Builds an XML map layer property from the node's local name, which is used for every
        /// name argument. The result is true whenever the constructor returns, because a freshly
        /// constructed object is never null.
        /// </summary>
        private static bool TryGetXmlDocumentMapLayerProperty(XmlNode xmlNode, out XmlMapLayerProperty xmlMapLayerProperty)
        {
            string name = xmlNode.LocalName;

            xmlMapLayerProperty = new XmlMapLayerProperty(name, new XmlMapLayerPropertyType(), name, name);

            return xmlMapLayerProperty != null;
        }

        /// <summary>
        /// Maps the model aggregate onto the search Aggregate enum by member name. For example, Sum
        /// becomes the Aggregate member named "Sum". If no member has that name, TryParse leaves
        /// the out value at default(Aggregate), and this method returns that default.
        /// </summary>
        private static Aggregate GetAggregate(MapLayerPropertyAggregate mapLayerPropertyAggregate)
        {
            Aggregate aggregate;
            Enum.TryParse(mapLayerPropertyAggregate.ToString(), out aggregate);
            return aggregate;
        }

        /// <summary>
        /// Turns the nullable enum into a strategy object. Null gives the None aggregate, so
        /// callers always get an object back. A defined value with no matching case throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static IMapLayerPropertyAggregate GetIMapLayerPropertyAggregate(MapLayerPropertyAggregate? mapLayerPropertyAggregate)
        {
            IMapLayerPropertyAggregate iMapLayerPropertyAggregate;

            if (mapLayerPropertyAggregate != null)
            {
                switch (mapLayerPropertyAggregate.Value)
                {
                    case MapLayerPropertyAggregate.Average:
                        iMapLayerPropertyAggregate = new AverageMapLayerPropertyAggregate();
                        break;

                    case MapLayerPropertyAggregate.Count:
                        iMapLayerPropertyAggregate = new CountMapLayerPropertyAggregate();
                        break;

                    case MapLayerPropertyAggregate.Maximum:
                        iMapLayerPropertyAggregate = new MaximumMapLayerPropertyAggregate();
                        break;

                    case MapLayerPropertyAggregate.Minimum:
                        iMapLayerPropertyAggregate = new MinimumMapLayerPropertyAggregate();
                        break;

                    case MapLayerPropertyAggregate.Sum:
                        iMapLayerPropertyAggregate = new SumMapLayerPropertyAggregate();
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("mapLayerPropertyAggregate");
                }
            }
            else
            {
                iMapLayerPropertyAggregate = new NoneMapLayerPropertyAggregate();
            }

            return iMapLayerPropertyAggregate;
        }

        /// <summary>
        /// Only property-definition tooltips carry an aggregate. The table-column and XML overloads
        /// below return null, which means no aggregate.
        /// </summary>
        internal static MapLayerPropertyAggregate? GetMapLayerPropertyAggregate(PropertyDefinitionMapLayerThemeToolTip propertyDefinitionMapLayerThemeToolTip)
        {
            return propertyDefinitionMapLayerThemeToolTip.Aggregate;
        }

        internal static MapLayerPropertyAggregate? GetMapLayerPropertyAggregate(TableColumnMapLayerThemeToolTip tableColumnMapLayerThemeToolTip)
        {
            return null;
        }

        internal static MapLayerPropertyAggregate? GetMapLayerPropertyAggregate(XmlMapLayerThemeToolTip xmlMapLayerThemeToolTip)
        {
            return null;
        }

        /// <summary>
        /// Get the permissable aggregates for each map layer property.
        /// </summary>
        public IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(MapLayerProperty mapLayerProperty)
        {
            // The visitor picks the answer for the concrete property. Each sequence starts with
            // null where the "no aggregate" choice is allowed.
            return MapLayerPropertyAggregatesMapLayerPropertyVisitor.Visit(mapLayerProperty);      
        }

        /// <summary>
        /// Asks the model whether the property's definition and the layer's root entity definition
        /// are the same entity. The aggregates below use this to offer numeric aggregates only in
        /// that case.
        /// </summary>
        private static bool IsRootEntity(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            return ServiceLocator.CPM.Model.AreTheSameEntity(propertyDefinitionMapLayerProperty.PropertyDefinition, propertyDefinitionMapLayerProperty.RootEntityDefinition);
        }

        /// <summary>
        /// These iterators are lazy: IsStructural and the IsRootEntity model call run only when the
        /// caller enumerates the result, and again on each new enumeration. The leading null is the
        /// "no aggregate" choice, and Count is offered only for structural properties.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType)
        {
            yield return null;

            if (propertyDefinitionMapLayerProperty.PropertyDefinition.IsStructural)
            {
                yield return MapLayerPropertyAggregate.Count;
            }

            // The extra aggregates need both conditions. IsRootEntity is evaluated first, so the
            // model lookup happens even for properties that are not structural.
            if (IsRootEntity(propertyDefinitionMapLayerProperty) && propertyDefinitionMapLayerProperty.PropertyDefinition.IsStructural)
            {
                yield return MapLayerPropertyAggregate.Count;
                yield return MapLayerPropertyAggregate.Average;
            }
        }

        /// <summary>
        /// Date values follow the same rule as booleans: no aggregate for every property, and Count
        /// for structural ones. For structural properties that are also the root entity, Count and
        /// Minimum are added.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType)
        {
            yield return null;

            if (propertyDefinitionMapLayerProperty.PropertyDefinition.IsStructural)
            {
                yield return MapLayerPropertyAggregate.Count;
            }

            if (IsRootEntity(propertyDefinitionMapLayerProperty) && propertyDefinitionMapLayerProperty.PropertyDefinition.IsStructural)
            {
                yield return MapLayerPropertyAggregate.Count;
                yield return MapLayerPropertyAggregate.Minimum;
            }
        }

        /// <summary>
        /// Natural numbers get the full numeric set (Count, Average, Maximum, Minimum, Sum), but
        /// only when the property is both structural and the root entity. Otherwise only null, or
        /// null and Count, is offered.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType)
        {
            yield return null;

            if (propertyDefinitionMapLayerProperty.PropertyDefinition.IsStructural)
            {
                yield return MapLayerPropertyAggregate.Count;
            }

            if (IsRootEntity(propertyDefinitionMapLayerProperty) && propertyDefinitionMapLayerProperty.PropertyDefinition.IsStructural)
            {
                yield return MapLayerPropertyAggregate.Count;
                yield return MapLayerPropertyAggregate.Average;
                yield return MapLayerPropertyAggregate.Maximum;
                yield return MapLayerPropertyAggregate.Minimum;
                yield return MapLayerPropertyAggregate.Sum;
            }
        }

        /// <summary>
        /// Real numbers use exactly the same rules as natural numbers.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType)
        {
            yield return null;

            if (propertyDefinitionMapLayerProperty.PropertyDefinition.IsStructural)
            {
                yield return MapLayerPropertyAggregate.Count;
            }

            if (IsRootEntity(propertyDefinitionMapLayerProperty) && propertyDefinitionMapLayerProperty.PropertyDefinition.IsStructural)
            {
                yield return MapLayerPropertyAggregate.Count;
                yield return MapLayerPropertyAggregate.Average;
                yield return MapLayerPropertyAggregate.Maximum;
                yield return MapLayerPropertyAggregate.Minimum;
                yield return MapLayerPropertyAggregate.Sum;
            }
        }

        /// <summary>
        /// Strings never get a numeric aggregate. Only null and Count can be offered.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType)
        {
            yield return null;

            if (propertyDefinitionMapLayerProperty.PropertyDefinition.IsStructural)
            {
                yield return MapLayerPropertyAggregate.Count;
            }

            if (IsRootEntity(propertyDefinitionMapLayerProperty) && propertyDefinitionMapLayerProperty.PropertyDefinition.IsStructural)
            {
                yield return MapLayerPropertyAggregate.Count;
            }
        }

        /// <summary>
        /// XML-typed property definitions offer nothing, not even the null "no aggregate" entry.
        /// Any UI built from this list therefore has no choices for them.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, XmlMapLayerPropertyType xmlMapLayerPropertyType)
        {
            return Enumerable.Empty<MapLayerPropertyAggregate?>();
        }

        /// <summary>
        /// Table columns are not checked for structure or root entity: each value type gets a fixed
        /// list. Booleans get null and Count.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(TableColumnMapLayerProperty tableColumnMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType)
        {
            yield return null;
            yield return MapLayerPropertyAggregate.Count;
        }

        /// <summary>
        /// Date columns also allow Maximum and Minimum, but not Average or Sum.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(TableColumnMapLayerProperty tableColumnMapLayerProperty, DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType)
        {
            yield return null;
            yield return MapLayerPropertyAggregate.Count;
            yield return MapLayerPropertyAggregate.Maximum;
            yield return MapLayerPropertyAggregate.Minimum;
        }

        /// <summary>
        /// Numeric columns offer every aggregate.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(TableColumnMapLayerProperty tableColumnMapLayerProperty, NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType)
        {
            yield return null;
            yield return MapLayerPropertyAggregate.Count;
            yield return MapLayerPropertyAggregate.Average;
            yield return MapLayerPropertyAggregate.Maximum;
            yield return MapLayerPropertyAggregate.Minimum;
            yield return MapLayerPropertyAggregate.Sum;
        }

        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(TableColumnMapLayerProperty tableColumnMapLayerProperty, RealNumberMapLayerPropertyType realNumberMapLayerPropertyType)
        {
            yield return null;
            yield return MapLayerPropertyAggregate.Count;
            yield return MapLayerPropertyAggregate.Average;
            yield return MapLayerPropertyAggregate.Maximum;
            yield return MapLayerPropertyAggregate.Minimum;
            yield return MapLayerPropertyAggregate.Sum;
        }

        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType)
        {
            yield return null;
            yield return MapLayerPropertyAggregate.Count;
        }

        /// <summary>
        /// XML columns offer null and Count, unlike XML property definitions, which offer nothing.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(TableColumnMapLayerProperty tableColumnMapLayerProperty, XmlMapLayerPropertyType xmlMapLayerPropertyType)
        {
            yield return null;
            yield return MapLayerPropertyAggregate.Count;
        }

        /// <summary>
        /// Returns null, so a combination that is not supported yields no constraints rather than
        /// an exception.
        /// </summary>
        private static MapLayerPropertyConstraints GetInvalidCombinationMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            return null;
        }

        private static DistinctValuesMapLayerPropertyConstraints GetBooleanMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            // Property definitions are constrained to the two CLR booleans.
            return new DistinctValuesMapLayerPropertyConstraints(new object[] { false, true });
        }

        private static DistinctValuesMapLayerPropertyConstraints GetBooleanMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            // Table columns are constrained to the integers 0 and 1 instead of booleans.
            return new DistinctValuesMapLayerPropertyConstraints(new object[] { 0, 1 });
        }

        /// <summary>
        /// Reads the value range from the database through the generic GetRangeValues with T =
        /// DateTime. An empty result, or one where every value is null, leaves both bounds null.
        /// </summary>
        private static DateTimeMapLayerPropertyConstraints GetDateTimeMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate)
        {
            DateTime? minimum;
            DateTime? maximum;

            // The out arguments are named to match GetRangeValues: minimum first, maximum second.
            GetRangeValues(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, mapLayerPropertyAggregate, out minimum, out maximum);

            return new DateTimeMapLayerPropertyConstraints(maximum, minimum);
        }

        private static DateTimeMapLayerPropertyConstraints GetDateTimeMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            object minimum;
            object maximum;
            // The bounds come back as untyped objects from the Scripts helper and are converted
            // below.
            GetRangeValues(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty, out minimum, out maximum);

            // System.Convert.ToDateTime(null) gives DateTime.MinValue, so a column with no values yields
            // MinValue bounds instead of null ones.
            return new DateTimeMapLayerPropertyConstraints(System.Convert.ToDateTime(maximum), System.Convert.ToDateTime(minimum));
        }

        /// <summary>
        /// Lists the values the property actually takes by running the criteria with no aggregate.
        /// That query groups on the property and adds an ordering, so each distinct value appears
        /// once.
        /// </summary>
        private static DistinctValuesMapLayerPropertyConstraints GetDistinctValuesMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            SQLCriteria sqlCriteria = GetMapLayerPropertyConstraintsCriteria(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, null);
            // The cast assumes the direct SQL manager returns object arrays, one per row. Any
            // other result type throws InvalidCastException here.
            IList<object[]> rows = (IList<object[]>)ServiceLocator.DirectSQLManager.List(sqlCriteria);
            IList<object> values = new List<object>(rows.Count);

            foreach (object[] row in rows)
            {
                // Only the first column is used, because the criteria's projections were cleared
                // and the grouped property is the one output column.
                values.Add(row[0]);
            }

            return new DistinctValuesMapLayerPropertyConstraints(values);
        }

        private static DistinctValuesMapLayerPropertyConstraints GetDistinctValuesMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            string tableName = tableColumnMapLayerProperty.TableName;
            TableColumn tableColumn = tableColumnMapLayerProperty.TableColumn;
            // Delegates the distinct-value lookup for the named table and column to Scripts.
            return new DistinctValuesMapLayerPropertyConstraints(Scripts.GetDistinctMapLayerPropertyValues(tableName, tableColumn.Name));
        }

        /// <summary>
        /// Returns constraints only when the condition's type is one of the types allowed for this
        /// property and aggregate. A null condition, or a condition of a type that is not allowed,
        /// returns null. The disallowed case also logs a warning, so the caller never gets an
        /// exception for a bad pairing.
        /// </summary>
        public MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerProperty mapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, MapLayerThemeCondition mapLayerThemeCondition)
        {
            MapLayerPropertyConstraints mapLayerPropertyConstraints;

            // The allowed condition types depend on the aggregate as well as the property, so the
            // same property can accept different conditions once an aggregate is chosen.
            IEnumerable<MapLayerThemeConditionType> mapLayerThemeConditionTypes = GetMapLayerThemeConditionTypes(mapLayerProperty, mapLayerPropertyAggregate);
            // The condition's type is looked up before the null check below, so this call also
            // runs when mapLayerThemeCondition is null.
            MapLayerThemeConditionType mapLayerThemeConditionType = GetMapLayerThemeConditionType(mapLayerThemeCondition);

            if (mapLayerThemeCondition == null)
            {
                mapLayerPropertyConstraints = null;
            }
            else if (mapLayerThemeConditionTypes.Contains(mapLayerThemeConditionType))
            {
                // The visitor dispatches on the concrete property, value type, aggregate and
                // condition to the matching typed overload, such as the one at the end of this
                // class.
                mapLayerPropertyConstraints = MapLayerPropertyConstraintsMapLayerPropertyVisitor.Visit(iMapLayerThemeMapLayerDefinition, mapLayerProperty, mapLayerPropertyAggregate, mapLayerThemeCondition);
            }
            else
            {
                Log.Warning("incorrect map layer theme condition type '{0}' used against map layer property '{1}', with aggregate '{2}'", mapLayerThemeConditionType, mapLayerProperty, mapLayerPropertyAggregate);
                mapLayerPropertyConstraints = null;
            }

            return mapLayerPropertyConstraints;
        }

        private static SQLCriteria GetMapLayerPropertyConstraintsCriteria(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate)
        {
            // Starts from the same query that produces the layer's property values, so the
            // constraints cover only the rows the layer would show.
            Criteria criteria = GetMapLayerPropertyValueQuery(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, mapLayerPropertyAggregate);
            // Clearing the projections leaves the grouping below as the only source of output
            // columns.
            criteria.Projections.Clear();
            // Pick-list properties are returned as their stored values, which are the values a
            // condition is compared against.
            criteria.TreatPickListAs = TreatPickListAs.Value;

            if (mapLayerPropertyAggregate != null)
            {
                // With an aggregate, the property is grouped with that aggregate function applied,
                // and the results feed GetRangeValues to find the range of the aggregated values.
                Grouping grouping = new Grouping(propertyDefinitionMapLayerProperty.PropertyDefinition);
                grouping.Aggregate = GetAggregate(mapLayerPropertyAggregate.Value);
                criteria.SearchDefinition.Groupings.Add(grouping);
            }
            else
            {
                // Without an aggregate, grouping on the property removes duplicates and the
                // ordering sorts the list. GetDistinctValuesMapLayerPropertyConstraints relies on
                // this path.
                Grouping grouping = new Grouping(propertyDefinitionMapLayerProperty.PropertyDefinition);
                criteria.SearchDefinition.Groupings.Add(grouping);
                Ordering ordering = new Ordering(propertyDefinitionMapLayerProperty.PropertyDefinition, true);
                criteria.SearchDefinition.Orderings.Add(ordering);
            }

            // The model builds the search criteria into a data-level criteria that the direct SQL
            // manager can run.
            return ServiceLocator.Manager.Model.Build(criteria).DataCriteria;
        }

        /// <summary>
        /// Fixed constraints that do not query the database. The first bound argument is always
        /// null, and the second is 0 when positiveOnly is true and null otherwise.
        /// </summary>
        private static NaturalNumberMapLayerPropertyConstraints GetNaturalNumberMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, Boolean positiveOnly)
        {
            long? minimum = null;
            long? maximum = positiveOnly ? (long?)0 : null;
            return new NaturalNumberMapLayerPropertyConstraints(minimum, maximum);
        }

        private static NaturalNumberMapLayerPropertyConstraints GetNaturalNumberMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate)
        {
            long? minimum;
            long? maximum;

            // Same pattern as the date overload, with T = long.
            GetRangeValues(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, mapLayerPropertyAggregate, out minimum, out maximum);

            return new NaturalNumberMapLayerPropertyConstraints(maximum, minimum);
        }

        private static NaturalNumberMapLayerPropertyConstraints GetNaturalNumberMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            object minimum;
            object maximum;

            GetRangeValues(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty, out minimum, out maximum);

            // Convert.ToInt64 turns a null bound into 0. A value that cannot be converted throws,
            // for example a non-numeric string (FormatException) or a value outside the long range
            // (OverflowException).
            return new NaturalNumberMapLayerPropertyConstraints(System.Convert.ToInt64(maximum), System.Convert.ToInt64(minimum));
        }

        /// <summary>
        /// Shared by the typed property-definition overloads. It runs the constraints query and
        /// then reduces the returned values to their smallest and largest non-null values.
        /// </summary>
        private static void GetRangeValues<T>(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, out T? minimum, out T? maximum) where T : struct
        {
            SQLCriteria sqlCriteria = GetMapLayerPropertyConstraintsCriteria(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, mapLayerPropertyAggregate);
            // The rows are expected to be single values, not arrays, because the query projects
            // one grouped column. Any other result type makes this cast throw.
            IList<object> rows = (IList<object>)ServiceLocator.DirectSQLManager.List(sqlCriteria);

            // No results.
            if (rows.Count == 0)
            {
                maximum = null;
                minimum = null;
                return;
            }

            // Null values are dropped, and the rest are converted with Convert.ChangeType, for
            // example int to long or double to decimal. A value that cannot be converted to T
            // throws. For rows [null, 5, 2] with T = long, the list becomes [5, 2].
            List<T> results = rows.Where(value => value != null).Select(value => (T)System.Convert.ChangeType(value, typeof(T))).ToList();

            // All values null: after filtering, the list is empty, so both bounds stay null just
            // as in the no-rows case.
            if (results.Count == 0)
            {
                maximum = null;
                minimum = null;
                return;
            }

            // With results [3, 7], the first out parameter receives 3 and the second receives 7.
            maximum = results.Max();
            // Continuing the example [5, 2]: the minimum becomes 2, and the maximum, set just
            // above, is 5.
            minimum = results.Min();
        }

        private static void GetRangeValues(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, out object minimum, out object maximum)
        {
            string tableName = tableColumnMapLayerProperty.TableName;
            string columnName = tableColumnMapLayerProperty.TableColumn.Name;

            // The Scripts helper reads both bounds straight from the table column. The arguments
            // are passed maximum first, then minimum, as that helper expects.
            Scripts.GetMinMaxValues(tableName, columnName, out maximum, out minimum);
        }

        /// <summary>
        /// Both bounds are null, so this gives a real-number range with no limits and makes no
        /// database call.
        /// </summary>
        private static RealNumberMapLayerPropertyConstraints GetRealNumberMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            decimal? minimum = null;
            decimal? maximum = null;
            return new RealNumberMapLayerPropertyConstraints(minimum, maximum);
        }

        private static RealNumberMapLayerPropertyConstraints GetRealNumberMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate)
        {
            decimal? minimum;
            decimal? maximum;

            // Same pattern as the date overload, with T = decimal.
            GetRangeValues(iMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerProperty, mapLayerPropertyAggregate, out minimum, out maximum);

            return new RealNumberMapLayerPropertyConstraints(maximum, minimum);
        }

        private static RealNumberMapLayerPropertyConstraints GetRealNumberMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            object minimum;
            object maximum;

            GetRangeValues(iMapLayerThemeMapLayerDefinition, tableColumnMapLayerProperty, out minimum, out maximum);

            // System.Convert.ToDecimal(null) gives 0, so an empty column produces bounds of 0 rather than
            // null.
            return new RealNumberMapLayerPropertyConstraints(System.Convert.ToDecimal(maximum), System.Convert.ToDecimal(minimum));
        }

        /// <summary>
        /// String constraints carry no bounds or values for either property kind, so no query runs.
        /// </summary>
        private static StringMapLayerPropertyConstraints GetStringMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            return new StringMapLayerPropertyConstraints();
        }

        private static StringMapLayerPropertyConstraints GetStringMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            return new StringMapLayerPropertyConstraints();
        }

        /// <summary>
        /// A boolean property with an Average aggregate and a begins-with condition is not a
        /// supported combination, so this returns the null result of
        /// GetInvalidCombinationMapLayerPropertyConstraints.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, BooleanMapLayerPropertyType booleanMapLayerPropertyType, AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }
    }
}
