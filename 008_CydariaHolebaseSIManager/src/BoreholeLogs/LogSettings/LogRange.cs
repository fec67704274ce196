/*
 * Optional top and base depths of a log range. The class provides a validity check, value
 * equality, and a lookup of which depth-sorted items fall inside the range.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings
{
	public class LogRange
	{
		public double? Top { get; set; }
		public double? Base { get; set; }

		public LogRange() { }
		public LogRange(double min)
			: this()
		{
			Top = min;
		}
		public LogRange(double min, double max)
			: this()
		{
			Top = min;
			Base = max;
		}

		public bool IsValid()
		{
			// Only a range with both ends set and Top not below Base is invalid; open-ended ranges
			// pass.
			return !(Top != null && Base != null && Top >= Base);
		}

		public void FindMinAndMaxIndices(List<DepthRelatedItem> sortedData, out int min, out int max)
		{
			// The result is a half-open window [min, max). Items [0-1], [1-2], [2-3] with Top 1.5
			// and Base 2 give 1 and 3. No match on either side yields an empty window.
			min = 0;
			max = sortedData.Count;
			if (Top.HasValue)
			{
				IRangeDataItem first = sortedData.FirstOrDefault(x => x.TopDepth > Top || x.BaseDepth >= Top);
				if (first != null)
				{
					min = sortedData.IndexOf(first as DepthRelatedItem);
				}
				else
				{
					min = sortedData.Count;
					max = min;
				}
			}

			if (Base.HasValue)
			{
				IRangeDataItem last = sortedData.LastOrDefault(x => x.TopDepth <= Base);
				if (last != null)
				{
					max = sortedData.IndexOf(last as DepthRelatedItem) + 1;
				}
				else
				{
					max = min;
				}
			}
		}

		public override bool Equals(object obj)
		{
			var objR = obj as LogRange;
			if (objR == null) return false;
			return new { Top, Base }.Equals(new { objR.Top, objR.Base });
		}

		public override int GetHashCode()
		{
			return new { Top, Base }.GetHashCode();
		}
	}
}
