/*
 * A tooltip entry that names an entity, a property and an optional aggregate to display. It
 * overrides both visitor entry points from MapLayerThemeToolTip.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class PropertyDefinitionMapLayerThemeToolTip : MapLayerThemeToolTip
    {
	
		public PropertyDefinitionMapLayerThemeToolTip()
        {
        }

		/// <summary>
		/// Nullable, so a tooltip can reference a property without any aggregate.
		/// </summary>
		public virtual MapLayerPropertyAggregate? Aggregate { get; set; }

		public virtual string Entity { get; set; }

		public virtual string Property { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor)
		{
			// Overrides the base property-reference Accept, so the Visit overload for this class
			// is reached.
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
