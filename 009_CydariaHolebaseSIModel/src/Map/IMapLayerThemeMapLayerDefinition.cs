/*
 * Themed layer contract that extends the tool-tip layer contract and adds a second Accept overload
 * for a narrower visitor.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerThemeMapLayerDefinition : IToolTipMapLayerThemeMapLayerDefinition, IMapLayerDefinition,
        ICPMEntity, IEntity, IMapZoomLevelRange
    {
        void Accept(IMapLayerThemeMapLayerDefinitionVisitor iMapLayerThemeMapLayerDefinitionVisitor);
    }
}
