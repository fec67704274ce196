/*
 * Holds one cell of a log template layout, which can carry text items, nested rows of further
 * cells, or data rows of content cells. The cell's text is built by joining its items' data and is
 * cached until ClearContentCache runs, which also clears the special cell's cache. FlattenColumns
 * walks the nested rows depth first and collects their content cells. Adjust scales sizes down
 * through all nested rows and the text presentation. TemplateClone copies items and rows deeply
 * but shares borders, the special cell and the text presentation with the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums
   ;
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
	public class TemplateCell : ITemplateCell
	{
		/// <summary>
		/// Null means the text has not been built yet; GetContent fills it, and ClearContentCache
		/// or DoNotCache reset it.
		/// </summary>
		string _cellContent = null;
		private bool _doNotCache = false;

		public bool IsDynamic { get; set; }
		public double DynamicAreaStartingPosition { get; set; }
		public bool IsScale { get; set; }
		public ISpecialCell SpecialCell { get; set; }
		public ITableSection Table { get; set; }
		public double Width { get; set; }
		public List<ITemplateItem> TemplateItems { get; set; }

		public IEnumerable<TemplateRow> InnerRows { get; set; }
		/// <summary>
		/// Count() enumerates the whole sequence on every call.
		/// </summary>
		public bool HasInnerRows { get { return InnerRows != null && InnerRows.Count() > 0; } }

		public IEnumerable<TemplateDataRow> DataRows { get; set; }
		public bool HasDataRows { get { return DataRows != null && DataRows.Count() > 0; } }

		public double CellHeight { get; set; }

		public TextPresentation TextPresentation { get; set; }
		public CellBorders Borders { get; set; }

		public bool DoNotCache
		{
			get { return _doNotCache; }
			set { _doNotCache = value; }
		}

		public TemplateCell()
		{
			TemplateItems = new List<ITemplateItem>();
		}

		/// <summary>
		/// Joins the text of all template items and caches the result until the cache is cleared,
		/// unless DoNotCache is set. With no items the result stays null, so an empty cell is
		/// rebuilt on every call.
		/// </summary>
		public string GetContent()
		{
            // With DoNotCache set, the cached text is dropped so the items are read again on every
            // call.
            if (_doNotCache == true)
            {
                _cellContent = null;
            }
            if (_cellContent == null)
			{
				foreach (ITemplateItem item in TemplateItems)
				{
					// Concatenating onto a null string treats it as empty, so items "A" and "B"
					// give "AB".
					_cellContent += item.GetData();
				}
			}
			return _cellContent;
		}

		public void ClearContentCache()
		{
			_cellContent = null;
			if (SpecialCell != null)
				SpecialCell.ClearContentCache();
		}

		/// <summary>
		/// InnerRows is enumerated without a null check, so it must be set before this is called.
		/// Content cells are appended depth first from nested cells, then from this cell's own data
		/// rows.
		/// </summary>
		public void FlattenColumns(ref List<TemplateContentCell> flatList)
		{
			foreach (TemplateRow row in InnerRows)
			{
				foreach (TemplateCell cell in row.Cells)
				{
					// Only cells of type TemplateCell are expected in row.Cells, because the loop
					// casts each one.
					if (cell.HasInnerRows)
						cell.FlattenColumns(ref flatList);
					else if (cell.HasDataRows)
					{
						foreach (TemplateDataRow innerRow in cell.DataRows)
						{
							flatList.AddRange(innerRow.ContentCells);
						}
					}
				}
			}

			if (DataRows != null)
			{
				foreach (TemplateDataRow dataRow in DataRows)
				{
					flatList.AddRange(dataRow.ContentCells);
				}
			}
		}

		/// <summary>
		/// Width and height are multiplied, so a width of 40 with ratio.Width 0.5 becomes 20, and
		/// each nested row applies the same ratio in turn.
		/// </summary>
		internal void Adjust(AdjustmentRatio ratio)
		{
			Width *= ratio.Width;
			CellHeight *= ratio.Height;

			if (InnerRows != null)
			{
				foreach (TemplateRow row in InnerRows)
				{
					row.Adjust(ratio);
				}
			}

			if (DataRows != null)
			{
				foreach (TemplateDataRow dataRow in DataRows)
				{
					dataRow.Adjust(ratio);
				}
			}

			if (TextPresentation != null)
				TextPresentation.Adjust(ratio);
		}


		/// <summary>
		/// The cached text is not copied, so the clone rebuilds its content on its first GetContent
		/// call.
		/// </summary>
		public TemplateCell TemplateClone()
		{
			return new TemplateCell
			{
				_doNotCache = _doNotCache,
				Borders = Borders,
				CellHeight = CellHeight,
				IsScale = IsScale,
				IsDynamic = IsDynamic,
				DynamicAreaStartingPosition = DynamicAreaStartingPosition,
				SpecialCell = SpecialCell,
				TextPresentation = TextPresentation,
				Width = Width,
				TemplateItems = TemplateItems == null ? null : TemplateItemsClone(),
				InnerRows = InnerRows == null ? null : InnerRowsClone(),
				DataRows = DataRows == null ? null : DataRowsClone()
			};
		}

		private List<ITemplateItem> TemplateItemsClone()
		{
			List<ITemplateItem> listCopy = new List<ITemplateItem>(TemplateItems.Count);

			foreach (ITemplateItem item in TemplateItems)
			{
				listCopy.Add(item.TemplateClone());
			}

			return listCopy;
		}

		private List<TemplateRow> InnerRowsClone()
		{
			// The Count() call only sizes the list and walks InnerRows once more.
			List<TemplateRow> listCopy = new List<TemplateRow>(InnerRows.Count());
			foreach (TemplateRow row in InnerRows)
			{
				listCopy.Add(row.TemplateClone());
			}
			return listCopy;
		}

		private List<TemplateDataRow> DataRowsClone()
		{
			List<TemplateDataRow> listCopy = new List<TemplateDataRow>(DataRows.Count());
			foreach (TemplateDataRow dataRow in DataRows)
			{
				listCopy.Add(dataRow.TemplateClone());
			}
			return listCopy;
		}


	}
}
