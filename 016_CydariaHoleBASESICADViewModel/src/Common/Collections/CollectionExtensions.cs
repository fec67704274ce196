/*
 * Bulk Add and Remove over any ICollection, making one Add or Remove call for each item.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common
{
	public static class CollectionExtensions
	{
		public static void AddAll<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			// ToList copies the items first, so the source may be the collection itself or a query
			// over it without failing mid-enumeration.
			foreach (var item in items.ToList())
			{
				collection.Add(item);
			}
		}

		public static void RemoveAll<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (var item in items.ToList())
			{
				collection.Remove(item);
			}
		}
	}
}
