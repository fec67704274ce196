/*
 * Carries the same fields as the user-defined variant: Uri, basic credentials, opacity and expiry.
 * As a separate type it gets its own Visit overload in both the definition and WMS visitor
 * interfaces.
 */
using Cydaria.HolebaseSI.Model.Map;
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class WmsMapLayerDefinition : MapLayerDefinition, IToolTipMapLayerThemeMapLayerDefinition, IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange, IWmsMapLayerDefinition
    {
	
		public WmsMapLayerDefinition()
        {
        }

		public virtual string HttpBasicPassword { get; set; }

		public virtual string HttpBasicUsername { get; set; }

		/// <summary>
		/// Byte range 0 to 255, with null leaving opacity unset.
		/// </summary>
		public virtual byte? Opacity { get; set; }

		public virtual string Uri { get; set; }

		public virtual DateTime? ExpiryDate { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerDefinitionVisitor iMapLayerDefinitionVisitor)
		{
			iMapLayerDefinitionVisitor.Visit(this);
		}

		/// <inheritdoc />
		public virtual void Accept(IWmsMapLayerDefinitionVisitor iWmsMapLayerDefinitionVisitor)
		{
			// Reached only through the WMS visitor interface, not the base definition visitor.
			iWmsMapLayerDefinitionVisitor.Visit(this);
		}
		#endregion

		
	}
}
