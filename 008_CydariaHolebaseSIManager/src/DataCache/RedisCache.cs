/*
 * Keeps cached values in one Redis hash per instance and data type, and fills missing entries
 * through a supplied loader function. The constructor connects, selects the default database and
 * builds the hash key from the instance id and the TData type name. Every other method works on
 * fields of that single hash. Each cache key becomes a field name by JSON-serializing it, and each
 * value is stored as a binary-serialized byte array, so reads and writes must use the same two
 * serializers. GetItem fills misses through LoadData and AddOrUpdateCacheItem, and the clear
 * methods remove single fields, pattern-matched fields or the whole hash.
 */
using StackExchange.Redis;
using System;
using System.Collections.Generic;
using System.Linq;

using Cydaria.HolebaseSI.Manager.Common.Serialization;
using Cydaria.HolebaseSI.Manager.IOC;
using Newtonsoft.Json;

namespace Cydaria.HolebaseSI.Manager.DataCache
{
    /// <summary>
    /// Concrete Cache class that uses a Redis cachestore
    /// Note - all references to type keys here via the Redis cachestore relates to the key term used within Redis
    /// See https://redis.io/topics/data-types-intro for more info on the type and key definitions
    /// </summary>
    /// <typeparam name="TData">The object that is to be cached</typeparam>
    /// <typeparam name="TKey">The Keytype value that is used to access the unique cache entries, using a Redis key</typeparam>
    public class RedisCache<TData, TKey> : AbstractCache<TData, TKey>
    {
        /// <summary>
        /// Private member variable defining the RedisConnection object that allows access to the Redis cachestore
        /// No cache is stored within this object - cache store is remote at Redis
        /// </summary>
        private ConnectionMultiplexer _redis;

        /// <summary>
        /// Private member variable RedisCache database object, allowing access to the specific Redis database
        /// </summary>
        private IDatabase _db;

        /// <summary>
        /// Private member variable RedisCache key object, allowing access to the specific Redis key
        /// </summary>
        private string _key;

        /// <summary>
        /// The Redis server location should be public endpoint - using this endpoint from outside of Amazon network, ensures the TLS protocols are used
        /// </summary>
        private string _redisServer;

        #region Constructor
        public RedisCache(Func<TKey, TData> loadData)
        {
            _redisServer = ServiceLocator.GlobalConfiguration.GetConfiguration("REDIS_SERVER_URL");
            // Connect is synchronous, so constructing the cache waits on the network.
            _redis = ConnectionMultiplexer.Connect(_redisServer);
            _db = _redis.GetDatabase();

            LoadData = loadData;

            // The hash key is scoped by instance id, so an empty id is rejected rather than used,
            // and no cache is created.
            if (ServiceLocator.InitData.InstanceId != Guid.Empty)
            {
                _key = $"{ServiceLocator.InitData.InstanceId}:{typeof(TData)}";
            }
            else
            {
                throw new Exception("Redis Cache Error: InstanceId not found");
            }
        }
        #endregion

        /// <summary>
        /// Retrieve the data for the given cache keyvalue, if no data is found then use the LoadData function as defined in constructor to create the new item and return
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public override TData GetItem(TKey key)
        {
            TData data;
            // The key's JSON text is the hash field name; a Guid key becomes its quoted string
            // form, which is the text the pattern scans in ClearMatchingItems search within.
            var json = JsonConvert.SerializeObject(key);
            // A miss loads the value and stores it before returning it, so the next call for the
            // same key reads from Redis instead of calling LoadData again.
            if (!_db.HashExists(_key, json))
            {
                var item = LoadData(key);
                AddOrUpdateCacheItem(item, key);
                data = item;
            }
            else
            {
                // The stored bytes are cast back to TData, which relies on AddOrUpdateCacheItem
                // having written them with BinarySerialze.
                data = (TData)Serialize.BinaryDeSerialze((byte[])_db.HashGet(_key, json));
            }

            return data;
        }

        /// <summary>
        /// Remove the cache item that matches the unique key
        /// </summary>
        /// <param name="key"></param>
        public override void ClearItem(TKey key)
        {
            var json = JsonConvert.SerializeObject(key);
            // Deleting an absent field is a no-op in Redis, so clearing an unknown key changes
            // nothing.
            _db.HashDelete(_key, json);
        }

        /// <summary>
        /// Remove the cache items where the enumerable given matches the cache key
        /// </summary>
        /// <param name="keys"></param>
        public override void ClearItems(IEnumerable<TKey> keys)
        {
            foreach (var key in keys)
            {
                // Each key is cleared with its own call and its own round trip.
                ClearItem(key);
            }
        }

        /// <summary>
        /// Remove the cache items based on a partial GUID match to the key value
        /// </summary>
        /// <param name="partialKey"></param>
        public override void ClearMatchingItems(Guid partialKey)
        {
            // HashScan iterates the hash with a glob match, so any field whose JSON name contains
            // the GUID text anywhere is selected, for example a composite key holding it as one
            // member.
            var results = _db.HashScan(_key, $"*{partialKey}*");
            foreach (var entry in results)
            {
                // Fields are deleted one by one while the scan is still being enumerated.
                _db.HashDelete(_key, entry.Name);
            }
        }

        /// <summary>
        /// Remove the cache items based on a partial match to a set of GUIDs, where the items match all of the GUIDs within the set
        /// </summary>
        /// <param name="partialKeys"></param>
        public override void ClearMatchingItems(Guid[] partialKeys)
        {
            // The first GUID narrows the server-side scan, so partialKeys must hold at least one
            // element; ToList materializes the results so the later filters and deletes don't scan
            // again.
            var results = _db.HashScan(_key, $"*{partialKeys[0]}*").ToList();
            foreach (var key in partialKeys)
            {
                // Each pass keeps only the fields that also contain this GUID, so with {A, B} a
                // field survives only if its name contains both; the first pass repeats the scan's
                // own test.
                results = results.Where(x => x.Name.ToString().Contains(key.ToString())).ToList();
            }
            foreach (var item in results)
            {
                _db.HashDelete(_key, item.Name);
            }
        }

        /// <summary>
        /// Clear/reset cache and create new empty cache
        /// </summary>
        public override void ClearCache()
        {
            //Redis cache Key Delete
            _db.KeyDelete(_key);
        }

        /// <summary>
        /// Adds or updates an item within the Cache using the cache key to determine the unique data reference
        /// New data added to the Cache will always overwrite any existing data within the cache
        /// </summary>
        /// <param name="data">The cache item to add/update</param>
        /// <param name="key">The unique cache key to store the item against</param>
        public override void AddOrUpdateCacheItem(TData data, TKey key)
        {
            var json = JsonConvert.SerializeObject(key);
            var serializedData = Serialize.BinarySerialze(data);
            // HashSet overwrites an existing field, which gives the add-or-update behaviour.
            _db.HashSet(_key, json, serializedData);
        }

        /// <summary>
        /// Adds or updates an enumerable set of items within the Cache using the cache key to determine the unique data reference
        /// New data added to the Cache will always overwrite any existing data within the cache
        /// </summary>
        /// <param name="kvps">The Dictionary Key/Value IEnumerable to update the cache with</param>
        public override void AddOrUpdateCacheItems(IEnumerable<KeyValuePair<TKey, TData>> kvps)
        {
            foreach (var kvp in kvps)
            {
                // Pairs are written in order, so a later pair with a duplicate key overwrites an
                // earlier one.
                AddOrUpdateCacheItem(kvp.Value, kvp.Key);
            }
        }
    }
}
