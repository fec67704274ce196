/*
 * Named styling theme linked to a layer definition by a nullable Guid, with a visitor hook for
 * each theme kind.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using System;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerTheme : ICPMEntity, IEntity
    {
        string Name { get; set; }

        Guid? uui_MapLayerDefinition { get; set; }

        void Accept(IMapLayerThemeVisitor iMapLayerThemeVisitor);
    }
}
