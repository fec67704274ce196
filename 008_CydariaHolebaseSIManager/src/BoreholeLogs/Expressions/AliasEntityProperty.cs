/*
 * Holds an alias, an entity and a property name as one immutable value; ExpressionContainer stores
 * these as the values of its four lookup maps.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions
{
    public struct AliasEntityProperty
    {
        #region Private Fields


        private string _alias;


        private string _entity;


        private string _property;

        #endregion

        #region Public Properties


        public string Alias
        {
            get { return _alias; }
        }

        
        public string Entity
        {
            get { return _entity; }
        }

        
        public string Property
        {
            get { return _property; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Being a struct, a default instance has all three strings null; only this constructor
        /// fills them.
        /// </summary>
        public AliasEntityProperty(string alias, string entity, string property)
        {
            _alias = alias;
            _entity = entity;
            _property = property;
        }

        #endregion
    }
}
