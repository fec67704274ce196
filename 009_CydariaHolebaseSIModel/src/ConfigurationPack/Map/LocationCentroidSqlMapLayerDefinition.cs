/*
 * A layer definition that adds only a nullable selection flag to the inherited MapLayerDefinition
 * state. Its three Accept methods route the definition, theme-definition and SQL visitor
 * interfaces each to the Visit overload for this class, so a visitor of any family can process it.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class LocationCentroidSqlMapLayerDefinition : MapLayerDefinition, ISelectionMapLayerDefinition, IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange, ISqlMapLayerDefinition, IMapLayerThemeMapLayerDefinition, IToolTipMapLayerThemeMapLayerDefinition
    {
	
		public LocationCentroidSqlMapLayerDefinition()
        {
        }

		/// <summary>
		/// A nullable bool, so null and false are distinct values that a reader must handle
		/// separately.
		/// </summary>
		public virtual bool? IsSelectionLayer { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerDefinitionVisitor iMapLayerDefinitionVisitor)
		{
			iMapLayerDefinitionVisitor.Visit(this);
		}

		/// <inheritdoc />
		public virtual void Accept(IMapLayerThemeMapLayerDefinitionVisitor iMapLayerThemeMapLayerDefinitionVisitor)
		{
			// This is an interface implementation rather than an override, so it is chosen only
			// when the argument's type is IMapLayerThemeMapLayerDefinitionVisitor.
			iMapLayerThemeMapLayerDefinitionVisitor.Visit(this);
		}

		/// <inheritdoc />
		public virtual void Accept(ISqlMapLayerDefinitionVisitor iSqlMapLayerDefinitionVisitor)
		{
			iSqlMapLayerDefinitionVisitor.Visit(this);
		}
		#endregion

		
	}
}
