/*
 * WMS layer contract that adds a service URI, optional HTTP basic credentials, an expiry date and
 * an opacity; Opacity is a nullable byte, so any value that is set lies between 0 and 255.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using System;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IWmsMapLayerDefinition : IToolTipMapLayerThemeMapLayerDefinition, IMapLayerDefinition, ICPMEntity,
        IEntity, IMapZoomLevelRange
    {
        DateTime? ExpiryDate { get; set; }

        string HttpBasicPassword { get; set; }

        string HttpBasicUsername { get; set; }

        byte? Opacity { get; set; }

        string Uri { get; set; }

        void Accept(IWmsMapLayerDefinitionVisitor iWmsMapLayerDefinitionVisitor);
    }
}
