using System.Collections.Generic;

namespace Cydaria.AGS.excel
{
    /// <summary>
    /// A dictionary that keeps its entries in the order they were added, so Keys and Values list
    /// the rows of a group in the order they were read.
    /// </summary>
    public class KeyedList<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();
        private readonly List<TKey> _keys = new List<TKey>();

        public TValue this[TKey key]
        {
            get { return _items[key]; }
            set
            {
                if (!_items.ContainsKey(key))
                    _keys.Add(key);
                _items[key] = value;
            }
        }

        public List<TKey> Keys
        {
            get { return new List<TKey>(_keys); }
        }

        public List<TValue> Values
        {
            get { return _keys.ConvertAll(key => _items[key]); }
        }

        public void Add(TKey key, TValue value)
        {
            _items.Add(key, value);
            _keys.Add(key);
        }

        public bool ContainsKey(TKey key)
        {
            return _items.ContainsKey(key);
        }

        public bool Remove(TKey key)
        {
            return _items.Remove(key) && _keys.Remove(key);
        }
    }
}
