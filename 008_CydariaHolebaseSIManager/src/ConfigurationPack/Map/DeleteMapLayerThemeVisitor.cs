/*
 * Deletes a map layer theme by visitor dispatch on its concrete type, through the static Visit and
 * the theme's Accept. The area, label, line and point overloads call the static
 * AbstractMapCPM.DeleteMapLayerTheme. The tooltip overload calls the map manager instance from
 * ServiceLocator.CPM.Map instead.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    internal sealed class DeleteMapLayerThemeVisitor : IMapLayerThemeVisitor
    {
        private DeleteMapLayerThemeVisitor()
        {
        }

        /// <summary>
        /// Creates a visitor for one call; Accept picks the typed overload below.
        /// </summary>
        public static void Visit(MapLayerTheme mapLayerTheme)
        {
            DeleteMapLayerThemeVisitor visitor = new DeleteMapLayerThemeVisitor();
            mapLayerTheme.Accept(visitor);
        }

        public void Visit(AreaMapLayerTheme areaMapLayerTheme)
        {
            AbstractMapCPM.DeleteMapLayerTheme(areaMapLayerTheme);
        }

        public void Visit(LabelMapLayerTheme labelMapLayerTheme)
        {
            AbstractMapCPM.DeleteMapLayerTheme(labelMapLayerTheme);
        }

        public void Visit(LineMapLayerTheme lineMapLayerTheme)
        {
            AbstractMapCPM.DeleteMapLayerTheme(lineMapLayerTheme);
        }

        public void Visit(PointMapLayerTheme pointMapLayerTheme)
        {
            AbstractMapCPM.DeleteMapLayerTheme(pointMapLayerTheme);
        }

        public void Visit(ToolTipMapLayerTheme toolTipMapLayerTheme)
        {
            // Tooltip themes are deleted through the located map manager instance, not the static
            // helper the other theme types use.
            ServiceLocator.CPM.Map.DeleteMapLayerTheme(toolTipMapLayerTheme);
        }
    }
}
