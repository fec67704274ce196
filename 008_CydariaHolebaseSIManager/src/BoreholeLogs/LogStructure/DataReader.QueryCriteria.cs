/*
 * Builds the queries a borehole log reads and turns the fetched rows into legend data.
 * BuildShiftFilters can first add one copy of the shift entity lookup per shift.
 * BuildDetachedCriterias then turns each entity lookup into a criteria with filters, orderings and
 * projections. It adds that criteria to the BatchMaker and stores the returned entity index on the
 * lookup. AddLegendValues and SetGroupedByLinkProperties later use that index to find the entity's
 * rows in the batch. InitialiseDefaultImages resets the image caches and placeholder brushes,
 * which MapImagesForLegend then reads to pair each cached brush with its legend text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.FilteredCollections;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Operator = Cydaria.HolebaseSI.Model.Common.Searching.Operator;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Model.Common;
using BaseModel = Cydaria.HolebaseSI.Model.Entity;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Entity = Cydaria.HolebaseSI.Model.Dynamic.DynamicModel;
using Cydaria.HolebaseSI.Manager.Common;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class DataReader
    {
        #region Default Images 

        /// <summary>
        /// Clears every image cache and the two vector readers, and reloads the placeholder brushes
        /// from documents stored under the borehole log image type.
        /// </summary>
        private void InitialiseDefaultImages()
        {
            Log.Debug("[Borehole Logs, DataReader] Retrieve default images");
            // A new dictionary is created rather than cleared, so any image brushes cached by an
            // earlier load are dropped along with it.
            _imageMapper = new Dictionary<EntityPropertyValue, ImageBrush>();

            var awaitingImage = ServiceLocator.Manager.Document.GetDocument("AwaitingImage", Cydaria.HolebaseSI.Model.Documents.DocumentType.boreholeLog_images);
            var keyHasNotBeenSetDocument = ServiceLocator.Manager.Document.GetDocument("KeyHasNotBeenSet", Cydaria.HolebaseSI.Model.Documents.DocumentType.boreholeLog_images);

            // When either document is absent, its brush field is not assigned here and keeps
            // whatever value it already held.
            if (awaitingImage != null)
            {
                var bitmapImage = ServiceLocator.Manager.Document.RetrieveDataToImage(awaitingImage);
                _missingImageBrush = DrawingBrushes.CustomImageBrush(bitmapImage);
            }
            if (keyHasNotBeenSetDocument != null)
            {
                var bitmapImage = ServiceLocator.Manager.Document.RetrieveDataToImage(keyHasNotBeenSetDocument);
                _missingValueBrush = DrawingBrushes.CustomImageBrush(bitmapImage);
            }

            _imagePointRasterMapper = new Dictionary<EntityPropertyValue, BitmapImage>();
            _imageContinuousRasterMapper = new Dictionary<EntityPropertyValue, BitmapImage>();

            _pointVectorReader.Reset();
            _boundaryLineReader.Reset();
        }

        #endregion

        /// <summary>
        /// Add legend values based on icon and text
        /// </summary>
        /// <param name="batchMaker"></param>
        /// <param name="legend"></param>
        /// <param name="entity"></param>
        /// <param name="icon"></param>
        /// <param name="text"></param>
        private void AddLegendValues(BatchMaker batchMaker, Dictionary<string, string> legend, string entity, string icon, string text)
        {
            // The rows come from the batch slot whose index BuildDetachedCriterias stored on the
            // lookup, so that method must have run for this entity and the batch must hold its
            // data.
            var legendData = batchMaker.GetEntity(_entities[entity].EntityIndex) as System.Collections.IList;
            foreach (object[] row in legendData)
            {
                var key = row[_entities[entity].GetPropertyIndex(icon)];
                // The first row seen for an icon code supplies the text, and later rows with the
                // same code are ignored. Rows with no icon code are skipped.
                if (key != null && !legend.ContainsKey(key.ToString()))
                {
                    legend.Add(key.ToString(), row[_entities[entity].GetPropertyIndex(text)].ToString());
                }
            }
        }

        /// <summary>
        /// Add legend values based on icon, text and depthfrom with a different line for the prominent depthfrom
        /// </summary>
        /// <param name="batchMaker"></param>
        /// <param name="legend"></param>
        /// <param name="entity"></param>
        /// <param name="icon"></param>
        /// <param name="text"></param>
        /// <param name="topDepthProperty"></param>
        /// <param name="groundlevel"></param>
        private void AddLegendValues(BatchMaker batchMaker, Dictionary<string, Tuple<string, decimal>> legend, string entity, string icon, string text, string topDepthProperty, decimal groundlevel)
        {
            // Same row source as the simpler overload, but each code keeps the text of the row
            // whose top depth sits highest, measured as ground level minus depth.
            var legendData = batchMaker.GetEntity(_entities[entity].EntityIndex) as System.Collections.IList;
            foreach (object[] row in legendData)
            {
                var key = row[_entities[entity].GetPropertyIndex(icon)];
                decimal depthFrom = 0;
                if (key != null)
                {

                    var depthOject = row[_entities[entity].GetPropertyIndex(topDepthProperty)];
                    if (depthOject != null)
                    {
                        // A missing top depth stays 0, so that row measures as the ground level
                        // itself and beats any row with a positive depth.
                        depthFrom = Convert.ToDecimal(depthOject);
                    }

                    // Example: with ground level 100, rows at depths 2 and 5 give 98 and 95. The
                    // row at depth 2 wins because the larger value replaces the stored one.
                    var depthFromFromTop = groundlevel - depthFrom;

                    if (!legend.ContainsKey(key.ToString()))
                    {
                        legend.Add(key.ToString(), new Tuple<string, decimal>(row[_entities[entity].GetPropertyIndex(text)].ToString(), depthFromFromTop));
                    }
                    else if (legend[key.ToString()].Item2 < depthFromFromTop)
                    {
                        legend[key.ToString()] = new Tuple<string, decimal>(row[_entities[entity].GetPropertyIndex(text)].ToString(), depthFromFromTop);
                    }
                }

            }
        }


        /// <summary>
        /// Build dictionary of all images that have been created based on the linked entity property, validate that the current version of the entity has all of them assigned
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="imageCodeToText"></param>
        /// <returns></returns>
        private Dictionary<ImageBrush, string> MapImagesForLegend(string entity, string property, Dictionary<string, string> imageCodeToText)
        {
            // Reuses one EntityPropertyValue as the lookup key and changes only its Value on each
            // pass. The key is never stored, only used for lookups.
            var propertyDefinition = ServiceLocator.CPM.Model.GetProperty(entity, property);
            var imageMapperKey = new EntityPropertyValue { Entity = entity, Property = property };
            var imageKeyDictionary = new Dictionary<ImageBrush, string>();
            foreach (var imageKey in imageCodeToText.Keys)
            {
                imageMapperKey.Value = imageKey;
                if (_imageMapper.ContainsKey(imageMapperKey) && _imageMapper[imageMapperKey] != null)
                {
                    // Several codes can share one brush, and their texts are then joined. For
                    // example, codes with texts "Clay" and "Silt" on the same brush give "Clay /
                    // Silt", in key order.
                    if (imageKeyDictionary.ContainsKey(_imageMapper[imageMapperKey]))
                    {
                        imageKeyDictionary[_imageMapper[imageMapperKey]] = imageKeyDictionary[_imageMapper[imageMapperKey]] + " / " + imageCodeToText[imageKey];
                    }
                    else
                    {
                        imageKeyDictionary.Add(_imageMapper[imageMapperKey], imageCodeToText[imageKey]);
                    }
                }
                else
                {
                    // A code with no cached brush, or a null brush, is left out of the legend and
                    // only logged.
                    Log.Error("[Quick Logs, Data Reader] Image for legend could not be found in the cashed collection");
                }
            }

            return imageKeyDictionary;
        }

        /// <summary>
        /// Adds one lookup per shift, but only when the shift entity is among the references. Each
        /// copy is a clone of the shift lookup, filtered on SHIFT_ID equal to that shift.
        /// </summary>
        internal void BuildShiftFilters(Dictionary<string, EntityLookup> distinctReferences, List<string> shifts)
        {
            string shiftEntityName = ModelNames.Shift.EntityName;
            string shiftProp = ModelNames.Shift.SHIFT_ID;

            if (distinctReferences.ContainsKey(shiftEntityName))
            {
                //if we are supporting shifts, we need to return data as a collection of shifts
                _currentShift = new Dictionary<int, string>();
                // _currentShift maps the shift's position in the list to the collection name. For
                // example, shifts ["A","B"] give 0 → "<shift entity>_A" and 1 → "<shift
                // entity>_B".
                for (int shiftIndex = 0; shiftIndex < shifts.Count; shiftIndex++)
                {
                    var newEntityDetails = distinctReferences[shiftEntityName].Clone();

                    string shiftCollectionName = $"{shiftEntityName}_{shifts[shiftIndex]}";

                    newEntityDetails.FilteredCollection = new FilteredCollection
                    {
                        Name = shiftCollectionName,
                        Entity = shiftEntityName,
                        Filters = new List<CollectionFilter>()
                        {
                            new CollectionFilter 
                            {
                                Entity = shiftEntityName,
                                Property = shiftProp,
                                Operator = Operator.Equals,
                                Value = shifts[shiftIndex]
                            }
                        }
                    };

                    _currentShift.Add(shiftIndex, shiftCollectionName);
                    // The indexer overwrites any entry already under that name. The unfiltered
                    // shift lookup stays in the dictionary alongside the copies.
                    distinctReferences[shiftCollectionName] = newEntityDetails;
                }
            }
        }

        /// <summary>
        /// Turns each lookup into one data query, adds it to the batch and records its batch index
        /// on the lookup. Grouped parent/child links are wired only after all indices exist.
        /// </summary>
        private void BuildDetachedCriterias(BatchMaker batchMaker, Entity selectedEntity,
            Dictionary<string, EntityLookup> entitiesAndProperties, string shiftId = null)
        {
            var undefinedEntities = new List<string>();
            batchMaker.SourceId = ((BaseModel)selectedEntity).Id;

            foreach (var distinctEntity in entitiesAndProperties)
            {
                Entity accessor = selectedEntity;

                Entity derivedOffice;
                // Office data is scoped to the office of the current project instead of the
                // selected entity. The lookup is skipped when the project has no office.
                if (distinctEntity.Key == ModelNames.Office.EntityName)
                {
                    derivedOffice = ServiceLocator.Manager.Office.GetOfficeForProject(ServiceLocator.Manager.Project.CurrentProjectID.Value);
                    if (derivedOffice == null)
                    {
                        continue;
                    }
                    accessor = derivedOffice;

                }

                EntityDefinition distinctEntityDefinition;
                // A filtered collection is queried against the entity its collection names, so the
                // dictionary key can be a collection name, such as a per-shift name, rather than
                // an entity name.
                if (distinctEntity.Value.IsFiltered)
                {
                    distinctEntityDefinition =
                        ServiceLocator.CPM.Model.GetEntity(distinctEntity.Value.FilteredCollection.Entity);
                }
                else
                {
                    distinctEntityDefinition =
                        ServiceLocator.CPM.Model.GetEntity(distinctEntity.Key);
                }
                IPropertyDefinition idPropDef = null;
                IPropertyDefinition parentPropDef = null;
                if (distinctEntityDefinition != null)
                {
                    idPropDef = ServiceLocator.CPM.Model.GetProperty(distinctEntityDefinition, "Id");
                    parentPropDef = ServiceLocator.CPM.Model.GetParentPropertyForEntity(distinctEntityDefinition);
                }
                else
                {
                    // An entity missing from the current configuration is logged and gets no
                    // query, so its EntityIndex is not set by this loop.
                    undefinedEntities.Add(distinctEntity.Key);
                    Log.Default.LogInfo("[Borehole Logs, DataReader] Entity '{0}' does not exist under current configuration", distinctEntity.Key);
                    continue;
                }
                

                // The filters in this group are all ANDed. The first filter restricts results to
                // the accessor's Id, which is the selected entity or the derived office.
                var filterGroup = new FilterGroup { And = true };
                var criteriaEntityPropDef = ServiceLocator.CPM.Model.GetProperty(accessor, "Id");
                filterGroup.Filters.Add(new Filter(criteriaEntityPropDef, Operator.Equals, ((BaseModel)accessor).Id));

                if (distinctEntity.Value.IsFiltered)
                {
                    AddFilters(distinctEntity.Value, ref filterGroup);
                }

                // A shift id narrows every entity in the batch, not only the shift entity.
                // AddShiftFilter expects each such entity to have the SHIFT_ID property.
                if (shiftId != null && distinctEntityDefinition != null)
                {
                    AddShiftFilter(distinctEntityDefinition, shiftId, ref filterGroup);
                }

                var searchDef = new SearchDefinition(distinctEntityDefinition) { FilterGroup = filterGroup };
                if (distinctEntity.Value.IsFiltered && distinctEntity.Value.FilteredCollection.Orders != null)
                {
                    AddOrderings(distinctEntity.Value, ref searchDef);
                }

                // Only the data rows are requested. No counts or main entity id are asked for, and
                // pick lists come back as their values unless a projection overrides this.
                var distinctCriteria = new Criteria(searchDef)
                {
                    IncludeDataCriteria = true,
                    IncludeFilteredCountCriteria = false,
                    IncludeGroupCount = false,
                    IncludeMainEntityId = false,
                    IncludeTotalCountCriteria = false,
                    TreatPickListAs = TreatPickListAs.Value
                };

                var notFoundEntities = new List<string>();

                //this loop adds all depth infos and then others at the end
                foreach (var logProp in distinctEntity.Value.Properties.OrderBy(x => x.Value).Select(x => x.Key))
                {
                    var definition = logProp.GetPropertyDefinition();
                    if (definition == null)
                    {
                        Log.Default.LogInfo("[Borehole Logs, DataReader] Entity '{0}' does not contain '{1}' property under current configuration", distinctEntityDefinition, logProp.Property);
                        notFoundEntities.Add(logProp.ToString());
                        continue;
                    }

                    var projection = GetPropertyProjection(logProp, definition);

                    // Add returns false when an equal projection is already present. The later
                    // property is then given the int value of the first property, in value order,
                    // with the same definition, so both share one projected column.
                    bool add = distinctCriteria.Projections.Add(projection);
                    if (!add)
                    {
                        foreach (var compare in distinctEntity.Value.Properties.OrderBy(x => x.Value))
                        {
                            if (definition.Equals(compare.Key.GetPropertyDefinition()))
                            {
                                int propValue = compare.Value;
                                distinctEntity.Value.Properties[logProp] = propValue;
                                break;
                            }
                        }
                    }
                }

                // These projections go after the log properties: the accessor Id, the entity's own
                // Id and, when the entity has one, its parent property.
                distinctCriteria.Projections.Add(new Projection(criteriaEntityPropDef));
                distinctCriteria.Projections.Add(new Projection(idPropDef));
                if (parentPropDef != null)
                {
                    distinctCriteria.Projections.Add(new Projection(parentPropDef));
                }

                var details = ServiceLocator.Manager.Model.Build(distinctCriteria);

                int entityIndex = 0;
                // The batch hands back the slot index of this query. Legend building and link
                // building read rows through this index.
                batchMaker.AddCriteria(details.DataCriteria, out entityIndex);
                distinctEntity.Value.EntityIndex = entityIndex;
            }


            // Called after the loop because links need the EntityIndex of both parent and child.
            SetGroupedByLinkProperties(entitiesAndProperties, batchMaker);


        }

        /// <summary>
        /// Non-pick-list properties keep their alias. Pick-list projections drop the alias and use
        /// a TreatPickListAs parsed from PropertyValue.
        /// </summary>
        private Projection GetPropertyProjection(LogProperty property, PropertyDefinition propDef)
        {
            Projection projection = new Projection(propDef, property.Alias);
            if (propDef.Type == DataType.PickList)
            {
                var treatPickListAs = TreatPickListAs.Value;
                if (!string.IsNullOrEmpty(property.PropertyValue))
                {
                    // If PropertyValue does not parse, Enum.TryParse sets the out value to the
                    // enum's default (zero) member. That member need not be TreatPickListAs.Value.
                    Enum.TryParse(property.PropertyValue,
                        out treatPickListAs);
                }
                projection = new Projection(propDef, null, treatPickListAs);
            }

            return projection;
        }

        /// <summary>
        /// Each grouped lookup without an InnerCollectionName is a child. Its parent is the first
        /// grouped lookup whose InnerCollectionName equals the child's collection name.
        /// </summary>
        private void SetGroupedByLinkProperties(Dictionary<string, EntityLookup> entitiesAndProperties, BatchMaker batchMaker)
        {
            var links = new List<ParentChildLink>();
            foreach (var distinctEntity in entitiesAndProperties.Where(x => x.Value.IsGrouped && string.IsNullOrWhiteSpace(x.Value.FilteredCollection.InnerCollectionName)))
            {
                var distinctChildEntity = distinctEntity;
                var distinctParentEntity =
                    entitiesAndProperties.FirstOrDefault(
                        x =>
                            x.Value.IsGrouped &&
                            !string.IsNullOrWhiteSpace(x.Value.FilteredCollection.InnerCollectionName) &&
                            x.Value.FilteredCollection.InnerCollectionName.Equals(
                                distinctChildEntity.Value.FilteredCollection.Name));

                var childGroupedProperties = new List<int>();
                // GroupedBy properties are turned into column positions on each side, in list
                // order. This lets the batch pair parent and child rows by these positional column
                // lists.
                foreach (var prop in distinctChildEntity.Value.FilteredCollection.GroupedBy)
                {
                    childGroupedProperties.Add(distinctChildEntity.Value.GetPropertyIndex(prop));
                }

                var parentGroupedProperties = new List<int>();
                foreach (var prop in distinctParentEntity.Value.FilteredCollection.GroupedBy)
                {
                    parentGroupedProperties.Add(distinctParentEntity.Value.GetPropertyIndex(prop));
                }

                links.Add(new ParentChildLink
                {
                    ParentEntity = distinctParentEntity.Value.EntityIndex,
                    ParentProperties = parentGroupedProperties,
                    ChildEntity = distinctChildEntity.Value.EntityIndex,
                    ChildProperties = childGroupedProperties
                });
            }

            // Links are only passed to the batch when at least one child lookup was found.
            if (links.Count > 0)
            {
                batchMaker.Set(links);
            }
        }

        private void AddOrderings(EntityLookup distinctEntity, ref SearchDefinition searchDefinition)
        {
            AddOrderings(distinctEntity.FilteredCollection.Orders, ref searchDefinition);
        }

        /// <summary>
        /// Orderings are appended in list order, so the first CollectionOrder is the primary sort
        /// key.
        /// </summary>
        private void AddOrderings(List<CollectionOrder> orders, ref SearchDefinition searchDefinition)
        {
            foreach (var collectionOrder in orders)
            {
                try
                {
                    var entityDefinition = ServiceLocator.CPM.Model.GetEntity(collectionOrder.Entity);
                    var propertyDefinition = ServiceLocator.CPM.Model.GetProperty(entityDefinition, collectionOrder.Property);
                    searchDefinition.Orderings.Add(new Ordering(propertyDefinition, collectionOrder.Ascending));
                }
                catch (Exception ex)
                {
                    Log.Error("[Data Reader] Failed to create order for pre-filtered collection. Ordering parameters: Entity - {0}, Property - {1}, Ascending - {2}",
                        collectionOrder.Entity, collectionOrder.Property, collectionOrder.Ascending);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Adds an equality filter on SHIFT_ID of the given entity to the caller's AND group. On
        /// failure it logs the entity name and rethrows.
        /// </summary>
        private void AddShiftFilter(EntityDefinition entityDefinition, string shiftId, ref FilterGroup filterGroup)
        {
            try
            {
                var propertyDefinition = ServiceLocator.CPM.Model.GetProperty(entityDefinition, ModelNames.Shift.SHIFT_ID);
                filterGroup.Filters.Add(new Filter(propertyDefinition, Operator.Equals, shiftId));
            }
            catch (Exception ex)
            {
                Log.Error("[Data Reader] Failed to create filter for shift collection. Filter parameters: Entity - {0}, ShiftId - {1}",
                    entityDefinition.EntityName, shiftId);
                throw ex;
            }
        }

        /// <summary>
        /// Each configured filter value is converted to the property's type by GetConvertedType
        /// before it joins the AND group. One bad filter logs and rethrows, stopping the build.
        /// </summary>
        private static void AddFilters(EntityLookup distinctEntity, ref FilterGroup filterGroup)
        {
            foreach (var collectionFilter in distinctEntity.FilteredCollection.Filters)
            {
                try
                {
                var entityDefinition = ServiceLocator.CPM.Model.GetEntity(collectionFilter.Entity);
                var propertyDefinition = ServiceLocator.CPM.Model.GetProperty(entityDefinition, collectionFilter.Property);
                filterGroup.Filters.Add(new Filter(propertyDefinition, collectionFilter.Operator, GetConvertedType(collectionFilter.Value, propertyDefinition)));
                }
                catch (Exception ex)
                {
                    Log.Error("[Data Reader] Failed to create filter for pre-filtered collection. Filter parameters: Entity - {0}, Property - {1}, Operator - {2}, Value - {3}",
                        collectionFilter.Entity, collectionFilter.Property, collectionFilter.Operator, collectionFilter.Value);
                    throw ex;
                }
            }
        }
    }
}
