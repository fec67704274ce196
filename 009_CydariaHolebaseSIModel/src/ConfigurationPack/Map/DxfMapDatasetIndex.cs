/*
 * A concrete dataset index that adds no state of its own and only routes a visitor to the Visit
 * overload for this class.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class DxfMapDatasetIndex : MapDatasetIndex
    {
	
		public DxfMapDatasetIndex()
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
