/*
 * Helpers for a partial DataReader that turn log table definitions into batched search criteria,
 * evaluate expressions against fetched rows, build placeholder depth items, and check, convert and
 * format raw values. BuildDetachedCriteriasForTables builds one data criteria per table. It
 * records each column's projection position on its TableEntityLookup so that rows can later be
 * read by index. Expressions use a two-phase path: InitialiseExpressions or InitialiseExpression
 * bind an Evaluator to the container's Values and fill constants once, then the Evaluate* methods
 * fill per-row values, evaluate, and Reset. Alias and column lookups go through the shared
 * _entities and _tables collections.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Expressions.NCalc;
using Cydaria.HolebaseSI.Manager.Extensions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class DataReader
    {
        /// <summary>
        /// Builds and batches one criteria per table, filtered to the selected entity's Id. It may
        /// add reference filters, shift filters and orderings. Each column's projection position is
        /// stored in TableEntityLookup.Index.
        /// </summary>
        private void BuildDetachedCriteriasForTables(BatchMaker batchMaker, DynamicModel selectedEntity, Dictionary<int, TableLookup> tables,
            Dictionary<string, EntityLookup> allReferences, string shiftId = null)
        {
            foreach (var tableLookup in tables)
            {
                // Build predicate
                IPropertyDefinition selectedEntityId = ServiceLocator.CPM.Model.GetProperty(selectedEntity, "Id");
                IPropertyDefinition detachedParentId = null;
                IPropertyDefinition detachedId = null;

                // Uses the table's own entity as the search root when it resolves; otherwise
                // GetTopTableEntity returns the selected entity's Id property definition.
                IEntityDefinition topEntity = GetTopTableEntity(tableLookup.Value.Entity, selectedEntityId);
                var SearchDefinition = new SearchDefinition(topEntity);
                // An AND group, so any reference or shift filter added later narrows the
                // main-entity filter instead of widening it.
                SearchDefinition.FilterGroup = new FilterGroup() { And = true };
                SearchDefinition.FilterGroup.Filters.Add(new Cydaria.HolebaseSI.Model.Common.Searching.Filter(selectedEntityId, Operator.Equals, selectedEntity.Id));

                // Local reference to the group so it can be passed by ref to AddFilters and
                // AddShiftFilter.
                var filterGroup = SearchDefinition.FilterGroup;
                // Track entity names already handled in this table, so several columns from one
                // entity add its shift filter and reference filters only once.
                var shiftFilters = new List<string>();
                var filteredEntities = new List<string>();

                // Table-level SortBy orderings go in before any orderings contributed by filtered
                // references in the loop below.
                AddOrderingsForTables(allReferences, tableLookup, SearchDefinition);

                var criteria = new Criteria(SearchDefinition)
                {
                    IncludeDataCriteria = true,
                    IncludeFilteredCountCriteria = false,
                    IncludeGroupCount = false,
                    IncludeMainEntityId = false,
                    IncludeTotalCountCriteria = false,
                    TreatPickListAs = Cydaria.HolebaseSI.Model.Common.Searching.TreatPickListAs.Value
                };

                // One projection per column, in list order; skipped columns get no projection and
                // no Index.
                for (int j = 0; j < tableLookup.Value.Entities.Count; j++)
                {
                    TableEntityLookup tableEntityLookup = tableLookup.Value.Entities[j];
                    string realDetachedEntityName = tableEntityLookup.Entity;

                    // For a filtered reference, the key may be an alias; GetEntityName resolves
                    // the real entity used for the model lookups below.
                    if (allReferences != null && allReferences.ContainsKey(tableEntityLookup.Entity) && allReferences[tableEntityLookup.Entity].IsFiltered)
                    {
                        realDetachedEntityName = allReferences[realDetachedEntityName].GetEntityName(realDetachedEntityName);

                        if (!filteredEntities.Contains(tableEntityLookup.Entity))
                        {
                            AddFilters(allReferences[tableEntityLookup.Entity], ref filterGroup);
                            filteredEntities.Add(tableEntityLookup.Entity);

                            if (allReferences[tableEntityLookup.Entity].FilteredCollection.Orders != null)
                            {
                                AddOrderings(allReferences[tableEntityLookup.Entity], ref SearchDefinition);
                            }
                        }
                    }

                    // detachedId and detachedParentId are overwritten for every column whose
                    // entity resolves. The Id projections added after the loop therefore use the
                    // last resolved entity.
                    EntityDefinition detachedEntity = ServiceLocator.CPM.Model.GetEntity(realDetachedEntityName);

                    // An unknown entity is only logged; the loop still goes on to the property
                    // lookup for this column.
                    if (detachedEntity == null)
                    {
                        Log.Default.LogInfo("[Borehole Logs, DataReader] Entity '{0}' does not exist under current configuration", tableEntityLookup.Entity);
                    }
                    else
                    {
                        detachedId = ServiceLocator.CPM.Model.GetProperty(detachedEntity, "Id");
                        detachedParentId = ServiceLocator.CPM.Model.GetParentPropertyForEntity(detachedEntity);

                        // A shift filter is added only when a shift id was passed, and at most
                        // once per entity name.
                        if (shiftId != null && detachedEntity != null && !shiftFilters.Contains(detachedEntity.EntityName))
                        {
                            AddShiftFilter(detachedEntity, shiftId, ref filterGroup);
                            shiftFilters.Add(detachedEntity.EntityName);
                        }
                    }

                    // Check whether this entity is a multi-pick-list
                    var pickLists = ServiceLocator.CPM.Model.GetPickListPropertiesForEntity(detachedEntity);

                    // Add property projection
                    PropertyDefinition detachedProperty = ServiceLocator.CPM.Model.GetProperty(realDetachedEntityName, tableEntityLookup.Property.Property);
                    // A missing property is logged and the column is skipped, so it never receives
                    // an Index.
                    if (detachedProperty == null)
                    {
                        Log.Default.LogInfo("[Borehole Logs, DataReader] Entity '{0}' does not contain '{1}' property under current configuration",
                       tableEntityLookup.Property.Entity, tableEntityLookup.Property.Property);
                        continue;
                    }

                    // Pick-list columns are projected as values unless PropertyValue names another
                    // TreatPickListAs member.
                    if (detachedProperty.Type == DataType.PickList)
                    {
                        var treatAs = Cydaria.HolebaseSI.Model.Common.Searching.TreatPickListAs.Value;

                        // Try override default format using property value
                        if (!string.IsNullOrEmpty(tableEntityLookup.Property.PropertyValue))
                        {
                            // If parsing fails, Enum.TryParse sets treatAs to the enum's default
                            // value rather than keeping Value.
                            Enum.TryParse(tableEntityLookup.Property.PropertyValue, out treatAs);
                        }

                        // Index is the count before the add, so it is this column's position in
                        // the result row; for example, the third projected column gets index 2.
                        tableEntityLookup.Index = criteria.Projections.Count;
                        criteria.Projections.Add(new Projection(detachedProperty, null, treatAs));
                    }
                    else
                    {
                        tableEntityLookup.Index = criteria.Projections.Count;
                        criteria.Projections.Add(new Projection(detachedProperty));
                    }
                }

                // Id projections are appended after every column, so column indexes keep starting
                // at 0. The final element is the detached Id, or the parent Id when one exists.
                criteria.Projections.Add(new Projection(selectedEntityId));     // System.Id (main entity)
                criteria.Projections.Add(new Projection(detachedId));           // System.Id (detached entity)
                if (detachedParentId != null)
                {
                    criteria.Projections.Add(new Projection(detachedParentId)); // System.ParentId (detached)
                }

                // Run criteria build for detached tables
                var builtCriteria = ServiceLocator.Manager.Model.Build(criteria);

                // The criteria's position in the batch is returned but not used here.
                int criteriaIndex = 0;
                batchMaker.AddCriteria(builtCriteria.DataCriteria, out criteriaIndex);
            }
        }

        /// <summary>
        /// Returns the named entity when the name is non-blank and exists in the model; otherwise
        /// it returns the fallback passed in.
        /// </summary>
        private static IEntityDefinition GetTopTableEntity(string entity, IPropertyDefinition selectedEntityId)
        {
            //Default to Main Entity as top table entity
            IEntityDefinition topEntity = selectedEntityId;

            if (!string.IsNullOrWhiteSpace(entity))
            {
                var tableEntity = ServiceLocator.CPM.Model.GetEntity(entity);
                if (tableEntity != null)
                {
                    topEntity = tableEntity;
                }
            }

            return topEntity;
        }

        /// <summary>
        /// Turns the table's SortBy entries into orderings on the search, appended in the order
        /// listed. Entries with a blank entity or property are skipped, and filtered aliases are
        /// resolved to real entity names.
        /// </summary>
        private void AddOrderingsForTables(Dictionary<string, EntityLookup> allReferences, KeyValuePair<int, TableLookup> tableLookup, SearchDefinition SearchDefinition)
        {
            //Attach Sorting if exists
            if (tableLookup.Value.SortBy != null)
            {
                foreach (TableSortBy sortBy in tableLookup.Value.SortBy)
                {
                    if (string.IsNullOrWhiteSpace(sortBy.SortByEntity) || string.IsNullOrWhiteSpace(sortBy.SortByProperty))
                        continue;

                    string realEntityName = sortBy.SortByEntity;
                    if (allReferences != null && allReferences.ContainsKey(sortBy.SortByEntity) && allReferences[sortBy.SortByEntity].IsFiltered)
                    {
                        realEntityName = allReferences[realEntityName].GetEntityName(realEntityName);
                    }

                    var orderProperty = ServiceLocator.CPM.Model.GetProperty(realEntityName, sortBy.SortByProperty);

                    // An unresolved sort property is logged and skipped, and the remaining sort
                    // entries are still applied.
                    if (orderProperty == null)
                    {
                        Log.Default.LogInfo("[Borehole Logs, DataReader] Entity '{0}' does not contain '{1}' property under current configuration",
                        realEntityName, sortBy.SortByProperty);
                        continue;
                    }

                    SearchDefinition.Orderings.Add(new Cydaria.HolebaseSI.Model.Common.Searching.Ordering(orderProperty, sortBy.SortAcsending));
                }
            }
        }

        /// <summary>
        /// Fills each aggregate parameter with the first item of GetPropertyValues for that alias
        /// and property, restricted to parentId.
        /// </summary>
        private void AddAggregateValues(ExpressionContainer expression, Guid parentId)
        {
            foreach (var aggregate in expression.AggregateMap)
            {
                expression.Values[aggregate.Key] = GetPropertyValues(aggregate.Value.Alias, aggregate.Value.Entity, aggregate.Value.Property, parentId).Item1;
            }
        }
        /// <summary>
        /// Same as AddAggregateValues but without a parent id. It is called once when an expression
        /// is initialised, not per row.
        /// </summary>
        private void AddAggregateConstantValues(ExpressionContainer expression)
        {
            foreach (var aggregate in expression.AggregateConstantMap)
            {
                expression.Values[aggregate.Key] = GetPropertyValues(aggregate.Value.Alias, aggregate.Value.Entity, aggregate.Value.Property).Item1;
            }
        }
        /// <summary>
        /// Evaluates an expression for one entity row. Each mapped parameter is read from the row
        /// by the property's index in _entities, aggregates are added, and the result is returned,
        /// or null when evaluation throws.
        /// </summary>
        private object EvaluateExpression(Evaluator evaluator, ExpressionContainer expression, string entity, object[] list)
        {
            object result = null;
            foreach (var kvp in expression.PropertyMap)
            {
                object itemValue = list[_entities[entity].GetPropertyIndex(kvp.Value)];
                // Null row values become empty strings, so the parameter is always present in
                // Values.
                expression.Values[kvp.Key] = itemValue ?? string.Empty;
            }

            // Casts the second-to-last element of the row to Guid and uses it as the parent id for
            // aggregate lookups; any other type there throws InvalidCastException.
            AddAggregateValues(expression, ((Guid)list[list.Length - 2]));

            // Evaluation errors are logged at debug level only and the method returns null.
            try
            {
                result = evaluator.Evaluate(false);
            }
            catch (Exception ex)
            {
                Log.Debug("[Borehole Log, DataReader] Could not execute expression '{0}' for entity '{1}'. Exception: {2}", expression.Expression, entity, ex);
            }

            // Reset runs whether or not evaluation succeeded, because the catch above does not
            // rethrow.
            expression.Reset();

            return result;
        }
        /// <summary>
        /// Binds the whole list to the parameter named "Result", so the expression works on a
        /// collection rather than a single row; failures give null.
        /// </summary>
        private object EvaluateAggregateExpression(Evaluator evaluator, ExpressionContainer expression, string entity, List<object> list)
        {
            object result = null;

            expression.Values["Result"] = list;

            try
            {
                result = evaluator.Evaluate(false);
            }
            catch (Exception ex)
            {
                Log.Debug("[Borehole Log, DataReader] Could not execute expression '{0}' for entity '{1}'. Exception: {2}", expression.Expression, entity, ex);
            }

            expression.Reset();

            return result;
        }
        /// <summary>
        /// Table counterpart of EvaluateExpression. Parameter keys are in Entity.Property form;
        /// only the first two dot-separated parts are used to find the column within table
        /// tableIndex.
        /// </summary>
        private object EvaluateExpressionForTable(Evaluator evaluator, ExpressionContainer expression, int tableIndex, object[] list)
        {
            object result = null;
            foreach (var kvp in expression.PropertyMap)
            {
                string[] entityAndProperty = kvp.Key.Split('.');

                var tableLookupIndex = _tables[tableIndex].GetIndex(entityAndProperty[0], new LogProperty(entityAndProperty[0], entityAndProperty[1]));
                // ElementAt on the array reads the same position the table lookup returned.
                object itemValue = list.ElementAt(tableLookupIndex);
                expression.Values[kvp.Key] = itemValue ?? string.Empty;
            }

            // As in EvaluateExpression, the second-to-last row element must be a Guid and serves
            // as the aggregate parent id.
            AddAggregateValues(expression, ((Guid)list[list.Length - 2]));

            try
            {
                result = evaluator.Evaluate(false);
            }
            catch (Exception ex)
            {
                Log.Debug("[Borehole Log, DataReader] Could not execute expression '{0}' for table '{1}'. Exception: {2}", expression.Expression, tableIndex, ex);
            }

            expression.Reset();

            return result;
        }
        /// <summary>
        /// Prepares a reused evaluator for this expression. Clearing ParameterSources makes it read
        /// only this container's Values. Constants and constant aggregates are filled here once,
        /// not per row.
        /// </summary>
        private void InitialiseExpression(ExpressionContainer expression, Evaluator evaluator)
        {
            evaluator.ParameterSources.Clear();
            evaluator.ParameterSources.Add(new ValueSource(expression.Values));

            evaluator.Expression = expression.Expression;
            foreach (var kvp in expression.ConstantMap)
            {
                var values = GetPropertyValues(kvp.Value.Alias, kvp.Value.Entity, kvp.Value.Property);
                // Takes the first returned value; a null or empty result becomes an empty string.
                expression.Values[kvp.Key] = ((values.Item1 != null && values.Item1.Count() > 0) ? values.Item1.First() : null) ?? string.Empty;
            }
            AddAggregateConstantValues(expression);
        }
        /// <summary>
        /// Returns one evaluator per grouped property, keyed by array index. Entries without an
        /// expression map to null, so callers can look up every index.
        /// </summary>
        private Dictionary<int, Evaluator> InitialiseExpressions(GroupedProperty[] groupedProperties)
        {
            var evaluators = new Dictionary<int, Evaluator>();
            for (int i = 0; i < groupedProperties.Length; i++)
            {
                Evaluator evaluator = null;
                if (groupedProperties[i] != null && groupedProperties[i].Expression != null)
                {
                    // The constructor needs an expression; the real one is assigned a few lines
                    // later.
                    evaluator = new Evaluator("true"); //Just a construcotr place holder

                    // Functions are registered before the expression is set, so log and
                    // spreadsheet-style functions are available to it.
                    AddFunctionsToEvaluator(evaluator);
                    evaluator.ParameterSources.Add(new ValueSource(groupedProperties[i].Expression.Values));
                    evaluator.Expression = groupedProperties[i].Expression.Expression;

                    foreach (var kvp in groupedProperties[i].Expression.ConstantMap)
                    {
                        var values = GetPropertyValues(kvp.Value.Alias, kvp.Value.Entity, kvp.Value.Property);
                        // Same rule as InitialiseExpression: the first value, or an empty string
                        // when nothing is returned.
                        groupedProperties[i].Expression.Values[kvp.Key] = ((values.Item1 != null && values.Item1.Count() > 0) ? values.Item1.First() : null) ?? string.Empty;
                    }

                    AddAggregateConstantValues(groupedProperties[i].Expression);
                }
                evaluators[i] = evaluator;
            }

            return evaluators;
        }

        /// <summary>
        /// Registers the two function providers that every grouped-property evaluator gets.
        /// </summary>
        private void AddFunctionsToEvaluator(Evaluator evaluator)
        {
            evaluator.FunctionProcessors.Add(new LogFunctions());
            evaluator.FunctionProcessors.Add(new ExcelFunctionProcessor(false));
        }

        /// <summary>
        /// Builds a depth item with no content. It is a single-depth item when no usable base depth
        /// exists, otherwise a range from top to base; a null display format becomes an empty
        /// string.
        /// </summary>
        private DepthRelatedItem BuildEmptyItem(string entity, object[] list, decimal topDepthItem, LogProperty topDepthProperty,
            LogProperty baseDepthProperty, int baseDepthPropertyIndex, int order)
        {
            DepthRelatedItem item;

            // baseDepthPropertyIndex is -1 when IsValid rejected or found no base depth; a null
            // base value also falls back to a single depth.
            if (baseDepthProperty == null || baseDepthPropertyIndex == -1 || list[baseDepthPropertyIndex] == null)
            {
                string topDepthFormat = topDepthProperty.GetPropertyDefinition().DisplayFormat;
                topDepthFormat = topDepthFormat ?? string.Empty;
                item = new SingleDepthDataItem(topDepthItem, topDepthFormat)
                {
                    Order = order
                };
            }
            else
            {
                string topDepthFormat = topDepthProperty.GetPropertyDefinition().DisplayFormat;
                topDepthFormat = topDepthFormat ?? string.Empty;
                string baseDepthFormat = baseDepthProperty.GetPropertyDefinition().DisplayFormat;
                baseDepthFormat = baseDepthFormat ?? string.Empty;

                // The base value must be a boxed decimal; another numeric type throws
                // InvalidCastException.
                item = new RangeDataItem(topDepthItem, topDepthFormat, (decimal)list[baseDepthPropertyIndex], baseDepthFormat)
                {
                    Order = order
                };
            }

            return item;
        }
        /// <summary>
        /// Like BuildEmptyItem but always single-depth: with a base depth it uses the midpoint. For
        /// example, top 2.0 and base 5.0 give 2.0 + 3.0 / 2 = 3.5, formatted with the top depth's
        /// format.
        /// </summary>
        private DepthRelatedItem BuildEmptyCentredItem(string entity, object[] list, decimal topDepthItem, LogProperty topDepthProperty,
            LogProperty baseDepthProperty, int baseDepthPropertyIndex, int order)
        {
            DepthRelatedItem item;
            var topDepthFormat = topDepthProperty.GetPropertyDefinition().DisplayFormat;
            topDepthFormat = topDepthFormat ?? string.Empty;

            if (baseDepthProperty == null || baseDepthPropertyIndex == -1 || list[baseDepthPropertyIndex] == null)
            {
                item = new SingleDepthDataItem(topDepthItem, topDepthFormat)
                {
                    Order = order
                };
            }
            else
            {
                var baseDepthItem = (decimal)list[baseDepthPropertyIndex];
                var baseDepthFormat = baseDepthProperty.GetPropertyDefinition().DisplayFormat;

                item = new SingleDepthDataItem(topDepthItem + ((baseDepthItem - topDepthItem) / 2), topDepthFormat)
                {
                    Order = order
                };
            }
            return item;
        }
        /// <summary>
        /// Returns a range when both depths exist, otherwise a single depth at whichever exists,
        /// base first; it returns null when neither exists. Formats are always empty.
        /// </summary>
        private DepthRelatedItem BuildEmptyItemForWaterStrike(decimal? topDepthItem, decimal? baseDepthItem)
        {
            DepthRelatedItem item = null;

            if (baseDepthItem.HasValue && topDepthItem.HasValue)
            {
                item = new RangeDataItem(topDepthItem.GetValueOrDefault(), string.Empty, baseDepthItem.GetValueOrDefault(),
                    string.Empty);
            }
            else if (baseDepthItem.HasValue)
            {
                item = new SingleDepthDataItem(baseDepthItem.GetValueOrDefault(), string.Empty);
            }
            else if (topDepthItem.HasValue)
            {
                item = new SingleDepthDataItem(topDepthItem.GetValueOrDefault(), string.Empty);
            }

            return item;
        }
        /// <summary>
        /// Builds a NoneDepthDataItem only when exactly one depth is present, preferring base; it
        /// returns null when both or neither are present.
        /// </summary>
        private DepthRelatedItem BuildEmptyItemForZeroDepthItems(decimal? topDepthItem, decimal? baseDepthItem)
        {
            DepthRelatedItem item = null;

            if (!baseDepthItem.HasValue || !topDepthItem.HasValue)
            {
                if (baseDepthItem.HasValue)
                {
                    item = new NoneDepthDataItem(baseDepthItem.GetValueOrDefault(), string.Empty);
                }
                else if (topDepthItem.HasValue)
                {
                    item = new NoneDepthDataItem(topDepthItem.GetValueOrDefault(), string.Empty);
                }
            }

            return item;
        }
        private bool IsDecimal(object value)
        {
            // An exact runtime type check: a boxed int or double returns false and is logged.
            bool result = (value != null && value.GetType() == typeof(decimal));

            if (!result)
            {
                Log.Debug("[Borehole Logs, DataReader] Incorrect data type. Expected decimal - received '{0}'", value);
            }
            return result;
        }
        /// <summary>
        /// Converts according to the declared type. Decimal values are unboxed directly, integer
        /// values go through Convert.ToDecimal, and any other type or null returns false with
        /// result 0.
        /// </summary>
        private bool TryGetDecimal(object value, DataType dataType, out decimal result)
        {
            bool processed = false;
            result = 0;

            if (value != null)
            {
                if (dataType == DataType.Decimal)
                {
                    result = (decimal)value;
                    processed = true;
                }
                else if (dataType == DataType.Integer)
                {
                    result = Convert.ToDecimal(value);
                    processed = true;
                }
            }
            return processed;
        }
        /// <summary>
        /// Converts according to the runtime type. A decimal is unboxed; anything else goes through
        /// Convert.ToDecimal, so a string such as "2.5" is parsed with the current culture. A
        /// conversion failure is logged and returns false.
        /// </summary>
        private bool TryGetDecimal(object value, out decimal result)
        {
            bool processed = false;
            result = 0;

            if (value != null)
            {
                if (value is decimal)
                {
                    result = (decimal)value;
                    processed = true;
                }
                else
                {
                    try
                    {
                        result = Convert.ToDecimal(value);
                        processed = true;
                    }
                    catch
                    {
                        Log.Debug("[Borehole Logs, DataReader] Incorrect data type. Expected numeric - received '{0}'", (value ?? string.Empty));
                    }
                }
            }
            return processed;
        }
        /// <summary>
        /// propertyIndex and dataType are set before the type check, so callers get them even when
        /// this returns false. The index lookup uses the alias, while the model lookup uses the
        /// real entity.
        /// </summary>
        private bool IsNumeric(LogProperty logProperty, out int propertyIndex, out DataType dataType)
        {
            bool asExpected = true;
            propertyIndex = _entities[logProperty.Alias].GetPropertyIndex(logProperty);

            PropertyDefinition propertyDefinition = GetProperty(logProperty);

            dataType = propertyDefinition.Type;
            if (propertyDefinition.Type != DataType.Decimal && propertyDefinition.Type != DataType.Integer)
            {
                Log.Default.LogError("[Borehole Logs, Data Reader] Property is not decimal or integer (Entity '{0}', Property '{1}'), data for this column is being skipped", logProperty.Entity, logProperty.Property);
                asExpected = false;
            }
            return asExpected;
        }
        private bool IsNumeric(string aliasOrEntity, string property, out int propertyIndex, out DataType dataType)
        {
            // Wraps an alias or entity name in a LogProperty carrying the real entity name and the
            // alias.
            LogProperty logProperty = new LogProperty(GetRealEntityName(aliasOrEntity), property, aliasOrEntity);
            return IsNumeric(logProperty, out propertyIndex, out dataType);
        }
        /// <summary>
        /// The top depth must be a decimal property or the column is rejected. The base depth is
        /// optional, and its index stays -1 when it is blank or not decimal, which the BuildEmpty*
        /// methods check for.
        /// </summary>
        private bool IsValid(string entity, LogProperty topDepthProperty, LogProperty baseDepthProperty,
            out int topDepthPropertyIndex, out int baseDepthPropertyIndex)
        {
            bool asExpected = true;
            topDepthPropertyIndex = _entities[entity].GetPropertyIndex(topDepthProperty);
            baseDepthPropertyIndex = -1;

            if (GetProperty(topDepthProperty).Type == DataType.Decimal)
            {
                if (!string.IsNullOrWhiteSpace(baseDepthProperty?.Property))
                {
                    if (GetProperty(baseDepthProperty).Type == DataType.Decimal)
                    {
                        baseDepthPropertyIndex = _entities[entity].GetPropertyIndex(baseDepthProperty);
                    }
                    else
                    {
                        Log.Default.LogError("[Borehole Logs, Data Reader] Base depth is not a decimal (Entity '{0}', Property '{1}'), base depth is being ignored", entity, baseDepthProperty);
                    }
                }
            }
            else
            {
                Log.Default.LogError("[Borehole Logs, Data Reader] Top depth is not a decimal (Entity '{0}', Property '{1}'), data for this column is being skipped", entity, topDepthProperty);
                asExpected = false;
            }
            return asExpected;
        }
        /// <summary>
        /// Looks up by the property's real entity name, not its alias.
        /// </summary>
        private PropertyDefinition GetProperty(LogProperty property)
        {
            return ServiceLocator.CPM.Model.GetProperty(property.Entity, property.Property);
        }
        private PropertyDefinition GetProperty(string entityOrAliasName, string property)
        {
            string entity = GetRealEntityName(entityOrAliasName);
            return ServiceLocator.CPM.Model.GetProperty(entity, property);
        }
        private string GetRealEntityName(string aliasOrEntityName)
        {
            return _entities[aliasOrEntityName].GetEntityName(aliasOrEntityName);
        }
        private EntityLookup GetEntityLookup(string aliasOrEntityName)
        {
            return _entities[aliasOrEntityName];
        }
        /// <summary>
        /// Applies splitters in list order, each receiving the previous splitter's output.
        /// </summary>
        private string Split(List<ISplitter> splitters, string context)
        {
            for (int i = 0; i < splitters.Count; i++)
            {
                context = splitters[i].GetFormattedValue(context);
            }
            return context;
        }
        /// <summary>
        /// A configured format takes priority and splitters are then ignored; splitters apply only
        /// to the plain ToString text, so value must not be null on that path.
        /// </summary>
        private string GetItemContext(object value, TypeAndFormat typeAndFormat, List<ISplitter> splitters)
        {
            string itemContext = null;
            if (string.IsNullOrWhiteSpace(typeAndFormat.Format))
            {
                itemContext = value.ToString();

                if (splitters != null)
                {
                    itemContext = Split(splitters, itemContext);
                }
            }
            else
            {
                itemContext = FormattedResult.GetFormattedResult(typeAndFormat.Type, value, typeAndFormat.Format);
            }

            return itemContext;
        }
        /// <summary>
        /// Pick-list, date-time and White values are returned unchanged. TimeSpan text becomes
        /// total milliseconds, so "01:00:00" gives 3600000. Other types are converted to the
        /// property's CLR type.
        /// </summary>
        private static object GetConvertedType(object value, PropertyDefinition propertyDefinition)
        {
            if (propertyDefinition.Type != DataType.PickList && propertyDefinition.Type != DataType.DateTime && propertyDefinition.Type != DataType.White)
            {
                if (propertyDefinition.Type == DataType.TimeSpan)
                {
                    value = (long)TimeSpan.Parse(value.ToString()).TotalMilliseconds;
                }
                else
                {
                    value = Convert.ChangeType(value, propertyDefinition.CLRType);
                }
            }

            return value;
        }

        /// <summary>
        /// Range formatting gives "top-base" when a base format is supplied. For example, 1.5 and 3
        /// with "0.00" give "1.50-3.00"; otherwise only the formatted top depth is returned.
        /// </summary>
        private string GetDefaultItemContextForGroupedProperties(GroupedProperty.GroupedFormating format, decimal topDepthItem,
                                                                 string topDepthFormat, decimal baseDepthItem, string baseDepthFormat)
        {
            string itemContext;

            if (format == GroupedProperty.GroupedFormating.Range)
            {
                if (baseDepthFormat != null)
                {
                    itemContext = string.Format("{0}-{1}", topDepthItem.ToString(topDepthFormat), baseDepthItem.ToString(baseDepthFormat));
                }
                else
                {
                    itemContext = string.Format("{0}", topDepthItem.ToString(topDepthFormat));
                }
            }
            else
            {
                itemContext = string.Format("{0}", topDepthItem.ToString(topDepthFormat));
            }

            return itemContext;
        }
    }
}
