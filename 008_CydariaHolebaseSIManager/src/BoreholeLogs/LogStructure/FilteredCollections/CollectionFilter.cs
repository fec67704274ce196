/*
 * Holds one filter condition: an entity, a property on it, a comparison operator from the
 * searching model and a value kept as text.
 */
using Cydaria.HolebaseSI.Model.Common.Searching;


namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.FilteredCollections
{
	public class CollectionFilter
	{
		public string Entity { get; set; }

		public string Property { get; set; }

		public Operator Operator { get; set; }

		public string Value { get; set; }
	}
}
