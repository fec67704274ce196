namespace Cydaria.HolebaseSI.Model.Map
{
	using System.Collections.Generic;
	using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

	/// <summary>
	/// Immutable description of a layer drawn from a database table, filtered by its where clauses.
	/// </summary>
	public sealed class SqlMapLayerMetadata : IMapLayerMetadata
	{
		private readonly bool _initiallyVisible;
		private readonly ISqlMapLayerDefinition _iSqlMapLayerDefinition;
		private readonly string _tableName;
		private readonly IEnumerable<string> _whereClauses;

		/// <summary>
		/// The entity definition is null for dataset layers, and the cache is null for entity layers.
		/// </summary>
		public SqlMapLayerMetadata(ISqlMapLayerDefinition iSqlMapLayerDefinition, bool isSelectionLayer,
			string tableName, bool initiallyVisible, IEnumerable<string> whereClauses,
			EntityDefinition entityDefinition, IMapLayerCache iMapLayerCache)
		{
			_iSqlMapLayerDefinition = iSqlMapLayerDefinition;
			_tableName = tableName;
			_initiallyVisible = initiallyVisible;
			_whereClauses = whereClauses;
		}

		public bool InitiallyVisible
		{
			get { return _initiallyVisible; }
		}

		public ISqlMapLayerDefinition ISqlMapLayerDefinition
		{
			get { return _iSqlMapLayerDefinition; }
		}

		public string TableName
		{
			get { return _tableName; }
		}

		public IEnumerable<string> WhereClauses
		{
			get { return _whereClauses; }
		}

		void IMapLayerMetadata.Accept(IMapLayerMetadataVisitor iMapLayerMetadataVisitor)
		{
			iMapLayerMetadataVisitor.Visit(this);
		}
	}
}
