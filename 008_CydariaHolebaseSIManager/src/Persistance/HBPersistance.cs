using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Text;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Microsoft.SqlServer.Types;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
using NHibernate.Engine;
using NHibernate.Id;
using NHibernate.Impl;
using NHibernate.Loader.Criteria;
using NHibernate.Mapping;
using NHibernate.Persister.Entity;
using NHibernate.Tool.hbm2ddl;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// The session's NHibernate persistence. The model's entity classes (those NHibernate can
    /// build: abstract, or with a constructor without arguments) are mapped by convention:
    /// one table a class, named as TableName says, the class name its entity name, a subclass in
    /// its own table holding all its columns (the documents' metadata and the units in their own
    /// table joined on Id to their root's; the map layers, themes, theme conditions and tooltips in
    /// their root's table, told apart by [Type]),
    /// one column a property of a plain type named as the property without the reference prefix
    /// (uui_Project is column Project) unless the given SQL names it otherwise (COLUMNS), enums
    /// stored as their names, references and collections as the entity declares them
    /// (AppendLink), and on the column of a Guid property holding another's Id the associations
    /// the given criteria join by (REFERENCES). The configuration pack's entities are mapped as
    /// dynamic models on the tables the model gives them. The configuration is kept when the object is cached
    /// (serialised); the session factory is built again from it by MakeSessionFactory.
    /// </summary>
    [Serializable]
    public class HBPersistance : IHBPersistance
    {
        private const string HBM_NAMESPACE = "urn:nhibernate-mapping-2.2";
        private static readonly GuidCombGenerator GUID_COMB_GENERATOR = new GuidCombGenerator();
        private static readonly string[] SYS_PROPERTIES = { "sysAction", "sysActionDesc", "sysDate", "sysUser", "uui_Snapshot" };
        // The given SQL reads the map layers, themes, theme conditions and tooltips each from one table by [Type]
        // (SavedSearchManager, LocationGroupManager, WebMapCPM)
        private static readonly Type[] SINGLE_TABLE_ROOTS = { typeof(MapLayerDefinition), typeof(MapLayerTheme), typeof(MapLayerThemeCondition), typeof(MapLayerThemeToolTip) };
        // The given SQL joins the documents' metadata and the units to their root's row on Id (DocumentsManager, UnitCPM)
        private static readonly Type[] JOINED_ROOTS = { typeof(Cydaria.HolebaseSI.Model.Documents.Document), typeof(PickList) };
        // Columns the given SQL names otherwise: a grid column's grid (GridCPM.LoadGridColumns)
        private static readonly Dictionary<string, string> COLUMNS = new Dictionary<string, string> { { "GridColumnDefinition.uui_GridDefinition", "GridDefinitionId" } };
        // Associations the given criteria join by name (CreateCriteria) where the classes keep only the
        // other's Id in a Guid property: (class, association, other class, that property). The property
        // is the class's for a reference (PickListCPM.ExistsFor's PickListGroupDefinition), the other's
        // for the rows referring to the class (PickListFlattener's PickListDefinition)
        private static readonly Tuple<Type, string, Type, string>[] REFERENCES =
        {
            Tuple.Create(typeof(PickList), "PickListGroupDefinition", typeof(PickListGroupDefinition), "uui_pickListGroupDefinition"),
            Tuple.Create(typeof(PickListDefinition), "PickListGroupDefinition", typeof(PickListGroupDefinition), "uui_pickListGroupDefinition"),
            Tuple.Create(typeof(PickListGroupDefinition), "PickListDefinition", typeof(PickListDefinition), "uui_pickListGroupDefinition"),
            Tuple.Create(typeof(Cydaria.HolebaseSI.Model.Documents.DocumentObjectLink), "Document", typeof(Cydaria.HolebaseSI.Model.Documents.Document), "uui_document"),
            Tuple.Create(typeof(Cydaria.HolebaseSI.Model.Documents.DocumentMetaData), "DocumentObjectLink", typeof(Cydaria.HolebaseSI.Model.Documents.DocumentObjectLink), "uui_document"),
            Tuple.Create(typeof(Cydaria.HolebaseSI.Model.Documents.DocumentMetaData), "Category", typeof(PickList), "uui_Category"),
            Tuple.Create(typeof(XMLMappingOutputDefinition), "XMLMappingInputDefinition", typeof(XMLMappingInputDefinition), "uui_XMLMappingInputDefinition"),
            Tuple.Create(typeof(DataEntryGridPositionDefinition), "DataEntryStepDefinition", typeof(DataEntryStepDefinition), "uui_DataEntryStepDefinition"),
            Tuple.Create(typeof(DataEntryStepDefinition), "DataEntryProfileDefinition", typeof(DataEntryProfileDefinition), "uui_DataEntryProfileDefinition"),
            Tuple.Create(typeof(GridDefinition), "DataEntryGridPositionDefinition", typeof(DataEntryGridPositionDefinition), "uui_GridDefinition"),
            Tuple.Create(typeof(MapDatasetIndex), "MapCoordinateSystem", typeof(MapCoordinateSystem), "uui_MapCoordinateSystem"),
            Tuple.Create(typeof(MapDatasetIndex), "MapLayerDefinitions", typeof(MapLayerDefinition), "uui_MapDatasetIndex"),
            Tuple.Create(typeof(MapLayerDefinition), "MapLegendGroups", typeof(MapLegendGroup), "uui_MapLayerDefinition"),
        };

        private Configuration _configuration;
        private readonly List<Guid> _mappedEntities = new List<Guid>();
        private readonly List<Guid> _mappedProperties = new List<Guid>();

        [NonSerialized]
        private ISessionFactory _sessionFactory;

        #region Set up

        public void Init()
        {
            _configuration = new Configuration();
            _configuration.SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(NHibernate.Dialect.MsSql2008Dialect).AssemblyQualifiedName);
            _configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, typeof(SqlClientDriver).AssemblyQualifiedName);
            _configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionProvider, typeof(NHibernate.Connection.DriverConnectionProvider).AssemblyQualifiedName);
            // Names are quoted in the mappings, so the database need not be asked for its keywords.
            _configuration.SetProperty(NHibernate.Cfg.Environment.Hbm2ddlKeyWords, "none");
            // Sessions reach SQL Server connections only; without one the factory is still built
            // (mappings, criteria SQL) and a session fails when it first needs the database.
            var sqlConnection = ServiceLocator.DatabaseConnection as DatabaseConnectionSQL;
            _configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionString, sqlConnection != null ? DirectSQLManager.BuildConnectionString(sqlConnection) : string.Empty);

            _configuration.AddXmlString(BuildStaticMapping(typeof(Entity).Assembly));
            AddGivenSqlColumns();
            LoadDynamicMapping();
        }

        /// <summary>
        /// Builds the session factory from the configuration, replacing any factory built before.
        /// </summary>
        public void MakeSessionFactory()
        {
            _sessionFactory?.Dispose();
            _sessionFactory = _configuration.BuildSessionFactory();
        }

        public void LoadDynamicMapping()
        {
            // Where the model declares a static class's text length (ConfigPack.Name), its column takes it
            var model = ServiceLocator.CPM.Model;
            foreach (var property in model.GetAllEntities().Where(e => e.IsStatic).SelectMany(model.GetPropertiesForEntity).Where(p => p.Type == DataType.String && p.Length > 0))
            {
                var column = _configuration.GetClassMapping(property.EntityName)?.PropertyClosureIterator.FirstOrDefault(p => p.Name == property.PropertyName)?.ColumnIterator.OfType<Column>().FirstOrDefault();
                if (column != null)
                {
                    column.Length = property.Length.Value;
                }
            }

            var entities = ServiceLocator.CPM.Model.GetAllEntities()
                .Where(e => !e.IsStatic && !e.IsView && !e.IsSystemView)
                .Select(e => ServiceLocator.CPM.Model.GetHierarchy(e))
                .ToArray();
            LoadDynamicMapping("DynamicModelMapping", entities);
        }

        public void LoadDynamicMapping(string name, params HierarchyEntityDefinition[] entities)
        {
            var xml = new StringBuilder();
            foreach (var entity in entities.Where(e => e != null && _configuration.GetClassMapping(e.EntityName) == null))
            {
                xml.Append(BuildDynamicClassMapping(entity));
                _mappedEntities.Add(entity.Entity.Id);
                _mappedProperties.AddRange(entity.Properties.Select(p => p.Id));
            }

            if (xml.Length > 0)
            {
                // name only tells the mapping documents apart in NHibernate's errors
                _configuration.AddXmlString("<!-- " + name + " -->" + Document(xml.ToString()));
            }
            MakeSessionFactory();
        }

        public void ResetSchema()
        {
            Init();
        }

        public void UpdateSchema()
        {
            new SchemaUpdate(_configuration).Execute(false, true);
        }

        public List<Guid> GetMappedProperties()
        {
            return _mappedProperties;
        }

        public List<Guid> GetMappedEntities()
        {
            return _mappedEntities;
        }

        public Guid GenerateGuidComb()
        {
            return (Guid)GUID_COMB_GENERATOR.Generate(null, null);
        }

        #endregion

        #region Queries

        public int Count<T>(DetachedCriteria detachedCriteria)
        {
            using (var session = OpenSession())
            {
                var criteria = CriteriaTransformer.Clone(detachedCriteria).GetExecutableCriteria(session);
                return Convert.ToInt32(criteria.SetProjection(Projections.RowCount()).UniqueResult());
            }
        }

        public int Count(string entityType)
        {
            using (var session = OpenSession())
            {
                return Convert.ToInt32(session.CreateCriteria(entityType).SetProjection(Projections.RowCount()).UniqueResult());
            }
        }

        /// <summary>
        /// The SQL NHibernate would run for the criteria, built without reaching the database.
        /// </summary>
        public string GetSql(DetachedCriteria detachedCriteria)
        {
            using (var session = OpenSession())
            {
                var criteria = (CriteriaImpl)detachedCriteria.GetExecutableCriteria(session);
                var factory = (ISessionFactoryImplementor)_sessionFactory;
                // A class name (DetachedCriteria.For<T>) resolves to the entity mapped for it
                string entityName = factory.GetImplementors(criteria.EntityOrClassName).First();
                var persister = (IOuterJoinLoadable)factory.GetEntityPersister(entityName);
                var loader = new CriteriaLoader(persister, factory, criteria, entityName, new Dictionary<string, IFilter>());
                return loader.SqlString.ToString();
            }
        }

        public List<T> List<T>(DetachedCriteria detachedCriteria)
        {
            using (var session = OpenSession())
            {
                return detachedCriteria.GetExecutableCriteria(session).List<T>().ToList();
            }
        }

        public List<T> List<T>(string entityType)
        {
            using (var session = OpenSession())
            {
                return session.CreateCriteria(entityType).List<T>().ToList();
            }
        }

        public IList<T> List<T>(string type, string idFeildName, Guid id)
        {
            using (var session = OpenSession())
            {
                return session.CreateCriteria(type).Add(Restrictions.Eq(idFeildName, id)).List<T>();
            }
        }

        public IList List(params DetachedCriteria[] detachedCriterias)
        {
            using (var session = OpenSession())
            {
                var results = new ArrayList();
                foreach (var detachedCriteria in detachedCriterias)
                {
                    results.Add(detachedCriteria.GetExecutableCriteria(session).List());
                }
                return results;
            }
        }

        public IList List(params Tuple<Type, DetachedCriteria>[] detachedCriterias)
        {
            using (var session = OpenSession())
            {
                var results = new ArrayList();
                foreach (var typeAndCriteria in detachedCriterias)
                {
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(typeAndCriteria.Item1));
                    typeAndCriteria.Item2.GetExecutableCriteria(session).List(list);
                    results.Add(list);
                }
                return results;
            }
        }

        /// <summary>
        /// The rows of the entity that belong to the current project, or all its rows when the
        /// entity holds no project id.
        /// </summary>
        public IList<T> ListForProject<T>(string entityType)
        {
            var criteria = DetachedCriteria.ForEntityName(entityType);
            string projectProperty = ModelNames.PROJECT_ID_PROPERTY_NAME;
            var mapping = _configuration.GetClassMapping(entityType);
            if (ServiceLocator.Manager.Project.HasCurrentProject && mapping != null && mapping.PropertyClosureIterator.Any(p => p.Name == projectProperty))
            {
                criteria.Add(Restrictions.Eq(projectProperty, ServiceLocator.Manager.Project.CurrentProjectID.Value));
            }
            return List<T>(criteria);
        }

        public IList<object> ListProjection(DetachedCriteria detachedCriteria)
        {
            return List<object>(detachedCriteria);
        }

        public T Load<T>(DetachedCriteria detachedCriteria)
        {
            using (var session = OpenSession())
            {
                return detachedCriteria.GetExecutableCriteria(session).SetMaxResults(1).List<T>().FirstOrDefault();
            }
        }

        public T Load<T>(string type, Guid id)
        {
            using (var session = OpenSession())
            {
                return (T)session.Get(type, id);
            }
        }

        #endregion

        #region Changes

        public void Save(Entity entity)
        {
            Save(new[] { entity });
        }

        public void Save(params Entity[] entites)
        {
            Save(entites, 0);
        }

        /// <summary>
        /// Inserts the entities in one transaction, flushing after every flushEvery entities
        /// (0: once at the end).
        /// </summary>
        public void Save(Entity[] entites, int flushEvery)
        {
            Write(entites, SysAction.insert, flushEvery, (session, entity) => session.Save(EntityName(entity), entity));
        }

        public void Update(params Entity[] entites)
        {
            Write(entites, SysAction.update, 0, (session, entity) => session.SaveOrUpdate(EntityName(entity), entity));
        }

        /// <summary>
        /// Marks the entities deleted: the rows stay, with sysAction delete. Queries of the model's
        /// classes through the mapping leave them out (BuildStaticMapping); the given SQL, and
        /// criteria on the configuration pack's entities (dynamic models), say so themselves.
        /// </summary>
        public void Delete(params Entity[] entities)
        {
            Write(entities, SysAction.delete, 0, (session, entity) => session.Update(EntityName(entity), entity));
        }

        /// <summary>
        /// Removes the entities' rows.
        /// </summary>
        public void HardDelete(params Entity[] entities)
        {
            using (var session = OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                foreach (var entity in entities)
                {
                    session.Delete(EntityName(entity), entity);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Runs the HQL update once for each table of named parameters, in one transaction.
        /// </summary>
        public void ExecuteUpdate(string query, params IDictionary<string, object>[] parameterTables)
        {
            using (var session = OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                foreach (var parameters in parameterTables)
                {
                    var hql = session.CreateQuery(query);
                    foreach (var parameter in parameters)
                    {
                        hql.SetParameter(parameter.Key, parameter.Value);
                    }
                    hql.ExecuteUpdate();
                }
                transaction.Commit();
            }
        }

        public void TruncateTable(string entityName)
        {
            ServiceLocator.DirectSQLManager.ExecuteNonQuery("TRUNCATE TABLE [" + GetMappedTableNameForType(entityName) + "]");
        }

        /// <summary>
        /// Compares each text value of the object with the length of the column it is stored in.
        /// </summary>
        public ValidationErrors ValidateFieldLengths(object data)
        {
            var errors = new ValidationErrors();
            var mapping = data == null ? null : ClassMapping(data);
            if (mapping == null)
            {
                return errors;
            }

            foreach (var property in mapping.PropertyClosureIterator)
            {
                var column = property.ColumnIterator.OfType<Column>().FirstOrDefault();
                var value = (data is DynamicModel model ? model[property.Name] : data.GetType().GetProperty(property.Name)?.GetValue(data, null)) as string;
                if (column != null && value != null && value.Length > column.Length)
                {
                    errors.Add(new ValidationError(property.Name + " is longer than " + column.Length + " characters", ValidationStatus.Error, ValidationSource.Persistency));
                }
            }
            return errors;
        }

        #endregion

        #region Mapping lookups

        public IEnumerable<SQLColumnDetail> GetMappedPropertiesForType(string entityName)
        {
            return ColumnDetails(_configuration.GetClassMapping(entityName));
        }

        public IEnumerable<SQLColumnDetail> GetMappedPropertiesForType(Type t)
        {
            return ColumnDetails(_configuration.GetClassMapping(t.Name));
        }

        public IEnumerable<SQLColumnDetail> GetMappedPropertiesForSavingType(Type t)
        {
            return ColumnDetails(_configuration.GetClassMapping(t.Name));
        }

        public string GetMappedTableNameForType(Type t)
        {
            return _configuration.GetClassMapping(t.Name)?.Table.Name;
        }

        public string GetMappedTableNameForType(string entityName)
        {
            return _configuration.GetClassMapping(entityName)?.Table.Name;
        }

        public string GetMappedSuperClassTableNameForType(Type t)
        {
            var mapping = _configuration.GetClassMapping(t.Name);
            return mapping != null && mapping.IdentityTable != mapping.Table ? mapping.Superclass.Table.Name : null;
        }

        /// <summary>
        /// The map layers, themes, theme conditions and tooltips share their root's table, told
        /// apart by [Type]; other classes have no discriminator.
        /// </summary>
        public bool TryGetDiscriminatorColumnAndValue(Type t, out string discriminatorTableName, out string discriminatorColumn, out string discriminatorValue)
        {
            var mapping = _configuration.GetClassMapping(t.Name);
            bool isDiscriminated = mapping != null && mapping.Discriminator != null;
            discriminatorTableName = isDiscriminated ? mapping.RootTable.Name : null;
            discriminatorColumn = isDiscriminated ? mapping.Discriminator.ColumnIterator.OfType<Column>().First().Name : null;
            discriminatorValue = isDiscriminated ? mapping.DiscriminatorValue : null;
            return isDiscriminated;
        }

        #endregion

        public void Dispose()
        {
            _sessionFactory?.Dispose();
            _sessionFactory = null;
        }

        #region Private

        private ISession OpenSession()
        {
            if (_sessionFactory == null)
            {
                throw new HBPersistanceException("The persistence has no session factory: Init or MakeSessionFactory first");
            }
            return _sessionFactory.OpenSession();
        }

        private void Write(Entity[] entities, SysAction sysAction, int flushEvery, Action<ISession, Entity> write)
        {
            using (var session = OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                int count = 0;
                foreach (var entity in entities)
                {
                    DirectSQLManagerBase.ApplyBusinessLogic(entity, sysAction);
                    write(session, entity);
                    if (flushEvery > 0 && ++count % flushEvery == 0)
                    {
                        session.Flush();
                        session.Clear();
                    }
                }
                transaction.Commit();
            }
        }

        private static string EntityName(Entity entity)
        {
            return entity is DynamicModel model ? model.Type : entity.GetType().Name;
        }

        private PersistentClass ClassMapping(object data)
        {
            return _configuration.GetClassMapping(data is DynamicModel model ? model.Type : data.GetType().Name);
        }

        private static IEnumerable<SQLColumnDetail> ColumnDetails(PersistentClass mapping)
        {
            if (mapping == null)
            {
                return Enumerable.Empty<SQLColumnDetail>();
            }

            var details = new List<SQLColumnDetail>();
            // the associations kept in no property (REFERENCES) are the criteria's only
            foreach (var property in mapping.PropertyClosureIterator.Where(p => p.PropertyAccessorName != "noop"))
            {
                var column = property.ColumnIterator.OfType<Column>().FirstOrDefault();
                if (column != null)
                {
                    // a union subclass's table holds the columns it inherits too
                    details.Add(new SQLColumnDetail((mapping is UnionSubclass ? mapping.Table : property.Value.Table).Name, property.Name, column.Name));
                }
            }
            // The Id first, in the table keyed first (a joined subclass's root's, whose columns come
            // first): the subclass's row, keyed on the root's, is written after it
            details.Insert(0, new SQLColumnDetail(mapping.IdentityTable.Name, "Id", "Id"));
            return details;
        }

        private static string Document(string classes)
        {
            return "<hibernate-mapping xmlns=\"" + HBM_NAMESPACE + "\" default-lazy=\"false\">" + classes + "</hibernate-mapping>";
        }

        private static string Quote(string name)
        {
            return "`" + SecurityElement.Escape(name) + "`";
        }

        #region Static classes

        /// <summary>
        /// The mapping of every entity class of the model assembly, each class under its nearest
        /// mapped base class; rows marked deleted (sysAction delete) are left out of what is read.
        /// </summary>
        private static string BuildStaticMapping(Assembly assembly)
        {
            var types = assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsGenericTypeDefinition && typeof(Entity).IsAssignableFrom(t)
                            && t != typeof(Entity) && t != typeof(CPMEntity) && t != typeof(DynamicModel)
                            // AuditManager fills the audit log's entries (AuditLog) from its own query,
                            // DocumentsManager the documents' link data (DocumentEntityLinkData) from its own
                            && t != typeof(Cydaria.HolebaseSI.Model.Security.AuditLog) && t != typeof(Cydaria.HolebaseSI.Model.Documents.DocumentEntityLinkData)
                            // NHibernate builds entities through a constructor without arguments
                            && (t.IsAbstract || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null))
                .ToList();

            var xml = new StringBuilder();
            foreach (var root in types.Where(t => t.BaseType == typeof(Entity) || t.BaseType == typeof(CPMEntity)))
            {
                xml.Append("<class name=\"").Append(SecurityElement.Escape(root.AssemblyQualifiedName)).Append("\" entity-name=\"").Append(root.Name).Append("\" table=\"").Append(Quote(TableName(root)))
                   .Append("\"").Append(root.IsAbstract ? " abstract=\"true\"" : string.Empty)
                   // a soft delete only marks the row (Delete): what is read leaves it out
                   .Append(" where=\"sysAction is null or sysAction &lt;&gt; 'delete'\"")
                   // a view is made by its script (VIEW_ViewProjectUser), not by UpdateSchema
                   .Append(TableName(root).StartsWith("VIEW_") ? " schema-action=\"none\"" : string.Empty).Append(">");
                xml.Append("<id name=\"Id\" column=\"Id\" type=\"Guid\"><generator class=\"assigned\"/></id>");
                bool isSingleTable = SINGLE_TABLE_ROOTS.Contains(root);
                if (isSingleTable)
                {
                    xml.Append("<discriminator column=\"`Type`\" type=\"String\"/>");
                }
                AppendProperties(xml, root, true, types);
                AppendSubclasses(xml, root, types, isSingleTable ? root : null, JOINED_ROOTS.Contains(root));
                xml.Append("</class>");
            }
            return Document(xml.ToString());
        }

        /// <summary>
        /// What the given SQL keeps in these tables beyond their classes' properties: the rows that
        /// the audit log's triggers (AuditManager.ApplyTriggers) and DataCountManager.AddCount add
        /// without an Id take it from its default; the data counts and section lines are kept by
        /// project (DataCountManager, SectionLineManager), the counts with the time they were cached.
        /// </summary>
        private void AddGivenSqlColumns()
        {
            foreach (var type in new[] { typeof(AuditItem), typeof(Cydaria.HolebaseSI.Model.Model.CacheDataCount) })
            {
                _configuration.GetClassMapping(type.Name).Table.GetColumn(new Column("Id")).DefaultValue = "NEWSEQUENTIALID()";
            }
            foreach (var type in new[] { typeof(Cydaria.HolebaseSI.Model.Model.CacheDataCount), typeof(Cydaria.HolebaseSI.Model.Map.SectionLine) })
            {
                _configuration.GetClassMapping(type.Name).Table.AddColumn(new Column("`Project`") { SqlType = "UNIQUEIDENTIFIER" });
            }
            _configuration.GetClassMapping(typeof(Cydaria.HolebaseSI.Model.Model.CacheDataCount).Name).Table.AddColumn(new Column("`DateCached`") { SqlType = "DATETIME2" });
        }

        /// <summary>
        /// The subclasses of parent: each in its own table holding all its columns (an abstract
        /// one has none), or its own columns joined on Id to its root's, or, under a single-table
        /// root, in the root's table with its name less the root's as its [Type]
        /// (SavedSearchCentroidSqlMapLayerDefinition is SavedSearchCentroidSql).
        /// </summary>
        private static void AppendSubclasses(StringBuilder xml, Type parent, List<Type> types, Type singleTableRoot, bool isJoined)
        {
            string element = singleTableRoot != null ? "subclass" : isJoined ? "joined-subclass" : "union-subclass";
            foreach (var subclass in types.Where(t => t.BaseType == parent))
            {
                xml.Append("<").Append(element).Append(" name=\"").Append(SecurityElement.Escape(subclass.AssemblyQualifiedName)).Append("\" entity-name=\"").Append(subclass.Name)
                   .Append(singleTableRoot != null ? "\" discriminator-value=\"" + subclass.Name.Replace(singleTableRoot.Name, string.Empty) : "\" table=\"" + Quote(TableName(subclass)))
                   .Append("\"").Append(subclass.IsAbstract ? " abstract=\"true\"" : string.Empty).Append(">");
                if (isJoined)
                {
                    xml.Append("<key column=\"Id\"/>");
                }
                AppendProperties(xml, subclass, false, types);
                AppendSubclasses(xml, subclass, types, singleTableRoot, isJoined);
                xml.Append("</").Append(element).Append(">");
            }
        }

        /// <summary>
        /// The table of a class as the model (ModelCPM.AddStaticEntityDefinitions) and the given SQL
        /// name it: CPM_ and the class name for the configuration pack's classes (CPMEntity, or in
        /// the ConfigurationPack namespaces, as ConfigPack and MapCoordinateSystem) and the saved
        /// searches' (SearchDefinition and its parts), SYS_ for the documents' classes and the rest,
        /// VIEW_ for the project users' view; audit items are SYS_AuditLog's, where the given SQL
        /// (AuditManager's triggers and readers) keeps them.
        /// </summary>
        private static string TableName(Type type)
        {
            if (type == typeof(Cydaria.HolebaseSI.Model.Project.ViewProjectUser))
            {
                return "VIEW_" + type.Name;
            }
            if (type == typeof(AuditItem))
            {
                return "SYS_AuditLog";
            }
            bool isConfigPack = type.Namespace != typeof(Cydaria.HolebaseSI.Model.Documents.Document).Namespace
                && (typeof(CPMEntity).IsAssignableFrom(type) || type.Namespace.StartsWith(typeof(ConfigPack).Namespace) || type.Namespace == typeof(SearchDefinition).Namespace);
            return (isConfigPack ? "CPM_" : "SYS_") + type.Name;
        }

        /// <summary>
        /// The properties the class introduces (with those of the unmapped Entity and CPMEntity
        /// bases for a root) that have a getter, a setter, a value of their own and a type a column
        /// can hold, text as long as the model's character columns; the flag that keeps a
        /// configuration pack entity's pack id is not stored. A property that isn't public is stored
        /// where the entity declares it [DataMember] (the filter's value and its type), in the order
        /// it declares them; so are its references and collections (AppendLink).
        /// </summary>
        private static void AppendProperties(StringBuilder xml, Type type, bool isRoot, List<Type> types)
        {
            var declaringTypes = new HashSet<Type> { type };
            if (isRoot)
            {
                declaringTypes.Add(typeof(Entity));
                declaringTypes.Add(typeof(CPMEntity));
            }

            foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(p => p.GetCustomAttribute<DataMemberAttribute>()?.Order ?? -1))
            {
                var getter = property.GetGetMethod(true);
                var setter = property.GetSetMethod(true);
                bool isDeclared = property.IsDefined(typeof(DataMemberAttribute), true);
                if (property.Name == "Id" || property.Name == "DisableConfigPackIdReset" || getter == null || setter == null || property.GetIndexParameters().Length > 0
                    || !declaringTypes.Contains(getter.GetBaseDefinition().DeclaringType) || !(getter.IsPublic ? HasOwnField(property) : isDeclared))
                {
                    continue;
                }

                string mappingType = MappingType(property.PropertyType);
                if (mappingType != null)
                {
                    AppendProperty(xml, property.Name, mappingType, property.PropertyType == typeof(SqlGeometry) ? "geometry" : null, property.PropertyType == typeof(string) ? ModelCPM.DEFAULT_STRING_LENGTH : (int?)null, ColumnName(type, property.Name));
                }
                else if (isDeclared)
                {
                    AppendLink(xml, type, property, types);
                }
            }

            // Read by the criteria only: nothing is kept or written through them, and a reference whose
            // row is not found (deleted) stays null, so the class loads as it did without them
            foreach (var reference in REFERENCES.Where(r => r.Item1 == type))
            {
                bool isReference = reference.Item1.GetProperty(reference.Item4) != null;
                xml.Append(isReference ? "<many-to-one" : "<bag").Append(" name=\"").Append(reference.Item2).Append("\" access=\"noop\"");
                string column = Quote(ColumnName(isReference ? reference.Item1 : reference.Item3, reference.Item4));
                xml.Append(isReference
                    ? " entity-name=\"" + reference.Item3.Name + "\" column=\"" + column + "\" insert=\"false\" update=\"false\" not-found=\"ignore\" foreign-key=\"none\"/>"
                    : " inverse=\"true\" lazy=\"true\"><key column=\"" + column + "\" foreign-key=\"none\"/><one-to-many entity-name=\"" + reference.Item3.Name + "\"/></bag>");
            }
        }

        /// <summary>
        /// A reference to another mapped class in a column named after the property, or a list or
        /// collection of one keyed on a column named after the owning class in the element's
        /// table: the element keeps that key itself, in that property's column, where it has the
        /// property for it (GridColumnDefinition.uui_GridDefinition, column GridDefinitionId), else
        /// the owner writes it, with the list's order in [Position]. What the owner writes it saves
        /// and deletes with itself.
        /// </summary>
        private static void AppendLink(StringBuilder xml, Type owner, PropertyInfo property, List<Type> types)
        {
            var type = property.PropertyType;
            if (types.Contains(type))
            {
                xml.Append("<many-to-one name=\"").Append(property.Name).Append("\" entity-name=\"").Append(type.Name).Append("\" column=\"").Append(Quote(property.Name)).Append("\" cascade=\"all\" foreign-key=\"none\"/>");
                return;
            }

            var definition = type.IsGenericType ? type.GetGenericTypeDefinition() : null;
            if ((definition != typeof(IList<>) && definition != typeof(ICollection<>)) || !types.Contains(type.GetGenericArguments()[0]))
            {
                return;
            }
            var element = type.GetGenericArguments()[0];
            bool isInverse = element.GetProperty(ModelCPM.AddIdPrefixToPropertyName(owner.Name)) != null;
            string collection = definition == typeof(IList<>) && !isInverse ? "list" : "bag";
            xml.Append("<").Append(collection).Append(" name=\"").Append(property.Name).Append("\"").Append(isInverse ? " inverse=\"true\"" : " cascade=\"all\"").Append(">");
            xml.Append("<key column=\"").Append(Quote(ColumnName(element, ModelCPM.AddIdPrefixToPropertyName(owner.Name)))).Append("\" foreign-key=\"none\"/>");
            if (collection == "list")
            {
                xml.Append("<index column=\"`Position`\"/>");
            }
            xml.Append("<one-to-many entity-name=\"").Append(element.Name).Append("\"/></").Append(collection).Append(">");
        }

        /// <summary>
        /// The column of a class's property: the property's name without the reference prefix, or
        /// the one the given SQL reads (COLUMNS).
        /// </summary>
        private static string ColumnName(Type type, string propertyName)
        {
            return COLUMNS.TryGetValue(type.Name + "." + propertyName, out var column) ? column : ModelCPM.RemoveIdPrefixFromPropertyName(propertyName);
        }

        /// <summary>
        /// Whether the property keeps its own value (an automatic property, or a field named after
        /// it), rather than being another name for a value kept elsewhere (Scale for DecimalPlaces).
        /// </summary>
        private static bool HasOwnField(PropertyInfo property)
        {
            var fields = DeclaredFieldNames(property.GetGetMethod(true).GetBaseDefinition().DeclaringType);
            return fields.Contains("<" + property.Name + ">k__BackingField") || fields.Contains("_" + property.Name.ToLowerInvariant());
        }

        private static HashSet<string> DeclaredFieldNames(Type type)
        {
            return new HashSet<string>(type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                .Select(f => f.Name.StartsWith("<") ? f.Name : f.Name.ToLowerInvariant()));
        }

        #endregion

        #region Dynamic models

        /// <summary>
        /// A configuration pack entity as a dynamic model: its properties in the entity's table,
        /// and those the model keeps in other tables joined on Id.
        /// </summary>
        private static string BuildDynamicClassMapping(HierarchyEntityDefinition entity)
        {
            var xml = new StringBuilder();
            xml.Append("<class entity-name=\"").Append(SecurityElement.Escape(entity.EntityName)).Append("\" table=\"").Append(Quote(entity.Entity.TableName)).Append("\">");
            xml.Append("<tuplizer entity-mode=\"dynamic-map\" class=\"").Append(SecurityElement.Escape(typeof(DynamicModel).Assembly.GetType("Cydaria.HolebaseSI.Model.Dynamic.DynamicModelTuplizer").AssemblyQualifiedName)).Append("\"/>");
            xml.Append("<id name=\"Id\" column=\"Id\" type=\"Guid\"><generator class=\"assigned\"/></id>");

            // The model names the snapshot Snapshot: it is kept as Entity's uui_Snapshot, below
            var byTable = entity.Properties
                .Where(p => p.PropertyName != "Id" && !SYS_PROPERTIES.Contains(p.PropertyName) && p.PropertyName != ModelNames.SNAPSHOT && !p.IsCollection && MappingType(StoredType(p)) != null)
                .GroupBy(p => ServiceLocator.CPM.Model.GetTableNameForProperty(p))
                .ToList();
            // NHibernate's mapping schema takes a class's properties before its joins
            foreach (var property in byTable.Where(g => g.Key == entity.Entity.TableName).SelectMany(g => g))
            {
                AppendDynamicProperty(xml, property);
            }
            foreach (var name in SYS_PROPERTIES)
            {
                AppendProperty(xml, name, MappingType(typeof(Entity).GetProperty(name).PropertyType), null, null);
            }
            foreach (var table in byTable.Where(g => g.Key != entity.Entity.TableName))
            {
                xml.Append("<join table=\"").Append(Quote(table.Key)).Append("\" optional=\"true\"><key column=\"Id\"/>");
                foreach (var property in table)
                {
                    AppendDynamicProperty(xml, property);
                }
                xml.Append("</join>");
            }
            xml.Append("</class>");
            return xml.ToString();
        }

        private static void AppendDynamicProperty(StringBuilder xml, PropertyDefinition property)
        {
            AppendProperty(xml, property.PropertyName, MappingType(StoredType(property)), property.Type == DataType.Geometry ? "geometry" : null, property.Type == DataType.String ? property.Length : null);
        }

        #endregion

        /// <summary>
        /// The type of a model property's column: pick lists and links to other entities are held
        /// as Guid keys (CLRDataType); geometry, which CLRType doesn't name, as SqlGeometry.
        /// </summary>
        private static Type StoredType(PropertyDefinition property)
        {
            return property.Type == DataType.Geometry ? typeof(SqlGeometry) : property.CLRDataType;
        }

        private static void AppendProperty(StringBuilder xml, string propertyName, string mappingType, string sqlType, int? length, string column = null)
        {
            xml.Append("<property name=\"").Append(SecurityElement.Escape(propertyName)).Append("\" type=\"").Append(SecurityElement.Escape(mappingType)).Append("\">");
            xml.Append("<column name=\"").Append(Quote(column ?? ModelCPM.RemoveIdPrefixFromPropertyName(propertyName))).Append("\"");
            if (sqlType != null)
            {
                xml.Append(" sql-type=\"").Append(sqlType).Append("\"");
            }
            if (length.HasValue && length.Value > 0)
            {
                xml.Append(" length=\"").Append(length.Value).Append("\"");
            }
            xml.Append("/></property>");
        }

        /// <summary>
        /// The NHibernate type of a column holding values of the type; null for types no column
        /// holds (collections, other entities).
        /// </summary>
        private static string MappingType(Type type)
        {
            var plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain.IsEnum)
            {
                return typeof(NHibernate.Type.EnumStringType<>).MakeGenericType(plain).AssemblyQualifiedName;
            }
            if (plain == typeof(SqlGeometry))
            {
                return typeof(SqlGeometryUserType).AssemblyQualifiedName;
            }
            if (plain.IsPrimitive || plain == typeof(string) || plain == typeof(decimal) || plain == typeof(DateTime)
                || plain == typeof(Guid) || plain == typeof(TimeSpan) || plain == typeof(byte[]))
            {
                return plain.FullName;
            }
            return null;
        }

        #endregion
    }
}
