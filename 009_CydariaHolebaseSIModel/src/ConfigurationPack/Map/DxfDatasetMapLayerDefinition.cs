/*
 * Describes a dataset-backed map layer with a nullable caching flag and a Guid reference. Three
 * Accept overloads let the definition, theme-definition and SQL visitor families each reach their
 * own Visit overload for this type. Nothing runs beyond storing the two values.
 */
using Cydaria.HolebaseSI.Model.Map;
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class DxfDatasetMapLayerDefinition : MapLayerDefinition, IDatasetMapLayerDefinition, IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange, IMapLayerThemeMapLayerDefinition, IToolTipMapLayerThemeMapLayerDefinition, ISqlMapLayerDefinition
    {
	
		public DxfDatasetMapLayerDefinition()
        {
        }

		/// <summary>
		/// A nullable bool has three states, so null is a distinct case from false.
		/// </summary>
		public virtual bool? IsCached { get; set; }

		public virtual Guid? uui_MapDatasetIndex { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerDefinitionVisitor iMapLayerDefinitionVisitor)
		{
			iMapLayerDefinitionVisitor.Visit(this);
		}

		/// <inheritdoc />
		public virtual void Accept(IMapLayerThemeMapLayerDefinitionVisitor iMapLayerThemeMapLayerDefinitionVisitor)
		{
			// Each Accept overload serves a different visitor interface. The argument's static
			// type alone decides which one a caller reaches.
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
