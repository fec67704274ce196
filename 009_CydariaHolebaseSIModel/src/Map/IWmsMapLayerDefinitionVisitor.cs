/*
 * Two WMS layer kinds, UserDefinedWmsMapLayerDefinition and WmsMapLayerDefinition, with one
 * overload each.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IWmsMapLayerDefinitionVisitor
    {
        void Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition);
        void Visit(WmsMapLayerDefinition wmsMapLayerDefinition);
    }
}
