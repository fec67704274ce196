/*
 * Collects distinct map layer property projections and gives each one a string alias, reusing the
 * alias when an equal projection is added again. The class is its own equality comparer for the
 * backing dictionary, so deduplication follows the Equals and GetHashCode below rather than the
 * projection type's own. Callers add either a property reference, which the map manager first
 * turns into a projection, or a ready projection, and can then enumerate projection and alias
 * pairs.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using System.Collections;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Map
{
    // ------------------------------------------------------------------------
    internal sealed class MapLayerPropertyProjectionSet : IEnumerable<KeyValuePair<MapLayerPropertyProjection, string>>, IEqualityComparer<MapLayerPropertyProjection>
    {
        private Dictionary<MapLayerPropertyProjection, string> _mapLayerPropertyProjections;

        // --------------------------------------------------------------------
        public MapLayerPropertyProjectionSet()
        {
            // Passing this makes the dictionary use this class's explicit comparer members for
            // every lookup and insert.
            _mapLayerPropertyProjections = new Dictionary<MapLayerPropertyProjection, string>(this);
        }

        // --------------------------------------------------------------------
        public int Count
        {
            get { return _mapLayerPropertyProjections.Count; }
        }

        // --------------------------------------------------------------------
        public void Add(IMapLayerPropertyReference iMapLayerPropertyReference, out string alias)
        {
            MapLayerPropertyProjection mapLayerPropertyProjection = ServiceLocator.Manager.Map.CreateMapLayerPropertyProjection(iMapLayerPropertyReference);
            Add(mapLayerPropertyProjection, out alias);
        }

        // --------------------------------------------------------------------
        public void Add(MapLayerPropertyProjection mapLayerPropertyProjection, out string alias)
        {
            // A duplicate is found by TryGetValue and gets the stored alias back without a new
            // alias or entry, so Count grows only for new projections.
            if (!_mapLayerPropertyProjections.TryGetValue(mapLayerPropertyProjection, out alias))
            {
                alias = MapManager.CreateAliasString(mapLayerPropertyProjection.MapLayerPropertyParameters);
                _mapLayerPropertyProjections.Add(mapLayerPropertyProjection, alias);
            }
        }

        // --------------------------------------------------------------------
        bool IEqualityComparer<MapLayerPropertyProjection>.Equals(MapLayerPropertyProjection x, MapLayerPropertyProjection y)
        {
            // The parameters must first be equal by the map manager's rule, and only then is the
            // aggregate compared separately.
            if (ServiceLocator.Manager.Map.Equals(x.MapLayerPropertyParameters, y.MapLayerPropertyParameters))
            {
                // Both checks are needed: a null aggregate and one holding the type's default
                // value give the same GetValueOrDefault but differ in HasValue, so they count as
                // different.
                return x.MapLayerPropertyParameters.Aggregate.GetValueOrDefault() == y.MapLayerPropertyParameters.Aggregate.GetValueOrDefault() && x.MapLayerPropertyParameters.Aggregate.HasValue == y.MapLayerPropertyParameters.Aggregate.HasValue;
            }

            return false;
        }

        // --------------------------------------------------------------------
        public IEnumerator<KeyValuePair<MapLayerPropertyProjection, string>> GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<MapLayerPropertyProjection, string>>)_mapLayerPropertyProjections).GetEnumerator();
        }

        // --------------------------------------------------------------------
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        // --------------------------------------------------------------------
        int IEqualityComparer<MapLayerPropertyProjection>.GetHashCode(MapLayerPropertyProjection obj)
        {
            // Combines aggregate, entity and property through an anonymous type, whose generated
            // GetHashCode mixes the hashes of all three fields.
            return new { Aggregate = obj.MapLayerPropertyParameters.Aggregate, Entity = obj.MapLayerPropertyParameters.Entity, Property = obj.MapLayerPropertyParameters.Property }.GetHashCode();
        }
    }
}
