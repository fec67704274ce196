/*
 * Deletes a map layer definition by dispatching on its concrete type through the visitor pattern.
 * The static Visit builds a throwaway visitor and hands it to the definition's Accept, which calls
 * back the matching typed overload. The Bing, DXF, SHP, user-defined WMS and WMS overloads call
 * the static AbstractMapCPM.DeleteMapLayerDefinition. The overloads for the SQL-backed location,
 * location group, project and saved search definitions instead go through the map manager instance
 * that ServiceLocator.CPM.Map returns at that moment.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    internal sealed class DeleteMapLayerDefinitionVisitor : IMapLayerDefinitionVisitor
    {
        /// <summary>
        /// Private so that callers go through the static Visit and never hold an instance.
        /// </summary>
        private DeleteMapLayerDefinitionVisitor()
        {
        }

        /// <summary>
        /// Single entry point: Accept decides which typed overload runs, so the caller needs no
        /// type checks. Adding a definition type means adding an overload here to satisfy the
        /// visitor interface.
        /// </summary>
        public static void Visit(MapLayerDefinition mapLayerDefinition)
        {
            DeleteMapLayerDefinitionVisitor visitor = new DeleteMapLayerDefinitionVisitor();
            mapLayerDefinition.Accept(visitor);
        }


        public void Visit(BingMapLayerDefinition bingMapLayerDefinition)
        {
            AbstractMapCPM.DeleteMapLayerDefinition(bingMapLayerDefinition);
        }

        public void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
        {
            AbstractMapCPM.DeleteMapLayerDefinition(dxfDatasetMapLayerDefinition);
        }

        public void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            // Deletion for this SQL-backed type goes through the located map manager instance
            // rather than the static helper, so it follows whatever implementation is registered
            // in the service locator.
            ServiceLocator.CPM.Map.DeleteMapLayerDefinition(locationCentroidSqlMapLayerDefinition);
        }

        public void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
        {
            ServiceLocator.CPM.Map.DeleteMapLayerDefinition(locationGroupBoundsSqlMapLayerDefinition);
        }

        public void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            ServiceLocator.CPM.Map.DeleteMapLayerDefinition(locationGroupCentroidSqlMapLayerDefinition);
        }

        public void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            ServiceLocator.CPM.Map.DeleteMapLayerDefinition(projectBoundsSqlMapLayerDefinition);
        }

        public void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            ServiceLocator.CPM.Map.DeleteMapLayerDefinition(projectCentroidSqlMapLayerDefinition);
        }

        public void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            ServiceLocator.CPM.Map.DeleteMapLayerDefinition(savedSearchCentroidSqlMapLayerDefinition);
        }

        public void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            AbstractMapCPM.DeleteMapLayerDefinition(shpDatasetMapLayerDefinition);
        }

        public void Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
        {
            AbstractMapCPM.DeleteMapLayerDefinition(userDefinedWmsMapLayerDefinition);
        }

        public void Visit(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            AbstractMapCPM.DeleteMapLayerDefinition(wmsMapLayerDefinition);
        }
    }
}
