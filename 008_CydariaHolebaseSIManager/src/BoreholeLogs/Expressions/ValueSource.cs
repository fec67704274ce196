/*
 * Exposes a string-keyed object table through IParameterSource; the table is kept by reference, so
 * later changes by its owner are seen here.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions
{
    public class ValueSource : IParameterSource
    {
        #region Private Fields


        private Dictionary<string, object> _valueTable;

        #endregion



        #region Constructor

        public ValueSource(Dictionary<string, object> valueTable)
        {
            _valueTable = valueTable;
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// A key that is present but holds null counts as unavailable.
        /// </summary>
        public bool IsParameterAvailable(string parameter)
        {
            return _valueTable.ContainsKey(parameter) && _valueTable[parameter] != null;
        }

        
        /// <summary>
        /// A missing key throws KeyNotFoundException here, so callers check IsParameterAvailable
        /// first.
        /// </summary>
        public object GetValue(string parameter)
        {
            return _valueTable[parameter];
        }

        #endregion
    }
}
