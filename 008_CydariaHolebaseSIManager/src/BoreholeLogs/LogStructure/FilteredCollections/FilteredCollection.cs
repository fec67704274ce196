/*
 * Names a collection of one entity, with lists of filters, sort orders and grouping keys plus an
 * inner collection name; nothing here creates the lists, so each stays null until it is assigned.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.FilteredCollections
{
	public class FilteredCollection
	{
		public string Name { get; set; }
		public string Entity { get; set; }

		public List<CollectionFilter> Filters { get; set; }

		public List<CollectionOrder> Orders { get; set; }

		public string InnerCollectionName { get; set; }

		public List<string> GroupedBy { get; set; }
	}
}
