/*
 * A theme condition holding one string operand, Value, on top of the inherited entity and property
 * reference fields. Accept hands this exact type to the visitor.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class EndsWithMapLayerThemeCondition : MapLayerThemeCondition
    {
	
		public EndsWithMapLayerThemeCondition()
        {
        }

		public virtual string Value { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerThemeConditionVisitor iMapLayerThemeConditionVisitor)
		{
			iMapLayerThemeConditionVisitor.Visit(this);
		}
		#endregion

		
	}
}
