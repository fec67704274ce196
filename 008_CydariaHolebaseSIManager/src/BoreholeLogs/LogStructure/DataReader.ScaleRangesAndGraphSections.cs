/*
 * Computes values for drawing depth-related logs: photo captions from expressions, cached raster
 * brushes, graph and connector-bar sections built from record rows, and horizontal scale ranges
 * widened to fit plotted data. The section builders take each row's Y value and get an X value
 * from a column or, failing that, from an expression run by the reader's evaluator fields.
 * GetXPosition applies that rule for rows with two X values. GetUpdatedScales loads the given
 * locations into a fresh DataReader and walks each scaled item's data once per location index,
 * letting SetNewMinAndMax widen the bounds. Photo expressions share evaluator and expression
 * caches owned by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters;
using Cydaria.HolebaseSI.Manager.Expressions.NCalc;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Manager.Persistance;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class DataReader
    {
        #region Private Methods

        /// <summary>
        /// Evaluates a photo's expression for the entity row the link points to and returns the
        /// result as text, or an empty string when it yields null. The evaluators and expressions
        /// dictionaries are caches held by the caller. They hold one entry per entity name for rows
        /// that were found, plus a fallback evaluator under the string.Empty key for links whose
        /// row is missing.
        /// </summary>
        private string GetPhotoExpressionResult(ExpressionContainer expression, Dictionary<string, object> values, DocumentLocationLink documentEntityLink, ref Dictionary<string, Evaluator> evaluators, ref Dictionary<string, ExpressionContainer> expressions)
        {
            object result = null;
            object[] list = null;
            // A row is only looked up when the expression uses properties and the link's entity
            // was loaded. The row used is the first one in that entity's batch whose first column
            // holds the linked object's Guid.
            if (expression.PropertyMap.Count > 0 && _entities.ContainsKey(documentEntityLink.EntityName))
            {
                list = _batchMaker.GetEntity(_entities[documentEntityLink.EntityName].EntityIndex).FirstOrDefault(x => (Guid)x[0] == documentEntityLink.uui_Object);
            }
            Evaluator evaluator = null;
            if (list == null)
            {
                // With no mapped properties there is nothing per-row to bind, so the reader's
                // shared _evaluator is used as it stands.
                if (expression.PropertyMap.Count == 0)
                {
                    result = _evaluator.Evaluate();
                }
                else
                {
                    if (evaluators.ContainsKey(string.Empty))
                    {
                        evaluator = evaluators[string.Empty];
                    }
                    else
                    {
                        // The fallback evaluator is built once and reused for every later link
                        // that has no row.
                        evaluator = new Evaluator("true");
                        AddFunctionsToEvaluator(evaluator);
                        evaluators.Add(string.Empty, evaluator);
                        InitialiseExpression(expression, evaluator);

                        // Every value in the passed-in expression container is set to
                        // string.Empty, so properties that cannot be read from a missing row
                        // evaluate as empty. This changes the caller's container, not a copy.
                        foreach (var key in expression.Values.Keys.ToList())
                        {
                            expression.Values[key] = string.Empty;
                        }

                        evaluator.ParameterSources.Add(new ValueSource(values));
                    }
                    result = evaluator.Evaluate();
                }
            }
            else
            {
                if (evaluators.ContainsKey(documentEntityLink.EntityName))
                {
                    evaluator = evaluators[documentEntityLink.EntityName];
                }
                else
                {
                    // A separate container is built for each entity with Entity set to the link's
                    // entity, so the shared template expression is not tied to one entity.
                    // Property map entries are copied one by one, while AggregateMap and
                    // AggregateConstantMap are assigned as they are.
                    ExpressionContainer expressionContainer = new ExpressionContainer();

                    foreach (var aliasEntityProperty in expression.PropertyMap)
                    {
                        expressionContainer.PropertyMap[aliasEntityProperty.Key] = aliasEntityProperty.Value;
                    }
                    expressionContainer.AggregateMap = expression.AggregateMap;
                    expressionContainer.AggregateConstantMap = expression.AggregateConstantMap;
                    expressionContainer.Entity = documentEntityLink.EntityName;
                    expressionContainer.Expression = expression.Expression;

                    evaluator = new Evaluator("true");
                    AddFunctionsToEvaluator(evaluator);
                    InitialiseExpression(expressionContainer, evaluator);

                    // Any value that is not a non-blank string is replaced by string.Empty; this
                    // includes non-string objects, because 'as string' turns them into null.
                    foreach (var kvp in expressionContainer.Values.Where(kvp => string.IsNullOrWhiteSpace(kvp.Value as string)).ToList())
                    {
                        expressionContainer.Values[kvp.Key] = string.Empty;
                    }

                    evaluator.ParameterSources.Add(new ValueSource(values));

                    // Both caches are filled under the same key, because the next call reads the
                    // container from expressions by that key even when the evaluator came from the
                    // cache.
                    expressions.Add(documentEntityLink.EntityName, expressionContainer);
                    evaluators.Add(documentEntityLink.EntityName, evaluator);
                }
                result = EvaluateExpression(evaluator, expressions[documentEntityLink.EntityName], documentEntityLink.EntityName, list);
            }

            // A null result becomes an empty string rather than failing on ToString.
            return (result ?? string.Empty).ToString();
        }

        /// <summary>
        /// Gives the item the brush for its raster key and builds each brush at most once per key.
        /// When no non-null image exists for the key, null is stored, so later items with that key
        /// skip the image check and get no brush.
        /// </summary>
        private static void SetRasterBrush(Dictionary<EntityPropertyValue, ImageBrush> imageBrushes, Dictionary<EntityPropertyValue, BitmapImage> images, EntityPropertyValue lookupKey, DepthRelatedItem item, Func<ImageBrush> getImageBrush)
        {
            if (!imageBrushes.ContainsKey(lookupKey))
            {
                if (images.ContainsKey(lookupKey) && images[lookupKey] != null)
                {
                    imageBrushes[lookupKey] = getImageBrush();
                }
                else
                {
                    imageBrushes[lookupKey] = null;
                }
            }
            item.ImageBrush = imageBrushes[lookupKey];
        }

        /// <summary>
        /// Returns one entry per input scale, in the dictionary's enumeration order. The entry is
        /// the updated scale when plotted data lies outside its current bounds, otherwise null, so
        /// callers can match results to inputs by position.
        /// </summary>
        public static List<IFixedScale> GetUpdatedScales(Dictionary<IFixedScale, List<IHorizontallyScaledItem>> scales, Dictionary<string, EntityLookup> distinctReferences, List<Guid> locations)
        {
            List<IFixedScale> newScales = new List<IFixedScale>(scales.Count);

            foreach (var scaledItems in scales)
            {
                IFixedScale scale = scaledItems.Key.GetScale();

                bool minHasChanged = false;
                bool maxHasChanged = false;

                // Bounds come from the ends of the value list, depending on direction. Example:
                // values 0, 10, 20 with increment 10 give min 0 and max 20, and values 20, 10, 0
                // with increment -10 give the same. An increment of 0 takes both bounds from the
                // last value, and an empty list gives 0 for both.
                var min = scale.Metadata.Increment > 0 ? scale.Values.FirstOrDefault() : scale.Values.LastOrDefault();
                var max = scale.Metadata.Increment < 0 ? scale.Values.FirstOrDefault() : scale.Values.LastOrDefault();
                MinAndMaxForLogReportsWithExpressions(locations, scaledItems.Value,distinctReferences, ref minHasChanged, ref maxHasChanged, ref min, ref max);

                if (minHasChanged || maxHasChanged)
                {
                    // The scale can only grow here, since SetNewMinAndMax never narrows min or
                    // max.
                    scale.Update(min, max);
                    scale.ReplaceWithDynamicScale();
                    newScales.Add(scale);
                }
                else
                {
                    newScales.Add(null);
                }
            }

            return newScales;
        }

        /// <summary>
        /// Loads every location, adds them to a new DataReader, then, for each location index, sets
        /// EntityNumber and widens min and max with the X positions found in each item's data.
        /// </summary>
        private static void MinAndMaxForLogReportsWithExpressions(List<Guid> locations, IEnumerable<IHorizontallyScaledItem> expressionXPosItems, Dictionary<string, EntityLookup> distinctReferences, ref bool minHasChanged, ref bool maxHasChanged, ref double min, ref double max)
        {
            Dictionary<string, EntityLookup> _entities = new Dictionary<string, EntityLookup>();
            _entities = distinctReferences;
            var _entityObjects = new DynamicModel[locations.Count];

            for (int i = 0; i < locations.Count; i++)
            {
                _entityObjects[i] = ServiceLocator.Persistance.Load<DynamicModel>(ModelNames.Location.EntityName, locations[i]);
            }

            var _dataReader = new DataReader();

             _dataReader.AddEntities(_entityObjects, _entities);

            for (int i = 0; i < locations.Count; i++)
            {
                _dataReader.EntityNumber = i;

                foreach (var item in expressionXPosItems)
                {
                    ITemplateListItem templateReference = item as ITemplateListItem;
                    IEnumerable<DepthRelatedItem> data=templateReference.GetData();

                    // Logarithmic scales cannot show zero or negative values, so those positions
                    // are left out of the range below.
                    var isLogarithmic = item.FixedScale is LogarithmicFixedScale;
                    switch (templateReference.PresentationType)
                    {
                        case PresentationType.ConnectorBarGraph:

                            foreach (var section in data.Where(x => x.InnerItems != null && x.InnerItems.Count > 0))
                            {
                                foreach (var innerItems in section.InnerItems)
                                {
                                    var collection = isLogarithmic ? innerItems.OfType<GraphConnectorDataItem>().Where(x => x.X1Position.XPos > 0 && x.X2Position.XPos > 0) :
                                        innerItems.OfType<GraphConnectorDataItem>();

                                    // Min and Max throw on an empty sequence, which the log-scale
                                    // filter can produce, so empty groups are skipped.
                                    if (collection.Count() > 0)
                                    {
                                        // Each connector contributes both of its ends; for
                                        // example, X1 of 5 and X2 of 2 count as a range from 2 to
                                        // 5.
                                        SetNewMinAndMax(ref minHasChanged, ref maxHasChanged, ref min, ref max,
                                            collection.Min(x => Math.Min(x.X1Position.XPos, x.X2Position.XPos)),
                                            collection.Max(x => Math.Max(x.X1Position.XPos, x.X2Position.XPos)));
                                    }
                                }
                            }
                            break;

                        case PresentationType.BarChart:
                            TemplateDepthRelatedBarChartItem barChartItem = templateReference as TemplateDepthRelatedBarChartItem;
                            // Bar charts widen the range with the template's configured Min and
                            // Max rather than with data positions.
                            SetNewMinAndMax(ref minHasChanged, ref maxHasChanged, ref min, ref max, barChartItem.Min.Value, barChartItem.Max.Value);
                            break;

                        case PresentationType.Graph:
                        case PresentationType.ScatterGraph:

                            foreach (var section in data.Where(x => x.InnerItems != null && x.InnerItems.Count > 0))
                            {
                                foreach (var innerItems in section.InnerItems)
                                {
                                    // Point graphs contribute one XPos per item; presentation
                                    // types not listed in this switch leave the range unchanged.
                                    var collection = isLogarithmic ? innerItems.OfType<GraphDataItem>().Where(x => x.XPos > 0) :
                                        innerItems.OfType<GraphDataItem>();

                                    if (collection.Count() > 0)
                                    {
                                        SetNewMinAndMax(ref minHasChanged, ref maxHasChanged, ref min, ref max,
                                            collection.Min(x => x.XPos),
                                            collection.Max(x => x.XPos));
                                    }
                                }
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Widens the running range: min moves only for a lower value and max only for a higher
        /// one, and each flag is set only when its bound moved. Example: a range of 0 to 100 given
        /// 5 to 120 becomes 0 to 120, with only maxHasChanged set.
        /// </summary>
        private static void SetNewMinAndMax(ref bool minHasChanged, ref bool maxHasChanged, ref double min, ref double max, double tempMin, double tempMax)
        {
            if (tempMin < min)
            {
                min = tempMin;
                minHasChanged = true;
            }


            if (tempMax > max)
            {
                max = tempMax;
                maxHasChanged = true;
            }
        }

        /// <summary>
        /// Widens min and max from a database search instead of loaded data. For each item, Min and
        /// Max aggregates of its X property are requested over the given locations, and the single
        /// result row is read as pairs.
        /// </summary>
        private static void MaxAndMinForLogReports(List<Guid> locations, IEnumerable<IHorizontallyScaledItem> scaledItems, ref bool minHasChanged, ref bool maxHasChanged, ref double min, ref double max)
        {
            var locationRef = Cydaria.HolebaseSI.Manager.IOC.ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");

            SearchDefinition searchDefinition = new SearchDefinition(locationRef);

            FilterGroup fg = new FilterGroup { And = true };
            // The In filter limits the search to the listed location ids. Items whose lookup is
            // filtered add their own filters to the same AND group.
            fg.Filters.Add(new Filter(locationRef, Operator.In, locations));
            searchDefinition.FilterGroup = fg;

            foreach (IHorizontallyScaledItem item in scaledItems)
            {
                var templateReference = item as ITemplateReference;

                string realEntityName = templateReference.DataReader.GetRealEntityName(templateReference.ReferenceObject);
                PropertyDefinition prop = Cydaria.HolebaseSI.Manager.IOC.ServiceLocator.CPM.Model.GetProperty(realEntityName, item.XPos);

                // Min is added before Max for each item, so in the result row even positions are
                // minima and odd positions are maxima. For example, two items give min1, max1,
                // min2, max2.
                searchDefinition.Groupings.Add(new Grouping(prop) { Aggregate = Aggregate.Min });
                searchDefinition.Groupings.Add(new Grouping(prop) { Aggregate = Aggregate.Max });

                EntityLookup lookup = templateReference.DataReader.GetEntityLookup(templateReference.ReferenceObject);

                if (lookup.IsFiltered)
                    AddFilters(lookup, ref fg);
            }

            var criteria = new Criteria(searchDefinition)
            {
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeGroupCount = false,
                IncludeMainEntityId = false,
                IncludeTotalCountCriteria = false,
                TreatPickListAs = TreatPickListAs.Value
            };

            var minAndMaxResult = ServiceLocator.Manager.Model.Execute<object[]>(criteria).Results;

            if (minAndMaxResult != null)
            {
                var minimumValues = minAndMaxResult.FirstOrDefault();

                // Only the first result row is read, and a row of odd length is ignored because
                // its values cannot be paired.
                if (minimumValues != null && minimumValues.Length % 2 == 0)
                {
                    for (int i = 0; i < minimumValues.Length; i++)
                    {
                        if (minimumValues[i] != null)
                        {
                            // Only int and decimal values are compared; values of any other type,
                            // such as double or text, are skipped.
                            if (minimumValues[i] is int || minimumValues[i] is decimal)
                            {
                                if (i % 2 == 0)
                                {
                                    var val = Convert.ToDouble(minimumValues[i]);
                                    if (val < min)
                                    {
                                        min = val;
                                        minHasChanged = true;
                                    }
                                }
                                else
                                {
                                    var val = Convert.ToDouble(minimumValues[i]);
                                    if (val > max)
                                    {
                                        max = val;
                                        maxHasChanged = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// A dotted path gets no display format. A plain property returns its DisplayFormat, with
        /// null turned into an empty string.
        /// </summary>
        private string GetDisplayFormat(string entity, string property)
        {
            string format;
            if (property.Contains('.'))
            {
                format = string.Empty;
            }
            else
            {
                format = GetProperty(entity, property).DisplayFormat;
            }

            return format ?? string.Empty;
        }
        /// <summary>
        /// For a dotted path the type comes from the segment before the first dot; for example,
        /// 'Sample.Depth' uses 'Sample'. A path that starts with a dot is looked up whole.
        /// </summary>
        private DataType GetDataType(string entity, string property)
        {
            int pos = property.IndexOf('.');
            DataType type;
            if (pos > 0)
            {
                type = GetProperty(entity, property.Substring(0, pos)).Type;
            }
            else
            {
                type = GetProperty(entity, property).Type;
            }

            return type;
        }
        /// <summary>
        /// Builds point items from rows. The Y column value, which must be a decimal, goes to the
        /// GraphDataItem constructor. X comes from the X column when its index is not -1 and the
        /// value converts, otherwise from the expression through _evaluator. Rows with no usable X
        /// are dropped, and the result is sorted by TopDepth.
        /// </summary>
        private List<DepthRelatedItem> GetGraphSection(IList<object[]> records, string entity, int xPropertyIndex, DataType xPropertyDataType, int yPropertyIndex, string format, ExpressionContainer expression)
        {
            List<DepthRelatedItem> depthRelatedItems = new List<DepthRelatedItem>(records.Count);

            foreach (var item in records)
            {
                // This check comes before the cast below, which unboxes the value and throws
                // unless it is a boxed decimal.
                if (IsDecimal(item[yPropertyIndex]))
                {
                    decimal val;

                    var dataItem = new GraphDataItem((Decimal)item[yPropertyIndex], format);
                    // A column value that fails to convert falls through to the expression instead
                    // of dropping the row.
                    if (xPropertyIndex > -1 && TryGetDecimal(item[xPropertyIndex], xPropertyDataType, out val))
                    {
                        dataItem.OriginalXPos = val;
                        depthRelatedItems.Add(dataItem);
                    }
                    else if (expression != null)
                    {
                        object result = EvaluateExpression(_evaluator, expression, entity, item);

                        if (TryGetDecimal(result, out val))
                        {
                            dataItem.OriginalXPos = val;
                            depthRelatedItems.Add(dataItem);
                        }
                    }
                }
            }


            depthRelatedItems.TrimExcess();


            // OrderBy is stable, so rows at the same TopDepth keep their input order.
            return depthRelatedItems.OrderBy(record => record.TopDepth).ToList();
        }

        /// <summary>
        /// Builds connector items with two X positions per row, each resolved by GetXPosition. The
        /// first position uses _evaluator and expression, the second _evaluator2 and expression2. A
        /// row is kept only when both positions resolve.
        /// </summary>
        private List<DepthRelatedItem> GetDoubleGraphSection(IList<object[]> records, string entity, int x1PropertyIndex, DataType x1PropertyDataType, int x2PropertyIndex, DataType x2PropertyDataType, int yPropertyIndex, string format,
            ExpressionContainer expression, ExpressionContainer expression2)
        {
            List<DepthRelatedItem> depthRelatedItems = new List<DepthRelatedItem>(records.Count);

            foreach (var item in records)
            {
                if (IsDecimal(item[yPropertyIndex]))
                {
                    var dataItem = new GraphConnectorDataItem((Decimal)item[yPropertyIndex], format);
                    decimal? x1Position = GetXPosition(entity, x1PropertyIndex, x1PropertyDataType, _evaluator, expression, item);
                    decimal? x2Position = GetXPosition(entity, x2PropertyIndex, x2PropertyDataType, _evaluator2, expression2, item);

                    if (x1Position.HasValue && x2Position.HasValue)
                    {
                        dataItem.X1Position.OriginalXPos = x1Position.Value;
                        dataItem.X2Position.OriginalXPos = x2Position.Value;
                        depthRelatedItems.Add(dataItem);
                    }



                }
            }
            depthRelatedItems.TrimExcess();
            return depthRelatedItems.OrderBy(record => record.TopDepth).ToList();
        }

        /// <summary>
        /// Resolves one X position from the column value when xPropertyIndex is not -1 and the
        /// value converts. Otherwise it uses the expression result when that converts to decimal,
        /// and returns null when neither works.
        /// </summary>
        private decimal? GetXPosition(string entity, int xPropertyIndex, DataType xPropertyDataType, Evaluator evaluator, ExpressionContainer expression, object[] list)
        {
            decimal? position = null;
            decimal val;
            if (xPropertyIndex > -1 && TryGetDecimal(list[xPropertyIndex], xPropertyDataType, out val))
            {
                position = val;
            }
            else if (expression != null)
            {
                object result = EvaluateExpression(evaluator, expression, entity, list);
                if (TryGetDecimal(result, out val))
                {
                    position = val;
                }
            }
            return position;
        }
        #endregion
    }
}
