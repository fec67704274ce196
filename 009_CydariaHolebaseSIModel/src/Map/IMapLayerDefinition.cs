/*
 * Base contract shared by every map layer definition: a name, a zoom range and a visitor hook for
 * handling each concrete type.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerDefinition : ICPMEntity, IEntity, IMapZoomLevelRange
    {
        void Accept(IMapLayerDefinitionVisitor iMapLayerDefinitionVisitor);

        string Name { get; set; }
    }
}
