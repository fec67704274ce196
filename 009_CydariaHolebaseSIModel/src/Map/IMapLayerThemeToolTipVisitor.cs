/*
 * Visitor over the three tool-tip sources, using the same property definition, table column and
 * XML split as layer properties.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerThemeToolTipVisitor
    {
        void Visit(PropertyDefinitionMapLayerThemeToolTip propertyDefinitionMapLayerThemeToolTip);
        void Visit(TableColumnMapLayerThemeToolTip tableColumnMapLayerThemeToolTip);
        void Visit(XmlMapLayerThemeToolTip xmlMapLayerThemeToolTip);
    }
}
