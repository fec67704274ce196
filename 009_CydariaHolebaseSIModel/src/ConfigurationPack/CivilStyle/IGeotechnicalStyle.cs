/*
 * Members common to geotechnical styles: a fixed id, an editable name, the creator and creation
 * time, and a read-only protected flag.
 */
using Cydaria.HolebaseSI.Model.Dynamic;
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle
{
    public interface IGeotechnicalStyle
    {
        Guid Id { get; }
        string Name { get; set; }

        Guid? uui_CreatedBy { get; set; }
        DateTime CreatedOn { get; set; }

        bool IsProtected { get; }
    }
}
