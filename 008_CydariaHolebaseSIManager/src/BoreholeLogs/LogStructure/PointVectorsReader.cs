using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.VectorSymbols;
using Cydaria.HolebaseSI.Manager.IOC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    /// <summary>
    /// Collects point symbol keys and ids for a log, then loads the matching point vectors from the
    /// configuration pack in one pass.
    /// </summary>
    public class PointVectorsReader
    {
        /// <summary>
        /// These are the vector symbol values that cannot be found within the configuraration pack
        /// </summary>
        private HashSet<string> _missingMappingsForVectorSymbols;

        /// <summary>
        /// These are the vector symbol values specified in the log, that cannot be found within the datastore
        /// </summary>
        private HashSet<string> _missingVectorSymbols;

        public HashSet<string> MissingMappingsForVectorSymbols
        {
            get
            {
                return _missingMappingsForVectorSymbols;
            }
        }

        public HashSet<string> MissingVectorSymbols
        {
            get
            {
                return _missingVectorSymbols;
            }
        }

        /// <summary>
        /// True after Reset; the next read of PointVectors then reloads and clears it.
        /// </summary>
        public bool IsReset { get; set; }

        /// <summary>
        /// These are the symbols found on the template a point data column, gathered from the template itself and each instance of DepoMaterial, DepoState and ActivitySamplePoint
        /// These, along with their geom symbol outlines, are required for the Point Data Column.
        /// </summary>
        private HashSet<string> _pointVectorConstantKeys;

        public HashSet<string> PointVectorConstantKeys
        {
            get
            {
                return _pointVectorConstantKeys;
            }
        }

        private HashSet<string> _pointVectorKeys;

        /// <summary>
        /// This is the Symbol Key, which is used to get point vectors by the UIC
        /// </summary>
		public HashSet<string> PointVectorKeys
        {
            get
            {
                return _pointVectorKeys;
            }
            set
            {
                _pointVectorKeys = value;
            }
        }

        private HashSet<Guid> _pointVectorIds;

        /// <summary>
        /// This is the Symbol Id, which is used to get point vectors by the UIC
        /// </summary>
        public HashSet<Guid> PointVectorIds
        {
            get
            {
                return _pointVectorIds;
            }
            set
            {
                _pointVectorIds = value;
            }
        }

        private Dictionary<string, PointVector> _pointVectors;

        public Dictionary<string, PointVector> PointVectors
        {
            get
            {
                // Reading this property may load data from the configuration pack first.
                RetrieveData();
                return _pointVectors;
            }
        }


        private Dictionary<string, List<KeyValuePair<SymbolType, Guid?>>> _picklistSymbols;

        public Dictionary<string, List<KeyValuePair<SymbolType, Guid?>>> PicklistSymbols
        {
            get
            {
                return _picklistSymbols;
            }
            set
            {
                _picklistSymbols = value;
            }
        }


        public PointVectorsReader()
        {
            _pointVectorConstantKeys = new HashSet<string>();
            // The constant key set must exist before Reset, which copies it into the working key
            // set.
            Reset();
        }

        public void Reset()
        {
            // Working keys start from the constant keys on every reset.
            _pointVectorKeys = new HashSet<string>(_pointVectorConstantKeys);
            _pointVectorIds = new HashSet<Guid>();
            _pointVectors = new Dictionary<string, PointVector>();
            _missingMappingsForVectorSymbols = new HashSet<string>();
            _missingVectorSymbols = new HashSet<string>();
            // Pick-list symbols are created lazily by AddPicklist.
            _picklistSymbols = null;

            IsReset = true;
        }

        /// <summary>
        /// This function retrieves picklist values form a configuration pack and generates Point Symbols, based on their values.
        /// </summary>
        public void AddPicklist(Cydaria.HolebaseSI.Model.PickList picklist)
        {
            if (_picklistSymbols == null)
            {
                _picklistSymbols = new Dictionary<string, List<KeyValuePair<SymbolType, Guid?>>>();
            }

            // Only the first entry for a given value is kept; later pick lists with the same value
            // are ignored.
            if (!_picklistSymbols.ContainsKey(picklist.Value))
            {
                // add the additional symbols declared for the picklist entry
                var listOfPicklistSymbols = new List<KeyValuePair<SymbolType, Guid?>>();
                listOfPicklistSymbols.Add(new KeyValuePair<SymbolType, Guid?>(SymbolType.Point, picklist.uui_VectorSymbol));
                listOfPicklistSymbols.Add(new KeyValuePair<SymbolType, Guid?>(SymbolType.Top, picklist.uui_VectorSymbolTop));
                listOfPicklistSymbols.Add(new KeyValuePair<SymbolType, Guid?>(SymbolType.Base, picklist.uui_VectorSymbolBase));
                listOfPicklistSymbols.Add(new KeyValuePair<SymbolType, Guid?>(SymbolType.Connector, picklist.uui_VectorSymbolConnector));

                _picklistSymbols.Add(picklist.Value, listOfPicklistSymbols);

                foreach (var pair in listOfPicklistSymbols)
                {
                    // Unset symbol slots add no id, though they stay listed as null pairs.
                    if (pair.Value.HasValue)
                    {
                        _pointVectorIds.Add(pair.Value.Value);
                    }
                }
            }
        }

        public string GetSymbolAssociatedWithPicklist(string value, SymbolType type)
        {
            // Returns null when there are no pick lists, the value is unknown or the symbol of
            // that type is unset.
            if (_picklistSymbols != null && _picklistSymbols.ContainsKey(value))
            {
                var picklistSymbol = _picklistSymbols[value].FirstOrDefault(x => x.Key.Equals(type));
                // A match always has a non-null Guid? value, while the default pair has a null
                // one, so they never compare equal.
                if (!picklistSymbol.Equals(default(KeyValuePair<SymbolType, Guid?>)))
                {
                    if (picklistSymbol.Value.HasValue)
                    {
                        return picklistSymbol.Value.ToString();
                    }
                }
            }

            return null;
        }


        public HashSet<string> GetAllKeys()
        {
            // Keys and ids are merged into one set of strings; ids are written in Guid's default
            // string format.
            var keys = new HashSet<string>(_pointVectorKeys);
            
            foreach (var pointVectorId in _pointVectorIds)
            {
                keys.Add(pointVectorId.ToString());
            }

            return keys;
        }

        private void RetrieveData()
        {
            // Loads only after a reset, so later reads reuse the cached map even if keys or ids
            // were added since.
            if (IsReset)
            {
                _pointVectors = ServiceLocator.CPM.VectorSymbols.GetPointVectorsMap(_pointVectorKeys);
                var pointVectorsForIds = ServiceLocator.CPM.VectorSymbols.GetPointVectorsMap(_pointVectorIds);
                if (pointVectorsForIds != null && pointVectorsForIds.Count > 0)
                {
                    //add point vectors, symbols, to retrieve across all keys
                    foreach (var kvPair in pointVectorsForIds)
                    {
                        // Entries found by id replace entries found by key under the same key.
                        _pointVectors[kvPair.Key] = kvPair.Value;
                    }
                }

                IsReset = false;
            }
        }

    }
}
