/*
 * A theme that carries a nullable Guid naming a tool-tip theme.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using System;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IToolTipMapLayerTheme : IMapLayerTheme, ICPMEntity, IEntity
    {
        Guid? uui_ToolTipMapLayerTheme { get; set; }
    }
}
