/*
 * Resolves the database connection for an SQL-backed map layer definition through a one-shot
 * visitor. The static Visit creates an instance, and the definition's Accept calls the overload
 * that matches its concrete type. That overload stores the result of the matching
 * MapManager.GetConnectionString overload, and the static method then returns it. The per-type
 * overloads let each kind of definition reach its own typed GetConnectionString, and all of them
 * write the same result field.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.SystemConfiguration;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class ConnectionStringSqlMapLayerDefinitionVisitor : ISqlMapLayerDefinitionVisitor
    {
        public static DatabaseConnection Visit(ISqlMapLayerDefinition iSqlMapLayerDefinition)
        {
            var visitor = new ConnectionStringSqlMapLayerDefinitionVisitor();

            iSqlMapLayerDefinition.Accept(visitor);

            return visitor._connectionString;
        }

        /// <summary>
        /// Holds a DatabaseConnection object despite its name; it stays null if Accept invokes no
        /// overload, and that null is returned to the caller.
        /// </summary>
        private DatabaseConnection _connectionString;

        private ConnectionStringSqlMapLayerDefinitionVisitor()
        {

        }

        /// <summary>
        /// These overloads are public rather than explicit interface implementations, so they can
        /// be called on an instance, but the private constructor means only the static Visit ever
        /// creates one.
        /// </summary>
        public void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
        {
            _connectionString = MapManager.GetConnectionString(dxfDatasetMapLayerDefinition);
        }

        public void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            _connectionString = MapManager.GetConnectionString(locationCentroidSqlMapLayerDefinition);
        }

        public void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
        {
            _connectionString = MapManager.GetConnectionString(locationGroupBoundsSqlMapLayerDefinition);
        }

        public void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            _connectionString = MapManager.GetConnectionString(locationGroupCentroidSqlMapLayerDefinition);
        }

        public void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            _connectionString = MapManager.GetConnectionString(projectBoundsSqlMapLayerDefinition);
        }

        public void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            _connectionString = MapManager.GetConnectionString(projectCentroidSqlMapLayerDefinition);
        }

        public void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            _connectionString = MapManager.GetConnectionString(savedSearchCentroidSqlMapLayerDefinition);
        }

        public void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            _connectionString = MapManager.GetConnectionString(shpDatasetMapLayerDefinition);
        }
    }
}
