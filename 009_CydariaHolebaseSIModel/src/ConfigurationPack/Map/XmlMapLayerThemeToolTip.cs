/*
 * A tooltip entry that stores one XPath string and dispatches this type to both the
 * property-reference and tooltip visitors.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class XmlMapLayerThemeToolTip : MapLayerThemeToolTip
    {
	
		public XmlMapLayerThemeToolTip()
        {
        }

		/// <summary>
		/// Only stored here; nothing in the class evaluates the expression.
		/// </summary>
		public virtual string XPath { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor)
		{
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
