/*
 * A theme condition carrying a single string Value to compare against. The comparison itself is
 * done by whichever IMapLayerThemeConditionVisitor receives this object.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class EqualToMapLayerThemeCondition : MapLayerThemeCondition
    {
	
		public EqualToMapLayerThemeCondition()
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
