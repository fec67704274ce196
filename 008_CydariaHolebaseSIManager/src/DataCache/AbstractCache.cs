using Cydaria.HolebaseSI.Manager.IOC;
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.License;

namespace Cydaria.HolebaseSI.Manager.DataCache
{
    /// <summary>
    /// Defines the structure for a generic data cache, where items can be added and removed to a cache that can be safely accessed multiple thread
    /// Items are stored in a Dictionary obj with a unique Key to reference the cache item
    /// </summary>
    /// <typeparam name="TData">The object that is to be cached</typeparam>
    /// <typeparam name="TKey">The Keytype value that is used to access the unique cache entries, where the cache is a Dictionary obj - additional option where the cache store is Redis,
    /// a string will be the key name - this requires each Key type to have a Tostring that is unique serverwide</typeparam>
    public abstract class AbstractCache<TData, TKey> : IDataCache
    {
        /// <summary>
        /// Generic cache Func that will provide any data, where no data exists within the cachestore for the given key
        /// </summary>
        public Func<TKey, TData> LoadData { get; set; }

        /// <summary>
        /// Gets the data cache based on the configurationtype, either a Redis cacheprovider or a DataCache
        /// </summary>
        /// <param name="loadData">The cache item where update from a persistant store is required - passed up to the choosen cacheprovider</param>
        /// <returns></returns>
        public static AbstractCache<TData, TKey> GetDataCache(Func<TKey, TData> loadData)
        {
            // Only the two server product codes get a shared Redis store. Every other product code
            // gets a dictionary held in this process, so its items are never seen by other
            // servers.
            if (ServiceLocator.ProductCode == ProductCode.Server_Online || ServiceLocator.ProductCode == ProductCode.Server_Portal)
            {
                // Building this connects to Redis straight away. It throws when no instance id is
                // set, so a server product cannot start without a usable Redis configuration.
                return new RedisCache<TData, TKey>(loadData);
            }
            else
            {
                // The loader is kept as given. It runs later, on the first GetItem for each
                // missing key, and never here.
                return new DataCache<TData, TKey>(loadData);
            }
        }

        /// <summary>
        /// Retrieve the data for the given cache keyvalue, if no data is found then use the LoadData function as defined in constructor to create the new item and return
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public abstract TData GetItem(TKey key);

        /// <summary>
        /// Remove the cache item that matches the unique key
        /// </summary>
        /// <param name="key"></param>
        public abstract void ClearItem(TKey key);

        /// <summary>
        /// Remove the cache items that match the unique key as defined by the IEnumerable values
        /// </summary>
        /// <param name="keys"></param>
        public abstract void ClearItems(IEnumerable<TKey> keys);

        /// <summary>
        /// Remove the cache items that match any key that contains the unique guid
        /// </summary>
        /// <param name="partialKey"></param>
        public abstract void ClearMatchingItems(Guid partialKey);

        /// <summary>
        /// Remove the cache items that match any key that contains all of the guids
        /// </summary>
        /// <param name="partialKeys"></param>
        public abstract void ClearMatchingItems(Guid[] partialKeys);

        /// <summary>
        /// Clear all cache items defined by the cache and key type
        /// </summary>
        public abstract void ClearCache();

        /// <summary>
        /// Add or update a cache item, using the unique cache key value to identify the index reference
        /// New item(s) will always override any existing cache items no matter how recent the cache item was added
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        public abstract void AddOrUpdateCacheItem(TData data, TKey key);

        /// <summary>
        /// Add or update multiple cache items, using the unique cache key value to identify the index reference
        /// New item(s) will always override any existing cache items no matter how recent the cache item was added
        /// </summary>
        /// <param name="kvps"></param>
        public abstract void AddOrUpdateCacheItems(IEnumerable<KeyValuePair<TKey, TData>> kvps);
    }
}
