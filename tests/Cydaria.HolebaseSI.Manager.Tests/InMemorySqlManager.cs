using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using NHibernate.Criterion;
using NHibernate.Impl;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Xunit;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// Test helper in place of a SQL Server: a query loading entities (selecting their Id) reads
    /// the rows held for the first table it selects from (columns named as the mapped properties,
    /// enums as their names) that meet the conditions "[alias.]Column = @parameter" its WHERE joins
    /// by AND, on that table or on a table inner-joined to it by "alias.Column = table.Id"; its
    /// other conditions are not read. The server's time is read as this machine's, a MAX as over no
    /// rows (NULL), a select of plain columns from elsewhere as those columns with no rows; other
    /// queries read nothing, and other statements are recorded and change nothing.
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

        /// <summary>
        /// Rows of a model entity (Project, LocationDetails ...), under its table.
        /// </summary>
        public void Add(params DynamicModel[] rows)
        {
            _tables[ServiceLocator.Persistance.GetMappedTableNameForType(rows[0].Type)] = Tuple.Create(typeof(DynamicModel), (IList)rows.ToList());
        }

        public override IDataReader ExecuteReader(DirectSQLQuery query, CommandBehavior? commandBehaviour)
        {
            KeepRecording();
            Statements.Add(query.Sql);
            var table = new DataTable();
            var from = Regex.Match(query.Sql, @"\bFROM\s+\[?(?:dbo\]?\.\[?)?(\w+)\]?(?:\s+(?:AS\s+)?(?!WHERE\b|INNER\b|LEFT\b|JOIN\b|ORDER\b|GROUP\b)(\w+))?", RegexOptions.IgnoreCase);
            if (from.Success && query.Sql.Contains("AS [Id]") && _tables.TryGetValue(from.Groups[1].Value, out var rows))
            {
                var properties = Columns(rows).Select(c => c.PropertyName).ToList();
                foreach (var property in properties)
                {
                    table.Columns.Add(property, typeof(object));
                }
                string alias = from.Groups[2].Success ? from.Groups[2].Value : from.Groups[1].Value;
                foreach (var row in rows.Item2.Cast<object>().Where(r => Meets(query, alias, rows, r)))
                {
                    table.Rows.Add(properties.Select(p => Value(row, p)).Select(v => v == null ? DBNull.Value : v.GetType().IsEnum ? v.ToString() : v).ToArray());
                }
            }
            else if (Regex.IsMatch(query.Sql, @"^\s*select\s+getdate\(\)\s*;?\s*$", RegexOptions.IgnoreCase))
            {
                table.Columns.Add("Now", typeof(DateTime));
                table.Rows.Add(DateTime.Now);
            }
            else if (Regex.IsMatch(query.Sql, @"^\s*select\s+max\(", RegexOptions.IgnoreCase))
            {
                table.Columns.Add("Max", typeof(object));
                table.Rows.Add(DBNull.Value);
            }
            else if (Regex.Match(query.Sql, @"^\s*select\s+(\w+(?:\s*,\s*\w+)*)\s+from\s", RegexOptions.IgnoreCase) is var selected && selected.Success)
            {
                foreach (var column in selected.Groups[1].Value.Split(','))
                {
                    table.Columns.Add(column.Trim(), typeof(object));
                }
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

        private static IEnumerable<SQLColumnDetail> Columns(Tuple<Type, IList> rows)
        {
            return rows.Item1 == typeof(DynamicModel)
                ? ServiceLocator.Persistance.GetMappedPropertiesForType(((DynamicModel)rows.Item2[0]).Type).GroupBy(c => c.PropertyName).Select(c => c.First())
                : ServiceLocator.Persistance.GetMappedPropertiesForType(rows.Item1);
        }

        private static object Value(object row, string property)
        {
            var model = row as DynamicModel;
            return model == null ? row.GetType().GetProperty(property).GetValue(row, null) : property == "Id" ? model.Id : model[property];
        }

        /// <summary>
        /// Whether the row meets the query's conditions "[alias.]Column = @parameter" joined by AND
        /// at the top of its WHERE (none when an OR joins them there), on the row's own table or on
        /// a held table inner-joined to it by "joined.Column = alias.Id".
        /// </summary>
        private bool Meets(DirectSQLQuery query, string alias, Tuple<Type, IList> rows, object row)
        {
            List<string> parts = null;
            int depth = 0;
            string sql = query.Sql;
            for (int i = 0; i < sql.Length; i++)
            {
                depth += sql[i] == '(' ? 1 : sql[i] == ')' ? -1 : 0;
                if (parts == null)
                {
                    parts = depth == 0 && Regex.IsMatch(sql.Substring(i), @"^\sWHERE\s", RegexOptions.IgnoreCase) ? new List<string> { string.Empty } : null;
                    i += parts == null ? 0 : 6;
                }
                else if (depth == 0 && Regex.IsMatch(sql.Substring(i), @"^\s(AND|OR)\s", RegexOptions.IgnoreCase))
                {
                    if (char.ToUpper(sql[i + 1]) == 'O')
                    {
                        return true;
                    }
                    parts.Add(string.Empty);
                    i += 4;
                }
                else
                {
                    parts[parts.Count - 1] += sql[i];
                }
            }
            foreach (var part in parts ?? new List<string>())
            {
                var condition = Regex.Match(part, @"^[\s(]*(?:\[?(\w+)\]?\.)?\[?(\w+)\]?\s*=\s*(@\w+)[\s)]*$");
                if (!condition.Success || !query.Parameters.ContainsKey(condition.Groups[3].Value))
                {
                    continue;
                }
                string on = condition.Groups[1].Value;
                object value = query.Parameters[condition.Groups[3].Value];
                if (on == string.Empty || on.Equals(alias, StringComparison.OrdinalIgnoreCase))
                {
                    if (!Equal(rows, row, condition.Groups[2].Value, value))
                    {
                        return false;
                    }
                    continue;
                }
                var join = Regex.Match(sql, @"\bINNER\s+JOIN\s+\[?(\w+)\]?\s+" + on + @"\s+ON\s+" + on + @"\.\[?(\w+)\]?\s*=\s*" + alias + @"\.\[?Id\]?", RegexOptions.IgnoreCase);
                if (join.Success)
                {
                    Tuple<Type, IList> joined;
                    if (!_tables.TryGetValue(join.Groups[1].Value, out joined) || !joined.Item2.Cast<object>().Any(j => Equal(joined, j, join.Groups[2].Value, Value(row, "Id")) && Equal(joined, j, condition.Groups[2].Value, value)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static bool Equal(Tuple<Type, IList> rows, object row, string column, object value)
        {
            var property = Columns(rows).FirstOrDefault(c => c.ColumnName.Equals(column, StringComparison.OrdinalIgnoreCase));
            return property == null || string.Equals(Convert.ToString(Value(row, property.PropertyName)), Convert.ToString(value), StringComparison.OrdinalIgnoreCase);
        }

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
    /// dynamic models included), whose writes are recorded instead of reaching a database. A typed
    /// query (List or Count of T) finds the records held of its class that meet its conditions (equal, null,
    /// id, not, and, or), in the order held, or counts them; queries asked at once find one empty
    /// result each; other queries find nothing. A load by Id finds the last record written with
    /// that Id, any other load the first record held of its type, whatever its conditions; a load
    /// by type and id finds the record held with that id.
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
        public int Count<T>(DetachedCriteria detachedCriteria) => Found(Criteria(detachedCriteria)).Count;
        public int Count(string entityType) => 0;
        public List<T> List<T>(DetachedCriteria detachedCriteria)
        {
            var criteria = Criteria(detachedCriteria);
            var found = Found(criteria);
            return criteria.Projection is RowCountProjection ? new List<T> { (T)(object)found.Count } : found.Cast<T>().ToList();
        }

        /// <summary>
        /// The records held of the criteria's class (or entity, by its class's name) that meet its
        /// own conditions, named with or without its alias; conditions on a joined alias or
        /// criteria are not read.
        /// </summary>
        private List<object> Found(CriteriaImpl criteria)
        {
            return Held.Where(x => (x.GetType().FullName == criteria.EntityOrClassName || x.GetType().Name == criteria.EntityOrClassName)
                && criteria.IterateExpressionEntries().Where(e => e.Criteria == criteria).All(e => Meets(x, e.Criterion, criteria.Alias + "."))).ToList();
        }

        private static bool Meets(object record, ICriterion criterion, string alias)
        {
            Func<string, bool> joined = name => name.Contains(".") && !name.StartsWith(alias);
            Func<string, object> value = name => record.GetType().GetProperty(name.StartsWith(alias) ? name.Substring(alias.Length) : name).GetValue(record);
            switch (criterion)
            {
                case SimpleExpression x when (string)Part(x, "op") == " = ": return joined(x.PropertyName) || Equals(value(x.PropertyName), x.Value);
                case NullExpression x: return joined((string)Part(x, "_propertyName")) || value((string)Part(x, "_propertyName")) == null;
                case IdentifierEqExpression x: return Equals(((Entity)record).Id, Part(x, "value"));
                case NotExpression x: return !Meets(record, (ICriterion)Part(x, "_criterion"), alias);
                case AndExpression x: return Meets(record, (ICriterion)Part(x, "_lhs"), alias) && Meets(record, (ICriterion)Part(x, "_rhs"), alias);
                case OrExpression x: return Meets(record, (ICriterion)Part(x, "_lhs"), alias) || Meets(record, (ICriterion)Part(x, "_rhs"), alias);
                default: throw new NotSupportedException(criterion.ToString());
            }
        }

        private static object Part(object owner, string field)
        {
            var type = owner.GetType();
            while (type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic) == null)
            {
                type = type.BaseType;
            }
            return type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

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
            return Written.OfType<T>().LastOrDefault(e => Equals(((Entity)(object)e).Id, Part(byId, "value")));
        }
        public T Load<T>(string type, Guid id) => Held.OfType<Entity>().Where(x => x.Id == id).OfType<T>().FirstOrDefault();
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

        /// <summary>
        /// The criteria, translated by the mapping first, as a session translates it to SQL before
        /// it reaches the database (a name the mapping lacks throws there).
        /// </summary>
        private CriteriaImpl Criteria(DetachedCriteria detachedCriteria)
        {
            _mapping.GetSql(detachedCriteria);
            return (CriteriaImpl)typeof(DetachedCriteria).GetMethod("GetCriteriaImpl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(detachedCriteria, null);
        }
    }

    /// <summary>
    /// Test helper: the model started as the session starts it, on the in-memory database, and the
    /// model's definitions as the tests hold them there.
    /// </summary>
    public static class InMemoryModel
    {
        /// <summary>
        /// A new model, and the real HBPersistance mapping it as the session's persistence.
        /// </summary>
        public static HBPersistance StartPersistance()
        {
            ServiceLocator.CPM.Model = new ModelCPM();
            var persistance = new HBPersistance();
            persistance.Init();
            ServiceLocator.Persistance = persistance;
            return persistance;
        }

        /// <summary>
        /// A new model on the given in-memory database as the session's: the mapping the real
        /// HBPersistance builds is taken into the recording persistence returned, as the session's
        /// persistence, and, where asked, the session's audit is made as the session makes it once
        /// it has connected. The model is read (ReadModel) once the database holds its definitions.
        /// </summary>
        public static RecordingPersistance StartRecording(InMemorySqlManager sql, bool audit)
        {
            var persistance = new RecordingPersistance(StartPersistance());
            ServiceLocator.Persistance = persistance;
            ServiceLocator.DirectSQLManager = sql;
            if (audit)
            {
                typeof(ServiceLocatorInstance).GetProperty(nameof(ServiceLocator.Audit)).SetValue(ServiceLocator.Instance, new AuditManager());
            }
            return persistance;
        }

        /// <summary>
        /// The model the in-memory database holds, read by the configuration pack's own loading
        /// (onto the given pack, or with none) and mapped as Reset maps it.
        /// </summary>
        public static void ReadModel(Guid? configPackId = null)
        {
            ServiceLocator.CPM.Model.LoadMapping(configPackId);
            ServiceLocator.Persistance.LoadDynamicMapping();
        }

        /// <summary>
        /// The shipped default pack imported as the set-up imports the program's own pack (without
        /// validation): the package read, and its entities given to the model.
        /// </summary>
        public static CPMImportPackage ImportDefaultPack()
        {
            using (Stream stream = ServiceLocator.GetResourceStream("default.hbp"))
            {
                CPMImportPackage package = ServiceLocator.CPM.Import.CreatePackage(stream);
                package.DisableValidation = true;
                ServiceLocator.CPM.Import.PopulatePackage(package);
                Assert.Empty(CPMModelImportFunctions.ImportEntities(package));
                return package;
            }
        }

        /// <summary>
        /// A new model on a new in-memory database holding a pack and the Project entity with its key,
        /// with the audit, and the shipped default pack imported onto it.
        /// </summary>
        public static InMemorySqlManager StartOnDefaultPack()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: true);
            var pack = new ConfigPack { Name = "default" };
            sql.Add(pack);
            var project = new EntityDefinition("Project", "Project");
            sql.Add(project);
            sql.Add(Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)));
            ReadModel(pack.Id);
            ImportDefaultPack();
            return sql;
        }

        /// <summary>
        /// The shipped default pack's AGS 4 import mapping "Default".
        /// </summary>
        public static XmlDocument DefaultPackMapping()
        {
            var mapping = new XmlDocument();
            using (Stream stream = ServiceLocator.GetResourceStream("default.hbp"))
            using (MemoryStream data = ZipUtil.UnzipFileToStream(stream, XMLMappingType.ImportAGS4 + "_Default.xml", "h0lebaseData"))
            {
                data.Position = 0;
                mapping.Load(data);
            }
            return mapping;
        }

        public static PropertyDefinition Key(PropertyDefinition property)
        {
            property.IsKeyColumn = true;
            return property;
        }

        public static PropertyDefinition Link(EntityDefinition from, string name, EntityDefinition to, bool isCollection)
        {
            return new PropertyDefinition(from, name) { NHibernateType = to.EntityName, IsCollection = isCollection, IsParent = !isCollection, DisplayType = DisplayType.None };
        }
    }
}
