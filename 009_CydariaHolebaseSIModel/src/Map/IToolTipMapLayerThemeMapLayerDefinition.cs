using Cydaria.HolebaseSI.Model.ConfigurationPack;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// A layer kind that can carry tooltip themes.
    /// </summary>
    public interface IToolTipMapLayerThemeMapLayerDefinition : IMapLayerDefinition, ICPMEntity, IEntity,
        IMapZoomLevelRange
    {
    }
}
