/*
 * Five theme kinds: area, label, line, point and tool tip, each with its own overload; callers
 * pass it to IMapLayerTheme.Accept.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerThemeVisitor
    {
        void Visit(AreaMapLayerTheme areaMapLayerTheme);
        void Visit(LabelMapLayerTheme labelMapLayerTheme);
        void Visit(LineMapLayerTheme lineMapLayerTheme);
        void Visit(PointMapLayerTheme pointMapLayerTheme);
        void Visit(ToolTipMapLayerTheme toolTipMapLayerTheme);
    }
}
