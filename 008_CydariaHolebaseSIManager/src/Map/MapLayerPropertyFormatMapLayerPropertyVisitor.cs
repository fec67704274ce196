/*
 * Resolves the display format of a map layer property through double dispatch. The static Visit
 * builds a one-shot visitor that holds the aggregate and the format string. The property's Accept
 * calls back the overload for its concrete kind, and that overload stores MapManager's result,
 * which Visit then returns. Each instance serves a single call, so no state is shared between
 * calls.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    // ------------------------------------------------------------------------
    internal sealed class MapLayerPropertyFormatMapLayerPropertyVisitor : IMapLayerPropertyVisitor
    {
        /// <summary>
        /// Every overload passes the format string and the optional aggregate to MapManager
        /// unchanged, and the aggregate may be null.
        /// </summary>
        private string _format;
        private MapLayerPropertyAggregate? _mapLayerPropertyAggregate;
        /// <summary>
        /// Holds the result; if Accept calls none of the Visit overloads, Visit returns this
        /// field's default value.
        /// </summary>
        MapLayerPropertyFormat _mapLayerPropertyFormat;

        // --------------------------------------------------------------------
        private MapLayerPropertyFormatMapLayerPropertyVisitor(MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format)
        {
            _format = format;
            _mapLayerPropertyAggregate = mapLayerPropertyAggregate;
        }

        // --------------------------------------------------------------------
        public static MapLayerPropertyFormat Visit(MapLayerProperty mapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format)
        {
            MapLayerPropertyFormatMapLayerPropertyVisitor mapLayerPropertyFormatMapLayerPropertyVisitor = new MapLayerPropertyFormatMapLayerPropertyVisitor(mapLayerPropertyAggregate, format);
            // Accept must run before the field is read, because dispatching into one of the
            // overloads below is the only way the result gets filled.
            mapLayerProperty.Accept(mapLayerPropertyFormatMapLayerPropertyVisitor);
            return mapLayerPropertyFormatMapLayerPropertyVisitor._mapLayerPropertyFormat;
        }

        // --------------------------------------------------------------------
        public void Visit(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            _mapLayerPropertyFormat = MapManager.GetMapLayerPropertyFormat(propertyDefinitionMapLayerProperty, _mapLayerPropertyAggregate, _format);
        }

        // --------------------------------------------------------------------
        public void Visit(TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            _mapLayerPropertyFormat = MapManager.GetMapLayerPropertyFormat(tableColumnMapLayerProperty, _mapLayerPropertyAggregate, _format);
        }

        // --------------------------------------------------------------------
        public void Visit(XmlMapLayerProperty xmlMapLayerProperty)
        {
            _mapLayerPropertyFormat = MapManager.GetMapLayerPropertyFormat(xmlMapLayerProperty, _mapLayerPropertyAggregate, _format);
        }
    }
}
