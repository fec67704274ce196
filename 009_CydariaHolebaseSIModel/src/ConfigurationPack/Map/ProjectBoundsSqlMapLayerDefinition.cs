/*
 * A layer definition with no fields of its own beyond MapLayerDefinition. Its role is carried by
 * its type and by three Accept overloads that send definition, theme-definition and SQL visitors
 * to the Visit for this class.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class ProjectBoundsSqlMapLayerDefinition : MapLayerDefinition, IProjectMapLayerDefinition, IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange, ISqlMapLayerDefinition, IMapLayerThemeMapLayerDefinition, IToolTipMapLayerThemeMapLayerDefinition
    {
	
		public ProjectBoundsSqlMapLayerDefinition()
        {
        }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerDefinitionVisitor iMapLayerDefinitionVisitor)
		{
			// With no added state, the Visit overload chosen here is the only thing that tells
			// this type apart from other definitions.
			iMapLayerDefinitionVisitor.Visit(this);
		}

		/// <inheritdoc />
		public virtual void Accept(IMapLayerThemeMapLayerDefinitionVisitor iMapLayerThemeMapLayerDefinitionVisitor)
		{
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
