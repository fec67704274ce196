/*
 * Works out the property type a map layer value has once an aggregate is applied to it. The static
 * Visit seeds a visitor with the incoming type and lets the aggregate's Accept dispatch to the
 * overload for its kind: average, count, maximum, minimum, none or sum. It then returns the type
 * that overload wrote back. Every overload passes the aggregate and the current type to
 * MapManager.GetIMapLayerPropertyType and replaces the stored type with its answer.
 */
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    // ------------------------------------------------------------------------
    internal sealed class MapLayerPropertyTypeMapLayerPropertyAggregateVisitor : IMapLayerPropertyAggregateVisitor
    {
        /// <summary>
        /// Holds the input type until an overload runs, then holds the result; if Accept calls no
        /// overload, Visit returns the input type unchanged.
        /// </summary>
        private IMapLayerPropertyType _iMapLayerPropertyType;

        // --------------------------------------------------------------------
        public MapLayerPropertyTypeMapLayerPropertyAggregateVisitor(IMapLayerPropertyType iMapLayerPropertyType)
        {
            // The constructor is public, but the field has no accessor, so only the static Visit
            // can read what an overload computed.
            _iMapLayerPropertyType = iMapLayerPropertyType;
        }

        // --------------------------------------------------------------------
        public static IMapLayerPropertyType Visit(IMapLayerPropertyAggregate iMapLayerPropertyAggregate, IMapLayerPropertyType iMapLayerPropertyType)
        {
            MapLayerPropertyTypeMapLayerPropertyAggregateVisitor mapLayerPropertyTypeMapLayerPropertyAggregateVisitor = new MapLayerPropertyTypeMapLayerPropertyAggregateVisitor(iMapLayerPropertyType);
            iMapLayerPropertyAggregate.Accept(mapLayerPropertyTypeMapLayerPropertyAggregateVisitor);
            return mapLayerPropertyTypeMapLayerPropertyAggregateVisitor._iMapLayerPropertyType;
        }

        // --------------------------------------------------------------------
        public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
        {
            _iMapLayerPropertyType = MapManager.GetIMapLayerPropertyType(averageMapLayerPropertyAggregate, _iMapLayerPropertyType);
        }

        // --------------------------------------------------------------------
        public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
        {
            _iMapLayerPropertyType = MapManager.GetIMapLayerPropertyType(countMapLayerPropertyAggregate, _iMapLayerPropertyType);
        }

        // --------------------------------------------------------------------
        public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
        {
            _iMapLayerPropertyType = MapManager.GetIMapLayerPropertyType(maximumMapLayerPropertyAggregate, _iMapLayerPropertyType);
        }

        // --------------------------------------------------------------------
        public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
        {
            _iMapLayerPropertyType = MapManager.GetIMapLayerPropertyType(minimumMapLayerPropertyAggregate, _iMapLayerPropertyType);
        }

        // --------------------------------------------------------------------
        public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
        {
            // The none aggregate still goes through MapManager instead of keeping the input type,
            // so the type for unaggregated values is decided there.
            _iMapLayerPropertyType = MapManager.GetIMapLayerPropertyType(noneMapLayerPropertyAggregate, _iMapLayerPropertyType);
        }

        // --------------------------------------------------------------------
        public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
        {
            _iMapLayerPropertyType = MapManager.GetIMapLayerPropertyType(sumMapLayerPropertyAggregate, _iMapLayerPropertyType);
        }
    }
}
