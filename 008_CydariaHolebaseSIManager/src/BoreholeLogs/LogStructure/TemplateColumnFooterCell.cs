/*
 * Represents a column footer cell that keeps a footer mode and text items, and joins the items'
 * data into a cached content string. Adjust scales its size and text presentation, and
 * TemplateClone copies its items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
	public class TemplateColumnFooterCell:ITemplateCell
	{
		public FooterMode Mode{ get; set; }
		public List<ITemplateItem> TextItems { get; set; }
		public CellBorders Borders { get; set; }
		public TextPresentation TextPresentation { get; set; }

		public bool DoNotCache { get; set; }

		string _cellContent = null;

		public double CellHeight { get; set; }

		public double Width {get;set;}

		/// <summary>
		/// Builds and caches text the same way as TemplateCell.GetContent, but from TextItems. A
		/// null TextItems throws in the foreach, and with no items the result stays null.
		/// </summary>
		public string GetContent()
		{
			if (DoNotCache == true)
			{
				_cellContent = null;
			}
			if (_cellContent == null)
			{
				foreach (ITemplateItem item in TextItems)
				{
					_cellContent += item.GetData();
				}
			}
			return _cellContent;
		}

		internal void Adjust(AdjustmentRatio ratio)
		{
			// The text presentation is scaled first, then width and height, so a CellHeight of 10
			// with ratio.Height 2 becomes 20.
			if (TextPresentation != null)
				TextPresentation.Adjust(ratio);
			Width *= ratio.Width;
			CellHeight *= ratio.Height;
		}

		/// <summary>
		/// CellHeight is copied along with the other values. Borders and text
		/// presentation are shared with the source.
		/// </summary>
		public TemplateColumnFooterCell TemplateClone()
		{
			// The cached text is not copied, so the clone builds its own on the first GetContent
			// call.
			return new TemplateColumnFooterCell
			{
				Mode = Mode,
				TextItems = CloneTextItems(),
				Borders = Borders,
				TextPresentation = TextPresentation,
				DoNotCache = DoNotCache,
				Width = Width,
				CellHeight = CellHeight
			};
		}

		private List<ITemplateItem> CloneTextItems()
		{
			// A null item list stays null in the clone.
			if (TextItems == null)
				return null;

			List<ITemplateItem> itemsCopy = new List<ITemplateItem>(TextItems.Count);
			foreach (var item in TextItems)
			{
				itemsCopy.Add(item.TemplateClone());
			}

			return itemsCopy;
		}
	}
}
