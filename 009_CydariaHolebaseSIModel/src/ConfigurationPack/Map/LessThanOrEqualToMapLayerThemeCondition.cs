/*
 * Stores a nullable decimal Maximum. Its Accept reaches a Visit overload separate from
 * LessThanMapLayerThemeCondition, so visitors can tell the two operators apart.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class LessThanOrEqualToMapLayerThemeCondition : MapLayerThemeCondition
    {
	
		public LessThanOrEqualToMapLayerThemeCondition()
        {
        }

		public virtual decimal? Maximum { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerThemeConditionVisitor iMapLayerThemeConditionVisitor)
		{
			iMapLayerThemeConditionVisitor.Visit(this);
		}
		#endregion

		
	}
}
