/*
 * Themed map layer contract extended with a nullable Guid that references a search definition; it
 * inherits all themed, tool-tip and zoom members.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using System;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface ISearchDefinitionMapLayerDefinition : IMapLayerThemeMapLayerDefinition,
        IToolTipMapLayerThemeMapLayerDefinition, IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange
    {
        /// <summary>
        /// The search definition ID.
        /// </summary>
        Guid? uui_SearchDefinition { get; set; }
    }
}
