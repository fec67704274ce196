/*
 * A condition storing a nullable decimal Minimum. Its Accept reaches a Visit overload distinct
 * from GreaterThanMapLayerThemeCondition, so visitors can treat the two operators differently.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class GreaterThanOrEqualToMapLayerThemeCondition : MapLayerThemeCondition
    {
	
		public GreaterThanOrEqualToMapLayerThemeCondition()
        {
        }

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
