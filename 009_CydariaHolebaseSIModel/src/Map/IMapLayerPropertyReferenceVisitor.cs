/*
 * Nine overloads covering label and point themes, theme conditions, three property kinds and three
 * tool-tip kinds. The property and tool-tip overloads repeat those of IMapLayerPropertyVisitor and
 * IMapLayerThemeToolTipVisitor, so a kind added there has no handler here unless it is added here
 * too.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerPropertyReferenceVisitor
    {
        void Visit(LabelMapLayerTheme labelMapLayerTheme);
        void Visit(MapLayerThemeCondition mapLayerThemeCondition);
        void Visit(PointMapLayerTheme pointMapLayerTheme);
        void Visit(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty);
        void Visit(PropertyDefinitionMapLayerThemeToolTip propertyDefinitionMapLayerThemeToolTip);
        void Visit(TableColumnMapLayerProperty tableColumnMapLayerProperty);
        void Visit(TableColumnMapLayerThemeToolTip tableColumnMapLayerThemeToolTip);
        void Visit(XmlMapLayerProperty xmlMapLayerProperty);
        void Visit(XmlMapLayerThemeToolTip xmlMapLayerThemeToolTip);
    }
}
