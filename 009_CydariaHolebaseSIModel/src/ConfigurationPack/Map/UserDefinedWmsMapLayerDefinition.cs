/*
 * Holds a service Uri, optional HTTP basic credentials, opacity and a nullable expiry date for a
 * WMS-style layer. It has its own WMS visitor interface alongside the general definition visitor.
 * Nothing here reads or checks the values.
 */
using Cydaria.HolebaseSI.Model.Map;
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class UserDefinedWmsMapLayerDefinition : MapLayerDefinition, IToolTipMapLayerThemeMapLayerDefinition, IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange, IWmsMapLayerDefinition
    {
	
		public UserDefinedWmsMapLayerDefinition()
        {
        }

		/// <summary>
		/// Stored alongside HttpBasicUsername as a plain auto-property.
		/// </summary>
		public virtual string HttpBasicPassword { get; set; }

		public virtual string HttpBasicUsername { get; set; }

		public virtual byte? Opacity { get; set; }

		public virtual string Uri { get; set; }

		/// <summary>
		/// A nullable DateTime; no comparison against it happens in this class.
		/// </summary>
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
			// Routes WMS-specific visitors to the overload for this class.
			iWmsMapLayerDefinitionVisitor.Visit(this);
		}
		#endregion

		
	}
}
