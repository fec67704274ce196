/*
 * Extends MapLayerDefinition with only a nullable selection flag. Three Accept overloads route
 * definition, theme-definition and SQL visitors to the Visit for this class, and it also
 * implements ISelectionMapLayerDefinition.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class ProjectCentroidSqlMapLayerDefinition : MapLayerDefinition, IProjectMapLayerDefinition, IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange, ISelectionMapLayerDefinition, ISqlMapLayerDefinition, IMapLayerThemeMapLayerDefinition, IToolTipMapLayerThemeMapLayerDefinition
    {
	
		public ProjectCentroidSqlMapLayerDefinition()
        {
        }

		/// <summary>
		/// Null and false are distinct states for this nullable bool.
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
			// An interface implementation, used only when the argument's static type is
			// IMapLayerThemeMapLayerDefinitionVisitor.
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
