/*
 * A theme condition with one nullable decimal, Maximum. Evaluation is left to the
 * IMapLayerThemeConditionVisitor that Accept calls with this exact type.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class LessThanMapLayerThemeCondition : MapLayerThemeCondition
    {
	
		public LessThanMapLayerThemeCondition()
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
