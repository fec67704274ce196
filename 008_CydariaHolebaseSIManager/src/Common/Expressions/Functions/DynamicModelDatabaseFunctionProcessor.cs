/*
 * Evaluates aggregate functions in expressions by turning each call into a grouped database query,
 * and supplies the name-to-delegate dispatch that function processors build on. The constructor
 * registers ten lowercase names in the base class tables: five that apply the optional search
 * definition, and five ending in "all" that do not. When Evaluate receives a name, it lowercases
 * it, finds the delegate and passes it the argument array. The argument array picks the property
 * to aggregate. RunAggregateQuery then builds a criteria from a search definition carrying one
 * aggregate grouping, loads the result through the direct SQL manager and reduces it to a single
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions
{
    /// <summary>
    /// Holds one property and an optional search definition for its lifetime, and each registered
    /// function reads both. RunAggregateQuery adds its grouping to a clone or to a fresh
    /// definition, not to the stored field.
    /// </summary>
    public class DynamicModelDatabaseFunctionProcessor : AbstractFunctionProcessor
    {
        #region Variables.

        private static readonly string[] AVAILABLE_FUNCTIONS = new [] {FUNCTION_MAX, FUNCTION_MIN, FUNCTION_COUNT, FUNCTION_SUM, FUNCTION_AVG,
                                                                       FUNCTION_MAX_ALL, FUNCTION_MIN_ALL, FUNCTION_COUNT_ALL, FUNCTION_SUM_ALL, FUNCTION_AVG_ALL};

        /// <summary>
        /// This is the property aggregated when a function is called with no arguments. Its entity
        /// is also the one searched when a function is called with one argument naming another
        /// property.
        /// </summary>
        private IPropertyDefinition _propertyDefinition = null;
        /// <summary>
        /// Set only by the two-argument constructor; while it is null, every function behaves like
        /// its "all" variant.
        /// </summary>
        private SearchDefinition _searchDefinition = null;

        #region Function Strings

        private const string FUNCTION_MAX = "max";
        private const string FUNCTION_MIN = "min";
        private const string FUNCTION_COUNT = "count";
        private const string FUNCTION_SUM = "sum";
        private const string FUNCTION_AVG = "avg";

        /// <summary>
        /// Each "all" variant uses the same aggregate as its plain counterpart and differs only by
        /// passing false for applySearchDefinition.
        /// </summary>
        private const string FUNCTION_MAX_ALL = "maxall";
        private const string FUNCTION_MIN_ALL = "minall";
        private const string FUNCTION_COUNT_ALL = "countall";
        private const string FUNCTION_SUM_ALL = "sumall";
        private const string FUNCTION_AVG_ALL = "avgall";
        #endregion

        #endregion

        #region Constructor.

        /// <summary>
        /// Create a instance of a <seealso cref="DynamicModelDatabaseFunctionProcessor"/> for a given <seealso cref="IPropertyDefinition"/>.
        /// </summary>
        /// <param name="propertyDefinition"><seealso cref="IPropertyDefinition"/> which this <seealso cref="DynamicModelDatabaseFunctionProcessor"/> will work with.</param>
        /// <param name="searchDefinition"><seealso cref="SearchDefinition"/> to use if applicable.</param>
        public DynamicModelDatabaseFunctionProcessor(IPropertyDefinition propertyDefinition, SearchDefinition searchDefinition)
            : this(propertyDefinition)
        {
            // Runs after the chained constructor has filled both tables, so both constructors end
            // with the same registrations.
            _searchDefinition = searchDefinition;
        }

        /// <summary>
        /// Create a instance of a <seealso cref="DynamicModelDatabaseFunctionProcessor"/> for a given <seealso cref="IPropertyDefinition"/>.
        /// </summary>
        /// <param name="propertyDefinition"><seealso cref="IPropertyDefinition"/> which this <seealso cref="DynamicModelDatabaseFunctionProcessor"/> will work with.</param>
        public DynamicModelDatabaseFunctionProcessor(IPropertyDefinition propertyDefinition)
        {
            // Function name mapping to Parameter Counts.
            FunctionParameterCountTable.Add(FUNCTION_MAX, null);
            // Every aggregate name gets a null count. The functions themselves accept zero or one
            // argument and reject more through GetPropertyDefinitionFromParameters.
            FunctionParameterCountTable.Add(FUNCTION_MIN, null);
            FunctionParameterCountTable.Add(FUNCTION_COUNT, null);
            FunctionParameterCountTable.Add(FUNCTION_SUM, null);
            FunctionParameterCountTable.Add(FUNCTION_AVG, null);

            // Function name mapping to Functions.
            FunctionTable.Add(FUNCTION_MAX, Max);
            // Dictionary.Add throws ArgumentException on a repeated key, so each name can be
            // registered only once per table. Names must be lowercase because Evaluate lowercases
            // the incoming name before looking it up.
            FunctionTable.Add(FUNCTION_MIN, Min);
            FunctionTable.Add(FUNCTION_COUNT, Count);
            FunctionTable.Add(FUNCTION_SUM, Sum);
            FunctionTable.Add(FUNCTION_AVG, Avg);

            // All functions.

            // Function name mapping to Parameter Counts.
            FunctionParameterCountTable.Add(FUNCTION_MAX_ALL, null);
            FunctionParameterCountTable.Add(FUNCTION_MIN_ALL, null);
            FunctionParameterCountTable.Add(FUNCTION_COUNT_ALL, null);
            FunctionParameterCountTable.Add(FUNCTION_SUM_ALL, null);
            FunctionParameterCountTable.Add(FUNCTION_AVG_ALL, null);

            // Function name mapping to Functions.
            FunctionTable.Add(FUNCTION_MAX_ALL, MaxAll);
            FunctionTable.Add(FUNCTION_MIN_ALL, MinAll);
            FunctionTable.Add(FUNCTION_COUNT_ALL, CountAll);
            FunctionTable.Add(FUNCTION_SUM_ALL, SumAll);
            FunctionTable.Add(FUNCTION_AVG_ALL, AvgAll);

            // The delegates read this field only when invoked, so assigning it after registration
            // still gives them the property.
            _propertyDefinition = propertyDefinition;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Each of the ten functions first resolves the property from its arguments and then
        /// delegates to RunAggregateQuery. For example, max() aggregates the constructor's
        /// property, while max with one argument aggregates the property that argument names.
        /// </summary>
        public object Max(object[] parameters)
        {
            IPropertyDefinition property = GetPropertyDefinitionFromParameters(parameters);
            return RunAggregateQuery(property, Aggregate.Max);
        }

        public object Min(object[] parameters)
        {
            IPropertyDefinition property = GetPropertyDefinitionFromParameters(parameters);
            return RunAggregateQuery(property, Aggregate.Min);
        }

        /// <summary>
        /// Count takes the same grouping path as the other aggregates, so it still needs a property
        /// that resolves.
        /// </summary>
        public object Count(object[] parameters)
        {
            IPropertyDefinition property = GetPropertyDefinitionFromParameters(parameters);
            return RunAggregateQuery(property, Aggregate.Count);
        }

        public object Sum(object[] parameters)
        {
            IPropertyDefinition property = GetPropertyDefinitionFromParameters(parameters);
            return RunAggregateQuery(property, Aggregate.Sum);
        }

        public object Avg(object[] parameters)
        {
            IPropertyDefinition property = GetPropertyDefinitionFromParameters(parameters);
            return RunAggregateQuery(property, Aggregate.Avg);
        }

        /// <summary>
        /// Passing false makes RunAggregateQuery ignore the stored search definition and build a
        /// new one over the property alone, so none of the stored definition's settings reach the
        /// query.
        /// </summary>
        public object MaxAll(object[] parameters)
        {
            IPropertyDefinition property = GetPropertyDefinitionFromParameters(parameters);
            return RunAggregateQuery(property, Aggregate.Max, false);
        }

        public object MinAll(object[] parameters)
        {
            IPropertyDefinition property = GetPropertyDefinitionFromParameters(parameters);
            return RunAggregateQuery(property, Aggregate.Min, false);
        }

        public object CountAll(object[] parameters)
        {
            IPropertyDefinition property = GetPropertyDefinitionFromParameters(parameters);
            return RunAggregateQuery(property, Aggregate.Count, false);
        }

        public object SumAll(object[] parameters)
        {
            IPropertyDefinition property = GetPropertyDefinitionFromParameters(parameters);
            return RunAggregateQuery(property, Aggregate.Sum, false);
        }

        public object AvgAll(object[] parameters)
        {
            IPropertyDefinition property = GetPropertyDefinitionFromParameters(parameters);
            return RunAggregateQuery(property, Aggregate.Avg, false);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Get a <see cref="IPropertyDefinition"/> from the <seealso cref="FunctionProcessor"/> <see cref="paramaters"/>.
        /// </summary>
        private IPropertyDefinition GetPropertyDefinitionFromParameters(object[] parameters)
        {
            // Stays null when there are two or more arguments, and the check below turns that into
            // an exception.
            IPropertyDefinition propertyToAggregate = null;
            if (parameters.Length == 1)
            {
                // Called with a property modifier.
                string property = parameters[0].ToString();
                // Uses the argument's string form as a property name on the constructor property's
                // entity, so only properties of that same entity can be aggregated. A null lookup
                // result leads to the exception below.
                propertyToAggregate = ServiceLocator.CPM.Model.GetProperty(_propertyDefinition.EntityName, property);
            }
            else if (parameters.Length == 0)
            {
                // Called with only the function name.
                propertyToAggregate = _propertyDefinition;
            }

            // Covers three cases: too many arguments, a name lookup that returned null, and a null
            // constructor property when no argument was given.
            if (propertyToAggregate == null)
            {
                throw new FunctionProcessorException(FunctionProcessorException.Type.ArgumentNull, "Could not find property definition");
            }

            return propertyToAggregate;
        }

        /// <summary>
        /// Runs a database side query with a <see cref="SearchDefinition"/>.
        /// Applies an <seealso cref="Grouping"/> based on the <seealso cref="IPropertyDefinition"/> of this <seealso cref="DynamicModelDatabaseFunctionProcessor"/>,
        /// using the given <seealso cref="Aggregate"/>.
        /// </summary>
        /// <param name="property">IPropertyDefinition of which will be aggregated</param>
        /// <param name="aggregate">Aggregate to return.</param>
        /// <returns>Value based on the aggregate</returns>
        private object RunAggregateQuery(IPropertyDefinition property, Aggregate aggregate, bool applySearchDefinition = true)
        {
            object aggregateValue = null;

            try
            {
                // Orderings and groupings are changed below, so the stored definition is worked on
                // through Clone rather than directly.
                SearchDefinition searchDef = null;
                if (_searchDefinition != null && applySearchDefinition)
                {
                    searchDef = (SearchDefinition)_searchDefinition.Clone();
                    searchDef.Orderings.Clear();
                }
                else
                {
                    // Reached both by the "all" variants and whenever no search definition was
                    // supplied.
                    searchDef = new SearchDefinition(property);
                }

                // This single grouping, with its Aggregate set, is what makes the query return a
                // max, min, count, sum or average.
                Grouping groupBy = new Grouping(property);
                groupBy.Aggregate = aggregate;

                searchDef.Groupings.Add(groupBy);

                // Only the data criteria is requested: the total, filtered and group counts and
                // the main entity id are switched off, and pick lists are treated as values.
                // DataCriteria is the one part of the result used afterwards.
                Criteria criteria = new Criteria(searchDef);
                criteria.IncludeDataCriteria = true;
                criteria.IncludeFilteredCountCriteria = false;
                criteria.IncludeGroupCount = false;
                criteria.IncludeMainEntityId = false;
                criteria.IncludeTotalCountCriteria = false;
                criteria.TreatPickListAs = TreatPickListAs.Value;

                Model.CriteriaResult result = ServiceLocator.Manager.Model.Build(criteria);

                aggregateValue = ServiceLocator.DirectSQLManager.Load(result.DataCriteria);

                // An array result is reduced to its first element, or to null when the array is
                // empty.
                if (aggregateValue is Object[])
                {
                    aggregateValue = ((object[])aggregateValue).FirstOrDefault();
                }

                // A decimal result is returned as a double, so 12.5m becomes 12.5. Other types
                // pass through unchanged.
                if (aggregateValue is decimal)
                {
                    aggregateValue = Convert.ToDouble((decimal)aggregateValue);
                }
            }
            catch (Exception)
            {
                // Failures are logged, not rethrown, so the caller gets null when the error
                // happens before the load. Property is not null here, because
                // GetPropertyDefinitionFromParameters throws before returning null.
                Log.Error("Error running aggregate query on property : " + property.ToString());
            }

            return aggregateValue;
        }
        #endregion
    }

    /// <summary>
    /// Base for function processors used in Expression evaluation.
    /// </summary>
    public class AbstractFunctionProcessor : IFunctionProcessor
    {
        #region Variables

        /// <summary>
        /// Holds the Function to Parameter Count mapping.
        /// </summary>
        protected Dictionary<string, int?> FunctionParameterCountTable
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds the Function to Function mapping.
        /// </summary>
        protected Dictionary<string, Func<object[], object>> FunctionTable
        {
            get;
            private set;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Holds a instance of a Function Processor.
        /// </summary>
        public AbstractFunctionProcessor()
        {
            // Both tables start empty and are filled by subclass constructors, which run after
            // this one. The private setters let subclasses add entries but not replace the
            // dictionaries. The default comparer is case-sensitive, so keys must be stored
            // lowercase to match the lowercased lookups below.
            FunctionTable = new Dictionary<string, Func<object[], object>>();
            FunctionParameterCountTable = new Dictionary<string, int?>();
        }

        #endregion

        #region IFunctionProcessor interface

        public virtual IEnumerable<string> GetNames()
        {
            // Names come from FunctionTable, not from the count table, and are returned as the
            // dictionary's live key collection.
            return FunctionTable.Keys;
        }

        public virtual int? GetExpectedParameterCount(string functionName)
        {
            // Lowercasing makes the lookup case-insensitive: for example, "MAX" finds "max". A
            // null name throws NullReferenceException here.
            functionName = functionName.ToLower();
            if (FunctionParameterCountTable.ContainsKey(functionName))
            {
                // The count may be null, as for every aggregate in
                // DynamicModelDatabaseFunctionProcessor, or a fixed number such as 1 for
                // getofficename.
                return FunctionParameterCountTable[functionName];
            }
            throw new FunctionProcessorException(FunctionProcessorException.Type.UnrecognisedFunction, "Unrecognised function: " + functionName);
        }


        public virtual bool IsFunctionSupported(string functionName)
        {
            // Checks FunctionTable only, so a name that has a count but no delegate is reported as
            // unsupported.
            return FunctionTable.ContainsKey(functionName.ToLower());
        }

        public virtual object Evaluate(string functionName, object[] arguments)
        {
            functionName = functionName.ToLower();
            if (FunctionTable.ContainsKey(functionName))
            {
                // The argument array reaches the delegate unchanged, so checking how many
                // arguments were passed is left to each function.
                return FunctionTable[functionName](arguments);
            }
            throw new FunctionProcessorException(FunctionProcessorException.Type.UnrecognisedFunction, "Unrecognised function: " + functionName);
        }

        #endregion

        #region Static Helper Methods

        /// <summary>
        /// Function to Type check a parameter and return it as the correct type.
        /// </summary>
        /// <typeparam name="T">The type required by the function.</typeparam>
        /// <returns>Returns the supplied value correctly typed.</returns>
        /// <exception cref="Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.FunctionProcessorException">Thrown where an unexpected type is passed in.</exception>
        public static T CheckIsType<T>(object value)
        {

            // The branch is chosen from T alone: types that a string can be assigned to, exactly
            // IEnumerable<X>, and everything else.
            Type type = typeof(T);
            T returnValue = default(T);
            if (type.IsAssignableFrom(typeof(string)))
            {
                // Null becomes an empty string, even when T is object. A non-null value is cast as
                // it is, so with T string an int value fails with InvalidCastException.
                returnValue = (T)(value == null ? string.Empty : value);
            }
            else if
                (type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(IEnumerable<>)))
            {
                if (value == null)
                {
                    // For IEnumerable<X>, null becomes an empty List<X>, so the result can be
                    // enumerated without a null check.
                    returnValue = (T)Activator.CreateInstance(typeof(List<>).MakeGenericType(new[] { typeof(T).GetGenericArguments().First() }));
                }
                else
                {
                    returnValue = (T)value;
                }
            }
            else
            {
                // The is test requires the boxed value to be exactly of type T: with T double, an
                // int 3 fails and throws. Null also fails here, because null is never of type T.
                if (!(value is T))
                {
                    throw new FunctionProcessorException(FunctionProcessorException.Type.ArgumentNull, "Value is not of the correct type.", false);
                }
                else
                {
                    if (value == null)
                    {
                        throw new FunctionProcessorException(FunctionProcessorException.Type.ArgumentNull, "Parameter cannot be null.");
                    }

                    return (T)value;
                }
            }

            return returnValue;
        }

        #endregion
    }
}
