/*
 * Tests what the persistence mapping makes of the model's tables, checking SQL text instead of
 * running it on a server. The schema tests call NewDatabase.UpdateSchema, which makes NewDatabase
 * the HBPersistance configuration's connection provider, so the schema update sees a database
 * holding nothing and each statement it runs lands in one static list. The insert test records
 * through InMemorySqlManager, and the delete-filter test reads the SQL the mapping generates for
 * criteria. Every test first calls StartPersistance, which puts a new model and a real
 * HBPersistance into ServiceLocator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using NHibernate.Cfg;
using NHibernate.Connection;
using NHibernate.Criterion;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// The tables the mapping gives the model's classes, as the given SQL writes and reads them:
    /// the schema update that Reset runs is recorded on a new database, rows are written by the
    /// direct SQL manager (the in-memory stand-in) and criteria read through the mapping.
    /// </summary>
    public class GivenSqlTablesTests
    {
        public GivenSqlTablesTests()
        {
            Start.Initialise();
        }

        [Fact]
        public void ADocumentsRowIsWrittenBeforeItsMetaData()
        {
            // Installs the real mapping in ServiceLocator before the in-memory manager is used.
            StartPersistance();
            var sql = new InMemorySqlManager();

            // The Transaction gives Insert a connection without a server, and the test then reads
            // what was run from sql.Statements.
            sql.Insert(new NewDatabase.Transaction(), new Entity[] { new DocumentMetaData { Name = "log.pdf" } });

            // Single requires both inserts to come as one statement, with the SYS_Document row
            // first, e.g. "INSERT INTO [SYS_Document] ...; INSERT INTO [SYS_DocumentMetaData]
            // ...".
            Assert.Matches(@"^INSERT INTO \[SYS_Document\] .*;\s+INSERT INTO \[SYS_DocumentMetaData\] ", sql.Statements.Single());
        }

        [Fact]
        public void AuditItemsAreKeptInTheAuditLogTheTriggersWrite()
        {
            var create = NewDatabase.UpdateSchema(StartPersistance());

            // Assert.Single both finds the audit log's create statement and fails if the update
            // creates that table twice or not at all.
            string auditLog = Assert.Single(create, s => s.StartsWith("create table [SYS_AuditLog]"));
            Assert.Contains("Id UNIQUEIDENTIFIER default NEWSEQUENTIALID()", auditLog);
            Assert.All(new[] { "[Entity] UNIQUEIDENTIFIER", "[EntityName] NVARCHAR", "[Action] NVARCHAR", "[ActionDescription] NVARCHAR", "[Date] DATETIME2", "[user] UNIQUEIDENTIFIER", "[Project] UNIQUEIDENTIFIER" },
                column => Assert.Contains(column, auditLog));
            // Audit items get no table of their own, so they are expected to be kept in
            // SYS_AuditLog.
            Assert.DoesNotContain(create, s => s.StartsWith("create table [SYS_AuditItem]"));
        }

        [Fact]
        public void DataCountsAndSectionLinesAreKeptByProject()
        {
            var create = NewDatabase.UpdateSchema(StartPersistance());

            string counts = Assert.Single(create, s => s.StartsWith("create table [SYS_CacheDataCount]"));
            Assert.Contains("Id UNIQUEIDENTIFIER default NEWSEQUENTIALID()", counts);
            Assert.Contains("[Project] UNIQUEIDENTIFIER", counts);
            Assert.Contains("[DateCached] DATETIME2", counts);
            // Section lines are checked only for their project column, not for an Id default.
            Assert.Contains("[Project] UNIQUEIDENTIFIER", Assert.Single(create, s => s.StartsWith("create table [SYS_SectionLine]")));
        }

        [Fact]
        public void MapThemesConditionsAndToolTipsShareTheirRootsTableToldApartByType()
        {
            var create = NewDatabase.UpdateSchema(StartPersistance());

            foreach (var root in new[] { "MapLayerTheme", "MapLayerThemeCondition", "MapLayerThemeToolTip" })
            {
                // Each root has exactly one table, and that table carries the Type column that
                // tells its subclasses apart.
                Assert.Contains("[Type] NVARCHAR", Assert.Single(create, s => s.StartsWith("create table [CPM_" + root + "]")));
            }
            // A column such as HatchStyle is expected in the root's own table, since no subclass
            // gets a table (checked next).
            Assert.Contains("[HatchStyle] NVARCHAR", Assert.Single(create, s => s.StartsWith("create table [CPM_MapLayerTheme]")));
            Assert.DoesNotContain(create, s => new[] { "AreaMapLayerTheme", "EqualToMapLayerThemeCondition", "TableColumnMapLayerThemeToolTip" }.Any(t => s.StartsWith("create table [CPM_" + t + "]")));
        }

        [Fact]
        public void DeletedRowsStayOutOfTheListsReadThroughTheMapping()
        {
            var persistance = StartPersistance();

            // the style palette's groups (GeotechnicalStyleManager) and the saved searches (SavedSearchManager.Load)
            Assert.Contains("this_.sysAction is null or this_.sysAction <> 'delete'", persistance.GetSql(DetachedCriteria.For<GeotechnicalStyleGroup>()));
            // The saved searches get the same filter: rows whose sysAction is 'delete' are left
            // out, while a null sysAction still passes.
            Assert.Contains("this_.sysAction is null or this_.sysAction <> 'delete'", persistance.GetSql(DetachedCriteria.For<SearchDefinition>()));
        }
    }

    /// <summary>
    /// Test helper in place of SQL Server: a new database, holding no table yet (every schema
    /// collection it is asked for is empty), on which the statements run are recorded.
    /// </summary>
    public sealed class NewDatabase : ConnectionProvider
    {
        /// <summary>
        /// Static because NHibernate creates the provider itself from its type name, so commands
        /// have no instance to report to; it is shared by all instances and cleared at each
        /// UpdateSchema.
        /// </summary>
        private static readonly List<string> _statements = new List<string>();

        /// <summary>
        /// The statements the persistence's schema update runs on a new database.
        /// </summary>
        public static List<string> UpdateSchema(HBPersistance persistance)
        {
            // The configuration is private to HBPersistance, so it is read by reflection; the
            // provider must be set before UpdateSchema runs so the update connects here.
            var configuration = (Configuration)typeof(HBPersistance).GetField("_configuration", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(persistance);
            configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionProvider, typeof(NewDatabase).AssemblyQualifiedName);
            // Cleared first so only this update's statements are returned.
            _statements.Clear();
            persistance.UpdateSchema();
            // A copy is returned, so the next call's Clear leaves the caller's list intact.
            return _statements.ToList();
        }

        /// <summary>
        /// Every call hands out a fresh connection that reports itself open.
        /// </summary>
        public override DbConnection GetConnection() => new Connection();
        public override Task<DbConnection> GetConnectionAsync(CancellationToken cancellationToken) => Task.FromResult(GetConnection());

        private sealed class Connection : DbConnection
        {
            public override string ConnectionString { get; set; }
            public override string Database => "New";
            public override string DataSource => "InMemory";
            public override string ServerVersion => "10.0";
            public override ConnectionState State => ConnectionState.Open;
            public override void ChangeDatabase(string databaseName) { }
            public override void Close() { }
            public override void Open() { }
            /// <summary>
            /// An empty table for every schema collection makes the update see a database with no
            /// tables or columns yet.
            /// </summary>
            public override DataTable GetSchema(string collectionName, string[] restrictionValues) => new DataTable(collectionName);
            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
            protected override DbCommand CreateDbCommand() => new Command();
        }

        private sealed class Command : DbCommand
        {
            public override string CommandText { get; set; }
            public override int CommandTimeout { get; set; }
            public override CommandType CommandType { get; set; }
            public override bool DesignTimeVisible { get; set; }
            public override UpdateRowSource UpdatedRowSource { get; set; }
            protected override DbConnection DbConnection { get; set; }
            protected override DbParameterCollection DbParameterCollection => throw new NotSupportedException();
            protected override DbTransaction DbTransaction { get; set; }
            public override void Cancel() { }
            public override int ExecuteNonQuery()
            {
                // Only the text is recorded; nothing runs, and 0 rows are reported as affected.
                _statements.Add(CommandText);
                return 0;
            }
            /// <summary>
            /// Scalars, readers and parameters all throw, so only parameterless non-query
            /// statements can be recorded.
            /// </summary>
            public override object ExecuteScalar() => throw new NotSupportedException();
            public override void Prepare() { }
            protected override DbParameter CreateDbParameter() => throw new NotSupportedException();
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => throw new NotSupportedException();
        }

        /// <summary>
        /// The transaction a caller writes in, on a connection to the database.
        /// </summary>
        public sealed class Transaction : IDbTransaction
        {
            /// <summary>
            /// Each read yields a new open Connection; Commit and Rollback do nothing, so nothing
            /// written in it is kept or undone.
            /// </summary>
            public IDbConnection Connection => new Connection();
            public IsolationLevel IsolationLevel => IsolationLevel.ReadCommitted;
            public void Commit() { }
            public void Rollback() { }
            public void Dispose() { }
        }
    }
}
