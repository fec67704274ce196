/*
 * Starts the session's services against a temporary program-data folder and checks what they
 * produce: the start-up status at each stop, the stored database connection, the NHibernate
 * mapping of model classes and loaded dynamic entities, the SQL built for searches, formula
 * evaluation and stored sign-in tokens. The constructor records the ServiceLocator's folder and
 * config paths before redirecting both, and Dispose puts them back and deletes the folder, so one
 * test's files never reach the real program data or the next test. Tests about dynamic entities
 * call LoadModel, which fills an in-memory database and reads it through the configuration pack's
 * loading; mapping-only tests call StartPersistance.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters;
using Cydaria.HolebaseSI.Manager.Expressions.NCalc;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.License;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.License;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.Project;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using NHibernate.Criterion;
using WebService;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// The session's services started as the program starts them (steam-powered, as Start sets),
    /// on a program-data folder each test makes; the database is the in-memory stand-in.
    /// </summary>
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// A fresh folder name per instance; xUnit builds a new instance for each test, so no two
        /// tests share program data.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "hb-core-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The ServiceLocator's paths as they stood before this test, kept for Dispose to restore.
        /// </summary>
        private readonly string _previousFolder;
        private readonly string _previousConfig;

        public CoreTests()
        {
            // Initialise runs before the paths are read, so what is saved is the state Start sets
            // up.
            Start.Initialise();
            _previousFolder = ServiceLocator.ProgramDataDirectory;
            _previousConfig = ServiceLocator.DefaultConfigPath;
            UseProgramDataFolder();
        }

        public void Dispose()
        {
            // SetConfigPath is called again as well, so the active config path goes back along
            // with the default one and doesn't stay on the deleted folder.
            ServiceLocator.ProgramDataDirectory = _previousFolder;
            ServiceLocator.DefaultConfigPath = _previousConfig;
            ServiceLocator.SetConfigPath(_previousConfig);
            // The recursive delete removes the config file and whatever a test wrote beneath the
            // folder.
            Directory.Delete(_folder, true);
        }

        private void UseProgramDataFolder()
        {
            // The default path and the active path both point at the same file inside the
            // temporary folder, which is the file a saved connection is written to.
            ServiceLocator.ProgramDataDirectory = _folder;
            ServiceLocator.DefaultConfigPath = Path.Combine(_folder, "HoleBASE.config");
            ServiceLocator.SetConfigPath(ServiceLocator.DefaultConfigPath);
        }

        [Fact]
        public void ServiceLocatorStartsFromTheProgramDataFolderItIsGiven()
        {
            // The global configuration answers before any database is known; the reference-column
            // prefix is the uui_ that reference properties carry throughout these tests.
            Assert.Equal("uui_", ServiceLocator.GlobalConfiguration.GetConfiguration("REFERENCE_COL_PREFIX"));
            // With no connection saved yet, Initialise stops with DatabaseInvalid and leaves the
            // locator uninitialised.
            Assert.Equal(IOCStatus.DatabaseInvalid, ServiceLocator.Initialise());
            Assert.False(ServiceLocator.IsInitalised);
            // Tasks is handed out as one instance across reads, not rebuilt on each access.
            Assert.Same(ServiceLocator.Manager.Tasks, ServiceLocator.Manager.Tasks);

            // Saving writes the connection to the config file in the temporary folder; reading the
            // default back gives the database name, while the file's text must not hold the
            // password as it was given.
            ServiceLocator.Manager.DatabaseConnection.SaveDatabaseConnection(new DatabaseConnectionSQL("Site", "localhost", "HB", "hb", "secret", true));
            Assert.Equal("HB", ((DatabaseConnectionSQL)ServiceLocator.Manager.DatabaseConnection.GetDefaultDatabaseConnection()).Database);
            Assert.DoesNotContain("secret", File.ReadAllText(ServiceLocator.DefaultConfigPath));
        }

        [Fact]
        public void TheStartStopsAtTheLicenceCheck()
        {
            // A connection is saved first so that the start gets past the database stop that the
            // previous test ends at.
            Assert.True(ServiceLocator.IsSteamPowered);
            ServiceLocator.Manager.DatabaseConnection.SaveDatabaseConnection(new DatabaseConnectionSQL("Site", "localhost", "HB", "hb", "secret", true));

            // No professional licence is available here, so Initialise halts at the licence step
            // with LicenceUnavailable.
            Assert.NotEqual(LicenseStatus.OK, new LicenseManager((int)ProductCode.PROFESSIONAL).GetLicense());
            Assert.Equal(IOCStatus.LicenceUnavailable, ServiceLocator.Initialise());
        }

        [Fact]
        public void PersistenceMapsTheModelClassesByConvention()
        {
            var persistance = StartPersistance();

            // UnitDefinition is stored over a superclass table: its own columns sit in
            // CPM_UnitDefinition and inherited ones such as Value sit in CPM_PickList.
            Assert.Equal("CPM_PickList", persistance.GetMappedSuperClassTableNameForType(typeof(UnitDefinition)));
            var columns = persistance.GetMappedPropertiesForType(typeof(UnitDefinition)).ToList();
            // A reference keeps its uui_ prefix as the property name, but its column drops it:
            // uui_UnitGroup maps to column UnitGroup.
            Assert.Contains(columns, c => c.TableName == "CPM_UnitDefinition" && c.PropertyName == "uui_UnitGroup" && c.ColumnName == "UnitGroup");
            Assert.Contains(columns, c => c.TableName == "CPM_PickList" && c.PropertyName == "Value");
            Assert.DoesNotContain(columns, c => c.PropertyName == "DisableConfigPackIdReset");

            // The same prefix rule holds in a query, where uui_pickListGroupDefinition becomes
            // this_.[pickListGroupDefinition]; the pattern allows another WHERE condition before
            // it.
            string sql = persistance.GetSql(DetachedCriteria.For<PickListDefinition>().Add(Restrictions.Eq("uui_pickListGroupDefinition", Guid.Empty)));
            Assert.Matches(@"FROM \[CPM_PickListDefinition\] this_ .*WHERE .* AND this_\.\[pickListGroupDefinition\] = \?", sql);
        }

        [Fact]
        public void ResetMapsTheLoadedModelsEntitiesAsDynamicModels()
        {
            LoadModel();

            Assert.Equal("COR_LocationDetails", ServiceLocator.Persistance.GetMappedTableNameForType("LocationDetails"));
            // LocationDetails carries exactly one Snapshot column, although the model in LoadModel
            // never declares one.
            Assert.Single(ServiceLocator.Persistance.GetMappedPropertiesForType("LocationDetails"), c => c.ColumnName == "Snapshot");
            // a child's key to its parent is held as the parent's Id
            Assert.Single(ServiceLocator.Persistance.GetMappedPropertiesForType("LocationDetails"), c => c.PropertyName == "uui_Project" && c.ColumnName == "Project");
            // Criteria by entity name work on the dynamic mapping: the decimal restriction becomes
            // a parameterised comparison on COR_SampleInformation and is the only condition.
            string sql = ServiceLocator.Persistance.GetSql(DetachedCriteria.ForEntityName("SampleInformation").Add(Restrictions.Gt("DepthTop", 2.5m)));
            Assert.Matches(@"FROM \[COR_SampleInformation\] this_ WHERE this_\.\[DepthTop\] > \?", sql);
        }

        [Fact]
        public void DocumentsAndSavedSearchesAreMappedOnTheTablesTheGivenSqlReads()
        {
            var persistance = StartPersistance();

            // The six classes map, in the same order, onto the tables named.
            Assert.Equal(new[] { "CPM_ConfigPack", "CPM_MapCoordinateSystem", "CPM_SearchDefinition", "VIEW_ViewProjectUser", "SYS_DocumentObjectLink", "SYS_DocumentPropertyLink" },
                new[] { typeof(ConfigPack), typeof(MapCoordinateSystem), typeof(SearchDefinition), typeof(ViewProjectUser), typeof(DocumentObjectLink), typeof(DocumentPropertyLink) }.Select(persistance.GetMappedTableNameForType));
            // DocumentMetaData saves across two tables, the base SYS_Document and its own
            // SYS_DocumentMetaData, which the next query joins on Id.
            Assert.Equal(new[] { "SYS_Document", "SYS_DocumentMetaData" }, persistance.GetMappedPropertiesForSavingType(typeof(DocumentMetaData)).Select(c => c.TableName).Distinct());
            Assert.Matches(@"FROM \[SYS_Document\] this_ left outer join \[SYS_DocumentMetaData\] this_1_ on this_\.Id=this_1_\.Id", persistance.GetSql(DetachedCriteria.For<Document>()));

            // The aliases g, f and o walk from the search to its filter group, that group's
            // filters, and the orderings; the expected text relies on NHibernate numbering them
            // g1_, f2_ and o3_ in the order they were created.
            string search = persistance.GetSql(DetachedCriteria.For<SearchDefinition>().CreateAlias("FilterGroup", "g").CreateAlias("g.Filters", "f").CreateAlias("Orderings", "o")
                .Add(Restrictions.Eq("f.PersistedValue", "2.5")));
            Assert.Contains("FROM [CPM_SearchDefinition] this_ inner join [CPM_FilterGroup] g1_ on this_.[FilterGroup]=g1_.Id inner join [CPM_Filter] f2_ on g1_.Id=f2_.[FilterGroup]", search);
            Assert.Contains("inner join [CPM_Ordering] o3_ on this_.Id=o3_.[SearchDefinition]", search);
            Assert.Contains("f2_.[PersistedValue] = ?", search);
            // the filter's value is read after its type, which tells how to read it
            var filterColumns = persistance.GetMappedPropertiesForType(typeof(Filter)).Select(c => c.ColumnName).ToList();
            Assert.True(filterColumns.IndexOf("Type") < filterColumns.IndexOf("PersistedValue"));
        }

        [Fact]
        public void MapLayersShareTheirRootsTableToldApartByType()
        {
            var persistance = StartPersistance();

            // This layer class shares CPM_MapLayerDefinition with the others and is told apart by
            // the value in its Type column.
            Assert.True(persistance.TryGetDiscriminatorColumnAndValue(typeof(SavedSearchCentroidSqlMapLayerDefinition), out string table, out string column, out string value));
            Assert.Equal(new[] { "CPM_MapLayerDefinition", "Type", "SavedSearchCentroidSql" }, new[] { table, column, value });
            // A class stored in its root's single table reports no superclass table, unlike
            // UnitDefinition's two-table layout above.
            Assert.Null(persistance.GetMappedSuperClassTableNameForType(typeof(SavedSearchCentroidSqlMapLayerDefinition)));
            Assert.Contains(persistance.GetMappedPropertiesForType(typeof(LocationGroupBoundsSqlMapLayerDefinition)), c => c.TableName == "CPM_MapLayerDefinition" && c.ColumnName == "LocationGroup");
            // Querying a subclass adds its discriminator value as a condition.
            Assert.Contains("this_.[Type]='LocationGroupBoundsSql'", persistance.GetSql(DetachedCriteria.For<LocationGroupBoundsSqlMapLayerDefinition>()));
            Assert.False(persistance.TryGetDiscriminatorColumnAndValue(typeof(UnitDefinition), out table, out column, out value));
        }

        [Fact]
        public void TextColumnsTakeTheModelsCharacterLength()
        {
            var persistance = StartPersistance();
            // Expression is a text column bounded by ModelCPM.DEFAULT_STRING_LENGTH; a length one
            // character over that bound is an error.
            var property = new PropertyDefinition(new EntityDefinition("SampleInformation"), "Ratio") { Expression = new string('x', 294) };

            Assert.False(persistance.ValidateFieldLengths(property).HasValidationErrors);
            property.Expression = new string('x', ModelCPM.DEFAULT_STRING_LENGTH + 1);
            Assert.True(persistance.ValidateFieldLengths(property).HasValidationErrors);
        }

        /// <summary>
        /// The new database's scripts make these tables before the schema update: each carries the
        /// columns its class is mapped on (a dynamic model's table is mapped once a model is loaded).
        /// </summary>
        [Fact]
        public void TheNewDatabasesTablesCarryTheColumnsTheirClassesAreMappedOn()
        {
            var persistance = StartPersistance();
            // Each CREATE TABLE in Schema.sql becomes its table name mapped to its column names:
            // the inner pattern takes the word, brackets optional, that starts the list or follows
            // a comma and space, and is followed by a space. Neither pattern crosses a line break,
            // so only single-line statements are read, and a table created twice makes
            // ToDictionary throw.
            var tables = Regex.Matches(ServiceLocator.GetFromDataProject("Schema.sql"), @"CREATE TABLE \[(\w+)\] \((.*)\)").Cast<Match>()
                .ToDictionary(t => t.Groups[1].Value, t => Regex.Matches(t.Groups[2].Value, @"(?:^|, )\[?(\w+)\]? ").Cast<Match>().Select(c => c.Groups[1].Value).ToList());

            // Each type in the model assembly that maps to a table the script creates adds any
            // column mapped on that table but absent from the script's list, compared
            // case-insensitively.
            var missing = from type in typeof(Entity).Assembly.GetTypes()
                          let table = persistance.GetMappedTableNameForType(type)
                          where table != null && tables.ContainsKey(table)
                          from column in persistance.GetMappedPropertiesForType(type)
                          where column.TableName == table && !tables[table].Contains(column.ColumnName, StringComparer.OrdinalIgnoreCase)
                          select table + "." + column.ColumnName;
            // Without this check, a pattern that matched nothing would leave missing empty, and
            // the test would pass with no tables read.
            Assert.Contains("CPM_PropertyDefinition", tables.Keys);
            Assert.Empty(missing);
        }

        [Fact]
        public void StaticClassesTakeTheLengthsTheModelDeclares()
        {
            LoadModel();

            // After LoadModel, a ConfigPack's Name rejects 256 characters and accepts 255, while
            // an Author of 256 characters raises no error.
            Assert.True(ServiceLocator.Persistance.ValidateFieldLengths(new ConfigPack { Name = new string('x', 256) }).HasValidationErrors);
            Assert.False(ServiceLocator.Persistance.ValidateFieldLengths(new ConfigPack { Name = new string('x', 255), Author = new string('x', 256) }).HasValidationErrors);
        }

        [Fact]
        public void SearchSqlJoinsTheFilteredEntityOrdersAndProjects()
        {
            LoadModel();
            var search = new SearchDefinition(ServiceLocator.CPM.Model.GetEntity("LocationDetails"));
            search.FilterGroup.Filters.Add(new Filter(ServiceLocator.CPM.Model.GetProperty("SampleInformation", "DepthTop"), Operator.GreaterThan, 2.5m));
            search.Orderings.Add(new Ordering(ServiceLocator.CPM.Model.GetProperty("LocationDetails", "LocationID"), false));
            // IncludeFilteredCountCriteria makes Build return a counting query beside the data
            // query.
            var criteria = new Criteria(search) { IncludeFilteredCountCriteria = true };
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty("LocationDetails", "LocationID")));
            // The first projection has no alias and is named Entity_Property, here
            // LocationDetails_LocationID; the second keeps Ref.
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty("SampleInformation", "SampleReference"), "Ref"));

            var result = ServiceLocator.Manager.Model.Build(criteria);

            Assert.Equal(new[] { "LocationDetails_LocationID", "Ref" }, result.Aliases);
            Assert.Equal(new[] { "[dbo].[COR_LocationDetails].[LocationID]", "[dbo].[COR_SampleInformation].[SampleReference]" }, result.DataCriteria.Projections.Select(p => p.SQL));
            // The sample filter brings in the child table, joined by its LocationDetails column
            // against the location's Id.
            string join = "INNER JOIN [dbo].[COR_SampleInformation] ON [dbo].[COR_SampleInformation].[LocationDetails] = [dbo].[COR_LocationDetails].[Id]";
            Assert.Contains(join, result.DataCriteria.Sql);
            Assert.Contains("[dbo].[COR_SampleInformation].[DepthTop] > @p1@", result.DataCriteria.Sql);
            // The descending ordering is written against the projection's alias, not the column.
            Assert.EndsWith("ORDER BY [LocationDetails_LocationID] DESC", result.DataCriteria.Sql);
            // The value 2.5 travels as parameter @p1@, not as SQL text.
            Assert.Equal(2.5m, result.DataCriteria.Parameters["@p1@"]);
            Assert.Contains(join, result.FilteredCountCriteria.Sql);
            // The count takes distinct location Ids, so a location with several matching samples
            // counts once.
            Assert.Equal("count(DISTINCT [dbo].[COR_LocationDetails].[Id])", result.FilteredCountCriteria.Projections.Single().SQL);
        }

        [Fact]
        public void SubQueryFiltersTakeSqlOrKeys()
        {
            LoadModel();
            var id = ServiceLocator.CPM.Model.GetProperty("LocationDetails", "Id");
            var search = new SearchDefinition(ServiceLocator.CPM.Model.GetEntity("LocationDetails"));
            // A string operand is placed in the SQL as written.
            search.FilterGroup.Filters.Add(new Filter(id, Operator.InSubQuery, "select Id from COR_LocationDetails"));
            // A key array becomes one numbered parameter per key.
            search.FilterGroup.Filters.Add(new Filter(id, Operator.NotInSubQuery, new[] { Guid.NewGuid(), Guid.NewGuid() }));
            // An empty key list gives 1 = 1, a condition that excludes no rows, since SQL does not
            // accept an empty not in ().
            search.FilterGroup.Filters.Add(new Filter(id, Operator.NotInSubQuery, new Guid[0]));

            string sql = ServiceLocator.Manager.Model.Build(new Criteria(search) { IncludeMainEntityId = true }).DataCriteria.Sql;

            Assert.Contains("[dbo].[COR_LocationDetails].[Id] in (select Id from COR_LocationDetails)", sql);
            Assert.Contains("[dbo].[COR_LocationDetails].[Id] not in (@p1@,@p2@)", sql);
            Assert.Contains("1 = 1", sql);
        }

        [Fact]
        public void ExpressionFunctionsEvaluateAFormula()
        {
            // left keeps the description's first eight characters, and the depth difference is
            // joined as text; with the fixed parameters the result reads A sample 10.
            var evaluator = new Evaluator("concatenate(left(Sample_Description, 8), ' ', Sample_BaseDepth - Sample_TopDepth)");
            evaluator.ParameterSources.Add(new FixedParameterSource());
            evaluator.FunctionProcessors.Add(new ExcelFunctionProcessor());
            Assert.Equal("A sample 10", evaluator.Evaluate());

            evaluator.Expression = "nosuchfunction(Missing)";
            // An unknown function doesn't make Evaluate throw; its name is recorded in
            // UnrecognisedFunctions.
            evaluator.Evaluate();
            Assert.Contains("nosuchfunction", evaluator.UnrecognisedFunctions);
        }

        [Fact]
        public void TokensAreStoredEncryptedAndReadBack()
        {
            using (var server = new WebServiceStandIn())
            {
                // The local web service holds one user, and the sign-in and API addresses both
                // point at it through the global configuration.
                server.AddUser("ada", "secret", "acme");
                ServiceLocator.GlobalConfiguration.SetConfiguration("CLOUD_AUTH_URL", server.Url, false);
                ServiceLocator.GlobalConfiguration.SetConfiguration("CLOUD_API_URL", server.Url, false);
                var connection = new DatabaseConnectionWeb("Cloud", "acme", TargetDatabase.Main);

                // The wrong password is refused; the right one signs in and stores a token.
                Assert.NotEqual(TokenManager.AuthorisationResult.Successful, new TokenManager().LoginAsync("ada", "wrong", connection).Result);
                Assert.Equal(TokenManager.AuthorisationResult.Successful, new TokenManager().LoginAsync("ada", "secret", connection).Result);

                var stored = new TokenManager().GetToken("ada", connection);
                Assert.False(string.IsNullOrEmpty(stored.AccessToken));
                // The token sits in one file under the user data directory's Profile folder, in a
                // folder per tenant and then per user, and the file's text must not contain the
                // access token as given.
                string file = Directory.GetFiles(Path.Combine(ServiceLocator.UserDataDirectory, "Profile", "acme", "ada")).Single();
                Assert.DoesNotContain(stored.AccessToken, File.ReadAllText(file));

                // Once the token is deleted, a fresh manager finds none and returns null.
                new TokenManager().DeleteToken("ada", connection);
                Assert.Null(new TokenManager().GetToken("ada", connection));
            }
        }

        /// <summary>
        /// A model of projects holding locations holding samples, read from the in-memory database
        /// by the configuration pack's own loading, and mapped as Reset maps it.
        /// </summary>
        private static void LoadModel()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);

            var project = new EntityDefinition("Project", "Project");
            var location = new EntityDefinition("LocationDetails", "Location");
            var sample = new EntityDefinition("SampleInformation", "Sample");
            sql.Add(project, location, sample);
            // Each child has a collection link from its parent and a uui_ reference back to it;
            // ProjectID and LocationID are key columns, and the sample has a text SampleReference
            // and a decimal DepthTop (precision 10, scale 2), the fields the search tests project
            // and filter on.
            sql.Add(
                Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
                Link(project, "LocationDetails", location, isCollection: true),
                Link(location, "uui_Project", project, isCollection: false),
                Key(PropertyDefinition.NewPropertyString(location, "LocationID", 50, DisplayType.ShortText)),
                Link(location, "SampleInformation", sample, isCollection: true),
                Link(sample, "uui_LocationDetails", location, isCollection: false),
                PropertyDefinition.NewPropertyString(sample, "SampleReference", 50, DisplayType.ShortText),
                new PropertyDefinition(sample, "DepthTop") { Type = DataType.Decimal, Precision = 10, Scale = 2, DisplayType = DisplayType.Number });
            ReadModel();
        }
    }
}
