/*
 * Map layer contract tied to one location group by a nullable Guid, on top of the common layer and
 * zoom-range members.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using System;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface ILocationGroupMapLayerDefinition : IMapLayerDefinition, ICPMEntity, IEntity,
        IMapZoomLevelRange
    {
        /// <summary>
        ///   The location group ID.
        /// </summary>
        Guid? uui_LocationGroup { get; set; }
    }
}
