using Cydaria.HolebaseSI.Model.ConfigurationPack;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// A layer drawn from the projects themselves.
    /// </summary>
    public interface IProjectMapLayerDefinition : IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange
    {
    }
}
