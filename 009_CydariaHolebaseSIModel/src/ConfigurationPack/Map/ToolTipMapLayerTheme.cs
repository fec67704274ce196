/*
 * A theme subclass with no fields of its own. It exists so that theme visitors reach a dedicated
 * Visit overload.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class ToolTipMapLayerTheme : MapLayerTheme
    {
	
		public ToolTipMapLayerTheme()
        {
        }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerThemeVisitor iMapLayerThemeVisitor)
		{
			iMapLayerThemeVisitor.Visit(this);
		}
		#endregion

		
	}
}
