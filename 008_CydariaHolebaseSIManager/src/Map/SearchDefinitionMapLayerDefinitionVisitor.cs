/*
 * Looks up the search definition for a map layer definition by double dispatch. The static Visit
 * creates a fresh visitor, and the definition's Accept calls the overload for its concrete type.
 * That overload passes the typed definition to the matching MapManager.GetMapLayerSearchDefinition
 * overload and stores the result for Visit to return. Every overload has the same shape; keeping
 * them separate lets the compiler choose the MapManager overload from each static type.
 */
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Map.Wms.V130;
using Cydaria.HolebaseSI.Model.ConfigurationPack;

namespace Cydaria.HolebaseSI.Manager.Map
{
	internal sealed class SearchDefinitionMapLayerDefinitionVisitor : IMapLayerDefinitionVisitor
	{
		/// <summary>
		/// Written by the single overload that Accept dispatches to, and read once by the static
		/// Visit.
		/// </summary>
		private SearchDefinition _searchDefinition;

		private SearchDefinitionMapLayerDefinitionVisitor() { }

		/// <summary>
		/// A new visitor per call keeps one definition's result from leaking into the next lookup.
		/// If Accept calls no overload, the result is null.
		/// </summary>
		internal static SearchDefinition Visit(IMapLayerDefinition iMapLayerDefinition)
		{
			var SearchDefinitionMapLayerDefinitionVisitor = new SearchDefinitionMapLayerDefinitionVisitor();

			iMapLayerDefinition.Accept(SearchDefinitionMapLayerDefinitionVisitor);

			return SearchDefinitionMapLayerDefinitionVisitor._searchDefinition;
		}

		/// <summary>
		/// Each overload below passes its argument with its concrete static type, so the call binds
		/// to the matching MapManager overload at compile time instead of a general one.
		/// </summary>
		public void Visit(BingMapLayerDefinition bingMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(bingMapLayerDefinition);
		}

		public void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(dxfDatasetMapLayerDefinition);
		}

		public void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(locationCentroidSqlMapLayerDefinition);
		}

		public void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(locationGroupBoundsSqlMapLayerDefinition);
		}

		public void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(locationGroupCentroidSqlMapLayerDefinition);
		}

		public void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(projectBoundsSqlMapLayerDefinition);
		}

		public void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(projectCentroidSqlMapLayerDefinition);
		}

		public void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(savedSearchCentroidSqlMapLayerDefinition);
		}

		public void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(shpDatasetMapLayerDefinition);
		}

		/// <summary>
		/// User-defined and configured WMS definitions are distinct types, so each needs its own
		/// overload even though both forward the same way.
		/// </summary>
		public void Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(userDefinedWmsMapLayerDefinition);
		}

		public void Visit(WmsMapLayerDefinition wmsMapLayerDefinition)
		{
			_searchDefinition = MapManager.GetMapLayerSearchDefinition(wmsMapLayerDefinition);
		}
	}
}
