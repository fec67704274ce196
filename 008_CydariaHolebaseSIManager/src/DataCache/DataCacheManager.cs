using Cydaria.HolebaseSI.Manager.Auth.Caching;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.DataCache
{
    /// <summary>
    /// A cache manager that brokers specific cache requests to their necessary cache store
    /// Redis will propogate all datacache requests to the Redis cachestore whereas .Net Lazy datacache will use a local Dictionary obj for storing cachestores
    /// </summary>
    public class DataCacheManager
    {
        /// <summary>
        /// List of cachestores, there should be one cachestore per cache required
        /// </summary>
        private Dictionary<Type, IDataCache> _dataCaches;

        /// <summary>
        /// Constructor that intialises all the cachestore dictionaries
        /// </summary>
        public DataCacheManager()
        {
            // Every cache is built here. On server products this opens one Redis connection per
            // registered cache, so Redis or instance id failures throw from this constructor.
            InitialiseDictionaries();
        }

        /// <summary>
        /// Attempts to get the cached item with the specific key from the appropriate cachestore
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="key">The string unique key value to use to identify the cache entry</param>
        /// <returns></returns>
        public TData GetItem<TData, TKey>(TKey key)
        {
            // On a miss, the loader registered for TData in InitialiseDictionaries fills the
            // entry.
            return GetTypeCache<TData, TKey>().GetItem(key);
        }

        /// <summary>
        /// Clears a specific cachestore item for the specific key
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="key">The string unique key value to use to identify the cache entry</param>
        public void ClearItem<TData, TKey>(TKey key)
        {
            GetTypeCache<TData, TKey>().ClearItem(key);
        }

        /// <summary>
        /// Clear each item specified within the itemkey enumerable
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="keys"></param>
        public void ClearItems<TData, TKey>(IEnumerable<TKey> keys)
        {
            GetTypeCache<TData, TKey>().ClearItems(keys);
        }

        /// <summary>
        /// Clear items that match a partial key item - item itself must be an ICacheKey implementing class
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="partialKey"></param>
        public void ClearMatchingItems<TData, TKey>(Guid partialKey)
        {
            GetTypeCache<TData, TKey>().ClearMatchingItems(partialKey);
        }

        /// <summary>
        /// Clear items that match the partialkeys- item itself must be an ICacheKey implementing class
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="partialKeys"></param>
        public void ClearMatchingItems<TData, TKey>(Guid[] partialKeys)
        {
            GetTypeCache<TData, TKey>().ClearMatchingItems(partialKeys);
        }

        /// <summary>
        /// Clear all data from the specified cachestore
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        public void ClearCache<TData, TKey>()
        {
            GetTypeCache<TData, TKey>().ClearCache();
        }

        /// <summary>
        /// Update the cache item with additional item or the same newly updated item
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="data"></param>
        /// <param name="key"></param>
        public void AddOrUpdateCacheItem<TData, TKey>(TData data, TKey key)
        {
            GetTypeCache<TData, TKey>().AddOrUpdateCacheItem(data, key);
        }

        /// <summary>
        /// Adds or updates an item within the Cache using the cache key to determine the unique data reference
        /// New data added to the Cache will always overwrite any existing data within the cache
        /// </summary>
        /// <param name="kvps">The Cache item to add/update</param>
        public void AddOrUpdateCacheItems<TData, TKey>(IEnumerable<KeyValuePair<TKey, TData>> kvps)
        {
            GetTypeCache<TData, TKey>().AddOrUpdateCacheItems(kvps);
        }

        /// <summary>
        /// Initialise all cachestore objects
        /// </summary>
        private void InitialiseDictionaries()
        {
            // Caches are keyed by data type alone, so each TData has exactly one TKey. Callers
            // must pass the TKey registered here, for example UserProjectKey for
            // UserProjectGroupInfo. Adding a second entry with the same data type throws when this
            // runs.
            _dataCaches = new Dictionary<Type, IDataCache>
            {
                { typeof(UserSystemGroupInfo), AbstractCache<UserSystemGroupInfo, Guid>.GetDataCache(UserSystemGroupInfoCacheLoader.LoadData) },
                { typeof(UserProjectGroupInfo), AbstractCache<UserProjectGroupInfo, UserProjectKey>.GetDataCache(UserProjectGroupInfoCacheLoader.LoadData) },
                { typeof(GroupRolesInfo), AbstractCache<GroupRolesInfo, Guid>.GetDataCache(GroupRolesInfoCacheLoader.LoadData) },
                { typeof(MapCoordinateSystem), AbstractCache<MapCoordinateSystem, Guid>.GetDataCache(MapCoordinateSystemCacheLoader.LoadData) }
            };
        }

        /// <summary>
        /// Gets the cache store of a specific cache data/key type
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <returns>Throws if no cache store exists for supplied keys</returns>
        private AbstractCache<TData, TKey> GetTypeCache<TData, TKey>()
        {
            // The lookup ignores TKey. Only the cast below checks it.
            var dataType = typeof(TData);
            if (!_dataCaches.ContainsKey(dataType))
            {
                // An unregistered data type is rejected and no cache is created for it on demand.
                throw new ArgumentException(string.Format("A Data cache for data of type '{0}' has not been defined", dataType));
            }

            // Calling with a TKey other than the one registered for this TData throws
            // InvalidCastException here.
            return (AbstractCache<TData, TKey>)_dataCaches[dataType];
        }
    }
}
