using Autodesk.AutoCAD.Colors;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers
{
    /// <summary>
    /// An ordered list of strata, each paired with the layer and colour used for its hatches. Layer
    /// stays null until the naming settings map it.
    /// </summary>
    public class StrataLayer
    {
        private List<StratumLayer> _strata = new List<StratumLayer>();

        public List<StratumLayer> Strata
        {
            get { return _strata; }
            set { _strata = value; }
        }

        /// <summary>
        /// Gets a list of just the strata
        /// </summary>
        /// <returns>List<string></returns>
        public List<string> GetStrataNames()
        {
            var strata = new List<string>();
            foreach (var item in _strata)
            {
                strata.Add(item.Stratum);
            }

            return strata;
        }

        /// <summary>
        /// Gets a list of just the layers
        /// </summary>
        /// <returns>List<string></returns>
        public List<string> GetLayerNames()
        {
            var layers = new List<string>();
            foreach (var item in _strata)
            {
                layers.Add(item.Layer);
            }

            return layers;
        }

        /// <summary>
        /// Gets dictionary with strata as the keys and layers as the values
        /// </summary>
        /// <returns>Dictionary<string,string></returns>
        public Dictionary<string, string> GetStrataToLayerMap()
        {
            var stratumToLayer = new Dictionary<string, string>();
            foreach (var item in _strata)
            {
                // Keys are upper-cased so that lookups by stratum ignore case. If two strata
                // differ only in case, the later one overwrites the earlier instead of throwing.
                stratumToLayer[item.Stratum.ToUpper()] = item.Layer;
            }

            return stratumToLayer;
        }

        /// <summary>
        /// Gets a list of layer and colour pairs
        /// </summary>
        /// <returns>List<KeyValuePair<string,Color>></returns>
        public List<KeyValuePair<string, Color>> GetLayerToColourList()
        {
            var layers = new List<KeyValuePair<string, Color>>();

            foreach (var item in _strata)
            {
                layers.Add(new KeyValuePair<string, Color>(item.Layer, item.Colour));
            }

            return layers;
        }
    }

    public class StratumLayer
    {
        public string Stratum { get; set; }
        public string Layer { get; set; }
        public Color Colour { get; set; }

        public StratumLayer(string stratum, Color colour) { Stratum = stratum; Colour = colour; }
    }
}
