/*
 * Represents a named, ordered set of hatch layers with value equality: two groups match when their
 * names are equal and their layer lists hold equal layers in the same order. The hash is computed
 * once in the constructor from the name and an order-sensitive combination of the layer hashes.
 * GetHashCode then returns that cached value.
 */
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public class GeotechnicalHatchGroup
    {
        private int _hashCode;
        private string _name;
        private List<GeotechnicalHatchLayer> _layers;

        public string Name
        {
            get { return _name; }
        }

        public List<GeotechnicalHatchLayer> Layers
        {
            get { return _layers; }
        }

        public GeotechnicalHatchGroup(string name, List<GeotechnicalHatchLayer> layers)
        {
            _name = name;
            _layers = layers;
            // Combines the layer hashes in list order, so swapping two layers changes the result.
            // For layer hashes 5 then 7 it gives 5, then 5*31+7 = 162. A null layer counts as 0,
            // and unchecked lets the product wrap instead of throwing.
            int layersHash = 0;
            if (_layers != null)
            {
                foreach (var layer in _layers)
                {
                    layersHash = unchecked(layersHash * 31 + (layer != null ? layer.GetHashCode() : 0));
                }
            }
            _hashCode = (new { _name, layersHash }).GetHashCode();
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override bool Equals(object obj)
        {
            var other = obj as GeotechnicalHatchGroup;
            if (other == null)
            {
                return false;
            }

            if (other.Name.Equals(_name))
            {
                // A null list and an empty list are treated alike here, as in the constructor,
                // where both leave layersHash at 0 and so give the same hash.
                var layersSet = _layers != null && _layers.Count > 0;
                var otherSet = other._layers != null && other._layers.Count > 0;

                if (!layersSet && !otherSet)
                {
                    return true;
                }
                else if (layersSet && !otherSet)
                {
                    return false;
                }
                else if (!layersSet && otherSet)
                {
                    return false;
                }

                if (_layers.Count == other._layers.Count)
                {
                    for (int i = 0; i < _layers.Count; i++)
                    {
                        if (!_layers[i].Equals(other._layers[i]))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }
    }
}
