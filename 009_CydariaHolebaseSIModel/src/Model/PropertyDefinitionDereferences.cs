using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cydaria.HolebaseSI.Model.Model
{
    /// <summary>
    /// Read-only lookup of dereference values by key, exposed through the non-generic IDictionary
    /// interface. Keys and values are held in parallel lists, in their input order.
    /// </summary>
    public sealed class PropertyDefinitionDereferences : IDictionary, ICollection,
        IEnumerable<PropertyDefinitionDereference>
    {
        private readonly ReadOnlyCollection<object> _keys;
        private readonly ReadOnlyCollection<PropertyDefinitionDereference> _values;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDefinitionDereferences"/> class.
        /// </summary>
        /// <param name="propertyDefinitionDereferences">The property definition dereferences.</param>
        public PropertyDefinitionDereferences(
            ICollection<PropertyDefinitionDereference> propertyDefinitionDereferences)
        {
            // The keys and values lists stay index-aligned, and the dictionary enumerator depends
            // on that alignment.
            var keys = new List<object>(propertyDefinitionDereferences.Count);
            var values = new List<PropertyDefinitionDereference>(propertyDefinitionDereferences.Count);
            foreach (PropertyDefinitionDereference propertyDefinitionDereference in propertyDefinitionDereferences)
            {
                // Only the first entry for a key is kept and later duplicates are dropped
                // silently. This linear Contains makes construction quadratic in the input size.
                if (!keys.Contains(propertyDefinitionDereference.Key))
                {
                    keys.Add(propertyDefinitionDereference.Key);
                    values.Add(propertyDefinitionDereference);
                }
            }

            // Wrapped as read-only so the key and value lists cannot be changed after
            // construction.
            _keys = new ReadOnlyCollection<object>(keys);
            _values = new ReadOnlyCollection<PropertyDefinitionDereference>(values);
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="T:System.Collections.ICollection"/>.
        /// </summary>
        /// <value></value>
        /// <returns> The number of elements contained in the <see cref="T:System.Collections.ICollection"/>.</returns>
        public int Count => _values.Count;

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IDictionary"/> object has a fixed size.
        /// </summary>
        /// <value></value>
        /// <returns>true if the <see cref="T:System.Collections.IDictionary"/> object has a fixed size; otherwise, false.
        ///   </returns>
        public bool IsFixedSize => false;

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IDictionary"/> object is read-only.
        /// </summary>
        /// <value></value>
        /// <returns> true if the <see cref="T:System.Collections.IDictionary"/> object is read-only; otherwise, false.
        ///   </returns>
        public bool IsReadOnly => true;

        /// <summary>
        /// Gets a value indicating whether access to the <see cref="T:System.Collections.ICollection"/> is synchronized (thread safe).
        /// </summary>
        /// <value></value>
        /// <returns>true if access to the <see cref="T:System.Collections.ICollection"/> is synchronized (thread safe); otherwise, false.
        ///   </returns>
        public bool IsSynchronized => false;

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"/>.
        /// </summary>
        /// <value></value>
        /// <returns>An object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"/>.
        ///   </returns>
        public object SyncRoot => null;

        /// <summary>
        /// Gets an <see cref="T:System.Collections.ICollection"/> object containing the keys of the <see cref="T:System.Collections.IDictionary"/> object.
        /// </summary>
        /// <value></value>
        /// <returns>An <see cref="T:System.Collections.ICollection"/> object containing the keys of the <see cref="T:System.Collections.IDictionary"/> object.
        ///   </returns>
        public ICollection Keys => _keys;

        /// <summary>
        /// Gets an <see cref="T:System.Collections.ICollection"/> object containing the values in the <see cref="T:System.Collections.IDictionary"/> object.
        /// </summary>
        /// <value></value>
        /// <returns>An <see cref="T:System.Collections.ICollection"/> object containing the values in the <see cref="T:System.Collections.IDictionary"/> object.
        ///   </returns>
        public ICollection Values => _values;

        /// <summary>
        /// Explicit IDictionary indexer: reads go through the lookup below, writes always throw
        /// because the collection is read-only.
        /// </summary>
        object IDictionary.this[object key]
        {
            get { return this[key]; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Linear search by key. It returns null, rather than throwing, when the key is absent.
        /// </summary>
        public PropertyDefinitionDereference this[object key] =>
            _values.FirstOrDefault(value => Equals(value.Key, key));

        /// <summary>
        /// Adds an element with the provided key and value to the <see cref="T:System.Collections.IDictionary"/> object.
        /// </summary>
        /// <param name="key">The <see cref="T:System.Object"/> to use as the key of the element to add.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to use as the value of the element to add.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.IDictionary"/> is read-only. </exception>
        public void Add(object key, object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes all elements from the <see cref="T:System.Collections.IDictionary"/> object.
        /// </summary>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.IDictionary"/> object is read-only. </exception>
        public void Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.IDictionary"/> object contains an element with the specified key.
        /// </summary>
        /// <param name="key">The key to locate in the <see cref="T:System.Collections.IDictionary"/> object.</param>
        /// <returns>true if the <see cref="T:System.Collections.IDictionary"/> contains an element with the key; otherwise, false.
        ///   </returns>
        public bool Contains(object key)
        {
            // Checks the key list only, using object.Equals, so keys of different types never
            // match, for example boxed 1 and 1L.
            return _keys.Any(existingKey => Equals(existingKey, key));
        }

        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The non-generic dictionary enumeration yields DictionaryEntry pairs, while the generic
        /// enumeration yields the dereference objects themselves.
        /// </summary>
        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return new DictionaryEnumerator(this);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<PropertyDefinitionDereference> GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Removes the element with the specified key from the <see cref="T:System.Collections.IDictionary"/> object.
        /// </summary>
        /// <param name="key">The key of the element to remove.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.IDictionary"/> object is read-only. </exception>
        public void Remove(object key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Walks the parallel key and value lists by index. It does not snapshot them, which is
        /// fine only because they never change.
        /// </summary>
        private sealed class DictionaryEnumerator : IDictionaryEnumerator
        {
            private readonly PropertyDefinitionDereferences _references;
            private int _index;

            public DictionaryEnumerator(PropertyDefinitionDereferences propertyDefinitionDereferences)
            {
                _references = propertyDefinitionDereferences;
                // Starts before the first element, so MoveNext must be called before Key or Value
                // can be read.
                Reset();
            }

            /// <summary>
            /// Gets both the key and the value of the current dictionary entry.
            /// </summary>
            /// <value></value>
            /// <returns>A <see cref="T:System.Collections.DictionaryEntry"/> containing both the key and the value of the current dictionary entry.
            ///   </returns>
            public DictionaryEntry Entry => new DictionaryEntry(Key, Value);

            /// <summary>
            /// Gets the key of the current dictionary entry.
            /// </summary>
            /// <value></value>
            /// <returns>The key of the current element of the enumeration.</returns>
            public object Key => _references._keys[_index];

            /// <summary>
            /// Gets the value of the current dictionary entry.
            /// </summary>
            /// <value></value>
            /// <returns>The value of the current element of the enumeration.</returns>
            public object Value => _references._values[_index];

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            /// <value></value>
            /// <returns>
            /// The current element in the collection.
            ///   </returns>
            public object Current => Entry;

            /// <summary>
            /// Advances the enumerator to the next element of the collection.
            /// </summary>
            /// <returns>
            /// true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.
            ///   </returns>
            public bool MoveNext()
            {
                // With an empty collection, the first call moves the index from -1 to 0 and
                // returns false.
                return ++_index < _references.Count;
            }

            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the collection.
            /// </summary>
            public void Reset()
            {
                // Key or Value read at -1, or after the end, throws from the underlying list
                // indexer.
                _index = -1;
            }
        }
    }
}
