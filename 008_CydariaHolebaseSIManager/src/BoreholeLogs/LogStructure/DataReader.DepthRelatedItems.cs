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
        /// Returns legend brushes paired with their text. All shown batches add to the same
        /// dictionary, so a value that appears in several batches is merged by key.
        /// </summary>
        public Dictionary<ImageBrush, string> GetStratigraphicLegend(TemplateStratigraphicLegendItem templateItem, bool[] show)
        {
            // Keyed by legend value. Each Tuple holds the text to display and the decimal used to
            // sort the legend.
            Dictionary<string, Tuple<string, decimal>> dictionary = new Dictionary<string, Tuple<string, decimal>>();
            // This stays zero when no batch has a ground level row. It is also the value passed on
            // the single-batch path, which never reads a ground level.
            decimal groundLevel = default(decimal);
            if (_batchMakers != null)
            {
                for (int j = 0; j < _batchMakers.Length; j++)
                {
                    // show must have at least as many entries as _batchMakers. Only batches
                    // flagged true add values to the legend.
                    if (show[j])
                    {
                        // The ground level comes from the first row of the ground level entity in
                        // this batch. An empty or non-list result leaves the previous batch's
                        // value in place.
                        IList list = _batchMakers[j].GetEntity(_entities[templateItem.GroundLevelEntity].EntityIndex) as IList;
                        if (list != null && list.Count > 0)
                        {
                            IEnumerator enumerator = list.GetEnumerator();
                            enumerator.MoveNext();
                            object obj = (enumerator.Current as object[])[_entities[templateItem.GroundLevelEntity].GetPropertyIndex(templateItem.GroundLevelProperty)];
                            if (obj != null)
                            {
                                // If the stored value cannot be turned into a decimal,
                                // Convert.ToDecimal throws, and nothing here catches it.
                                groundLevel = Convert.ToDecimal(obj);
                            }
                        }
                        AddLegendValues(_batchMakers[j], dictionary, templateItem.ReferenceObject, templateItem.IconText, templateItem.TextField, templateItem.TopDepth, groundLevel);
                    }
                }
            }
            else
            {
                AddLegendValues(_batchMaker, dictionary, templateItem.ReferenceObject, templateItem.IconText, templateItem.TextField, templateItem.TopDepth, groundLevel);
            }
            // A plain Dictionary does not guarantee enumeration order. In practice it keeps
            // insertion order only while no keys are removed, and this copy is built once and
            // never modified, so the descending order is carried into MapImagesForLegend.
            Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
            // Entries are ordered by descending Item2, the value from the legend collection. The
            // result therefore lists the stratigraphy in that order. For example, values 12.5,
            // 10.0 and 7.2 come out in that order. Ties keep their original insertion order,
            // because OrderByDescending is a stable sort.
            foreach (KeyValuePair<string, Tuple<string, decimal>> item in dictionary.OrderByDescending((KeyValuePair<string, Tuple<string, decimal>> x) => x.Value.Item2))
            {
                dictionary2.Add(item.Key, item.Value.Item1);
            }
            return MapImagesForLegend(templateItem.ReferenceObject, templateItem.IconText, dictionary2);
        }

        /// <summary>
        /// Gives each item a brush for its Legend value and caches the result per entity, property
        /// and value in _imageMapper. Repeated values then fetch their image only once.
        /// </summary>
        public void MapImages(string entity, string property, List<DepthRelatedItem> items)
        {
            PropertyDefinition property2 = GetProperty(entity, property);
            BitmapImage bitmapImage = null;
            // A single key object is reused and changed in place for each item. This only works if
            // EntityPropertyValue compares and hashes by content, and if adding it to the
            // dictionary does not keep a live reference that changes with later mutations.
            EntityPropertyValue entityPropertyValue = new EntityPropertyValue
            {
                Entity = entity,
                Property = property
            };
            foreach (DepthRelatedItem item in items)
            {
                entityPropertyValue.Value = item.Legend;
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
                    // Only pick-list backed properties can have images. Every other property type
                    // ends with the missing-image brush.
                    if (property2.Type == DataType.PickList)
                    {
                        Guid? pickListIDFromValue = ServiceLocator.CPM.PickList.GetPickListIDFromValue(property2, item.Legend);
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
                    _imageMapper.Add(entityPropertyValue, DrawingBrushes.CustomImageBrush(bitmapImage));
                }
                item.ImageBrush = _imageMapper[entityPropertyValue];
            }
        }

        /// <summary>
        /// Registers the pick list of every legend value with the vector reader. Values with no
        /// pick list, and properties that are not pick-list backed, are skipped without any
        /// message.
        /// </summary>
        public void MapInstallationSymbols(string entity, string property, List<DepthRelatedItem> items)
        {
            PropertyDefinition property2 = ServiceLocator.CPM.Model.GetProperty(entity, property);
            if (property2 != null && property2.Type == DataType.PickList)
            {
                foreach (DepthRelatedItem item in items)
                {
                    PickList pickListFromValue = ServiceLocator.CPM.PickList.GetPickListFromValue(property2, item.Legend);
                    if (pickListFromValue != null)
                    {
                        _pointVectorReader.AddPicklist(pickListFromValue);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each item's Legend with the Guid text of the vector symbol that matches the
        /// requested SymbolType. The Guid is also recorded so the symbol can be loaded.
        /// </summary>
        public void MapPointSymbols(string entity, string property, SymbolType type, List<DepthRelatedItem> items)
        {
            PropertyDefinition propertyDefinition = null;
            if (!string.IsNullOrWhiteSpace(entity) && !string.IsNullOrWhiteSpace(property))
            {
                propertyDefinition = GetProperty(entity, property);
            }
            if (propertyDefinition != null && propertyDefinition.Type == DataType.PickList)
            {
                foreach (DepthRelatedItem item in items)
                {
                    PickList pickListFromValue = ServiceLocator.CPM.PickList.GetPickListFromValue(propertyDefinition, item.Legend);
                    // A value with no pick list entry is recorded as missing and its Legend is
                    // cleared. Callers then see null for any item that could not be mapped.
                    if (pickListFromValue == null)
                    {
                        PointVectorReader.MissingMappingsForVectorSymbols.Add(item.Legend);
                        item.Legend = null;
                        continue;
                    }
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
                        // Reached when the pick list exists but has no symbol for the requested
                        // type. It is treated the same as a value with no mapping.
                        default:
                            PointVectorReader.MissingMappingsForVectorSymbols.Add(item.Legend);
                            item.Legend = null;
                            break;
                    }
                }
                return;
            }
            // For properties that are not pick-list backed, the raw legend values are collected as
            // keys and left unchanged.
            foreach (DepthRelatedItem item2 in items)
            {
                _pointVectorReader.PointVectorKeys.Add(item2.Legend);
            }
        }

        /// <summary>
        /// Builds one grouped item per row that has a decimal top depth, with one DataItems slot
        /// per grouped column. Returns null when the entity or depth properties fail validation.
        /// </summary>
        public List<DepthRelatedItem> GetDepthRelatedItems(string entity, GroupedProperty[] groupedContent, LogProperty topDepthProperty, LogProperty baseDepthProperty, int order, bool centred = false)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting grouped items for {0}", entity);
            List<DepthRelatedItem> list = null;
            int propertyInedex = -1;
            int propertyInedex2 = -1;
            if (IsValid(entity, topDepthProperty, baseDepthProperty, out propertyInedex, out propertyInedex2))
            {
                int num = groupedContent.Length;
                IList list2 = _batchMaker.GetEntity(_entities[entity].EntityIndex) as IList;
                list = new List<DepthRelatedItem>(list2.Count);
                Dictionary<int, Evaluator> evaluators = InitialiseExpressions(groupedContent);
                TypeAndFormat[] array = new TypeAndFormat[groupedContent.Length];
                for (int i = 0; i < groupedContent.Length; i++)
                {
                    array[i] = GetFormatAndType(entity, groupedContent[i]?.Property);
                }
                foreach (object[] item2 in list2)
                {
                    // Rows without a decimal top depth are skipped completely, so the result can
                    // be shorter than the row count.
                    if (!IsDecimal(item2[propertyInedex]))
                    {
                        continue;
                    }
                    decimal num2 = (decimal)item2[propertyInedex];
                    // When there is no base depth, the item collapses to a point at the top depth.
                    decimal num3 = num2;
                    string format = null;
                    string format2 = null;
                    if (baseDepthProperty != null && propertyInedex2 != -1 && item2[propertyInedex2] != null)
                    {
                        num3 = (decimal)item2[propertyInedex2];
                        format2 = GetProperty(baseDepthProperty).DisplayFormat;
                        format2 = format2 ?? string.Empty;
                    }
                    format = GetProperty(topDepthProperty).DisplayFormat;
                    format = format ?? string.Empty;
                    GroupedDepthDataItem groupedDepthDataItem = null;
                    if (centred)
                    {
                        // Midpoint of the range. For example, top 2.0 and base 5.0 give 3.5 for
                        // both ends.
                        decimal num4 = num2 + (num3 - num2) / 2m;
                        groupedDepthDataItem = new GroupedDepthDataItem(num4, num4, groupedContent.Length)
                        {
                            Order = order
                        };
                    }
                    else
                    {
                        groupedDepthDataItem = new GroupedDepthDataItem(num2, num3, groupedContent.Length)
                        {
                            Order = order
                        };
                    }
                    for (int j = 0; j < num; j++)
                    {
                        // A null group entry leaves its slot at its default value. This keeps
                        // column positions aligned with groupedContent.
                        if (groupedContent[j] != null)
                        {
                            if (string.IsNullOrWhiteSpace(groupedContent[j].Property))
                            {
                                // InitialiseExpressions must return a key for every index that has
                                // no property. Otherwise the indexer throws KeyNotFoundException.
                                if (groupedContent[j].Expression != null && evaluators[j] != null)
                                {
                                    groupedDepthDataItem.DataItems[j] = (EvaluateExpression(evaluators[j], groupedContent[j].Expression, entity, item2) ?? string.Empty).ToString();
                                }
                                else
                                {
                                    // With neither a property nor an expression, the slot shows
                                    // the depths, formatted according to the group's Format.
                                    groupedDepthDataItem.DataItems[j] = GetDefaultItemContextForGroupedProperties(groupedContent[j].Format, num2, format, num3, format2);
                                }
                            }
                            else
                            {
                                object obj = item2[_entities[entity].GetPropertyIndex(groupedContent[j].Property)];
                                if (obj != null)
                                {
                                    groupedDepthDataItem.DataItems[j] = GetItemContext(obj, array[j], groupedContent[j].Splitters);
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
        /// Shift items have no depth; both ends are zero. Returns null when _shiftIndex is past the
        /// last shift batch.
        /// </summary>
        public List<DepthRelatedItem> GetShiftRelatedItems(string entity, GroupedProperty[] groupedContent, int order)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting grouped items for {0}", entity);
            List<DepthRelatedItem> list = null;
            int num = groupedContent.Length;
            if (_shiftIndex < _batchMakerForShifts.Length)
            {
                IList list2 = _batchMakerForShifts[_shiftIndex].GetEntity(_entities[entity].EntityIndex) as IList;
                list = new List<DepthRelatedItem>(list2.Count);
                Dictionary<int, Evaluator> evaluators = InitialiseExpressions(groupedContent);
                TypeAndFormat[] array = new TypeAndFormat[groupedContent.Length];
                for (int i = 0; i < groupedContent.Length; i++)
                {
                    array[i] = GetFormatAndType(entity, groupedContent[i]?.Property);
                }
                foreach (object[] item2 in list2)
                {
                    GroupedDepthDataItem groupedDepthDataItem = new GroupedDepthDataItem(decimal.Zero, decimal.Zero, groupedContent.Length)
                    {
                        Order = order
                    };
                    for (int j = 0; j < num; j++)
                    {
                        if (groupedContent[j] == null)
                        {
                            continue;
                        }
                        if (string.IsNullOrWhiteSpace(groupedContent[j].Property))
                        {
                            if (groupedContent[j].Expression != null && evaluators[j] != null)
                            {
                                groupedDepthDataItem.DataItems[j] = (EvaluateExpression(evaluators[j], groupedContent[j].Expression, entity, item2) ?? string.Empty).ToString();
                            }
                            else
                            {
                                // Unlike the depth variant, a slot with neither a property nor an
                                // expression is left empty instead of showing depths.
                                groupedDepthDataItem.DataItems[j] = string.Empty;
                            }
                        }
                        else
                        {
                            object obj = item2[_entities[entity].GetPropertyIndex(groupedContent[j].Property)];
                            if (obj != null)
                            {
                                groupedDepthDataItem.DataItems[j] = GetItemContext(obj, array[j], groupedContent[j].Splitters);
                            }
                        }
                    }
                    list.Add(groupedDepthDataItem);
                }
            }
            return list;
        }

        public List<DepthRelatedItem> GetDepthRelatedItems(TemplateLinearPointSymbolItem templateItem)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting items for {0}, with top depth: {1} and base depth: {2}", templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth);
            List<DepthRelatedItem> list = new List<DepthRelatedItem>();
            int propertyInedex = -1;
            int propertyInedex2 = -1;
            bool flag = false;
            // When depths come from expressions, validation is optional. Validation is done on the
            // top property if one is named, otherwise on the base property. In that case the base
            // index goes into the second out slot.
            if (templateItem.IsDepthExpression)
            {
                flag = true;
                if (templateItem.TopDepth != null)
                {
                    flag = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out propertyInedex, out propertyInedex2);
                }
                else if (templateItem.BaseDepth != null)
                {
                    int propertyInedex3 = -1;
                    flag = IsValid(templateItem.ReferenceObject, templateItem.BaseDepth, null, out propertyInedex2, out propertyInedex3);
                }
            }
            else
            {
                flag = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out propertyInedex, out propertyInedex2);
            }
            if (flag)
            {
                IList list2 = _batchMaker.GetEntity(_entities[templateItem.ReferenceObject].EntityIndex) as IList;
                list = new List<DepthRelatedItem>(list2.Count);
                if (templateItem.TopDepthExpression != null)
                {
                    InitialiseExpression(templateItem.TopDepthExpression, _evaluator);
                }
                GetFormatAndType(templateItem.ReferenceObject, templateItem.Property);
                foreach (object[] item in list2)
                {
                    decimal? alternativeDepth;
                    decimal? alternativeDepth2;
                    decimal? @decimal = GetDecimal(templateItem.TopDepthExpression, templateItem.ReferenceObject, item, propertyInedex, out alternativeDepth);
                    decimal? decimal2 = GetDecimal(templateItem.BaseDepthExpression, templateItem.ReferenceObject, item, propertyInedex2, out alternativeDepth2);
                    DepthRelatedItem item2;
                    decimal? num = @decimal;
                    decimal? num2 = decimal2;
                    // An expression can return several depths separated by spaces. If the minimum
                    // is deeper than the base, the maximum is used as the top instead.
                    if ((num.GetValueOrDefault() > num2.GetValueOrDefault()) & (num.HasValue & num2.HasValue) && alternativeDepth.HasValue)
                    {
                        @decimal = alternativeDepth;
                    }
                    // This builder decides which depth combinations produce an item. A null return
                    // means the row is dropped.
                    item2 = BuildEmptyItemForWaterStrike(@decimal, decimal2);
                    if (item2 != null)
                    {
                        list.Add(item2);
                    }
                }
                list.TrimExcess();
            }
            return list;
        }

        public List<DepthRelatedItem> GetZeroDepthRelatedItems(TemplateLinearPointSymbolItem templateItem, Dictionary<string, object> propertyToValue = null)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting items for {0}, with top depth: {1} and base depth: {2}", templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth);
            List<DepthRelatedItem> list = new List<DepthRelatedItem>();
            int propertyInedex = -1;
            int propertyInedex2 = -1;
            bool flag = false;
            if (templateItem.IsDepthExpression)
            {
                flag = true;
                if (templateItem.TopDepth != null)
                {
                    flag = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out propertyInedex, out propertyInedex2);
                }
                else if (templateItem.BaseDepth != null)
                {
                    int propertyInedex3 = -1;
                    flag = IsValid(templateItem.ReferenceObject, templateItem.BaseDepth, null, out propertyInedex2, out propertyInedex3);
                }
            }
            else
            {
                flag = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out propertyInedex, out propertyInedex2);
            }
            if (flag)
            {
                IList list2 = _batchMaker.GetEntity(_entities[templateItem.ReferenceObject].EntityIndex) as IList;
                list = new List<DepthRelatedItem>(list2.Count);
                if (templateItem.TopDepthExpression != null)
                {
                    InitialiseExpression(templateItem.TopDepthExpression, _evaluator);
                }
                TypeAndFormat typeAndFormat = GetFormatAndType(templateItem.ReferenceObject, templateItem.Property);
                foreach (object[] item in list2)
                {
                    bool flag2 = true;
                    if (templateItem.Links != null)
                    {
                        // Rows are filtered by the link criteria only when the template defines
                        // links.
                        flag2 = IsCriteriaSatisfied(templateItem.ReferenceObject, item, propertyToValue);
                    }
                    if (!flag2)
                    {
                        continue;
                    }
                    decimal? alternativeDepth;
                    decimal? @decimal = GetDecimal(templateItem.TopDepthExpression, templateItem.ReferenceObject, item, propertyInedex, out alternativeDepth);
                    // Zero-depth items never have a base. The comparison below is always false
                    // because zeroDepth is null, so alternativeDepth is never used here.
                    decimal? zeroDepth = null;
                    if (!@decimal.HasValue)
                    {
                        continue;
                    }
                    decimal? num = @decimal;
                    decimal? num2 = zeroDepth;
                    if ((num.GetValueOrDefault() > num2.GetValueOrDefault()) & (num.HasValue & num2.HasValue) && alternativeDepth.HasValue)
                    {
                        @decimal = alternativeDepth;
                    }
                    DepthRelatedItem depthRelatedItem = BuildEmptyItemForZeroDepthItems(@decimal, zeroDepth);
                    if (templateItem.Property != null)
                    {
                        object obj = item[_entities[templateItem.ReferenceObject].GetPropertyIndex(templateItem.Property)];
                        if (obj != null)
                        {
                            depthRelatedItem.LegendSource = obj;
                            depthRelatedItem.Legend = GetItemContext(obj, typeAndFormat, null);
                        }
                    }
                    else if (templateItem.Expression != null)
                    {
                        depthRelatedItem.LegendSource = EvaluateExpression(_evaluator, templateItem.Expression, templateItem.ReferenceObject, item);
                        depthRelatedItem.Legend = (depthRelatedItem.LegendSource ?? string.Empty).ToString();
                    }
                    // depthRelatedItem has already been dereferenced above when a property or
                    // expression is set. This check only prevents a null item from being added.
                    if (depthRelatedItem != null)
                    {
                        list.Add(depthRelatedItem);
                    }
                }
                list.TrimExcess();
            }
            return list;
        }

        public List<DepthRelatedItem> GetDepthRelatedItems(TemplateDepthRelatedItem templateItem)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting items for {0}, with top depth: {1} and base depth: {2}", templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth);
            List<DepthRelatedItem> list = new List<DepthRelatedItem>();
            int propertyInedex = -1;
            int propertyInedex2 = -1;
            bool flag = false;
            if (templateItem.IsDepthExpression)
            {
                flag = true;
                if (templateItem.TopDepth != null)
                {
                    flag = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out propertyInedex, out propertyInedex2);
                }
                else if (templateItem.BaseDepth != null)
                {
                    int propertyInedex3 = -1;
                    flag = IsValid(templateItem.ReferenceObject, templateItem.BaseDepth, null, out propertyInedex2, out propertyInedex3);
                }
            }
            else
            {
                flag = IsValid(templateItem.ReferenceObject, templateItem.TopDepth, templateItem.BaseDepth, out propertyInedex, out propertyInedex2);
            }
            if (flag)
            {
                IList list2 = _batchMaker.GetEntity(_entities[templateItem.ReferenceObject].EntityIndex) as IList;
                list = new List<DepthRelatedItem>(list2.Count);
                if (templateItem.TopDepthExpression != null)
                {
                    InitialiseExpression(templateItem.TopDepthExpression, _evaluator);
                }
                foreach (object[] item in list2)
                {
                    decimal? alternativeDepth;
                    decimal? alternativeDepth2;
                    decimal? @decimal = GetDecimal(templateItem.TopDepthExpression, templateItem.ReferenceObject, item, propertyInedex, out alternativeDepth);
                    decimal? decimal2 = GetDecimal(templateItem.BaseDepthExpression, templateItem.ReferenceObject, item, propertyInedex2, out alternativeDepth2);
                    DepthRelatedItem depthRelatedItem = BuildEmptyItemForWaterStrike(@decimal, decimal2);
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
        /// A column index of -1 means the depth comes from the expression. A column holding a value
        /// that is not a decimal gives null and no alternative depth.
        /// </summary>
        private decimal? GetDecimal(ExpressionContainer expression, string entity, object[] list, int propertyInedex, out decimal? alternativeDepth)
        {
            alternativeDepth = null;
            decimal? result = null;
            if (propertyInedex > -1)
            {
                if (list[propertyInedex] is decimal)
                {
                    return (decimal)list[propertyInedex];
                }
                return result;
            }
            return GetDecimalFromExpression(expression, entity, list, out alternativeDepth);
        }

        private decimal? GetDecimalFromExpression(ExpressionContainer expression, string entity, object[] list, out decimal? alternativeDepth)
        {
            alternativeDepth = null;
            decimal? result = null;
            object obj = EvaluateExpression(_evaluator, expression, entity, list);
            if (obj is string)
            {
                // Space-separated numbers are parsed with GB culture, and tokens that cannot be
                // parsed are ignored. For example, "1.5 x 3.0" gives a minimum of 1.5 and a
                // maximum of 3.0.
                string[] array = (obj as string).Split(' ');
                List<decimal> list2 = new List<decimal>();
                for (int i = 0; i < array.Length; i++)
                {
                    decimal result2 = default(decimal);
                    if (GBCultureDoubleConverter.TryParse(array[i], out result2))
                    {
                        list2.Add(result2);
                    }
                }
                if (list2.Count > 0)
                {
                    result = list2.Min();
                    alternativeDepth = list2.Max();
                }
            }
            else if (obj != null)
            {
                // Values that cannot be converted give null instead of stopping the log.
                try
                {
                    result = Convert.ToDecimal(obj);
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
        /// Expects items sorted by depth. Walking backwards lets RemoveAt run without skipping
        /// neighbours. Adjacent items with equal legends merge only when Join reports success.
        /// </summary>
        public void MergeSortedItems(ref List<DepthRelatedItem> items)
        {
            for (int num = items.Count - 1; num >= 1; num--)
            {
                if (items[num].Legend == items[num - 1].Legend && items[num - 1].Join(items[num]))
                {
                    items.RemoveAt(num);
                }
            }
        }

        /// <summary>
        /// Range items are replaced by their midpoint items. All other items are kept as they are,
        /// and the order is preserved.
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
