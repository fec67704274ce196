/*
 * A map layer property backed by a table name and a TableColumn, which can be visited both as a
 * property reference and as a property.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class TableColumnMapLayerProperty : MapLayerProperty
	{
		private readonly TableColumn _tableColumn;
		private readonly string _tableName;

		/// <summary>
		/// Only the table name and the column are kept here; the type and both names go to the base
		/// constructor.
		/// </summary>
		public TableColumnMapLayerProperty(string tableName, TableColumn tableColumn,
			IMapLayerPropertyType iMapLayerPropertyType, string longName, string shortName)
			: base(iMapLayerPropertyType, longName, shortName)
		{
			_tableColumn = tableColumn;
			_tableName = tableName;
		}

		public TableColumn TableColumn
		{
			get { return _tableColumn; }
		}

		public string TableName
		{
			get { return _tableName; }
		}

		/// <summary>
		/// Each Accept passes this class's static type, so the visitor resolves its table-column
		/// overload.
		/// </summary>
		public override void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor)
		{
			iMapLayerPropertyReferenceVisitor.Visit(this);
		}

		public override void Accept(IMapLayerPropertyVisitor iMapLayerPropertyVisitor)
		{
			iMapLayerPropertyVisitor.Visit(this);
		}
	}
}
