/*
 * A concrete dataset index with no added state. Accept sends the index visitor to the overload for
 * this class.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class ShpMapDatasetIndex : MapDatasetIndex
    {
	
		public ShpMapDatasetIndex()
        {
        }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapDatasetIndexVisitor mapDatasetIndexVisitor)
		{
			mapDatasetIndexVisitor.Visit(this);
		}
		#endregion

		
	}
}
