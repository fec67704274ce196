/*
 * A theme condition with one nullable decimal, Minimum. No comparison happens here; the class only
 * stores the value and dispatches this concrete type to a visitor.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class GreaterThanMapLayerThemeCondition : MapLayerThemeCondition
    {
	
		public GreaterThanMapLayerThemeCondition()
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
