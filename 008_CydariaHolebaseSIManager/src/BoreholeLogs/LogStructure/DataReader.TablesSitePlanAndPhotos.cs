/*
 * Turns the loaded borehole data into items ready for drawing the log: scatter graph points,
 * depth-aware and plain table rows, pattern brushes for depth items, site plan parts and photo
 * grid contents. Entity rows come from `_batchMaker`, and table rows come from
 * `_batchMakerForTables` or the per-shift `_batchMakerForShiftTables`. Column positions are
 * resolved through `IsNumeric`, `IsValid` or the table's `GetIndex`. Every expression column runs
 * on the one shared `_evaluator`, so each expression is initialised just before it is evaluated.
 * Photo items come from the document manager, which keeps only the latest version of each document
 * and groups the results by category.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.SitePlan;
    using Cydaria.HolebaseSI.Manager.Common;
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using Cydaria.HolebaseSI.Manager.Expressions.NCalc;
    using Cydaria.HolebaseSI.Manager.IOC;
    using Cydaria.HolebaseSI.Manager.Model;
    using Cydaria.HolebaseSI.Manager.Persistance;
    using Cydaria.HolebaseSI.Model;
    using Cydaria.HolebaseSI.Model.BoreholeLogs;
    using Cydaria.HolebaseSI.Model.Common.IO;
    using Cydaria.HolebaseSI.Model.Common.Searching;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
    using Cydaria.HolebaseSI.Model.Documents;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;

    public partial class DataReader
    {
        #region Public Methods
        /// <summary>
        /// Gets the data points for the scatter graph.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="xProperty"></param>
        /// <param name="yProperty"></param>
        /// <returns></returns>
        public List<DepthRelatedItem> GetGraphScatterItems(string entity, string xProperty, LogProperty yProperty, string pointVectorValue, TemplateItems.IDepthItemExpression expressionItem)
        {
            // The method only does work when the y property resolves as numeric. Otherwise it
            // returns an empty list.
            Log.Debug("[Borehole Logs, DataReader] Getting scatter graph items for {0}", entity);

            List<DepthRelatedItem> results = new List<DepthRelatedItem>();

            // Both ordinals stay -1 until a lookup sets them.
            int yOrdinal = -1;
            int xOrdinal = -1;
            DataType yType;
            // `xType` gets a default so it is definitely assigned when `xProperty` is null and the
            // x lookup is skipped. `GetGraphSection` then receives `xOrdinal` -1 with this default
            // type.
            DataType xType = default(DataType);//default to something

            if (IsNumeric(yProperty, out yOrdinal, out yType))
            {
                if (xProperty != null)
                {
                    // The boolean result is ignored, so the method goes on with whatever ordinal
                    // and type this call writes.
                    this.IsNumeric(entity, xProperty, out xOrdinal, out xType);
                }
                string yDisplayFormat = this.GetProperty(yProperty).DisplayFormat;
                // A missing display format becomes an empty string, so the range item and graph
                // section never get a null format.
                yDisplayFormat = yDisplayFormat ?? string.Empty;

                // This reads every cached row of the entity, looked up by the entity's
                // `EntityIndex` in the batch maker.
                IList<object[]> values = this._batchMaker.GetEntity(this._entities[entity].EntityIndex);

                results = new List<DepthRelatedItem>();

                Expressions.ExpressionContainer exp = null;
                if (expressionItem != null)
                {
                    exp = expressionItem.Expression;
                }
                // The expression is prepared on the shared evaluator before `GetGraphSection` uses
                // it, so it does not run with a previous caller's expression state.
                if (exp != null)
                {
                    InitialiseExpression(exp, this._evaluator);
                }

                List<DepthRelatedItem> section = this.GetGraphSection(values, entity, xOrdinal, xType, yOrdinal, yDisplayFormat, exp);
                // The whole section goes into one `RangeDataItem` that spans from the first
                // point's top depth to the last point's top depth, in list order. For example,
                // points at 1.0, 2.5 and 4.0 give a range of 1.0 to 4.0.
                if (section.Count > 0)
                {
                    //add a range item containing a single section
                    RangeDataItem ri = new RangeDataItem(Convert.ToDecimal(section.First().TopDepth), yDisplayFormat, Convert.ToDecimal(section.Last().TopDepth), yDisplayFormat) { InnerItems = new List<List<DepthRelatedItem>>() };
                    ri.InnerItems.Add(section);
                    results.Add(ri);
                    // The point vector key is recorded only when the graph has at least one point.
                    _pointVectorReader.PointVectorKeys.Add(pointVectorValue);
                }

                //Do aggregation if we have to
                if (expressionItem != null)
                {
                    // Aggregation replaces the results with the output of `GetAggregatedItems`,
                    // which receives the list holding the single range item (or an empty list).
                    if (expressionItem.AggregateExpression != null)
                    {
                        results = GetAggregatedItems(entity, results, expressionItem.AggregateExpression);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// gets the depth aware data for the given table and items
        /// </summary>
        /// <param name="tableIndex"></param>
        /// <param name="depthRelatedItem"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public List<GroupedDepthDataItem> GetDepthAwareTableData(int tableIndex, TemplateDepthRelatedItem depthRelatedItem, TemplateListReferenceItem[] items)
        {
            Log.Debug("[Borehole Logs, DataReader] Getting table data items for Table{0}", tableIndex);

            // Formats and data types are looked up once per column, not once per row. Null items
            // and expression items keep a null format and the default data type.
            string[] displayFormats = new string[items.Count()];
            DataType[] dataTypes = new DataType[items.Count()];
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] != null && items[i].Expression == null)
                {
                    displayFormats[i] = this.GetDisplayFormat(items[i].ReferenceObject, items[i].ReferenceField);
                    dataTypes[i] = this.GetDataType(items[i].ReferenceObject, items[i].ReferenceField);
                }
            }

            List<GroupedDepthDataItem> results = new List<GroupedDepthDataItem>();

            int topDepthOrdinal = -1;
            int baseDepthOrdinal = -1;
            // `IsValid` resolves the top and base depth ordinals. If it fails, the method returns
            // an empty list.
            if (IsValid(depthRelatedItem.ReferenceObject, depthRelatedItem.TopDepth, depthRelatedItem.BaseDepth, out topDepthOrdinal, out baseDepthOrdinal))
            {
                foreach (object[] row in this._batchMakerForTables.GetEntity(tableIndex))
                {
                    // Rows whose top depth is not a decimal are skipped entirely.
                    if (IsDecimal(row[topDepthOrdinal]))
                    {
                        decimal topDepth = (decimal)row[topDepthOrdinal];
                        // The base falls back to the top, so a row with top 3.2 and a non-decimal
                        // base becomes a zero-thickness item from 3.2 to 3.2.
                        decimal baseDepth = topDepth;
                        if (IsDecimal(row[baseDepthOrdinal]))
                        {
                            baseDepth = (decimal)row[baseDepthOrdinal];
                        }

                        // There is one text slot per template item. Null items, and field values
                        // that are null, leave null in their slot.
                        string[] values = new string[items.Count()];
                        for (int i = 0; i < items.Length; i++)
                        {
                            if (items[i] != null)
                            {
                                if (items[i].Expression == null)
                                {
                                    // The column ordinal is found for each row and column through
                                    // the table's `GetIndex`, keyed by the referenced object and
                                    // field.
                                    int ordinal = this._tables[tableIndex].GetIndex(items[i].ReferenceObject, new LogProperty(items[i].ReferenceObject, items[i].ReferenceField, null));
                                    object value = row.ElementAt(ordinal);
                                    if (value != null)
                                    {
                                        string format = string.Format("{{0:{0}}}", displayFormats[i]);
                                        values[i] = string.Format(format, value);
                                        // The stored text is whatever `FormattedResult` returns
                                        // for the pre-fetched type and format. It overwrites the
                                        // `string.Format` result above.
                                        values[i] = FormattedResult.GetFormattedResult(dataTypes[i], value, displayFormats[i]);
                                    }
                                }
                                else
                                {
                                    // The expression is re-initialised for every row, because the
                                    // shared evaluator may hold another column's expression from
                                    // the previous cell. A null result becomes an empty string.
                                    InitialiseExpression(items[i].Expression, this._evaluator);
                                    values[i] = (this.EvaluateExpressionForTable(this._evaluator, items[i].Expression, tableIndex, row) ?? string.Empty).ToString();
                                }
                            }
                        }

                        // The item carries the depth range and the column texts in template order.
                        GroupedDepthDataItem item = new GroupedDepthDataItem(topDepth, baseDepth, values.Length);
                        item.DataItems = values;

                        results.Add(item);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns all of the properties from the given table
        /// </summary>
        /// <returns></returns>
        public List<string[]> GetTableData(int tableIndex, TemplateListReferenceItem[] items, bool shiftAware = false)
        {
            // This works like `GetDepthAwareTableData`, but it keeps every row without depth
            // checks and returns only the cell texts.
            Log.Debug("[Borehole Logs, DataReader] Getting table data items for Table{0}", tableIndex);

            string[] displayFormats = new string[items.Count()];
            DataType[] dataTypes = new DataType[items.Count()];
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] != null && items[i].Expression == null)
                {
                    displayFormats[i] = this.GetDisplayFormat(items[i].ReferenceObject, items[i].ReferenceField);
                    dataTypes[i] = this.GetDataType(items[i].ReferenceObject, items[i].ReferenceField);
                }
            }


            List<string[]> results = new List<string[]>();
            IList<object[]> entityCollection;
            // Shift-aware reads use the batch maker at `_shiftIndex`. When no shift batch makers
            // exist, the collection is null and the method returns an empty list.
            if (shiftAware)
            {
                if (_batchMakerForShiftTables != null && _batchMakerForShiftTables.Count() > 0)
                {
                    entityCollection = this._batchMakerForShiftTables[_shiftIndex].GetEntity(tableIndex);
                }
                else
                {
                    entityCollection = null;
                }
            }
            else
            {
                entityCollection = this._batchMakerForTables.GetEntity(tableIndex);
            }
            // A null collection produces an empty result, not an exception.
            if (entityCollection != null)
            {
                foreach (object[] row in entityCollection)
                {
                    // Each row yields one string array the same length as `items`. Null items
                    // leave null entries.
                    string[] values = new string[items.Count()];
                    for (int i = 0; i < items.Length; i++)
                    {
                        if (items[i] != null)
                        {
                            if (items[i].Expression == null)
                            {
                                int ordinal = this._tables[tableIndex].GetIndex(items[i].ReferenceObject, new LogProperty(items[i].ReferenceObject, items[i].ReferenceField, null));
                                object value = row.ElementAt(ordinal);
                                if (value != null)
                                {
                                    string format = string.Format("{{0:{0}}}", displayFormats[i]);
                                    values[i] = string.Format(format, value);
                                    values[i] = FormattedResult.GetFormattedResult(dataTypes[i], value, displayFormats[i]);
                                }
                            }
                            else
                            {
                                InitialiseExpression(items[i].Expression, this._evaluator);
                                // As in the depth-aware method, the expression is prepared again
                                // per row on the shared evaluator before it is evaluated.
                                values[i] = (this.EvaluateExpressionForTable(this._evaluator, items[i].Expression, tableIndex, row) ?? string.Empty).ToString();
                            }
                        }
                    }
                    results.Add(values);
                }
            }
            return results;
        }

        /// <summary>
        /// Sets brushes for each item, keyed by entity, property and the item's `Legend`. Items
        /// whose top equals their base get a single image brush from the point raster mapper. All
        /// others get a tiled brush from the continuous mapper. Both brushes are sized by `width`.
        /// The two lookup dictionaries are local, so any reuse through them lasts only for this
        /// call.
        /// </summary>
        public void SetBrushes(string entity, string property, List<DepthRelatedItem> items, double width)
        {
            var model = ServiceLocator.CPM.Model;
            var prop = model.GetProperty(entity, property);

            var entityProp = new EntityPropertyValue() { Entity = entity, Property = property };

            var legendLookup = new Dictionary<EntityPropertyValue, ImageBrush>();
            var rangeLookup = new Dictionary<EntityPropertyValue, ImageBrush>();

            foreach (var item in items)
            {
                // One key object is reused and changed on each pass. The brush factory lambdas
                // capture this same instance, so they read the `Legend` value in place when they
                // run.
                entityProp.Value = item.Legend;

                if (item.IsTopEqualToBase())
                {
                    SetRasterBrush(legendLookup, _imagePointRasterMapper, entityProp, item, () =>
                    {
                        return DrawingBrushes.SingleImageBrush(_imagePointRasterMapper[entityProp], width);
                    });
                }
                else
                {
                    SetRasterBrush(rangeLookup, _imageContinuousRasterMapper, entityProp, item, () =>
                    {
                        return DrawingBrushes.TiledImageBrush(_imageContinuousRasterMapper[entityProp], width);
                    });
                }
            }
        }

        /// <summary>
        /// Gets the main site plan.
        /// </summary>
        /// <returns></returns>
        public ImageSource GetMainSitePlan()
        {
            // Converts the component's site plan image into a WPF `ImageSource` for display.
            return DrawingHelpers.DrawingUtilities.ImageToImageSource(this.SitePlanComponent.SitePlanImage);
        }

        /// <summary>
        /// Gets the site plan legend.
        /// </summary>
        /// <returns></returns>
        public List<SitePlanLegendItem> GetSitePlanLegend()
        {
            // The result is null, not an empty list, when there is no site plan component or it
            // has no legend items, so callers must handle null.
            List<SitePlanLegendItem> legend = null;
            if (this.SitePlanComponent != null && this.SitePlanComponent.LegendItems.Count > 0)
            {
                legend = new List<SitePlanLegendItem>(this.SitePlanComponent.LegendItems.Count);
                // The typed `foreach` casts each legend entry. An entry of any other type would
                // throw `InvalidCastException`.
                foreach (SitePlanLegendItemBoreholeLogComponent item in this.SitePlanComponent.LegendItems)
                {
                    legend.Add(new SitePlanLegendItem(item.Image, item.Name, item.Description));
                }
            }
            return legend;
        }

        /// <summary>
        /// Gets the scale.
        /// </summary>
        /// <returns></returns>
        public string GetSitePlanLegendScale()
        {
            // The scale text is returned exactly as the site plan component stores it.
            return this.SitePlanComponent.SitePlanScale;
        }

        public Dictionary<string, List<ItemsGrid.LegendItem>> GetPhotoItems(Cells.PhotoGridCell photoGrid)
        {
            // Parameters are created only when the grid has an expression. The same dictionary
            // gets `Name`, `Description` and `Count` for each document further down.
            Dictionary<string, object> parameters = null;
            if (photoGrid.Expression != null)
            {
                parameters = new Dictionary<string, object>(2);
                parameters.Add("Name", null);
                parameters.Add("Description", null);
                parameters.Add("Count", null);
                // Clearing the sources drops parameter sources left on the shared evaluator by
                // earlier evaluations.
                this._evaluator.ParameterSources.Clear();
                this._evaluator.ParameterSources.Add(new ValueSource(parameters));
                this._evaluator.Expression = photoGrid.Expression.Expression;
            }

            Dictionary<string, List<ItemsGrid.LegendItem>> results = new Dictionary<string, List<ItemsGrid.LegendItem>>();
            IEnumerable<DocumentLocationLink> docs = Enumerable.Empty<DocumentLocationLink>();
            IEnumerable<Guid> filteredEntityCollectionIDs = null;
            // Without a filter entity, photos are the documents linked to this borehole's location
            // (`SourceId`) that pass the grid filters. Only files whose lower-cased extension is
            // in the image list are kept, and documents with no extension are excluded.
            if (photoGrid.FilterEntity == null)
            {
                // using location links just for the photos from borehole
                docs = ServiceLocator.Manager.Document.GetDocumentsLinkedToLocations(this._batchMaker.SourceId, photoGrid.Filters, true)
                    .Where(x => x.Document.Extension != null && FileType.IMAGE_FILE_EXTENSIONS.Contains(x.Document.Extension.ToLower()));
            }
            else
            {
                // With a filter entity, the gallery entity is searched for records whose location
                // `Id` equals this borehole's `SourceId`.
                var galleryEntity = ServiceLocator.CPM.Model.GetEntity(photoGrid.FilterEntity);
                var entityLocation = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
                var prop = ServiceLocator.CPM.Model.GetProperty(entityLocation, "Id");
                var Flt = new FilterGroup() { And = true };
                Flt.Filters.Add(new Filter(prop, Operator.Equals, this._batchMaker.SourceId));
                var SD = new SearchDefinition(galleryEntity) { FilterGroup = Flt };
                // Grid orderings are applied to the search. Each ordering entity's `Id` is also
                // added as a projection.
                if (photoGrid.Orderings?.Count > 0)
                {
                    AddOrderings(photoGrid.Orderings, ref SD);
                }
                var criteria = new Criteria(SD) { IncludeDataCriteria = true, IncludeFilteredCountCriteria = false, IncludeGroupCount = false, IncludeMainEntityId = false, IncludeTotalCountCriteria = false, TreatPickListAs = TreatPickListAs.Value };
                if (photoGrid.Orderings?.Count > 0)
                {
                    foreach (var order in photoGrid.Orderings)
                    {
                        var projection = new Projection(ServiceLocator.CPM.Model.GetProperty(order.Entity, "Id"));
                        criteria.Projections.Add(projection);
                    }
                }

                // The criteria are built into a query that is run directly and returns a list of
                // `Guid` ids in query order.
                var CriteriaResult = ServiceLocator.Manager.Model.Build(criteria);
                var CommandResult = ServiceLocator.DirectSQLManager.List<Guid>(CriteriaResult.DataCriteria);
                if (CommandResult.Count > 0)
                {
                    var lastOrdering = photoGrid.Orderings?.LastOrDefault();
                    var galleryLinkEntity = lastOrdering != null ? ServiceLocator.CPM.Model.GetEntity(lastOrdering.Entity) : null;
                    // Only ids that have documents are kept. Their linked documents get the same
                    // image-extension filter, and the filtered ids keep the query order for
                    // sorting below.
                    var entitiesWithDocuments = ServiceLocator.Manager.Document.HasDocumentsForIDs(galleryEntity, CommandResult.ToList());
                    docs = ServiceLocator.Manager.Document.GetDocumentsLinkedToEntities(this._batchMaker.SourceId.Value, entitiesWithDocuments, photoGrid.Filters, true).Where(x => x.Document.Extension != null && FileType.IMAGE_FILE_EXTENSIONS.Contains(x.Document.Extension.ToLower()));
                    filteredEntityCollectionIDs = CommandResult.Where(x => entitiesWithDocuments.Contains(x));
                }
            }
            // Documents are grouped by `ParentVersionId`, and only the highest `Version` in each
            // group is kept. For example, versions 1, 2 and 3 sharing a parent leave only version
            // 3.
            var groupOnLatestDocuments = docs.GroupBy(x => x.Document.ParentVersionId);
            var latestAsQuery = new List<DocumentLocationLink>();
            foreach (var g in groupOnLatestDocuments)
            {
                var ordered = g.OrderBy(x => x.Document.Version);
                latestAsQuery.Add(ordered.LastOrDefault());
            }

            IEnumerable<DocumentLocationLink> linkDocs = null;
            if (photoGrid.FilterEntity == null)
            {
                // Location-linked photos are sorted by category, then by document name.
                linkDocs = latestAsQuery.OrderBy(x => x.Category).ThenBy(x => x.Document.Name);
            }
            else
            {
                // keep the original order based on the filteredEntityCollectionIDs
                List<DocumentLocationLink> linkedDocuments = new List<DocumentLocationLink>();
                // Gallery photos follow the order of the filtered ids. Every latest document whose
                // `uui_Object` matches an id is appended, and documents matching no id are
                // dropped. When the search returned no ids, the list stays empty.
                if (filteredEntityCollectionIDs != null)
                {
                    foreach (Guid sortedId in filteredEntityCollectionIDs)
                    {
                        foreach (var galleryLinkDocument in latestAsQuery)
                        {
                            if (sortedId.Equals(galleryLinkDocument.uui_Object))
                            {
                                linkedDocuments.Add(galleryLinkDocument);
                            }
                        }
                    }
                }
                linkDocs = linkedDocuments;
            }
            // `count` is a 1-based position across all photos in `linkDocs` order. It is not reset
            // for each category.
            int count = 1;
            if (photoGrid.Expression == null)
            {
                foreach (var item in linkDocs)
                {
                    // A category's list is created when that category first appears.
                    if (!results.ContainsKey(item.Category))
                    {
                        results.Add(item.Category, new List<ItemsGrid.LegendItem>());
                    }
                    // The document is loaded again by id, so its data can be retrieved for the
                    // image in the legend item.
                    var doc = ServiceLocator.Manager.Document.GetDocument(item.Document.Id);
                    var result = new ItemsGrid.LegendItem(ServiceLocator.Manager.Document.RetrieveData(doc), item.Document.Name, item.Document.Description);
                    results[item.Category].Add(result);
                }
            }
            else
            {
                Dictionary<string, Evaluator> repository = new Dictionary<string, Evaluator>();
                Dictionary<string, ExpressionContainer> repositoryExpressions = new Dictionary<string, ExpressionContainer>();
                foreach (var item in linkDocs)
                {
                    if (!results.ContainsKey(item.Category))
                    {
                        results.Add(item.Category, new List<ItemsGrid.LegendItem>());
                    }
                    // using location link source (for example borehole)
                    var doc = ServiceLocator.Manager.Document.GetDocument(item.Document.Id);
                    var result = new ItemsGrid.LegendItem(ServiceLocator.Manager.Document.RetrieveData(doc), item.Document.Name, item.Document.Description);
                    // The parameters are set for this photo before the expression runs. The `ref`
                    // repositories are shared across the loop, so `GetPhotoExpressionResult` can
                    // reuse what it stores in them from one document to the next.
                    parameters["Name"] = item.Document.Name;
                    parameters["Description"] = item.Document.Description;
                    parameters["Count"] = count;
                    result.ExpressionResult = GetPhotoExpressionResult(photoGrid.Expression, parameters, item, ref repository, ref repositoryExpressions);
                    // The counter advances only on the expression path, where it feeds the `Count`
                    // parameter.
                    count++; 
                    results[item.Category].Add(result);
                }
            }

            // Maps each category to its photo legend items, in the order built above.
            return results;
        }
        #endregion
    }
}
