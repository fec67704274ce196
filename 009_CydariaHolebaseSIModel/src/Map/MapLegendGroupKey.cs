/*
 * Identifies a legend group within a map layer by combining the group's id, order and sysDate with
 * the layer's id and sysDate into a hash, computed once at construction. Equality compares only
 * those cached hashes, which lets the key serve in dictionaries and sets, and ToString shows the
 * layer name followed by the group order.
 */
using System;
using System.Globalization;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public sealed class MapLegendGroupKey : IEquatable<MapLegendGroupKey>
    {
        private readonly int _hashCode;
        private readonly string _toString;
        private readonly MapLayerDefinition _mapLayerDefinition;
        private readonly MapLegendGroup _mapLegendGroup;

        public MapLegendGroupKey(MapLegendGroup mapLegendGroup, MapLayerDefinition mapLayerDefinition)
        {
            // An anonymous type's hash depends on all five member values, so changing any one of
            // them, such as the layer's sysDate, yields a different key.
            var rawKey = new { GroupId = mapLegendGroup.Id, Order = mapLegendGroup.Order.Value, GroupSysDate = mapLegendGroup.sysDate.Value, LayerId = mapLayerDefinition.Id, LayerSysDate = mapLayerDefinition.sysDate.Value };
            _hashCode = rawKey.GetHashCode();
            _mapLayerDefinition = mapLayerDefinition;
            _mapLegendGroup = mapLegendGroup;
            _toString = String.Format(CultureInfo.InvariantCulture, "{0} ({1})", mapLayerDefinition.Name, mapLegendGroup.Order);
        }

        public MapLayerDefinition MapLayerDefinition
        {
            get { return _mapLayerDefinition; }
        }

        public MapLegendGroup MapLegendGroup
        {
            get { return _mapLegendGroup; }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MapLegendGroupKey);
        }

        public bool Equals(MapLegendGroupKey other)
        {
            // A null argument returns false.
            return other != null && _hashCode == other._hashCode;
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override string ToString()
        {
            return _toString;
        }
    }
}
