/*
 * The only condition shown with both bounds: nullable Minimum and Maximum decimals. Either bound
 * may be null on its own, and the class enforces no ordering between them.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class RangeMapLayerThemeCondition : MapLayerThemeCondition
    {
	
		public RangeMapLayerThemeCondition()
        {
        }

		public virtual decimal? Maximum { get; set; }

		public virtual decimal? Minimum { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerThemeConditionVisitor iMapLayerThemeConditionVisitor)
		{
			iMapLayerThemeConditionVisitor.Visit(this);
		}
		#endregion

		
	}
}
