/*
 * SQL-backed layer contract: the themed contract plus a third Accept overload that takes the SQL
 * visitor.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface ISqlMapLayerDefinition : IMapLayerThemeMapLayerDefinition, IToolTipMapLayerThemeMapLayerDefinition,
        IMapLayerDefinition, ICPMEntity, IEntity, IMapZoomLevelRange
    {
        void Accept(ISqlMapLayerDefinitionVisitor iSqlMapLayerDefinitionVisitor);
    }
}
