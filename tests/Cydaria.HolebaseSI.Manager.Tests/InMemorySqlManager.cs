using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Persistance;
using NHibernate.Criterion;
using NHibernate.Impl;
using Cydaria.HolebaseSI.Model.SystemConfiguration;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// Test helper in place of a SQL Server: a query loading entities (selecting their Id) reads
    /// every row held for the first table it selects from, whatever its conditions (columns named
    /// as the mapped properties, enums as their names); the server's time is read as this
    /// machine's; other queries read nothing, and other statements are recorded and change nothing.
    /// </summary>
    public sealed class InMemorySqlManager : DirectSQLManagerBase
    {
        private readonly Dictionary<string, Tuple<Type, IList>> _tables = new Dictionary<string, Tuple<Type, IList>>(StringComparer.OrdinalIgnoreCase);

        public List<string> Statements { get; } = new List<string>();

        /// <summary>
        /// When set, the persistence that a reset makes (a new HBPersistance, whose sessions would
        /// reach the server) is taken into this recording persistence as its mapping as soon as the
        /// reset reads from here.
        /// </summary>
        public RecordingPersistance Persistance { get; set; }

        public void Add<T>(params T[] rows)
        {
            _tables[ServiceLocator.Persistance.GetMappedTableNameForType(typeof(T))] = Tuple.Create(typeof(T), (IList)rows.ToList());
        }

        public override IDataReader ExecuteReader(DirectSQLQuery query, CommandBehavior? commandBehaviour)
        {
            KeepRecording();
            Statements.Add(query.Sql);
            var table = new DataTable();
            var from = Regex.Match(query.Sql, @"\bFROM\s+\[?(?:dbo\]?\.\[?)?(\w+)", RegexOptions.IgnoreCase);
            if (from.Success && query.Sql.Contains("AS [Id]") && _tables.TryGetValue(from.Groups[1].Value, out var rows))
            {
                var properties = ServiceLocator.Persistance.GetMappedPropertiesForType(rows.Item1).Select(c => rows.Item1.GetProperty(c.PropertyName)).ToList();
                foreach (var property in properties)
                {
                    table.Columns.Add(property.Name, typeof(object));
                }
                foreach (var row in rows.Item2)
                {
                    table.Rows.Add(properties.Select(p => p.GetValue(row, null)).Select(v => v == null ? DBNull.Value : v.GetType().IsEnum ? v.ToString() : v).ToArray());
                }
            }
            else if (Regex.IsMatch(query.Sql, @"^\s*select\s+getdate\(\)\s*;?\s*$", RegexOptions.IgnoreCase))
            {
                table.Columns.Add("Now", typeof(DateTime));
                table.Rows.Add(DateTime.Now);
            }
            return table.CreateDataReader();
        }

        public override int ExecuteNonQuery(DirectSQLQuery query)
        {
            KeepRecording();
            Statements.Add(query.Sql);
            return 0;
        }

        public override object ExecuteScalar(DirectSQLQuery query)
        {
            KeepRecording();
            Statements.Add(query.Sql);
            return 0;
        }

        public override IList List(SQLCriteria[] detachedCriterias) => new ArrayList();
        protected override int ExecuteNonQueries(DirectSQLQuery[] queries) => queries.Sum(ExecuteNonQuery);
        public override IDbConnection DBConnection => null;
        public override bool HasConnection => true;
        public override string DatabaseName => "InMemory";
        public override DatabaseConnection DatabaseConnection => null;
        public override DatabaseConnectionStatusDetails TestConnection() => new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.Ok);
        public override void ConnectToDatabase() { }
        public override void Dispose() { }
        public override void ExecuteBulkCopy(DirectSqlBulkCopy directSqlBulkCopy, IDbTransaction transaction) { }
        public override DirectSQLManager GetMasterDatabase(string username = null, string password = null) => null;
        public override void LinkUserToDatabase(string databaseName, string username) { }
        public override void CreateDatabase(string databaseName) { }
        public override void CreateDatabaseUser(string databaseName, string username, string password) { }

        private void KeepRecording()
        {
            if (Persistance != null && ServiceLocator.Persistance is HBPersistance mapping)
            {
                Persistance.Mapping = mapping;
                ServiceLocator.Persistance = Persistance;
            }
        }
    }

    /// <summary>
    /// Test helper: the session persistence with its mapping (built by the real HBPersistance,
    /// dynamic models included), whose writes are recorded instead of reaching a database, and
    /// whose queries find nothing (one empty result for each query asked at once, a row count of
    /// 0) but a load by Id finds the last record written with that Id, and any other load the first
    /// record held of its type, whatever its conditions.
    /// </summary>
    public sealed class RecordingPersistance : IHBPersistance
    {
        private HBPersistance _mapping;

        public RecordingPersistance(HBPersistance mapping)
        {
            _mapping = mapping;
        }

        internal HBPersistance Mapping
        {
            set { _mapping = value; }
        }

        public List<Entity> Written { get; } = new List<Entity>();

        public List<object> Held { get; } = new List<object>();

        public void Save(Entity entity) => Written.Add(entity);
        public void Save(Entity[] entites, int flushEvery) => Written.AddRange(entites);
        public void Save(params Entity[] entites) => Written.AddRange(entites);
        public void Update(params Entity[] entites) => Written.AddRange(entites);
        public void Delete(params Entity[] entities) => Written.AddRange(entities);
        public void HardDelete(params Entity[] entities) => Written.AddRange(entities);
        public void ExecuteUpdate(string query, params IDictionary<string, object>[] parameterTables) { }
        public void TruncateTable(string entityName) { }
        public int Count<T>(DetachedCriteria detachedCriteria) => 0;
        public int Count(string entityType) => 0;
        public List<T> List<T>(DetachedCriteria detachedCriteria) => CountsRows(detachedCriteria) ? new List<T> { default(T) } : new List<T>();
        public List<T> List<T>(string entityType) => new List<T>();
        public IList<T> List<T>(string type, string idFeildName, Guid id) => new List<T>();
        public IList List(params DetachedCriteria[] detachedCriterias) => new ArrayList();
        public IList List(params Tuple<Type, DetachedCriteria>[] detachedCriterias) => new ArrayList(detachedCriterias.Select(c => Activator.CreateInstance(typeof(List<>).MakeGenericType(c.Item1))).ToList());
        public IList<T> ListForProject<T>(string entityType) => new List<T>();
        public IList<object> ListProjection(DetachedCriteria detachedCriteria) => new List<object>();
        public T Load<T>(DetachedCriteria detachedCriteria)
        {
            var byId = Criteria(detachedCriteria).IterateExpressionEntries().Select(e => e.Criterion).OfType<IdentifierEqExpression>().FirstOrDefault();
            if (byId == null)
            {
                return Held.OfType<T>().FirstOrDefault();
            }
            object id = typeof(IdentifierEqExpression).GetField("value", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(byId);
            return Written.OfType<T>().LastOrDefault(e => Equals(((Entity)(object)e).Id, id));
        }
        public T Load<T>(string type, Guid id) => default(T);
        public string GetSql(DetachedCriteria detachedCriteria) => _mapping.GetSql(detachedCriteria);
        public List<Guid> GetMappedProperties() => _mapping.GetMappedProperties();
        public List<Guid> GetMappedEntities() => _mapping.GetMappedEntities();
        public void Init() { }
        public void LoadDynamicMapping() => _mapping.LoadDynamicMapping();
        public void LoadDynamicMapping(string name, params HierarchyEntityDefinition[] entities) => _mapping.LoadDynamicMapping(name, entities);
        public void ResetSchema() { }
        public void UpdateSchema() { }
        public Guid GenerateGuidComb() => _mapping.GenerateGuidComb();
        public ValidationErrors ValidateFieldLengths(object data) => _mapping.ValidateFieldLengths(data);
        public IEnumerable<SQLColumnDetail> GetMappedPropertiesForType(string entityName) => _mapping.GetMappedPropertiesForType(entityName);
        public IEnumerable<SQLColumnDetail> GetMappedPropertiesForSavingType(Type t) => _mapping.GetMappedPropertiesForSavingType(t);
        public IEnumerable<SQLColumnDetail> GetMappedPropertiesForType(Type t) => _mapping.GetMappedPropertiesForType(t);
        public string GetMappedTableNameForType(Type t) => _mapping.GetMappedTableNameForType(t);
        public string GetMappedSuperClassTableNameForType(Type t) => _mapping.GetMappedSuperClassTableNameForType(t);
        public string GetMappedTableNameForType(string entityName) => _mapping.GetMappedTableNameForType(entityName);
        public bool TryGetDiscriminatorColumnAndValue(Type t, out string discriminatorTableName, out string discriminatorColumn, out string discriminatorValue)
            => _mapping.TryGetDiscriminatorColumnAndValue(t, out discriminatorTableName, out discriminatorColumn, out discriminatorValue);
        public void Dispose() { }

        private static bool CountsRows(DetachedCriteria detachedCriteria) => Criteria(detachedCriteria).Projection is RowCountProjection;

        private static CriteriaImpl Criteria(DetachedCriteria detachedCriteria)
            => (CriteriaImpl)typeof(DetachedCriteria).GetMethod("GetCriteriaImpl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(detachedCriteria, null);
    }
}
