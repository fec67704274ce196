/*
 * Rows are equal when their Id Guids match, ignoring every other column; a null row throws.
 */
using System.Collections.Generic;

namespace Cydaria.HoleBASESI.HBSIPluginInterface
{
	public class HBSIDataRowCompairer : IEqualityComparer<HBSIDataRow>
	{
		public bool Equals(HBSIDataRow x, HBSIDataRow y)
		{
			return x.Id == y.Id;
		}

		public int GetHashCode(HBSIDataRow obj)
		{
			return obj.Id.GetHashCode();
		}
	}
}
