/*
 * Turns the rows held by the batch makers into depth-related log items, and attaches legend images
 * and vector symbols to them. The GetDepthRelatedItems overloads, GetZeroDepthRelatedItems and
 * GetShiftRelatedItems read one entity's rows from _batchMaker, or from the current shift batch
 * maker. Depths come either from property columns or from expressions, through GetDecimal, and one
 * item is built per usable row. The grouped variants fill one DataItems slot per grouped property.
 * MapImages, MapInstallationSymbols and MapPointSymbols then resolve each item's Legend through
 * picklists into cached image brushes or into vector symbol ids held by _pointVectorReader.
 * MergeSortedItems and GetCentredDepthRelatedItems post-process finished lists, and
 * GetStratigraphicLegend builds an ordered legend that can span several batch makers.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Expressions;
using Cydaria.HolebaseSI.Manager.Expressions.NCalc;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Documents;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class DataReader
    {
        /// <summary>
        /// Gathers legend entries from every batch maker whose show flag is set, or from the single
        /// _batchMaker when there is no array. It orders them by the decimal each entry carries,
        /// largest first, and then turns the entries into image brushes. show is indexed in step
        /// with _batchMakers, so it must be at least as long as that array.
        /// </summary>
        public Dictionary<ImageBrush, string> GetStratigraphicLegend(TemplateStratigraphicLegendItem templateItem, bool[] show)
        {
            Dictionary<string, Tuple<string, decimal>> legendValues = new Dictionary<string, Tuple<string, decimal>>();
            // Declared once outside the loop, so a batch maker whose ground-level entity has no
            // rows reuses the ground level read for an earlier one. The single-batch-maker branch
            // passes the default of zero.
            decimal groundLevel = default(decimal);
            if (_batchMakers != null)
            {
                for (int j = 0; j < _batchMakers.Length; j++)
                {
                    // A batch maker with a false flag contributes nothing to the legend.
                    if (show[j])
                    {
                        IList list = _batchMakers[j].GetEntity(_entities[templateItem.GroundLevelEntity].EntityIndex) as IList;
                        if (list != null && list.Count > 0)
                        {
                            // Only the first row of the ground-level entity is read. Each row is
                            // an object array indexed by the property's column index.
                            IEnumerator enumerator = list.GetEnumerator();
                            enumerator.MoveNext();
                            object groundLevelValue = (enumerator.Current as object[])[_entities[templateItem.GroundLevelEntity].GetPropertyIndex(templateItem.GroundLevelProperty)];
                            if (groundLevelValue != null)
                            {
                                groundLevel = Convert.ToDecimal(groundLevelValue);
                            }
                        }
                        AddLegendValues(_batchMakers[j], legendValues, templateItem.ReferenceObject, templateItem.IconText, templateItem.TextField, templateItem.TopDepth, groundLevel);
                    }
                }
            }
            else
            {
                AddLegendValues(_batchMaker, legendValues, templateItem.ReferenceObject, templateItem.IconText, templateItem.TextField, templateItem.TopDepth, groundLevel);
            }
            Dictionary<string, string> orderedLegend = new Dictionary<string, string>();
            // Sorting on Item2 descending, entries with decimals 12.0, 3.5 and 7.0 are added in
            // the order 12.0, 7.0, 3.5. Only the key and the Item1 text are kept for the image
            // mapping.
            foreach (KeyValuePair<string, Tuple<string, decimal>> item in legendValues.OrderByDescending((KeyValuePair<string, Tuple<string, decimal>> x) => x.Value.Item2))
            {
                orderedLegend.Add(item.Key, item.Value.Item1);
            }
            return MapImagesForLegend(templateItem.ReferenceObject, templateItem.IconText, orderedLegend);
        }

        /// <summary>
        /// Sets an ImageBrush on every item from its Legend value, caching one brush per entity,
        /// property and value in _imageMapper. Items that share a value therefore share one brush,
        /// and the document lookup runs only the first time a value is seen.
        /// </summary>
        public void MapImages(string entity, string property, List<DepthRelatedItem> items)
        {
            PropertyDefinition propertyDefinition = GetProperty(entity, property);
            BitmapImage bitmapImage = null;
            EntityPropertyValue entityPropertyValue = new EntityPropertyValue
            {
                Entity = entity,
                Property = property
            };
            foreach (DepthRelatedItem item in items)
            {
                entityPropertyValue.Value = item.Legend;
                // A cache hit skips the lookup and falls through to the shared assignment at the
                // end of the loop.
                if (!_imageMapper.ContainsKey(entityPropertyValue))
                {
                    // A null legend maps to the missing-value brush. The item is given that brush
                    // before the continue.
                    if (entityPropertyValue.Value == null)
                    {
                        _imageMapper.Add(entityPropertyValue, _missingValueBrush);
                        item.ImageBrush = _missingValueBrush;
                        continue;
                    }
                    Document document = null;
                    // Only picklist properties can have an image. The legend value resolves to a
                    // picklist ID, and that ID to a template_images document. Any other type goes
                    // straight to the missing-image brush.
                    if (propertyDefinition.Type == DataType.PickList)
                    {
                        Guid? pickListIDFromValue = ServiceLocator.CPM.PickList.GetPickListIDFromValue(propertyDefinition, item.Legend);
                        if (pickListIDFromValue.HasValue)
                        {
                            document = ServiceLocator.Manager.Document.GetDocument(pickListIDFromValue.Value, "PickList", DocumentType.template_images);
                        }
                    }
                    if (document == null)
                    {
                        _imageMapper.Add(entityPropertyValue, _missingImageBrush);
                        // The continue skips the assignment below, so the first item with no image
                        // is given the missing-image brush here. Later items with the same value
                        // get the cached brush.
                        item.ImageBrush = _missingImageBrush;
                        continue;
                    }
                    bitmapImage = ServiceLocator.Manager.Document.RetrieveDataToImage(document, false);
                    // The document's data is loaded as a bitmap and wrapped in a brush, and the
                    // brush is cached so the assignment below can read it back.
                    _imageMapper.Add(entityPropertyValue, DrawingBrushes.CustomImageBrush(bitmapImage));
                }
                item.ImageBrush = _imageMapper[entityPropertyValue];
            }
        }

        /// <summary>
        /// For a picklist property, passes the picklist entry matched by each item's Legend to
        /// _pointVectorReader. The items themselves are not changed. A missing or non-picklist
        /// property does nothing, and legends with no matching picklist entry are skipped.
        /// </summary>
        public void MapInstallationSymbols(string entity, string property, List<DepthRelatedItem> items)
        {
            PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(entity, property);
            // The definition comes straight from the model service here, rather than through this
            // class's GetProperty as in the other mapping methods.
            if (propertyDefinition != null && propertyDefinition.Type == DataType.PickList)
            {
                foreach (DepthRelatedItem item in items)
                {
                    PickList pickListFromValue = ServiceLocator.CPM.PickList.GetPickListFromValue(propertyDefinition, item.Legend);
                    if (pickListFromValue != null)
                    {
                        _pointVectorReader.AddPicklist(pickListFromValue);
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites each item's Legend into the vector symbol id for the requested SymbolType and
        /// records that id in PointVectorIds, so the point vector reader knows which symbols to
        /// load. Non-picklist properties fall through to the key-based path at the end.
        /// </summary>
        public void MapPointSymbols(string entity, string property, SymbolType type, List<DepthRelatedItem> items)
        {
            PropertyDefinition propertyDefinition = null;
            // With no entity or property given, no lookup is made and every legend is treated as a
            // raw symbol key.
            if (!string.IsNullOrWhiteSpace(entity) && !string.IsNullOrWhiteSpace(property))
            {
                propertyDefinition = GetProperty(entity, property);
            }
            if (propertyDefinition != null && propertyDefinition.Type == DataType.PickList)
            {
                foreach (DepthRelatedItem item in items)
                {
                    PickList pickListFromValue = ServiceLocator.CPM.PickList.GetPickListFromValue(propertyDefinition, item.Legend);
                    // A legend with no picklist entry is recorded as a missing mapping and cleared
                    // to null, so no symbol is drawn for it.
                    if (pickListFromValue == null)
                    {
                        PointVectorReader.MissingMappingsForVectorSymbols.Add(item.Legend);
                        item.Legend = null;
                        continue;
                    }
                    // Each case needs both the matching type and a symbol id set for that type on
                    // the picklist entry. For example, SymbolType.Top with no uui_VectorSymbolTop
                    // falls to the default case and is reported as missing.
                    switch (type)
                    {
                        case SymbolType.Point when pickListFromValue.uui_VectorSymbol.HasValue:
                            item.Legend = pickListFromValue.uui_VectorSymbol.ToString();
                            _pointVectorReader.PointVectorIds.Add(pickListFromValue.uui_VectorSymbol.Value);
                            break;
                        case SymbolType.Top when pickListFromValue.uui_VectorSymbolTop.HasValue:
                            item.Legend = pickListFromValue.uui_VectorSymbolTop.ToString();
                            _pointVectorReader.PointVectorIds.Add(pickListFromValue.uui_VectorSymbolTop.Value);
                            break;
                        case SymbolType.Base when pickListFromValue.uui_VectorSymbolBase.HasValue:
                            item.Legend = pickListFromValue.uui_VectorSymbolBase.ToString();
                            _pointVectorReader.PointVectorIds.Add(pickListFromValue.uui_VectorSymbolBase.Value);
                            break;
                        case SymbolType.Connector when pickListFromValue.uui_VectorSymbolConnector.HasValue:
                            item.Legend = pickListFromValue.uui_VectorSymbolConnector.ToString();
                            _pointVectorReader.PointVectorIds.Add(pickListFromValue.uui_VectorSymbolConnector.Value);
                            break;
                        default:
                            PointVectorReader.MissingMappingsForVectorSymbols.Add(item.Legend);
                            item.Legend = null;
                            break;
                    }
                }
                // The return keeps picklist-mapped items out of the key path below.
                return;
            }
            // For non-picklist properties, the legend text itself is collected as a symbol key,
            // and Legend is left unchanged.
            foreach (DepthRelatedItem item in items)
            {
                _pointVectorReader.PointVectorKeys.Add(item.Legend);
            }
        }

        /// <summary>
        /// Builds one GroupedDepthDataItem per row of the entity whose top depth is a decimal, with
        /// one DataItems slot per grouped property. If IsValid rejects the entity or depth
        /// properties, this returns null rather than an empty list, so callers must check for null.
        /// </summary>
        public List<DepthRelatedItem> GetDepthRelatedItems(string entity, GroupedProperty[] groupedContent, LogProperty topDepthProperty, LogProperty baseDepthProperty, int order, bool centred = false)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting grouped items for {0}", entity);
            List<DepthRelatedItem> list = null;
            int topDepthPropertyIndex = -1;
            int baseDepthPropertyIndex = -1;
            // IsValid also returns the column indexes of the top and base depth properties, and
            // these are used for every row.
            if (IsValid(entity, topDepthProperty, baseDepthProperty, out topDepthPropertyIndex, out baseDepthPropertyIndex))
            {
                int groupCount = groupedContent.Length;
                IList rows = _batchMaker.GetEntity(_entities[entity].EntityIndex) as IList;
                list = new List<DepthRelatedItem>(rows.Count);
                Dictionary<int, Evaluator> evaluators = InitialiseExpressions(groupedContent);
                // Type and format are resolved once per grouped property before the row loop, so
                // each row only indexes into this array.
                TypeAndFormat[] typesAndFormats = new TypeAndFormat[groupedContent.Length];
                for (int i = 0; i < groupedContent.Length; i++)
                {
                    typesAndFormats[i] = GetFormatAndType(entity, groupedContent[i]?.Property);
                }
                foreach (object[] row in rows)
                {
                    // Rows without a decimal top depth are dropped entirely.
                    if (!IsDecimal(row[topDepthPropertyIndex]))
                    {
                        continue;
                    }
                    decimal topDepth = (decimal)row[topDepthPropertyIndex];
                    // The base defaults to the top, so a row without a base depth becomes a point
                    // item, and its base format stays null.
                    decimal baseDepth = topDepth;
                    string topDepthFormat = null;
                    string baseDepthFormat = null;
                    // The base is read only when a base property was given, its column was found,
                    // and the row holds a value.
                    if (baseDepthProperty != null && baseDepthPropertyIndex != -1 && row[baseDepthPropertyIndex] != null)
                    {
                        baseDepth = (decimal)row[baseDepthPropertyIndex];
                        baseDepthFormat = GetProperty(baseDepthProperty).DisplayFormat;
                        baseDepthFormat = baseDepthFormat ?? string.Empty;
                    }
                    topDepthFormat = GetProperty(topDepthProperty).DisplayFormat;
                    topDepthFormat = topDepthFormat ?? string.Empty;
                    GroupedDepthDataItem groupedDepthDataItem = null;
                    if (centred)
                    {
                        // With centred set, the item collapses to the midpoint. For example, top
                        // 2.0 and base 5.0 give 2.0 + 3.0 / 2 = 3.5 for both depths, and a row
                        // with no base gives top itself.
                        decimal midDepth = topDepth + (baseDepth - topDepth) / 2m;
                        groupedDepthDataItem = new GroupedDepthDataItem(midDepth, midDepth, groupedContent.Length)
                        {
                            Order = order
                        };
                    }
                    else
                    {
                        groupedDepthDataItem = new GroupedDepthDataItem(topDepth, baseDepth, groupedContent.Length)
                        {
                            Order = order
                        };
                    }
                    for (int j = 0; j < groupCount; j++)
                    {
                        // A null grouped property leaves its slot unset, so slot positions still
                        // line up with groupedContent.
                        if (groupedContent[j] != null)
                        {
                            // Without a property, the slot shows an evaluated expression, with
                            // null shown as an empty string. Without an expression, it shows the
                            // default content built from the property's format and the row's
                            // depths and depth formats.
                            if (string.IsNullOrWhiteSpace(groupedContent[j].Property))
                            {
                                if (groupedContent[j].Expression != null && evaluators[j] != null)
                                {
                                    groupedDepthDataItem.DataItems[j] = (EvaluateExpression(evaluators[j], groupedContent[j].Expression, entity, row) ?? string.Empty).ToString();
                                }
                                else
                                {
                                    groupedDepthDataItem.DataItems[j] = GetDefaultItemContextForGroupedProperties(groupedContent[j].Format, topDepth, topDepthFormat, baseDepth, baseDepthFormat);
                                }
                            }
                            else
                            {
                                object value = row[_entities[entity].GetPropertyIndex(groupedContent[j].Property)];
                                // A null column value leaves the slot unset. Otherwise the value
                                // is formatted with the precomputed type and format and the
                                // grouped property's splitters.
                                if (value != null)
                                {
                                    groupedDepthDataItem.DataItems[j] = GetItemContext(value, typesAndFormats[j], groupedContent[j].Splitters);
                                }
                            }
                        }
                    }
                    list.Add(groupedDepthDataItem);
                }
            }
            return list;
        }

        /// <summary>
        /// Same grouping as the depth version, but rows come from the batch maker for the current
        /// _shiftIndex and every item sits at depth zero. No row is skipped for missing depths.
        /// </summary>
        public List<DepthRelatedItem> GetShiftRelatedItems(string entity, GroupedProperty[] groupedContent, int order)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting grouped items for {0}", entity);
            List<DepthRelatedItem> list = null;
            int groupCount = groupedContent.Length;
            // When _shiftIndex is past the last shift batch maker, this returns null, not an empty
            // list.
            if (_shiftIndex < _batchMakerForShifts.Length)
            {
                IList rows = _batchMakerForShifts[_shiftIndex].GetEntity(_entities[entity].EntityIndex) as IList;
                list = new List<DepthRelatedItem>(rows.Count);
                Dictionary<int, Evaluator> evaluators = InitialiseExpressions(groupedContent);
                TypeAndFormat[] typesAndFormats = new TypeAndFormat[groupedContent.Length];
                for (int i = 0; i < groupedContent.Length; i++)
                {
                    typesAndFormats[i] = GetFormatAndType(entity, groupedContent[i]?.Property);
                }
                foreach (object[] row in rows)
                {
                    GroupedDepthDataItem groupedDepthDataItem = new GroupedDepthDataItem(decimal.Zero, decimal.Zero, groupedContent.Length)
                    {
                        Order = order
                    };
                    for (int j = 0; j < groupCount; j++)
                    {
                        if (groupedContent[j] == null)
                        {
                            continue;
                        }
                        if (string.IsNullOrWhiteSpace(groupedContent[j].Property))
                        {
                            if (groupedContent[j].Expression != null && evaluators[j] != null)
                            {
                                groupedDepthDataItem.DataItems[j] = (EvaluateExpression(evaluators[j], groupedContent[j].Expression, entity, row) ?? string.Empty).ToString();
                            }
                            else
                            {
                                // Unlike the depth version, a slot with neither property nor
                                // expression gets an empty string instead of default depth
                                // content.
                                groupedDepthDataItem.DataItems[j] = string.Empty;
                            }
                        }
                        else
                        {
                            object value = row[_entities[entity].GetPropertyIndex(groupedContent[j].Property)];
                            if (value != null)
                            {
                                groupedDepthDataItem.DataItems[j] = GetItemContext(value, typesAndFormats[j], groupedContent[j].Splitters);
                            }
                        }
                    }
                    list.Add(groupedDepthDataItem);
                }
            }
            return list;
        }

        /// <summary>
        /// Builds depth items for a linear point symbol template. Top and base come from property
        /// columns or from expressions, and BuildEmptyItemForWaterStrike decides whether each row
        /// yields an item. An invalid template gives an empty list.
        /// </summary>
        public List<DepthRelatedItem> GetDepthRelatedItems(TemplateLinearPointSymbolItem templateItem)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting items for {0}, with top depth: {1} and base depth: {2}", templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth);
            List<DepthRelatedItem> list = new List<DepthRelatedItem>();
            int topDepthPropertyIndex = -1;
            int baseDepthPropertyIndex = -1;
            bool isValid = false;
            // For expression depths, validation starts as true. It only runs when a top or base
            // property is also named. With neither named, both indexes stay -1 and GetDecimal
            // evaluates the expressions for every row.
            if (templateItem.IsDepthExpression)
            {
                isValid = true;
                if (templateItem.TopDepth != null)
                {
                    isValid = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out topDepthPropertyIndex, out baseDepthPropertyIndex);
                }
                else if (templateItem.BaseDepth != null)
                {
                    // With only a base property, it is passed in the top position, so IsValid's
                    // first index output is the base column index. The second output is discarded.
                    int ignoredPropertyIndex = -1;
                    isValid = IsValid(templateItem.ReferenceObject, templateItem.BaseDepth, null, out baseDepthPropertyIndex, out ignoredPropertyIndex);
                }
            }
            else
            {
                isValid = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out topDepthPropertyIndex, out baseDepthPropertyIndex);
            }
            if (isValid)
            {
                IList rows = _batchMaker.GetEntity(_entities[templateItem.ReferenceObject].EntityIndex) as IList;
                list = new List<DepthRelatedItem>(rows.Count);
                // Only the top expression is initialised on _evaluator before the loop.
                if (templateItem.TopDepthExpression != null)
                {
                    InitialiseExpression(templateItem.TopDepthExpression, _evaluator);
                }
                GetFormatAndType(templateItem.ReferenceObject, templateItem.Property);
                foreach (object[] item in rows)
                {
                    decimal? alternativeDepth;
                    decimal? alternativeBaseDepth;
                    decimal? topDepth = GetDecimal(templateItem.TopDepthExpression, templateItem.ReferenceObject, item, topDepthPropertyIndex, out alternativeDepth);
                    decimal? baseDepth = GetDecimal(templateItem.BaseDepthExpression, templateItem.ReferenceObject, item, baseDepthPropertyIndex, out alternativeBaseDepth);
                    DepthRelatedItem depthRelatedItem;
                    // A lifted comparison, so it is false when either depth is null. When an
                    // expression produced several numbers, the top is replaced by the largest of
                    // them. For example, top text "3.0 5.0" with base 2.0 gives top 3.0 and
                    // alternative 5.0, and since 3.0 > 2.0 the top becomes 5.0.
                    if (topDepth > baseDepth && alternativeDepth.HasValue)
                    {
                        topDepth = alternativeDepth;
                    }
                    depthRelatedItem = BuildEmptyItemForWaterStrike(topDepth, baseDepth);
                    if (depthRelatedItem != null)
                    {
                        list.Add(depthRelatedItem);
                    }
                }
                // Capacity was reserved for every row, and rows that yield no item leave spare
                // room, so the list is trimmed.
                list.TrimExcess();
            }
            return list;
        }

        /// <summary>
        /// Builds point items that have a top depth and a null second depth. Rows can be filtered
        /// by the template's links against propertyToValue. Each item's legend comes from a
        /// property value or from an evaluated expression.
        /// </summary>
        public List<DepthRelatedItem> GetZeroDepthRelatedItems(TemplateLinearPointSymbolItem templateItem, Dictionary<string, object> propertyToValue = null)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting items for {0}, with top depth: {1} and base depth: {2}", templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth);
            List<DepthRelatedItem> list = new List<DepthRelatedItem>();
            int topDepthPropertyIndex = -1;
            int baseDepthPropertyIndex = -1;
            bool isValid = false;
            if (templateItem.IsDepthExpression)
            {
                isValid = true;
                if (templateItem.TopDepth != null)
                {
                    isValid = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out topDepthPropertyIndex, out baseDepthPropertyIndex);
                }
                else if (templateItem.BaseDepth != null)
                {
                    int ignoredPropertyIndex = -1;
                    isValid = IsValid(templateItem.ReferenceObject, templateItem.BaseDepth, null, out baseDepthPropertyIndex, out ignoredPropertyIndex);
                }
            }
            else
            {
                isValid = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out topDepthPropertyIndex, out baseDepthPropertyIndex);
            }
            if (isValid)
            {
                IList rows = _batchMaker.GetEntity(_entities[templateItem.ReferenceObject].EntityIndex) as IList;
                list = new List<DepthRelatedItem>(rows.Count);
                if (templateItem.TopDepthExpression != null)
                {
                    InitialiseExpression(templateItem.TopDepthExpression, _evaluator);
                }
                TypeAndFormat typeAndFormat = GetFormatAndType(templateItem.ReferenceObject, templateItem.Property);
                foreach (object[] item in rows)
                {
                    bool criteriaSatisfied = true;
                    // Link criteria are checked only when the template defines links. Rows that
                    // fail them are skipped before any depth is read.
                    if (templateItem.Links != null)
                    {
                        criteriaSatisfied = IsCriteriaSatisfied(templateItem.ReferenceObject, item, propertyToValue);
                    }
                    if (!criteriaSatisfied)
                    {
                        continue;
                    }
                    decimal? alternativeDepth;
                    decimal? topDepth = GetDecimal(templateItem.TopDepthExpression, templateItem.ReferenceObject, item, topDepthPropertyIndex, out alternativeDepth);
                    decimal? zeroDepth = null;
                    // Rows whose top depth can't be resolved are skipped.
                    if (!topDepth.HasValue)
                    {
                        continue;
                    }
                    if (topDepth > zeroDepth && alternativeDepth.HasValue)
                    {
                        topDepth = alternativeDepth;
                    }
                    DepthRelatedItem depthRelatedItem = BuildEmptyItemForZeroDepthItems(topDepth, zeroDepth);
                    // A property takes precedence over an expression. LegendSource keeps the raw
                    // value, and Legend holds its formatted text.
                    if (templateItem.Property != null)
                    {
                        object value = item[_entities[templateItem.ReferenceObject].GetPropertyIndex(templateItem.Property)];
                        if (value != null)
                        {
                            depthRelatedItem.LegendSource = value;
                            depthRelatedItem.Legend = GetItemContext(value, typeAndFormat, null);
                        }
                    }
                    else if (templateItem.Expression != null)
                    {
                        // The raw result is kept as LegendSource, and Legend is its text, empty
                        // when the result is null.
                        depthRelatedItem.LegendSource = EvaluateExpression(_evaluator, templateItem.Expression, templateItem.ReferenceObject, item);
                        depthRelatedItem.Legend = (depthRelatedItem.LegendSource ?? string.Empty).ToString();
                    }
                    if (depthRelatedItem != null)
                    {
                        list.Add(depthRelatedItem);
                    }
                }
                list.TrimExcess();
            }
            return list;
        }

        /// <summary>
        /// Plain depth-item builder for a generic template. It uses the same validation and depth
        /// resolution as the linear point symbol overload, but the top depth is not swapped for an
        /// alternative.
        /// </summary>
        public List<DepthRelatedItem> GetDepthRelatedItems(TemplateDepthRelatedItem templateItem)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting items for {0}, with top depth: {1} and base depth: {2}", templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth);
            List<DepthRelatedItem> list = new List<DepthRelatedItem>();
            int topDepthPropertyIndex = -1;
            int baseDepthPropertyIndex = -1;
            bool isValid = false;
            if (templateItem.IsDepthExpression)
            {
                isValid = true;
                if (templateItem.TopDepth != null)
                {
                    isValid = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out topDepthPropertyIndex, out baseDepthPropertyIndex);
                }
                else if (templateItem.BaseDepth != null)
                {
                    int ignoredPropertyIndex = -1;
                    isValid = IsValid(templateItem.ReferenceObject, templateItem.BaseDepth, null, out baseDepthPropertyIndex, out ignoredPropertyIndex);
                }
            }
            else
            {
                isValid = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out topDepthPropertyIndex, out baseDepthPropertyIndex);
            }
            if (isValid)
            {
                IList rows = _batchMaker.GetEntity(_entities[templateItem.ReferenceObject].EntityIndex) as IList;
                list = new List<DepthRelatedItem>(rows.Count);
                if (templateItem.TopDepthExpression != null)
                {
                    InitialiseExpression(templateItem.TopDepthExpression, _evaluator);
                }
                foreach (object[] item in rows)
                {
                    decimal? alternativeDepth;
                    decimal? alternativeBaseDepth;
                    decimal? topDepth = GetDecimal(templateItem.TopDepthExpression, templateItem.ReferenceObject, item, topDepthPropertyIndex, out alternativeDepth);
                    decimal? baseDepth = GetDecimal(templateItem.BaseDepthExpression, templateItem.ReferenceObject, item, baseDepthPropertyIndex, out alternativeBaseDepth);
                    DepthRelatedItem depthRelatedItem = BuildEmptyItemForWaterStrike(topDepth, baseDepth);
                    if (depthRelatedItem != null)
                    {
                        list.Add(depthRelatedItem);
                    }
                }
                list.TrimExcess();
            }
            return list;
        }

        /// <summary>
        /// Resolves a depth for one row. When a column index is known, the column is used.
        /// Otherwise the expression is used.
        /// </summary>
        private decimal? GetDecimal(ExpressionContainer expression, string entity, object[] list, int propertyIndex, out decimal? alternativeDepth)
        {
            alternativeDepth = null;
            decimal? result = null;
            // When a column exists, its value is used only if it is already a decimal. Anything
            // else, including null, yields null without falling back to the expression.
            if (propertyIndex > -1)
            {
                if (list[propertyIndex] is decimal)
                {
                    return (decimal)list[propertyIndex];
                }
                return result;
            }
            return GetDecimalFromExpression(expression, entity, list, out alternativeDepth);
        }

        /// <summary>
        /// Evaluates the expression for the row. A string result is read as space-separated
        /// numbers. The smallest becomes the result and the largest the alternative depth. For
        /// example, "2.5 x 1.0 3.2" gives 1.0 and 3.2, and the non-numeric token is ignored.
        /// </summary>
        private decimal? GetDecimalFromExpression(ExpressionContainer expression, string entity, object[] list, out decimal? alternativeDepth)
        {
            alternativeDepth = null;
            decimal? result = null;
            object value = EvaluateExpression(_evaluator, expression, entity, list);
            if (value is string)
            {
                // Splitting is on single spaces only, so repeated spaces give empty tokens, which
                // fail to parse and are ignored.
                string[] tokens = (value as string).Split(' ');
                List<decimal> depths = new List<decimal>();
                for (int i = 0; i < tokens.Length; i++)
                {
                    decimal depth = default(decimal);
                    if (GBCultureDoubleConverter.TryParse(tokens[i], out depth))
                    {
                        depths.Add(depth);
                    }
                }
                // When no token parses, both the result and the alternative stay null.
                if (depths.Count > 0)
                {
                    result = depths.Min();
                    alternativeDepth = depths.Max();
                }
            }
            else if (value != null)
            {
                // Non-string results are converted directly. Any conversion failure is swallowed,
                // and the depth is null.
                try
                {
                    result = Convert.ToDecimal(value);
                }
                catch
                {
                }
            }
            return result;
        }

        private void FillItem(DepthRelatedItem item, string entity, string property, ExpressionContainer expression, object[] list)
        {
        }

        /// <summary>
        /// Merges neighbouring items that have equal legends, for a list already sorted by depth.
        /// An item is removed only when Join into its predecessor returns true.
        /// </summary>
        public void MergeSortedItems(ref List<DepthRelatedItem> items)
        {
            // Walking backwards means RemoveAt never shifts an index that is still to be visited.
            // For example, legends A, A, B: at i=2, A and B differ; at i=1 the two A items join
            // and index 1 is removed, leaving A, B.
            for (int i = items.Count - 1; i >= 1; i--)
            {
                if (items[i].Legend == items[i - 1].Legend && items[i - 1].Join(items[i]))
                {
                    items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Returns a new list in the same order. Each RangeDataItem is replaced by its midpoint
        /// SingleDepthDataItem, and every other item is passed through as the same instance. The
        /// input list is not modified.
        /// </summary>
        public List<DepthRelatedItem> GetCentredDepthRelatedItems(List<DepthRelatedItem> items)
        {
            List<DepthRelatedItem> list = new List<DepthRelatedItem>();
            foreach (DepthRelatedItem item in items)
            {
                if (item is RangeDataItem)
                {
                    SingleDepthDataItem midPointItem = (item as RangeDataItem).GetMidPointItem();
                    list.Add(midPointItem);
                }
                else
                {
                    list.Add(item);
                }
            }
            return list;
        }
    }
}
