using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Transform;
using Cydaria.HolebaseSI.Model;
using System.Reflection;
using System.Data.SqlTypes;
using NHibernate;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// This class provides the ability to map an alias from a query to a property on an entity using a dictionary this was needed as we are allowing 
    /// dynamic projections so the names of the returned aliases is not known at compile time
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class AliasResultTransformer<T> : IResultTransformer where T : new()
    {
        /// <summary>
        /// The map is kept by reference. Keys are query aliases and values are property names on T,
        /// so later changes to the dictionary affect rows transformed afterwards.
        /// </summary>
        public AliasResultTransformer(Dictionary<string, string> aliasMap)
        {
            _aliasMap = aliasMap;
            _type = typeof(T);
        }

        #region IResultTransformer Members

        /// <summary>
        /// Rows were already turned into T by TransformTuple, so the list passes through unchanged.
        /// </summary>
        public IList TransformList(IList collection)
        {
            return collection;
        }

        /// <summary>
        /// The method used to convert 1 row result to an entity, it does this with reflection on the property which was aliases
        /// as part of the projection
        /// </summary>
        /// <param name="tuple">The row result</param>
        /// <param name="aliases">The aliases of the row result reutrned by hibernate</param>
        /// <returns>The transformed entity using reflection and the map of aliases</returns>
        public object TransformTuple(object[] tuple, string[] aliases)
        {
            // Values and aliases are paired by position, so the two arrays must be the same
            // length.
            if (tuple.Length != aliases.Length)
            {
                throw new HBPersistanceException(String.Format("Different number of tuples and aliases {0} {1}", tuple.Length, aliases.Length));
            }

            T entity = new T();
            PropertyInfo propertyInfo = null;

            // Every alias in the row must be a key of the map and must map to a public property of
            // T, or the whole row throws. A partly filled entity is never returned. Values are set
            // as they come, so each column type must be assignable to its property.
            for (int i = 0; i < tuple.Length; i++)
            {
                if (_aliasMap.ContainsKey(aliases[i]))
                {
                    propertyInfo = _type.GetProperty(_aliasMap[aliases[i]]);

                    if (propertyInfo != null)
                    {
                        propertyInfo.SetValue(entity, tuple[i], null);
                    }
                    else
                    {
                        throw new HBPersistanceException(String.Format("Could not find property {0} on class {1} from alias map {2}", _aliasMap[aliases[i]], _type.Name, aliases[i]));
                    }
                }
                else
                {
                    throw new HBPersistanceException(String.Format("Alias map does not contain key {0} on class {1}", aliases[i], _type.Name));
                }
            }

            return entity;
        }

        #endregion

        #region Properties

        public string Entity { get; private set; }

        #endregion

        #region Local Variables

        private Type _type;
        private Dictionary<string, string> _aliasMap;

        #endregion
    }
}
