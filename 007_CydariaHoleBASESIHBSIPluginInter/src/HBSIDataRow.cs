/*
 * A DataRow made by HBSIDataTable that carries a Guid Id, its table's session and its own
 * validation errors. Id reads the Id column, which HBSIDataTable's constructor adds.
 */
using System;
using System.Data;
using Cydaria.HoleBASESI.HBSIPluginInterface.Validation;

namespace Cydaria.HoleBASESI.HBSIPluginInterface
{
	public class HBSIDataRow : DataRow
	{
		public const string ID_COLUMN_NAME = "Id";

		public Guid Id
		{
			get { return this.Field<Guid>(ID_COLUMN_NAME); }
			internal set { this.SetField(ID_COLUMN_NAME, value); }
		}

		public string TableName
		{
			get { return this.Table.TableName; }
		}

		public Guid Session
		{
			get
			{
				var hbsiTable = this.Table as HBSIDataTable;

				if (hbsiTable != null)
				{
					return hbsiTable.Session;
				}

				throw new HBSIPluginException("Data table is not a HBSI Data Table", HBSIExceptionAction.LogWarning);
			}
		}

		public ValidationErrors ValidationErrors
		{
			get;
			private set;
		}

		protected internal HBSIDataRow(DataRowBuilder builder)
			: base(builder)
		{
			ValidationErrors = new ValidationErrors();
			// Each new row gets a fresh Guid, which HBSIDataTable.NewRow(Guid) then overwrites.
			this.SetField(ID_COLUMN_NAME, Guid.NewGuid());
		}
	}
}
