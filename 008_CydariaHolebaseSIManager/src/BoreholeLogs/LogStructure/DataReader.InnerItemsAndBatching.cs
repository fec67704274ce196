/*
 * Builds nested depth-related items for composite log entries and batches SQL queries for several
 * entities. BuildInnerListForCompositeItems turns each inner template item into a list of
 * depth-related items, filtered by values read from the current row through the item's links.
 * IsCriteriaSatisfied checks a property-to-value dictionary against a row. BatchMaker collects
 * criteria, each identified by an index key, and sends them all in one DirectSQLManager call on
 * the first GetEntity. If ParentChildLink sets were given through Set, it then stamps shared GUIDs
 * on matching parent and child rows to imitate parent-child links. GetDocument finds a document
 * for a property value, mapping pick-list values to their IDs first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Documents;
using Microsoft.SqlServer.Types;
using DataType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DataType;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class DataReader
    {
        /// <summary>
        /// Returns dependent date items by recursively getting dependent items for each depth related item
        /// </summary>
        /// <param name="item"></param>
        /// <param name="innerList"></param>
        /// <param name="list"></param>
        /// <param name="entity"></param>
        private void BuildInnerListForCompositeItems(DepthRelatedItem item, List<ITemplateListItem> innerList,
            object[] list, string entity)
        {
            // Results are appended to item.InnerItems in innerList order. Linear point symbol
            // items that are not cover or cap symbols add nothing, so InnerItems indices can fall
            // out of step with innerList.
            foreach (ITemplateListItem innerTemplateItem in innerList)
            {
                //Builds dependency criteria
                Dictionary<string, object> dependencyCheckDictionary = null;
                // Each link maps a property of the current entity (key) to a property name on the
                // inner item (value). The dictionary stores that inner name with the current row's
                // value, e.g. link HoleId to ParentHoleId on a row holding 7 gives {ParentHoleId:
                // 7}. With no links, the dictionary stays null and is passed on as null.
                if (innerTemplateItem.Links != null)
                {
                    dependencyCheckDictionary = new Dictionary<string, object>();
                    foreach (KeyValuePair<string, string> link in innerTemplateItem.Links)
                    {
                        // Dictionary.Add throws ArgumentException if two links name the same inner
                        // property.
                        dependencyCheckDictionary.Add(link.Value,
                              list[_entities[entity].GetPropertyIndex(link.Key)]);
                    }
                }

                // The type comparison is exact, so subclasses of these template types match none
                // of the branches and are skipped.
                if (innerTemplateItem.GetType() == typeof(TemplateDepthRelatedItem))
                {
                    TemplateDepthRelatedItem templateDepthRelatedItem = innerTemplateItem as TemplateDepthRelatedItem;
                    if (item.InnerItems == null)
                        item.InnerItems = new List<List<DepthRelatedItem>>();
                    item.InnerItems.Add(GetDepthRelatedItems(templateDepthRelatedItem.Style,
                            templateDepthRelatedItem.ReferenceObject, templateDepthRelatedItem.LegendCode, null,
                            templateDepthRelatedItem.TopDepth, templateDepthRelatedItem.Order, null,
                            templateDepthRelatedItem.BaseDepth, dependencyCheckDictionary, templateDepthRelatedItem)
                    );
                }
                else if (innerTemplateItem.GetType() == typeof(TemplateSingleDepthRelatedItem))
                {
                    TemplateSingleDepthRelatedItem templateSingleDepthRelatedItem = innerTemplateItem as TemplateSingleDepthRelatedItem;
                    if (item.InnerItems == null)
                        item.InnerItems = new List<List<DepthRelatedItem>>();
                    // A single-depth item has no style or base depth, so those arguments are null.
                    // Its reference property is passed in the slot that takes the legend code in
                    // the branch above.
                    item.InnerItems.Add(GetDepthRelatedItems(null,
                            templateSingleDepthRelatedItem.ReferenceObject,
                            templateSingleDepthRelatedItem.ReferenceProperty, null, templateSingleDepthRelatedItem.Depth,
                            templateSingleDepthRelatedItem.Order, null, null, dependencyCheckDictionary,
                            templateSingleDepthRelatedItem)
                    );
                }
                else if (innerTemplateItem.GetType() == typeof(TemplateLinearPointSymbolItem))
                {
                    // Only cover and cap symbols become zero-depth inner items; other presentation
                    // types of this template are ignored.
                    if (innerTemplateItem.PresentationType == PresentationType.CoverSymbol ||
                        innerTemplateItem.PresentationType == PresentationType.CapSymbol)
                    {
                        TemplateLinearPointSymbolItem templateLinearPointSymbolItem =
                            innerTemplateItem as TemplateLinearPointSymbolItem;
                        if (item.InnerItems == null)
                            item.InnerItems = new List<List<DepthRelatedItem>>();
                        var depthRelatedItems =
                            GetZeroDepthRelatedItems(templateLinearPointSymbolItem, dependencyCheckDictionary);
                        item.InnerItems.Add(depthRelatedItems);
                    }
                }
            }
        }

        #region EntityPropertyValue (private struct)

        /// <summary>
        /// This container is designed to cut link borders between entities
        /// </summary>
        private struct EntityPropertyValue
        {
            /// <summary>
            /// Plain value holder whose equality covers all three strings, so it can serve as a key
            /// in sets and dictionaries.
            /// </summary>
            private string _entity;
            private string _property;
            private string _value;

            public string Entity
            {
                get => _entity;
                set => _entity = value;
            }

            public string Property
            {
                get => _property;
                set => _property = value;
            }

            public string Value
            {
                get => _value;
                set => _value = value;
            }

            public EntityPropertyValue(string entity, string property, string value)
            {
                _entity = entity;
                _property = property;
                _value = value;
            }

            /// <summary>
            /// Compares entity, property and value with string ==, which is ordinal and treats two
            /// nulls as equal. GetHashCode hashes the same three fields, so equal instances hash
            /// alike.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is EntityPropertyValue epv)
                {
                    return _entity == epv.Entity && _property == epv.Property && _value == epv.Value;
                }

                return false;
            }

            public override int GetHashCode() => (_entity, _property, _value).GetHashCode();
        }

        #endregion

        /// <summary>
        /// Returns true only if every key names a property of the entity and the row holds the
        /// expected value at that property's index. An empty dictionary yields true. The first
        /// missing property or mismatch stops the loop with false.
        /// </summary>
        private bool IsCriteriaSatisfied(string entity, object[] list, Dictionary<string, object> propertyToValue)
        {
            var isSatisfied = true;

            foreach (KeyValuePair<string, object> keyValuePair in propertyToValue)
            {
                if (_entities[entity].Properties.ContainsKey(new LogProperty(entity, keyValuePair.Key, null)))
                {
                    // object.Equals handles nulls on either side. Boxed values must match in type
                    // as well as value, so an int 7 does not equal a long 7.
                    if (object.Equals(list[_entities[entity].GetPropertyIndex(keyValuePair.Key)], keyValuePair.Value))
                        continue;

                    isSatisfied = false;
                    break;
                }
                else
                {
                    isSatisfied = false;
                    break;
                }
            }

            return isSatisfied;
        }

        /// <summary>
        /// For pick lists, the text value is first converted to its pick-list ID and the document
        /// is looked up by that ID as a string. If no ID is found, null is returned without a
        /// lookup. Other types look up the raw value.
        /// </summary>
        private Document GetDocument(PropertyDefinition propertyDefinition, string value, DocumentType documentType)
        {
            Document document = null;

            //Handle Pick Lists
            if (propertyDefinition.Type == DataType.PickList)
            {
                var pickListValue = ServiceLocator.CPM.PickList.GetPickListIDFromValue(propertyDefinition, value);

                if (pickListValue != null)
                {
                    document = ServiceLocator.Manager.Document.GetDocument(propertyDefinition,
                        pickListValue.Value.ToString(), documentType);
                }
            }
            //Handle Text based values
            else
            {
                document = ServiceLocator.Manager.Document.GetDocument(propertyDefinition, value, documentType);
            }

            return document;
        }

        private class BatchMaker
        {
            public Guid? SourceId { get; set; }

            private readonly List<SQLCriteria> _detachedCriteria = new List<SQLCriteria>();

            /// <summary>
            /// The key is the criteria's position in the batch, e.g. the third criteria added gets
            /// key 2. GetEntity uses it as an index into the result list.
            /// </summary>
            public void AddCriteria(SQLCriteria detachedCriteria, out int key)
            {
                key = _detachedCriteria.Count;
                _detachedCriteria.Add(detachedCriteria);
            }

            /// <summary>
            /// Every collected criteria is passed in a single List call. The result is cast with
            /// as, so a return value of another type leaves _results null.
            /// </summary>
            public void Refresh()
            {
                Log.Debug("[Borehole Logs, Data Reader] Retrieving data start");
                //if exception for ANY stops this happening for all
                _results = ServiceLocator.DirectSQLManager.List(_detachedCriteria.ToArray()) as IList<IList>;

                Log.Debug("[Borehole Logs, Data Reader] Retrieving data end");
            }

            /// <param name="key">entity key in batch</param>
            public IList<object[]> GetEntity(int key)
            {
                // Data is fetched lazily once. Criteria added after the first GetEntity are not
                // queried unless Refresh runs again. Grouping is applied only after this lazy
                // fetch, not after an explicit Refresh call.
                if (_results == null)
                {
                    Refresh();
                    if (_groupedBySets != null)
                        UpdateGroupedBySets();
                }

                // A negative key returns an empty list, but the batch fetch still happens first.
                if (key <= -1)
                {
                    return new List<object[]>();
                }

                return _results[key] as IList<object[]>;
            }

            private IList<IList> _results;

            private List<ParentChildLink> _groupedBySets;

            /// <summary>
            /// This must be called before the first GetEntity, because grouping runs only right
            /// after the lazy fetch.
            /// </summary>
            public void Set(List<ParentChildLink> links)
            {
                _groupedBySets = links;
            }

            /// <summary>
            /// ParentEntity and ChildEntity are batch keys. ParentProperties and ChildProperties
            /// are column indices paired by position. Rows are changed in place in the shared
            /// result lists, so later GetEntity calls see the changes.
            /// </summary>
            private void UpdateGroupedBySets()
            {
                foreach (ParentChildLink link in _groupedBySets)
                {
                    if (link.ParentProperties.Count == link.ChildProperties.Count)
                    {
                        var childEntity = _results[link.ChildEntity] as IList<object[]>;
                        var parentEntity = _results[link.ParentEntity] as IList<object[]>;

                        ///Deletes duplacates from parent
                        if (parentEntity.Count > 1)
                        {
                            // The loop walks back from the second-to-last row and removes row i+1
                            // when it equals row i on every parent property. Only neighbours are
                            // compared: keys A,A,B,A become A,B,A (at i=0 the second A is removed;
                            // the last A stays).
                            for (int i = parentEntity.Count - 2; i >= 0; i--)
                            {
                                var wasEqual = true;
                                for (int j = 0; j < link.ParentProperties.Count; j++)
                                {
                                    if (!parentEntity[i][link.ParentProperties[j]].Equals(
                                        parentEntity[i + 1][link.ParentProperties[j]]))
                                    {
                                        wasEqual = false;
                                        break;
                                    }
                                }

                                if (wasEqual)
                                {
                                    parentEntity.RemoveAt(i + 1);
                                }
                            }
                        }

                        // Each parent row gets a fresh GUID, written to its second-to-last column
                        // only when some child matches. Every matching child gets the GUID in its
                        // last column. A child matching several parents keeps the last parent's
                        // GUID, and rows must reserve those trailing columns.
                        foreach (object[] parentRow in parentEntity)
                        {
                            //Adds a GUID to the second-to-last element of an object
                            var parentGuid = Guid.NewGuid();
                            var parentGuidIndex = parentRow.Length - 2;

                            foreach (var childRow in childEntity)
                            {
                                var isEqualsForAllProperties = true;
                                for (int j = 0; j < link.ParentProperties.Count; j++)
                                {
                                    if (!parentRow[link.ParentProperties[j]].Equals(childRow[link.ChildProperties[j]])
                                    )
                                    {
                                        isEqualsForAllProperties = false;
                                        break;
                                    }
                                }

                                if (isEqualsForAllProperties)
                                {
                                    parentRow[parentGuidIndex] = parentGuid;
                                    ///works, but links the objects to the "child"
                                    childRow[childRow.Length - 1] = parentGuid;
                                }
                            }
                        }
                    }
                    else
                    {
                        // When counts differ, no rows are changed; the link is only logged.
                        Log.Information(
                            "[Borehole Logs, Data Reader] Imitating parent child relationships, linking property count does not match. Parent entity: {0}, Child entity {1}",
                            link.ParentEntity, link.ChildEntity);
                    }
                }
            }
        }

        /// <summary>
        /// Describes one imitated relationship for BatchMaker: entity fields are batch keys from
        /// AddCriteria and property lists are row column indices.
        /// </summary>
        public class ParentChildLink
        {
            public int ParentEntity { get; set; }
            public List<int> ParentProperties { get; set; }
            public int ChildEntity { get; set; }
            public List<int> ChildProperties { get; set; }
        }
    }
}
