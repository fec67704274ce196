namespace Cydaria.HolebaseSI.Model.Map
{
	using System.Data;

	/// <summary>
	/// A column of a map dataset table; the SQL type is null when its name is not a known SqlDbType.
	/// </summary>
	public sealed class TableColumn
	{
		private readonly string _name;
		private readonly SqlDbType? _sqlDbType;

		public TableColumn(string name, SqlDbType? sqlDbType)
		{
			_name = name;
			_sqlDbType = sqlDbType;
		}

		public string Name
		{
			get { return _name; }
		}

		public SqlDbType? SqlDbType
		{
			get { return _sqlDbType; }
		}
	}
}
