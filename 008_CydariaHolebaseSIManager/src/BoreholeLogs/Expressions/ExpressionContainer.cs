/*
 * Groups an expression string and its entity with four maps from token text to the alias, entity
 * and property that token names, plus a Values table of resolved objects. The maps sort tokens by
 * kind, as the field comments show, while Values holds what has been fetched for them. Reset nulls
 * the Values entry of every PropertyMap key so the container can be reused for another record.
 * Entries for tokens in the other three maps are left untouched.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions
{
    public class ExpressionContainer
    {
        #region Private Fields


        private Dictionary<string, AliasEntityProperty> _constantMap; // e.g. [BoreholeProj2]


        private Dictionary<string, AliasEntityProperty> _propertyMap; // e.g. [BoreholeProj.ProjName]


        private Dictionary<string, AliasEntityProperty> _aggregateMap; // e.g. SUM(SampleCore.FinalCoreRecovery)


        private Dictionary<string, AliasEntityProperty> _aggregateConstantMap; // e.g [SampleCore2.FinalCoreRecovery]


        /// <summary>
        /// Keyed by the same token text as the maps; a null value marks a token that has nothing
        /// resolved yet.
        /// </summary>
        private Dictionary<string, object> _values;

        #endregion

        #region Public Properties


        public string Expression { get; set; }

        
        public string Entity { get; set; }

        
        public Dictionary<string, AliasEntityProperty> ConstantMap
        {
            get { return _constantMap; }

            set { _constantMap = value; }
        }

        
        public Dictionary<string, AliasEntityProperty> PropertyMap
        {
            get { return _propertyMap; }

            set { _propertyMap = value; }
        }

        
        public Dictionary<string, AliasEntityProperty> AggregateMap
        {
            get { return _aggregateMap; }

            set { _aggregateMap = value; }
        }

        
        public Dictionary<string, AliasEntityProperty> AggregateConstantMap
        {
            get { return _aggregateConstantMap; }

            set { _aggregateConstantMap = value; }
        }

        
        public Dictionary<string, object> Values
        {
            get { return _values; }

            set { _values = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Every collection starts empty, but the setters accept null, which is why Reset checks
        /// PropertyMap before using it.
        /// </summary>
        public ExpressionContainer()
        {
            _values = new Dictionary<string, object>();

            _constantMap = new Dictionary<string, AliasEntityProperty>();

            _propertyMap = new Dictionary<string, AliasEntityProperty>();

            _aggregateMap = new Dictionary<string, AliasEntityProperty>();

            _aggregateConstantMap = new Dictionary<string, AliasEntityProperty>();
        }

        #endregion

        #region Public Methods


        public void Reset()
        {
            if (_propertyMap != null)
            {
                foreach (var key in _propertyMap.Keys)
                {
                    // The indexer adds missing keys, so afterwards each PropertyMap key exists in
                    // Values with a null value.
                    _values[key] = null;
                }
            }
        }

        #endregion
    }
}
