/*
 * A layer definition holding one nullable Guid reference, uui_SearchDefinition. Its three Accept
 * overloads pass this concrete type to definition, theme-definition and SQL visitors, so each
 * family handles it through its own Visit overload.
 */
using Cydaria.HolebaseSI.Model.Map;
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class SavedSearchCentroidSqlMapLayerDefinition : MapLayerDefinition, ISearchDefinitionMapLayerDefinition, IMapLayerThemeMapLayerDefinition, IToolTipMapLayerThemeMapLayerDefinition, IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange, ISqlMapLayerDefinition
    {
	
		public SavedSearchCentroidSqlMapLayerDefinition()
        {
        }

		/// <summary>
		/// Null until assigned, since the empty constructor sets nothing.
		/// </summary>
		public virtual Guid? uui_SearchDefinition { get; set; }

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
			// The SQL visitor is handed this class, so its overload for this definition runs.
			iSqlMapLayerDefinitionVisitor.Visit(this);
		}
		#endregion

		
	}
}
