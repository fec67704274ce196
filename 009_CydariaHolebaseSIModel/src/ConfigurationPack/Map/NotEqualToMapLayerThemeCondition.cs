/*
 * A condition holding a single string Value. Its own Visit overload lets visitors distinguish it
 * from EqualToMapLayerThemeCondition despite identical fields.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class NotEqualToMapLayerThemeCondition : MapLayerThemeCondition
    {
	
		public NotEqualToMapLayerThemeCondition()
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
