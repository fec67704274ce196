/*
 * A DataTable tagged with a session Guid that always adds the Guid Id column and builds every row
 * as an HBSIDataRow.
 */
using System;
using System.Data;

namespace Cydaria.HoleBASESI.HBSIPluginInterface
{
	public class HBSIDataTable : DataTable
	{
		public Guid Session
		{
			get;
			private set;
		}

		public HBSIDataTable(string tableName, Guid session)
			: base(tableName)
		{
			Session = session;
			Columns.Add(new DataColumn(HBSIDataRow.ID_COLUMN_NAME, typeof(Guid)));
		}

		protected override Type GetRowType()
		{
			return typeof(HBSIDataRow);
		}

		/// <summary>
		/// base.NewRow builds its rows through this override, which is why the casts in both NewRow
		/// methods succeed.
		/// </summary>
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new HBSIDataRow(builder);
		}

		public new HBSIDataRow NewRow()
		{
			return (HBSIDataRow)base.NewRow();
		}

		public HBSIDataRow NewRow(Guid id)
		{
			var row = (HBSIDataRow)base.NewRow();
			row.Id = id;
			return row;
		}
	}
}
