/*
 * A tooltip entry that stores one column name as a string and overrides both visitor Accept
 * methods from MapLayerThemeToolTip.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class TableColumnMapLayerThemeToolTip : MapLayerThemeToolTip
    {
	
		public TableColumnMapLayerThemeToolTip()
        {
        }

		/// <summary>
		/// A plain string with no validation here.
		/// </summary>
		public virtual string Column { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor)
		{
			// Reports this class to property-reference visitors.
			iMapLayerPropertyReferenceVisitor.Visit(this);
		}

		/// <inheritdoc />
		public override void Accept(IMapLayerThemeToolTipVisitor iMapLayerThemeToolTipVisitor)
		{
			iMapLayerThemeToolTipVisitor.Visit(this);
		}
		#endregion

		
	}
}
