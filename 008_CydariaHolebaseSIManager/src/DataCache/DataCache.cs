using Cydaria.HolebaseSI.Manager.IOC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.DataCache
{
    /// <summary>
    /// Concrete Cache class that provides a safe multithreaded datacache object
    /// </summary>
    /// <typeparam name="TData">The object that is to be cached</typeparam>
    /// <typeparam name="TKey">The Keytype value that is used to access the unique cache entries, using a Dictionary</typeparam>
    public class DataCache<TData, TKey> : AbstractCache<TData, TKey>
    {
        /// <summary>
        /// Private memberdata that stores the cached data - the IfThen construct is based on the Ienumerable default returned item within the Dictionary
        /// </summary>
        private Dictionary<TKey, DataCachedItem<TData>> _cache;

        /// <summary>
        /// The cache locking object to provide default thread lockout functionality
        /// </summary>
        private object _cacheLocker = new object();

        #region Constructor
        /// <summary>
        /// Constructor that takes in a func that provides a source of data for when cache item(s) do not exist or data needs to updated
        /// Initialises the cache
        /// </summary>
        /// <param name="loadData">The new object to be placed within the cache where no cache exist or the data needs updated/refreshed</param>
        public DataCache(Func<TKey, TData> loadData)
        {
            _cache = new Dictionary<TKey, DataCachedItem<TData>>();
            LoadData = loadData;
        }
        #endregion

        /// <summary>
        /// Retrieve the data for the given cache keyvalue, if no data is found then use the LoadData function as defined in constructor to create the new item and return
        /// </summary>
        /// <param name="key">Generic key that is used to find the unique cache key - typically a Dictionary cache item</param>
        /// <returns></returns>
        public override TData GetItem(TKey key)
        {
            // LoadData runs inside the lock, so a slow loader blocks every call on this cache. In
            // return each missing key is loaded by one caller at a time and never twice at once.
            lock (_cacheLocker)
            {
                // A key whose loader returned null or a default value still counts as present. It
                // is not reloaded until it is cleared.
                if (!_cache.ContainsKey(key))
                {
                    // If the loader throws, nothing is stored, so the next GetItem for the key
                    // tries the load again.
                    TData newItem = LoadData(key);
                    // The audit server timestamp is used rather than local time, so CachedDate
                    // matches the audit clock.
                    var cachedate = ServiceLocator.Audit.GetServerTimestamp();
                    DataCachedItem<TData> cache = new DataCachedItem<TData>(newItem, cachedate);
                    _cache[key] = cache;
                }
                return _cache[key].CachedEntity;
            }
        }

        /// <summary>
        /// Remove the cache item that matches the unique key, using a lock to ensure thread safe access to the cache
        /// </summary>
        /// <param name="key">Generic key that is used to find the unique cache key - typically a Dictionary cache item</param>
        public override void ClearItem(TKey key)
        {
            lock (_cacheLocker)
            {
                // Removing a key that is not cached does nothing.
                _cache.Remove(key);
            }
        }

        /// <summary>
        /// Remove the cache items where the enumerable given matches the cache key
        /// </summary>
        /// <param name="keys">Generic enumerable that is used to find the unique cache key - typically a Dictionary cache item</param>
        public override void ClearItems(IEnumerable<TKey> keys)
        {
            // Each key takes the lock on its own, so other threads can run between removals. The
            // set as a whole is not removed in one step.
            foreach (var key in keys)
            {
                ClearItem(key);
            }
        }

        /// <summary>
        /// Remove the cache items that match any key that contains the unique guid
        /// </summary>
        /// <param name="partialKey"></param>
        public override void ClearMatchingItems(Guid partialKey)
        {
            lock (_cacheLocker)
            {
                // The first query finds keys that equal the Guid itself, for a TKey of Guid. The
                // second finds composite ICacheKey keys that contain it. A key found by both is
                // removed twice, which does nothing extra.
                var matchingKeys = _cache.Keys.Where(x => x.Equals(partialKey)).ToList();
                matchingKeys.AddRange(_cache.Keys.Where(x => x is ICacheKey && ((ICacheKey)x).Contains(partialKey)).ToList());

                foreach (var matchingKey in matchingKeys)
                {
                    _cache.Remove(matchingKey);
                }
            }
        }

        /// <summary>
        /// Remove the cache items that match any key that contains all of the guids
        /// </summary>
        /// <param name="partialKeys"></param>
        public override void ClearMatchingItems(Guid[] partialKeys)
        {
            lock (_cacheLocker)
            {
                // partialKeys must hold at least one Guid, because element 0 is read without a
                // check.
                var matchingKeys = _cache.Keys.Where(x => x.Equals(partialKeys[0])).ToList();
                matchingKeys.AddRange(_cache.Keys.Where(x => x is ICacheKey && ((ICacheKey)x).Contains(partialKeys[0])).ToList());
                foreach (var key in partialKeys)
                {
                    // Each pass keeps only ICacheKey keys that contain this Guid, so the result
                    // holds keys that contain every Guid. A key that only equals the first Guid
                    // does not pass this filter.
                    matchingKeys = matchingKeys.Where(x => x is ICacheKey && ((ICacheKey)x).Contains(key)).ToList();
                }
                foreach (var matchingKey in matchingKeys)
                {
                    _cache.Remove(matchingKey);
                }
            }
        }

        /// <summary>
        /// Clears and resets Dictionary Cache to blank
        /// </summary>
        public override void ClearCache()
        {
            lock (_cacheLocker)
            {
                _cache.Clear();
            }
        }

        /// <summary>
        /// Adds or updates an item within the Cache using the cache key to determine the unique data reference
        /// New data added to the Cache will always overwrite any existing data within the cache
        /// </summary>
        /// <param name="data">The cache item to add/update</param>
        /// <param name="key">The unique cache key to store the item against</param>
        public override void AddOrUpdateCacheItem(TData data, TKey key)
        {
            // The timestamp is taken before the lock is entered, so a wait for the lock does not
            // change the stored date.
            var cachedate = ServiceLocator.Audit.GetServerTimestamp();
            AddOrUpdateCacheItem(data, key, cachedate);
        }

        /// <summary>
        /// Adds or updates an enumerable set of items within the Cache using the cache key to determine the unique data reference
        /// New data added to the Cache will always overwrite any existing data within the cache
        /// </summary>
        /// <param name="kvps">The Dictionary Key/Value IEnumerable to update the cache with</param>
        public override void AddOrUpdateCacheItems(IEnumerable<KeyValuePair<TKey, TData>> kvps)
        {
            // One timestamp covers the whole batch, so every item in it gets the same CachedDate.
            var cachedate = ServiceLocator.Audit.GetServerTimestamp();
            // The lock is held for the whole loop, so readers see either none of the batch or all
            // of it. The inner AddOrUpdateCacheItem locks again on the same thread, and Monitor
            // allows that.
            lock (_cacheLocker)
            {
                foreach (var kvp in kvps)
                {
                    AddOrUpdateCacheItem(kvp.Value, kvp.Key, cachedate);
                }
            }
        }

        /// <summary>
        /// Adds or updates an item within the Cache using the cache key to determine the unique data reference
        /// New data added to the Cache will always overwrite any existing data within the cache
        /// </summary>
        /// <param name="data">The cache item to add/update</param>
        /// <param name="key">The unique cache key to store the item against</param>
        /// <param name="cachedDate">Datetimestamp to log when the cache item was added</param>
        private void AddOrUpdateCacheItem(TData data, TKey key, DateTime cachedDate)
        {
            lock (_cacheLocker)
            {
                // Any existing entry is replaced, and its CachedDate is reset to the new date.
                _cache[key] = new DataCachedItem<TData>(data, cachedDate);
            }
        }
    }

    /// <summary>
    /// A concrete cache item class that additionally stores when the cache item was added to the cache
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DataCachedItem<T> : DataCachedItem
    {
        /// <summary>
        /// The property containing the data object that is being cached
        /// </summary>
        public T CachedEntity { get; private set; }

        /// <summary>
        /// Property containing the date the Cached data was placed in the cache
        /// </summary>
        public DateTime CachedDate { get; private set; }

        #region Constructor
        /// <summary>
        /// Constructor that takes in the Cache item and the date that the item was added to the cache
        /// </summary>
        public DataCachedItem(T entity, DateTime cachedDate)
        {
            CachedEntity = entity;
            CachedDate = cachedDate;
        }
        #endregion
    }
}
