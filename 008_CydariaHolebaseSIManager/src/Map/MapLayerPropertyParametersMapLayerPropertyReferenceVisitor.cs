/*
 * Derives the parameters that describe a map layer property reference, whatever its concrete kind.
 * The static Visit creates a fresh visitor, lets the reference's Accept pick the matching
 * overload, and returns the parameters that overload stored. Nine overloads cover label and point
 * themes, theme conditions, and property-definition, table-column and XML properties along with
 * their tooltip counterparts. Each overload only forwards to the same-typed
 * MapManager.GetMapLayerPropertyParameters overload, so the derivation itself lives there.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    // ------------------------------------------------------------------------
    internal sealed class MapLayerPropertyParametersMapLayerPropertyReferenceVisitor : IMapLayerPropertyReferenceVisitor
    {
        /// <summary>
        /// Exactly one overload fills this per Visit call, and it stays at its default if Accept
        /// dispatches to none of them.
        /// </summary>
        private MapLayerPropertyParameters _mapLayerPropertyParameters;

        // --------------------------------------------------------------------
        private MapLayerPropertyParametersMapLayerPropertyReferenceVisitor()
        {
        }

        // --------------------------------------------------------------------
        public static MapLayerPropertyParameters Visit(IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            // The private constructor and the static entry point keep each instance to a single
            // reference, so a result cannot carry over between calls.
            MapLayerPropertyParametersMapLayerPropertyReferenceVisitor mapLayerPropertyParametersMapLayerPropertyReferenceVisitor = new MapLayerPropertyParametersMapLayerPropertyReferenceVisitor();
            // Accept selects the overload from the reference's runtime type, and that dispatch is
            // what fills _mapLayerPropertyParameters before it is returned.
            iMapLayerPropertyReference.Accept(mapLayerPropertyParametersMapLayerPropertyReferenceVisitor);
            return mapLayerPropertyParametersMapLayerPropertyReferenceVisitor._mapLayerPropertyParameters;
        }

        // --------------------------------------------------------------------
        public void Visit(LabelMapLayerTheme labelMapLayerTheme)
        {
            // Themes and theme conditions are property references too, so they get their
            // parameters the same way as plain properties.
            _mapLayerPropertyParameters = MapManager.GetMapLayerPropertyParameters(labelMapLayerTheme);
        }

        // --------------------------------------------------------------------
        public void Visit(MapLayerThemeCondition mapLayerThemeCondition)
        {
            _mapLayerPropertyParameters = MapManager.GetMapLayerPropertyParameters(mapLayerThemeCondition);
        }

        // --------------------------------------------------------------------
        public void Visit(PointMapLayerTheme pointMapLayerTheme)
        {
            _mapLayerPropertyParameters = MapManager.GetMapLayerPropertyParameters(pointMapLayerTheme);
        }

        // --------------------------------------------------------------------
        public void Visit(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            // Each property kind and its tooltip counterpart has its own overload, so MapManager
            // receives the concrete type rather than the shared interface.
            _mapLayerPropertyParameters = MapManager.GetMapLayerPropertyParameters(propertyDefinitionMapLayerProperty);
        }

        // --------------------------------------------------------------------
        public void Visit(PropertyDefinitionMapLayerThemeToolTip propertyDefinitionMapLayerThemeToolTip)
        {
            _mapLayerPropertyParameters = MapManager.GetMapLayerPropertyParameters(propertyDefinitionMapLayerThemeToolTip);
        }

        // --------------------------------------------------------------------
        public void Visit(TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            _mapLayerPropertyParameters = MapManager.GetMapLayerPropertyParameters(tableColumnMapLayerProperty);
        }

        // --------------------------------------------------------------------
        public void Visit(TableColumnMapLayerThemeToolTip tableColumnMapLayerThemeToolTip)
        {
            _mapLayerPropertyParameters = MapManager.GetMapLayerPropertyParameters(tableColumnMapLayerThemeToolTip);
        }

        // --------------------------------------------------------------------
        public void Visit(XmlMapLayerProperty xmlMapLayerProperty)
        {
            _mapLayerPropertyParameters = MapManager.GetMapLayerPropertyParameters(xmlMapLayerProperty);
        }

        // --------------------------------------------------------------------
        public void Visit(XmlMapLayerThemeToolTip xmlMapLayerThemeToolTip)
        {
            _mapLayerPropertyParameters = MapManager.GetMapLayerPropertyParameters(xmlMapLayerThemeToolTip);
        }
    }
}
