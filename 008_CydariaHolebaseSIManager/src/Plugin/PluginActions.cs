/*
 * Gives plugins access to host data through IHBSIActions: finding a row's parent or project,
 * running searches, reading stored documents, looking up a project's pick list set name, and
 * writing to the log. Two per-session caches on PluginManager are shared by every method.
 * SessionDataCache maps a session and row id to the DynamicModel behind a plugin row, and
 * SessionObjectCache keeps plugin-facing objects such as parent rows and pick list sets. Most
 * methods index SessionDataCache by row.Session and row.Id, so a row must be registered there
 * before it is passed in. Searches turn the plugin's search definition into the model's own
 * definition and criteria, run it through ServiceLocator.Manager.Model, and copy the results into
 * an HBSIDataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HoleBASESI.HBSIPluginInterface;
using Cydaria.HoleBASESI.HBSIPluginInterface.Documents;
using Cydaria.HoleBASESI.HBSIPluginInterface.Exceptions;
using Cydaria.HoleBASESI.HBSIPluginInterface.Searching;
using Filter = Cydaria.HoleBASESI.HBSIPluginInterface.Searching.Filter;
using FilterGroup = Cydaria.HoleBASESI.HBSIPluginInterface.Searching.FilterGroup;
using Grouping = Cydaria.HoleBASESI.HBSIPluginInterface.Searching.Grouping;
using Ordering = Cydaria.HoleBASESI.HBSIPluginInterface.Searching.Ordering;
using Projection = Cydaria.HoleBASESI.HBSIPluginInterface.Searching.Projection;
using SearchDefinition = Cydaria.HoleBASESI.HBSIPluginInterface.Searching.SearchDefinition;
using ProjectionSet = Cydaria.HoleBASESI.HBSIPluginInterface.Searching.ProjectionSet;

namespace Cydaria.HolebaseSI.Manager.Plugin
{
    /// <summary>
    /// Adapter between plugin types (HBSIDataRow, HBSIDataTable, plugin SearchDefinition) and the
    /// manager's model types; it holds no fields, and all state lives in the PluginManager caches.
    /// </summary>
    internal class PluginActions : IHBSIActions
    {

        #region IHBSIActions Members

        /// <summary>
        /// Returns null when the row's entity is unknown, the entity has no parent property, or no
        /// parent can be found; otherwise it tries the session object cache, then the child's
        /// in-memory data source, then a database query by Id.
        /// </summary>
        public HBSIDataRow GetParent(HBSIDataRow row)
        {
            HBSIDataRow hbsiParentRow = null;

            EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(row.TableName);
            if (entityDefinition != null)
            {
                PropertyDefinition parentProperty = ServiceLocator.CPM.Model.GetParentPropertyForEntity(entityDefinition);
                if (parentProperty != null)
                {
                    Guid sessionId = row.Session;

                    // The child's DynamicModel holds the parent's id under the parent property's
                    // name, so the row must already be registered for this session.
                    DynamicModel dynamicModel = PluginManager.SessionDataCache[sessionId][row.Id];
                    Guid parentId = dynamicModel.Get<Guid>(parentProperty.PropertyName);

                    // Checking the cache first means repeated calls for children of the same
                    // parent return the same HBSIDataRow instance instead of building a new one.
                    if (PluginManager.SessionObjectCache[row.Session].ContainsKey(parentId))
                    {
                        hbsiParentRow = (HBSIDataRow) PluginManager.SessionObjectCache[row.Session][parentId];
                    }
                    else
                    {
                        // An in-memory data source holds models that may not be stored yet, the
                        // case Search rejects as a data import, so the parent is looked for there
                        // before the database.
                        if (dynamicModel.InMemoryDataSource != null)
                        {
                            DynamicModel parent = dynamicModel.InMemoryDataSource.FirstOrDefault(d => d.Id == parentId);
                            if (parent != null)
                            {
                                hbsiParentRow = PluginDataTableFunctions.DynamicModelToDataRow(parent, sessionId);
                            }
                        }

                        if (hbsiParentRow == null)
                        {
                            // Builds a query on the parent's entity type with one filter, Id
                            // equals parentId; the Id property definition comes from the parent
                            // property's NHibernateType.
                            PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(parentProperty.NHibernateType, "Id");
                            Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition parentSearch = new Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition(ServiceLocator.CPM.Model.GetEntity(parentProperty.NHibernateType));
                            Cydaria.HolebaseSI.Model.Common.Searching.Filter filter = new
                                Cydaria.HolebaseSI.Model.Common.Searching.Filter((Cydaria.HolebaseSI.Model.Common.IPropertyDefinition)propertyDefinition, 
                                Cydaria.HolebaseSI.Model.Common.Searching.Operator.Equals, (object)parentId);
                            parentSearch.FilterGroup.Filters.Add(filter);
                            Cydaria.HolebaseSI.Model.Common.Searching.Criteria criteria = new Cydaria.HolebaseSI.Model.Common.Searching.Criteria(parentSearch);
                            var criteriaResult = ServiceLocator.Manager.Model.Execute<DynamicModel>(criteria);
                            // Only the first result is used, because an equality filter on Id is
                            // expected to match one record at most.
                            if (criteriaResult.Results.Count() > 0)
                            {
                                hbsiParentRow = PluginDataTableFunctions.DynamicModelToDataRow(criteriaResult.Results[0], sessionId);
                            }
                        }

                        // Only a found parent is cached, so a miss is retried in full on the next
                        // call rather than being remembered as null.
                        if (hbsiParentRow != null)
                        {
                            PluginManager.SessionObjectCache[row.Session].Add(hbsiParentRow.Id, hbsiParentRow);
                        }
                    }
                }
            }

            return hbsiParentRow;
        }

        /// <summary>
        /// Thin pass-through to the shared Log so plugins write to the host's error log.
        /// </summary>
        public void LogError(string message, Exception ex)
        {
            Log.Error(message, ex);
        }

        /// <summary>
        /// Same as LogError but at information level; the exception may be passed along with the
        /// message.
        /// </summary>
        public void LogInfo(string message, Exception ex)
        {
            Log.Information(message, ex);
        }

        // The main search method used by all of the below overloads
        private HBSIDataTable Search(Guid sessionId, List<DynamicModel> inMemoryDataSource, SearchDefinition searchDefinition,
                                     ProjectionSet projections)
        {
            // Columns in the exact order the query returns their values: grouping columns first,
            // then projection columns, or every entity property when neither is given.
            // PopulateTable depends on this order.
            List<DataColumn> pickListValues = new List<DataColumn>();

            // Any non-empty in-memory source makes the search fail, since queries run against
            // stored data only.
            if (inMemoryDataSource != null && inMemoryDataSource.Any())
            {
                throw new HBSIPluginActionException(ErrorType.NotSupported, "Searching is not supported during a data import");
            }

            string groupName = searchDefinition.EntityName;
            // The entity name from the plugin definition must resolve to a model entity; an
            // unknown name throws FieldNotFound before any query is built.
            EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(groupName);

            if (entity == null)
            {
                throw new HBSIPluginActionException(ErrorType.FieldNotFound, "Could not find entity : " + groupName);
            }
            var searchDef = new Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition(entity);
            // The table is called "query" unless the default-projection branch below renames it to
            // the entity.
            HBSIDataTable result = new HBSIDataTable("query", sessionId);

            #region GroupBy

            // Groupings go first so their columns come first in both the result table and
            // pickListValues.
            pickListValues.AddRange(this.AddGroupings(result, searchDef, searchDefinition));

            #endregion

            #region FilterGroups

            // Copies the plugin's filter tree, including nested groups, into the model
            // definition's root filter group.
            this.AddFilterGroup(searchDef.FilterGroup, searchDefinition.FilterGroup);

            #endregion FilterGroups

            #region Order

            this.AddOrderings(searchDef, searchDefinition);

            #endregion

            #region FirstResult/MaxResults

            // Paging values are copied unchanged; the model layer interprets them.
            searchDef.FirstResult = searchDefinition.FirstResult;
            searchDef.MaxResults = searchDefinition.MaxResults;

            #endregion FirstResult/MaxResults

            var criteria = new Cydaria.HolebaseSI.Model.Common.Searching.Criteria(searchDef);

            #region Projections

            // Each projection must name a known property; its column follows any grouping columns,
            // and its transformer alias is passed on.
            if (projections != null)
            {
                foreach (Projection prj in projections)
                {
                    PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(prj.EntityName, prj.PropertyName);
                    if (propertyDefinition == null)
                    {
                        throw new HBSIPluginActionException(ErrorType.FieldNotFound, "Could not find property for projection : " + prj.EntityName + ", " + prj.PropertyName);
                    }

                    var modelProjection = new Cydaria.HolebaseSI.Model.Common.Searching.Projection(propertyDefinition, prj.TransformerAlias, TreatPickListAs.Value);
                    criteria.Projections.Add(modelProjection);

                    DataColumn column = PluginDataTableFunctions.PropertyDefinitionToDataColumn(propertyDefinition);
                    result.Columns.Add(column);
                    pickListValues.Add(column);
                }
            }

            // With no groupings and no projections the search returns whole entities: every
            // property of the entity becomes a projection and a column, the main entity Id is
            // included, and the table takes the entity name. For example, an entity with
            // properties A and B yields columns A and B, with rows keyed by their Id.
            if (pickListValues.Count == 0)
            {
                //only add the Id if we havn't specified anything, and no projections are present
                criteria.IncludeMainEntityId = true;
                result.TableName = searchDef.EntityName;

                foreach (PropertyDefinition propertyDefinition in ServiceLocator.CPM.Model.GetPropertiesForEntity(searchDef))
                {
                    var modelProjection = new Cydaria.HolebaseSI.Model.Common.Searching.Projection(propertyDefinition, null, TreatPickListAs.Value);
                    criteria.Projections.Add(modelProjection);

                    DataColumn column = PluginDataTableFunctions.PropertyDefinitionToDataColumn(propertyDefinition);
                    result.Columns.Add(column);
                    pickListValues.Add(column);
                }
            }

            #endregion

            CriteriaResult<object[]> modelResult = ServiceLocator.Manager.Model.Execute<object[]>(criteria);

            #region PopulateTable

            // The "Id" alias is found by name, not position; when it is absent, as in a grouping
            // search, rows are created without an id.
            int idPos = Array.IndexOf(modelResult.Aliases, "Id");

            foreach (object[] resultRow in modelResult.Results)
            {
                HBSIDataRow hbsiRow = null;

                if (idPos >= 0)
                {
                    // An Id value that is not a Guid, including null, throws instead of creating a
                    // row with a wrong key.
                    if (!(resultRow[idPos] is Guid))
                    {
                        throw new HBSIPluginActionException(ErrorType.FieldNotFound, "Id column in result is not a Guid, Group : " + groupName);
                    }
                    Guid id = (Guid)resultRow[idPos];
                    hbsiRow = result.NewRow(id);
                }
                else
                {
                    hbsiRow = result.NewRow();
                }

                // The row is attached to the table before its values are filled in.
                result.Rows.Add(hbsiRow);

                // Values are mapped by position: resultRow[0] goes to the first column in
                // pickListValues, resultRow[1] to the second, and so on.
                int pos = 0;
                foreach (DataColumn column in pickListValues)
                {
                    // DataRow cells use DBNull for missing values, so a null from the query is
                    // converted rather than stored as-is.
                    if (resultRow[pos] == null)
                    {
                        hbsiRow[column] = DBNull.Value;
                    }
                    else
                    {
                        hbsiRow[column] = resultRow[pos];
                    }
                    pos++;
                }
            }

            #endregion PopulateTable

            return result;
        }

        #region Helpers

        /// <summary>
        /// Resolves each plugin grouping to a property definition, adds a model grouping with the
        /// same aggregate, and adds a matching column; the columns are returned in grouping order
        /// for the positional mapping in Search.
        /// </summary>
        private List<DataColumn> AddGroupings(HBSIDataTable table,
            Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition hbsiFilterGroup, SearchDefinition searchDefinition)
        {
            List<DataColumn> pickListValues = new List<DataColumn>();

            // Add the grouping
            foreach (Grouping grp in searchDefinition.Groupings)
            {
                PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(grp.EntityName, grp.PropertyName);
                if (propertyDefinition == null)
                {
                    throw new HBSIPluginActionException(ErrorType.FieldNotFound,
                                                        "Could not find property for grouping : " + grp.EntityName + ", " +
                                                        grp.PropertyName);
                }

                // The aggregate is converted between the two enums by numeric value, so both enums
                // must keep matching members in the same order, and pick lists are grouped by
                // value.
                var modelGrouping = new Cydaria.HolebaseSI.Model.Common.Searching.Grouping(propertyDefinition) {Aggregate = (Cydaria.HolebaseSI.Model.Common.Searching.Aggregate)grp.Aggregate, TreatPickListAs = TreatPickListAs.Value};
                hbsiFilterGroup.Groupings.Add(modelGrouping);

                DataColumn column = PluginDataTableFunctions.PropertyDefinitionToDataColumn(propertyDefinition);
                table.Columns.Add(column);
                pickListValues.Add(column);
            }

            return pickListValues;
        }

        /// <summary>
        /// Copies each plugin ordering, with its direction, into the model definition in the same
        /// sequence, so earlier orderings take priority; an unknown property throws FieldNotFound.
        /// </summary>
        private void AddOrderings(Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition hbsiFilterGroup, SearchDefinition searchDefinition)
        {
            // Add the orderings
            foreach (Ordering ordering in searchDefinition.Orderings)
            {
                PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(ordering.EntityName,
                                                                                             ordering.PropertyName);
                if (propertyDefinition == null)
                {
                    throw new HBSIPluginActionException(ErrorType.FieldNotFound,
                                                        "Could not find property for ordering : " + ordering.EntityName + ", " +
                                                        ordering.PropertyName);
                }
                var modelOrdering = new Cydaria.HolebaseSI.Model.Common.Searching.Ordering(propertyDefinition, ordering.Ascending);
                hbsiFilterGroup.Orderings.Add(modelOrdering);
            }
        }

        /// <summary>
        /// Copies one plugin filter group into a model filter group: the And flag, each filter,
        /// then each nested group, recursing to any depth. An unknown property at any level throws
        /// and stops the whole search.
        /// </summary>
        private void AddFilterGroup(Cydaria.HolebaseSI.Model.Common.Searching.FilterGroup hbsiFilterGroup,
            FilterGroup filterGroup)
        {
            hbsiFilterGroup.And = filterGroup.And;

            // Add filters
            foreach (Filter filter in filterGroup.Filters)
            {
                PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(filter.EntityName,
                                                                                             filter.PropertyName);
                if (propertyDefinition == null)
                {
                    throw new HBSIPluginActionException(ErrorType.FieldNotFound, "Could not find property : " + filter.EntityName + ", " + filter.PropertyName);
                }
                // The operator is converted between the two enums by numeric value, and the filter
                // value is passed on without conversion.
                var modelFilter = new Cydaria.HolebaseSI.Model.Common.Searching.Filter(propertyDefinition, (Cydaria.HolebaseSI.Model.Common.Searching.Operator)filter.Operator, filter.Value);

                hbsiFilterGroup.Filters.Add(modelFilter);
            }

            // Recursively add FilterGroups
            foreach (FilterGroup fg in filterGroup.FilterGroups)
            {
                // Each nested group is filled in full before being attached, so the model tree
                // mirrors the plugin tree level by level.
                var subGroup = new Cydaria.HolebaseSI.Model.Common.Searching.FilterGroup();

                this.AddFilterGroup(subGroup, fg);

                hbsiFilterGroup.FilterGroups.Add(subGroup);
            }
        }

        #endregion Helpers

        /// <summary>
        /// Only the first row's model is checked for an in-memory data source; an empty table
        /// searches with none.
        /// </summary>
        public HBSIDataTable Search(HBSIDataTable dataTable, SearchDefinition searchDefinition, ProjectionSet projections)
        {
            List<DynamicModel> inMemoryDataSource = null;
            if (dataTable.Rows.Count > 0)
            {
                HBSIDataRow hbsiRow = (HBSIDataRow) dataTable.Rows[0];
                inMemoryDataSource = PluginManager.SessionDataCache[dataTable.Session][hbsiRow.Id].InMemoryDataSource;
            }
            return Search(dataTable.Session, inMemoryDataSource, searchDefinition, projections);
        }

        public HBSIDataTable Search(HBSIDataTable dataTable, SearchDefinition searchDefinition)
        {
            // Passing null projections makes the search return every property of the entity unless
            // groupings are given.
            return Search(dataTable, searchDefinition, null);
        }

        public HBSIDataTable Search(HBSIDataRow dataRow, SearchDefinition searchDefinition, ProjectionSet projections)
        {
            // The row must be registered in SessionDataCache, because its model supplies the
            // in-memory data source that Search checks.
            List<DynamicModel> inMemoryDataSource = PluginManager.SessionDataCache[dataRow.Session][dataRow.Id].InMemoryDataSource;
            return Search(dataRow.Session, inMemoryDataSource, searchDefinition, projections);
        }

        public HBSIDataTable Search(HBSIDataRow row, SearchDefinition searchDefinition)
        {
            // Same default as the table overload: null projections mean whole entities are
            // returned.
            return Search(row, searchDefinition, null);
        }

        #region Document Access
        /// <summary>
        /// A name counts as a document type when Enum.TryParse accepts it as a DocumentType
        /// (case-sensitive, and numeric strings are accepted too); the plugin type keeps the name
        /// exactly as given.
        /// </summary>
        public bool TryGetDocumentType(string name, out HBSIPluginDocumentType pluginDocType)
        {
            DocumentType docType;
            //right now we can treat them as the same thing, we can not do much more here
            if (Enum.TryParse<DocumentType>(name, out docType))
            {
                pluginDocType = new HBSIPluginDocumentType(name);
                return true;
            }
            else
            {
                pluginDocType = null;
                return false;
            }
        }

        /// <summary>
        /// Returns true whenever the document exists, even if converting it to XML throws; in that
        /// case the error is logged and xmlDoc stays null, so callers must check xmlDoc as well as
        /// the return value.
        /// </summary>
        public bool TryGetDocumentDataAsXML(string name, HBSIPluginDocumentType type, out XmlDocument xmlDoc)
        {
            xmlDoc = null;
            DocumentType docType;
            if (Enum.TryParse<DocumentType>(type.Name, out docType))
            {
                var doc = ServiceLocator.Manager.Document.GetDocument(name, docType);
                if (doc != null)
                {
                    try
                    {
                        xmlDoc = ServiceLocator.Manager.Document.RetrieveDataToXML(doc);
                    }
                    catch (Exception)
                    {
                        // Only the message is logged; the caught exception itself is discarded.
                        Log.Error("Error loading xml document : " + name + ", Type : " + type.Name);
                    }
                    return true;
                }
            }
            else
            {
                Log.Error("Could not find document type : " + type.Name);
            }
            return false;
        }

        /// <summary>
        /// Returns false for an unknown type name or a missing document; unlike the XML variant,
        /// errors raised by RetrieveData are not caught here and reach the caller.
        /// </summary>
        public bool TryGetDocumentData(string name, HBSIPluginDocumentType type, out byte[] data)
        {
            data = null;
            DocumentType docType;
            if (Enum.TryParse<DocumentType>(type.Name, out docType))
            {
                var doc = ServiceLocator.Manager.Document.GetDocument(name, docType);
                if (doc != null)
                {
                    data = ServiceLocator.Manager.Document.RetrieveData(doc);
                    return true;
                }
            }
            else
            {
                Log.Error("Could not find document type : " + type.Name);
            }
            return false;
        }

        #endregion Document Access

        #endregion

        /// <summary>
        /// A row from the "Project" table is returned as-is; for any other row the project id
        /// property of its model is followed, and a missing or null id throws FieldNotFound.
        /// </summary>
        public HBSIDataRow GetProject(HBSIDataRow row)
        {
            HBSIDataRow result = null;
            if (row.TableName == "Project")
            {
                result = row;
            }
            else
            {
                DynamicModel dynamicModel = PluginManager.SessionDataCache[row.Session][row.Id];
                if (!dynamicModel.ContainsKey(ModelNames.PROJECT_ID_PROPERTY_NAME))
                {
                    throw new HBSIPluginActionException(ErrorType.FieldNotFound, "Cannot get current project from : " + dynamicModel.Type + ", as it doesn't have a project id property");
                }

                if (dynamicModel[ModelNames.PROJECT_ID_PROPERTY_NAME] == null)
                {
                    throw new HBSIPluginActionException(ErrorType.FieldNotFound, "Cannot get current project from : " + dynamicModel.Type + ", as the project id isn't set");
                }

                Guid projectId = dynamicModel.Get<Guid>(ModelNames.PROJECT_ID_PROPERTY_NAME);
                DynamicModel project = null;
                // A loaded project model is stored in SessionDataCache, not SessionObjectCache,
                // because GetPickListSetName looks up the project's model there by its id.
                if (PluginManager.SessionDataCache[row.Session].ContainsKey(projectId))
                {
                    project = PluginManager.SessionDataCache[row.Session][projectId];
                }
                else
                {
                    project = ServiceLocator.Manager.Project.GetProject(projectId);
                    PluginManager.SessionDataCache[row.Session].Add(project.Id, project);
                }
                // A new HBSIDataRow is built on each call, even when the project model comes from
                // the cache.
                result = PluginDataTableFunctions.DynamicModelToDataRow(project, row.Session);
            }
            return result;
        }

        /// <summary>
        /// Returns null when the project has no pick list set id or the set cannot be loaded;
        /// otherwise returns the set's name.
        /// </summary>
        public string GetPickListSetName(HBSIDataRow row)
        {
            string result = null;

            HBSIDataRow project = GetProject(row);
            // GetProject has either returned a registered row or cached the project model, so this
            // lookup by project.Id finds the model.
            DynamicModel projectModel = PluginManager.SessionDataCache[row.Session][project.Id];
            if (projectModel["uui_PickListSetDefinition"] != null)
            {
                Guid psetId = projectModel.Get<Guid>("uui_PickListSetDefinition");

                PickListSetDefinition pset = null;
                if (PluginManager.SessionObjectCache[row.Session].ContainsKey(psetId))
                {
                    pset = (PickListSetDefinition)PluginManager.SessionObjectCache[row.Session][psetId];
                }
                else
                {
                    pset = ServiceLocator.CPM.PickListSet.GetPickListSetDefinition(psetId);
                    // The loaded set is cached even when it is null, so a failed lookup is not
                    // repeated for this session.
                    PluginManager.SessionObjectCache[row.Session].Add(psetId, pset);
                }

                if (pset != null)
                {
                    result = pset.Name;
                }
            }
            return result;

        }
    }

}
