/*
 * Stores SqlParameter objects in a dictionary keyed by parameter name and exposes them through
 * IDataParameterCollection. Members that take a name look the dictionary up directly. Members that
 * take a position copy its values or keys into a fresh array on each call, so a position is where
 * an item falls in the dictionary's enumeration order. Only SqlParameter values can be added, and
 * GetEnumerable gives callers a typed view of the same values.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    public class HBParameterCollection : IDataParameterCollection
    {
        public object this[int index]
        {
            get
            {
                // Copies every value into a new array on each read, so this costs O(n); an index
                // outside 0..Count-1 throws IndexOutOfRangeException.
                return _sqlParameters.Values.ToArray()[index];
            }
            set
            {
                throw new System.NotImplementedException();
            }
        }

        public object this[string parameterName]
        {
            get
            {
                // An unknown name throws KeyNotFoundException rather than returning null, so call
                // Contains(string) first when the name may be absent.
                return _sqlParameters[parameterName];
            }
            set
            {
                throw new System.NotImplementedException();
            }
        }

        public int Count
        {
            get
            {
                return _sqlParameters.Count();
            }
        }

        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public int Add(object value)
        {
            var sqlParam = value as SqlParameter;
            if (sqlParam != null)
            {
                // Dictionary.Add throws ArgumentException if a parameter with the same name is
                // already present, so names must be unique.
                _sqlParameters.Add(sqlParam.ParameterName, sqlParam);
                // The returned position is looked up by name after insertion; for example, with @a
                // and @b present, adding @c returns 2.
                return IndexOf(sqlParam.ParameterName);
            }
            else
            {
                throw new System.NotImplementedException();
            }
        }

        public void Clear()
        {
            _sqlParameters.Clear();
        }

        public bool Contains(object value)
        {
            var sqlParam = value as SqlParameter;
            if (sqlParam != null)
            {
                // Membership is decided by ParameterName only, so a different SqlParameter object
                // with an existing name reports true.
                return _sqlParameters.ContainsKey(sqlParam.ParameterName);
            }
            else
            {
                throw new System.NotImplementedException();
            }
        }

        public bool Contains(string parameterName)
        {
            return _sqlParameters.ContainsKey(parameterName);
        }

        public void CopyTo(System.Array array, int index)
        {
            throw new System.NotImplementedException();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return _sqlParameters.Values.GetEnumerator();
        }

        public IEnumerable<SqlParameter> GetEnumerable()
        {
            return _sqlParameters.Values;
        }

        public int IndexOf(object value)
        {
            var param = _sqlParameters.Values.ToArray();
            // Searches a snapshot of the values and returns -1 when the object is not among them.
            return System.Array.IndexOf(param, value);
        }

        public int IndexOf(string parameterName)
        {
            return System.Array.IndexOf(_sqlParameters.Keys.ToArray(), parameterName);
        }

        public void Insert(int index, object value)
        {
            throw new System.NotImplementedException();
        }

        public void Remove(object value)
        {
            throw new System.NotImplementedException();
        }

        public void RemoveAt(int index)
        {
            throw new System.NotImplementedException();
        }

        public void RemoveAt(string parameterName)
        {
            // A missing name is ignored, and a removal can change the positions that IndexOf and
            // the int indexer report for other items.
            _sqlParameters.Remove(parameterName);
        }

        Dictionary<string, SqlParameter> _sqlParameters = new Dictionary<string, SqlParameter>();
    }
}
