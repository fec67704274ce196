/*
 * An entity carried in a configuration pack, with optional project and pack ids plus the IsActive
 * and DisableConfigPackIdReset flags.
 */
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack
{
    public interface ICPMEntity : IEntity
    {
        Guid? uui_Project { get; set; }
        Guid? uui_ConfigPack { get; set; }

        bool IsActive { get; set; }
        bool DisableConfigPackIdReset { get; set; }
    }
}
