/*
 * Optional minimum and maximum zoom levels, shared by every layer definition contract.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapZoomLevelRange
    {
        MapZoomLevel? MaximumMapZoomLevel { get; set; }
        MapZoomLevel? MinimumMapZoomLevel { get; set; }
    }
}
