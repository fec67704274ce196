/*
 * Describes one sort key on an entity's property; a new instance sorts ascending until Ascending
 * is set to false.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.FilteredCollections
{
	public class CollectionOrder
	{
		public CollectionOrder()
		{
			Ascending = true;
		}
		
		public string Entity { get; set; }

		public string Property { get; set; }

		public bool Ascending { get; set; }

		public string Value { get; set; }
	}
}
