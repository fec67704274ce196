using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
	public class MasterTemplate
	{
		public DynamicSection MasterTemplateContent { get; set; }
		public List<StripTemplate> StripTemplates { get; set; }

        /// <summary>
        /// Returns a clone of the master section; the master content and the strips keep their
        /// structure, though the strips' group objects are reused.
        /// </summary>
        public DynamicSection MergeStripsToTemplate(DynamicSection masterTemplateContent, List<StripTemplate> stripTemplates)
		{
			// Clone Master section and all its above children 
			var result = masterTemplateContent.CloneTemplate();

			// Only the first dynamic column receives strips; with none, the clone is returned
			// unchanged.
			var dynamicCell = result.DataColumns.FirstOrDefault(x => x.IsDynamic);
			if (dynamicCell != null)
			{
				//Master content always has one inner row with one cell with left/right/bottom borders
				//So could just clone it and ignore the borders from child strips or set borders from cloned master cell
				//that is: cell.LeftBorder = clonedMasterCell.LeftBorder
				var rows = new List<TemplateRow>();
				var row = new TemplateRow();
				//Header of Dynamic cell determines its height
				row.RowHeight = dynamicCell.CellHeight;
				rows.Add(row);
				dynamicCell.InnerRows = rows;
				
				
				// Strips are laid out left to right from the dynamic area's start, and each
				// strip's groups are shifted by the current x.
				double currentX = dynamicCell.DynamicAreaStartingPosition;
				double dynamicCellTotalWidth = 0;
				var newcells = new List<TemplateCell>();
				if (stripTemplates != null)
				{
					foreach (var strip in stripTemplates)
					{
						newcells.AddRange(strip.Content.DataColumns);

						// j is reset for every strip, so the base is always 100; the while loop
						// below is what keeps keys unique.
						var j = 0;
						if (strip.Content.Groups != null)
						{
							if (result.Groups == null)
							{
								result.Groups = new Dictionary<int, TemplateContentGroup>();		
							}
							j++;
							int point = j*100; //guaranteed to give unique id, but not stable one.
							foreach (var g in strip.Content.Groups)
							{
								int key = point + g.Key;
								while (result.Groups.ContainsKey(key))
								{
									key++;
								}
								result.Groups.Add(key, g.Value);
								var ppw = new List<Tuple<double, double>>();
								// Shifting rewrites PositionAndWidth on the group object shared
								// with the strip, so a second merge shifts it again.
								foreach (var pw in  result.Groups[key].PositionAndWidth)
								{
									
									ppw.Add(new Tuple<double, double>(pw.Item1 + currentX, pw.Item2));
								}
								result.Groups[key].PositionAndWidth.Clear();
								result.Groups[key].PositionAndWidth.AddRange(ppw);
							}
						}
						dynamicCellTotalWidth += strip.GetWidth();
						currentX = dynamicCell.DynamicAreaStartingPosition + dynamicCellTotalWidth;
					}
				}

				//Masters dynamic cell stretches from defined start position till the  MasterTemplateContent.InitialContentWidth
				if (dynamicCell.Width > dynamicCellTotalWidth)
				{
					// Fills the unused width so the row spans the full dynamic cell, e.g. a cell
					// 200 wide holding strips 150 wide gets a 50 pad.
					var paddingStretch = new TemplateCell();
					paddingStretch.Width = dynamicCell.Width - dynamicCellTotalWidth;
					paddingStretch.CellHeight = dynamicCell.CellHeight;
					var dynPadding = new TemplateContentCell();
                    
					dynPadding.Width = dynamicCell.Width - dynamicCellTotalWidth;
					dynPadding.TemplateItems = new List<TemplateItems.ITemplateListItem>();
					dynPadding.HideBorder = true;
					var dynPaddingRow = new TemplateDataRow();
                    
					dynPaddingRow.ContentCells = new List<TemplateContentCell> { dynPadding };
					var dynCols = new List<TemplateDataRow> { dynPaddingRow };
					paddingStretch.DataRows = dynCols;
					//add padding cell as a trailer of dynamic content
					newcells.Add(paddingStretch);
                    
				}
				row.Cells = newcells;
				//for each import, regenerate big flat content;
				result.FlattenedContentCells = result.RebuildFlattenedDataColumns(result.DataColumns);
			}
			return result;
		}

		//Invoke after resize
		public bool ValidateStrips(out string errors, out string stripName)
		{
            stripName = null;
            errors = null;
            bool isValid = true;
			if (StripTemplates?.Count > 0)//empty is now valid!
			{
				foreach (var strip in StripTemplates)
				{
					if (!strip.Valid(out errors))
					{
						isValid = false;
						stripName = strip.Name;
                        break;
					}
				}
			}

			return isValid;
		}
	}
}
