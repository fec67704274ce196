using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Permissions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    /// <summary>
    /// This implementation of FeatureSource is used to work with SQLServer.
    /// </summary>
    [Serializable]
    public class SqlFeatureSource : FeatureSource
    {
        #region Constructors
        /// <summary>
        /// The SELECT, FROM and AS keywords and the index hint template are set once in the static
        /// constructor.
        /// </summary>
        private static readonly string AS_KEYWORD;
        private static readonly string FROM_KEYWORD;
        private static readonly string SELECT_KEYWORD;
        private static readonly string WITH_INDEX_TEMPLATE;
        private readonly object _lock;
        private DirectSQLManagerBase _sqlManager;
        private IEnumerable<string> _projections;

        static SqlFeatureSource()
        {
            WITH_INDEX_TEMPLATE = " WITH(INDEX(SIX_{0}_{1}))";
            SELECT_KEYWORD = "SELECT ";
            FROM_KEYWORD = " FROM ";
            AS_KEYWORD = " AS ";
        }

        /// <summary>
        ///  Initializes a new instance of the SqlFeatureSource class.
        /// </summary>
        public SqlFeatureSource()
        {
            // Instances lock on this object only when they replace the Projections list.
            _lock = new object();
        }
        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// If provided the column names will include these new columns. Should be the aliased version.
        /// </summary>
        public IEnumerable<string> Projections
        {
            get => _projections;
            set
            {
                lock (_lock)
                {
                    _projections = value;
                }
            }
        }

        /// <summary>
        /// The database tablename
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// this can be anything from the SDE to SQL direct we decide.
        /// </summary>
        public DatabaseConnection DatabaseConnection { get; set; }

        public string WhereClause { get; set; }

        public string CustomGeometryColumnName { get; set; }

        #endregion Public Properties

        #region Protected Methods



        /// <summary>
        /// Gets a <see cref="RectangleShape"/> specifying the bounding box of a feature in this <see cref="FeatureSource"/> based on an ID.
        /// </summary>
        /// <param name="id">The ID of the feature.</param>
        /// <returns>
        /// A <see cref="RectangleShape"/> specifying the bounding box of a feature in this <see cref="FeatureSource"/> based on an ID.
        /// </returns>
        protected override RectangleShape GetBoundingBoxByIdCore(string id)
        {
            return base.GetBoundingBoxByIdCore(id);
        }

        /// <summary>
        /// Gets the features for drawing.
        /// </summary>
        /// <param name="boundingBox">The bounding box.</param>
        /// <param name="screenWidth">Width of the screen.</param>
        /// <param name="screenHeight">Height of the screen.</param>
        /// <param name="returningColumnNames">The returning column names.</param>
        /// <returns></returns>
        protected override Collection<Feature> GetFeaturesForDrawingCore(
            RectangleShape boundingBox,
            double screenWidth,
            double screenHeight,
            IEnumerable<string> returningColumnNames)
        {
            return base.GetFeaturesForDrawingCore(boundingBox, screenWidth, screenHeight, returningColumnNames);
        }

        /// <summary>
        /// Gets the <see cref="Feature"/> in this <see cref="FeatureSource"/> nearest to a given <see cref="BaseShape"/>.
        /// </summary>
        /// <param name="targetShape">The target shape.</param>
        /// <param name="unitOfData">The unit of data.</param>
        /// <param name="maxItemsToFind">The maximum items to find.</param>
        /// <param name="returningColumnNames">The returning column names.</param>
        /// <returns></returns>
        protected override Collection<Feature> GetFeaturesNearestToCore(BaseShape targetShape,
            GeographyUnit unitOfData, int maxItemsToFind, IEnumerable<string> returningColumnNames)
        {
            return base.GetFeaturesNearestToCore(targetShape, unitOfData, maxItemsToFind, returningColumnNames);
        }

        /// <summary>
        /// Gets the features within distance of.
        /// </summary>
        /// <param name="targetShape">The target shape.</param>
        /// <param name="unitOfData">The unit of data.</param>
        /// <param name="distanceUnit">Unit of distance.</param>
        /// <param name="distance">The distance.</param>
        /// <param name="returningColumnNames">The returning column names.</param>
        /// <returns></returns>
        protected override Collection<Feature> GetFeaturesWithinDistanceOfCore(
            BaseShape targetShape,
            GeographyUnit unitOfData,
            DistanceUnit distanceUnit,
            double distance,
            IEnumerable<string> returningColumnNames)
        {
            return base.GetFeaturesWithinDistanceOfCore(targetShape, unitOfData, distanceUnit, distance, returningColumnNames);
        }

        /// <summary>
        /// Converts to internal projection.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <returns></returns>
        protected override RectangleShape ConvertToInternalProjection(RectangleShape rectangle)
        {
            return base.ConvertToInternalProjection(rectangle);
        }

        /// <summary>
        /// Called when [close core].
        /// </summary>
        protected override void CloseCore()
        {
            CloseConnection();
            base.CloseCore();
        }

        /// <summary>
        /// The commit transaction core method.  Performs the actual commit.
        /// </summary>
        /// <param name="transactions">The buffered transactions</param>
        /// <returns>The result of the commit.</returns>
        protected override TransactionResult CommitTransactionCore(TransactionBuffer transactions)
        {
            return base.CommitTransactionCore(transactions);
        }

        /// <summary>
        /// The execute <see cref="Cydaria.HolebaseSI.Manager.Map.ThinkGeo.SqlFeatureSource"/> core.
        /// </summary>
        /// <param name="sqlStatement">The SQL statement.</param>
        /// <returns>The number of valid rows affected.</returns>
        protected override int ExecuteNonQueryCore(string sqlStatement)
        {
            return base.ExecuteNonQueryCore(sqlStatement);
        }

        /// <summary>
        /// The execute query.
        /// </summary>
        /// <param name="sqlStatement">The SQL statement.</param>
        /// <returns>The result of the execute query as a DataTable.</returns>
        protected override DataTable ExecuteQueryCore(string sqlStatement)
        {
            return base.ExecuteQueryCore(sqlStatement);
        }

        /// <summary>
        /// The execute scalar core.
        /// </summary>
        /// <param name="sqlStatement">The SQL statement.</param>
        /// <returns>The result of execute scalar.</returns>
        protected override object ExecuteScalarCore(string sqlStatement)
        {
            return base.ExecuteScalarCore(sqlStatement);
        }

        /// <summary>
        /// Gets all features core.
        /// </summary>
        /// <param name="returningColumnNames">The returning column names.</param>
        /// <returns></returns>
        /// <exception cref="System.NotSupportedException"></exception>
        protected override Collection<Feature> GetAllFeaturesCore(IEnumerable<string> returningColumnNames)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the columns, this is used by the create/edit fields dialog.
        /// </summary>
        /// <returns></returns>
        protected override Collection<FeatureSourceColumn> GetColumnsCore()
        {
            Collection<FeatureSourceColumn> columns = new Collection<FeatureSourceColumn>();
            // A list of tables is built even though it only ever holds TableName.
            List<string> tableNames = new List<string> { TableName };

            foreach (var tableName in tableNames)
            {
                var query =
                new DirectSQLQuery("SELECT allColumns.name, allTypes.name, allTypes.max_length FROM sys.columns allColumns, sys.tables allTables, sys.types allTypes where allColumns.object_id=allTables.object_id AND allColumns.user_type_id=allTypes.user_type_id AND allTables.name=@tableName");
                query.AddParameter("@tableName", tableName);
                using (var reader = _sqlManager.ExecuteReader(query))
                    while (reader.Read())
                    {
                        var columnName = reader.GetString(0);
                        var columnType = reader.GetString(1);
                        // max_length comes back from sys.types as a smallint, so it is read as
                        // Int16 and widened.
                        var columnWidth = Convert.ToInt32(reader.GetInt16(2));
                        var column = new FeatureSourceColumn(columnName, columnType, columnWidth);
                        columns.Add(column);
                    }
            }
            return columns;
        }

        /// <summary>
        /// Gets the features by ids.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <param name="returningColumnNames">The returning column names.</param>
        /// <returns></returns>
        protected override Collection<Feature> GetFeaturesByIdsCore(IEnumerable<string> ids,
            IEnumerable<string> returningColumnNames)
        {
            // Selection by id is refused when the connected database name ends in "_map".
            if (_sqlManager.DatabaseName.EndsWith("_map"))
            {
                throw new MapException("Cannot do selection from the Map database");
            }

            // Every id has to parse as a Guid. One id that fails stops the whole selection, so
            // nothing is returned.
            List<Guid> guids = new List<Guid>(ids.Count());
            foreach (string id in ids)
            {
                Guid result;
                if (!Guid.TryParse(id, out result))
                {
                    throw new MapException("Cannot cast id : " + id + ", as a guid for map selection");
                }
                guids.Add(result);
            }

            // The ids go into SYS_Temporary under a new session key, so the SQL filters on one
            // session parameter and does not carry an IN list of literals.
            Guid sessionId = _sqlManager.CreateTemporarySession(guids);

            const string columnTemplate = "[T].[Id]";
            // Format slots: {0} holds the extra column list with its leading comma, {1} the
            // geometry column, {2} the table, {3} a table hint (always passed empty), and {4} the
            // where clause rewritten to start with "and".
            string sqlTemplate = "SELECT " + columnTemplate + ", " +
                                    // Invariant 'T'
                                    "[{1}].STAsBinary() as [{1}]{0} FROM [{2}] [T] {3} WHERE " + columnTemplate + " in (" +
                                        "SELECT [Key] FROM SYS_Temporary WHERE [Session] = @sessionId" +
                                        ") {4};";

            //Ensure not returning Id twice
            if (returningColumnNames.Contains("Id"))
            {
                var newReturningColumnNames = returningColumnNames.ToList();
                newReturningColumnNames.Remove("Id");
                returningColumnNames = newReturningColumnNames;
            }

            if (returningColumnNames.Contains("Id2"))
            {
                var newReturningColumnNames = returningColumnNames.ToList();
                newReturningColumnNames.Remove("Id2");
                returningColumnNames = newReturningColumnNames;
            }

            DirectSQLQuery query = new DirectSQLQuery();
            query.AddParameter("@sessionId", sessionId);

            var results = GetFeatures(sqlTemplate, query, returningColumnNames);
            // The temporary rows are deleted only after every feature has been read. If
            // GetFeatures throws, this call is skipped and the session rows stay behind.
            _sqlManager.DeleteTemperaryItems(sessionId);
            return results;
        }

        /// <summary>
        /// Gets the features inside bounding box.
        /// </summary>
        /// <param name="boundingBox">The bounding box.</param>
        /// <param name="returningColumnNames">The returning column names.</param>
        /// <returns></returns>
        protected override Collection<Feature> GetFeaturesInsideBoundingBoxCore(
            RectangleShape boundingBox, IEnumerable<string> returningColumnNames)
        {
            return SpatialQueryCore(boundingBox, QueryType.Intersects, returningColumnNames);
        }

        /// <summary>
        /// Opens the <see cref="FeatureSource"/>.
        /// </summary>
        protected override void OpenCore()
        {
            // When CustomGeometryColumnName is empty, the source neither connects nor runs the
            // base open.
            if (!String.IsNullOrEmpty(CustomGeometryColumnName))
            {
                Connect();
                base.OpenCore();
            }
        }

        /// <summary>
        /// Spatial query.
        /// </summary>
        /// <param name="targetShape">The target shape.</param>
        /// <param name="queryType">Type of the query.</param>
        /// <param name="returningColumnNames">The returning column names.</param>
        /// <returns></returns>
        /// <exception cref="MapException"></exception>
        protected override Collection<Feature> SpatialQueryCore(BaseShape targetShape, QueryType queryType, IEnumerable<string> returningColumnNames)
        {
            // Only Intersects is built. Any other query type throws.
            if (queryType != QueryType.Intersects)
            {
                throw new MapException("Query type : " + queryType + " is not supported");
            }
            // The WKB parameter is parsed with SRID 0, so the query shape carries no spatial
            // reference of its own.
            string sqlTemplate = "SELECT [T].[Id], [{1}].STAsBinary() as [{1}]{0} FROM [{2}] [T] {3} WHERE (geometry::STGeomFromWKB(@geometry,0).STIntersects([{1}])=1) {4};";

            DirectSQLQuery query = new DirectSQLQuery();
            byte[] wkbGeometry = targetShape.GetWellKnownBinary();
            query.AddParameter("@geometry", wkbGeometry);

            return GetFeatures(sqlTemplate, query, returningColumnNames);
        }
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// The get features.
        /// </summary>
        /// <param name="sqlTemplate">
        /// The SQL template.
        /// </param>
        /// <param name="query">
        /// The query.
        /// </param>
        /// <param name="returningColumnNames">
        /// The returning column names.
        /// </param>
        /// <returns>
        /// The features as a collection.
        /// </returns>
        private Collection<Feature> GetFeatures(
            string sqlTemplate, 
            DirectSQLQuery query, 
            IEnumerable<string> returningColumnNames)
        {
            Collection<Feature> results = new Collection<Feature>();
            List<string> newReturningColumnNames = new List<string>();
            string columnTemplate = string.Empty;
            // The returned columns are bracket-quoted and joined with a leading comma, so they
            // follow the geometry column. For example, {A, B} gives ",[A],[B]".
            if (returningColumnNames != null && returningColumnNames.Count() > 0)
            {
                columnTemplate = "[" + string.Join("],[", returningColumnNames) + "]";
                if (!string.IsNullOrWhiteSpace(columnTemplate))
                {
                    columnTemplate = "," + columnTemplate;
                }
                newReturningColumnNames.AddRange(returningColumnNames);
            }

            if (Projections != null && Projections.Any())
            {
                foreach (string projection in Projections)
                {
                    // A projection is expected to end in "AS [name]". The name is cut from just
                    // after the last " AS " and the final character is dropped. For
                    // example, "[0].X AS [Depth]" gives the name "Depth".
                    var lastIndexOfAs = projection.LastIndexOf(AS_KEYWORD, StringComparison.OrdinalIgnoreCase);
                    var projectionName = projection.Substring(lastIndexOfAs + AS_KEYWORD.Length, projection.Length - lastIndexOfAs - AS_KEYWORD.Length - 1)
                        .Replace("[", string.Empty).Replace("]", string.Empty);
                    // The placeholder alias [0] becomes the query's table alias [T].
                    columnTemplate += "," + projection.Replace("[0]", "[T]");
                    newReturningColumnNames.Add(projectionName);
                }

                returningColumnNames = newReturningColumnNames;
            }

            string whereClause = WhereClause ?? string.Empty;
            // A null WhereClause is treated as empty. The first "where" in any letter case is swapped for
            // "and", so the clause appends to the template's own WHERE condition.
            int whereIndex = whereClause.ToLower().IndexOf("where");
            if (whereIndex != -1)
            {
                whereClause = whereClause.Remove(whereIndex, 5);
                whereClause = whereClause.Insert(whereIndex, "and");
            }

            // In the where clause, the [0] placeholder is swapped for the bracketed real table
            // name, not for [T].
            query.Sql = string.Format(sqlTemplate, columnTemplate, CustomGeometryColumnName, TableName, string.Empty, whereClause.Replace("[0]", "[" + TableName + "]"));
            using (var dataReader = _sqlManager.ExecuteReader(query))
            {
                while (dataReader.Read())
                {
                    Dictionary<string, string> attributes = new Dictionary<string, string>();
                    // Reader columns are positional: 0 is the id and 1 is the WKB geometry.
                    // Attributes start at index 2 in the same order as returningColumnNames,
                    // projections included.
                    string featureId = dataReader[0].ToString();
                    byte[] wkbGeometry = dataReader[1] as byte[];
                    if (returningColumnNames != null)
                    {
                        int index = 2;
                        foreach (string columnName in returningColumnNames)
                        {
                            attributes.Add(columnName, dataReader[index].ToString());
                            index++;
                        }
                    }

                    Feature shape = new Feature(wkbGeometry, featureId, attributes);
                    results.Add(shape);
                }
            }

            return results;
        }

        /// <summary>
        /// Make connection to the source.
        /// </summary>
        private void Connect()
        {
            //Set internal variables
            if (String.IsNullOrEmpty(TableName))
            {
                throw new MapException("Tablename not set on SqlFeatureSource");
            }

            if (DatabaseConnection != null)
            {
                _sqlManager = DirectSQLManagerBase.GetSQLManager(DatabaseConnection);
                _sqlManager.ConnectToDatabase();
            }
            else
            {
                throw new MapException("Database connection not set on SqlFeatureSource");
            }
        }

        /// <summary>
        /// The close connection.
        /// </summary>
        private void CloseConnection()
        {
            if (_sqlManager != null)
            {
                // The manager is disposed but the field keeps its reference.
                _sqlManager.Dispose();
            }
        }

        #endregion
    }
}
