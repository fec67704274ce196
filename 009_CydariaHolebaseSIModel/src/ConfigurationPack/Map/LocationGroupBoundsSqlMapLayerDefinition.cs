/*
 * A layer definition that extends MapLayerDefinition with a single nullable Guid reference,
 * uui_LocationGroup. Three Accept overloads, one per visitor interface, pass this concrete type so
 * that definition, theme-definition and SQL visitors each reach the matching Visit.
 */
using Cydaria.HolebaseSI.Model.Map;
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class LocationGroupBoundsSqlMapLayerDefinition : MapLayerDefinition, ILocationGroupMapLayerDefinition, IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange, ISqlMapLayerDefinition, IMapLayerThemeMapLayerDefinition, IToolTipMapLayerThemeMapLayerDefinition
    {
	
		public LocationGroupBoundsSqlMapLayerDefinition()
        {
        }

		/// <summary>
		/// Null until assigned, since the empty constructor sets nothing.
		/// </summary>
		public virtual Guid? uui_LocationGroup { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerDefinitionVisitor iMapLayerDefinitionVisitor)
		{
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
			// The SQL visitor receives this class, not the base MapLayerDefinition.
			iSqlMapLayerDefinitionVisitor.Visit(this);
		}
		#endregion

		
	}
}
