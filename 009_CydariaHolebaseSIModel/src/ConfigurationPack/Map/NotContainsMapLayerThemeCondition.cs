/*
 * A theme condition carrying one string Value. Accept dispatches this concrete type to the
 * condition visitor, which decides how the value is applied.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class NotContainsMapLayerThemeCondition : MapLayerThemeCondition
    {
	
		public NotContainsMapLayerThemeCondition()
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
