using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using StackExchange.Redis;

namespace Cydaria.HolebaseSI.Manager.DataCache
{
    /// <summary>
    /// Each instance opens its own connection and maps every CacheType to a fixed Redis database.
    /// </summary>
    public class RedisManager
    {
        #region delegates & events

        /// <summary>
        /// Redis cachestore types
        /// This relates to the virtual instance of the store within the cachestore - which is set to zero as there should only be one redis instance per specific application
        /// To support a redis key store per cache type - labeled here as a type because of the context of cache types
        /// </summary>
        public enum CacheType
        {
            /// <summary>
            /// These values are used directly as Redis database indices in GetDatabase. Renumbering
            /// them points the code at a different database and leaves existing data behind.
            /// </summary>
            Data = 0,
            Token = 1,
            TokenLock = 2
        }

        //
        // Lock result state set by the AcquireLock function - Successful is the only result that allows the lock to be properly acquired and proceeds with required updates
        //
        public enum LockAcquisitionResult
        {
            /// <summary>
            /// Unknown is only the starting value. AcquireLock always returns one of the other
            /// three.
            /// </summary>
            Unknown,
            Successful,
            /// <summary>
            /// Another holder replaced the lock value with something other than the default value,
            /// which is passed back through the out value.
            /// </summary>
            SkippedValuePresent,
            /// <summary>
            /// The lock value still equalled the default value after every retry.
            /// </summary>
            TimedOut
        }

        #endregion

        #region lock default values

        /// <summary>
        /// With the defaults, 60 retries at 500 ms give about 30 seconds of waiting before
        /// TimedOut, plus the time each query takes.
        /// </summary>
        private const int LOCK_DEFAULT_RETRY_COUNT = 60;
        private const int LOCK_DEFAULT_RETRY_DELAY_MS = 500;
        /// <summary>
        /// One hour (1 h, 0 min, 0 s). The lock key expires by itself if it is never released.
        /// </summary>
        private static readonly TimeSpan LOCK_DEFAULT_TIMEOUT = new TimeSpan(1, 0, 0);
        public const string LOCK_DEFAULT_LOCK_VALUE = "Pending";

        #endregion

        #region member data

        /// <summary>
        /// The Redis server location should be public endpoint - using this endpoint from outside of Amazon network, ensures the TLS protocols are used
        /// </summary>
        private string redisServer = ServiceLocator.GlobalConfiguration.GetConfiguration("REDIS_SERVER_URL");

        /// <summary>
        /// Private member variable defining the RedisConnection object that allows access to the Redis cachestore
        /// No cache is stored within this object - cache store is remote at Redis
        /// </summary>
        private ConnectionMultiplexer _connection;

        /// <summary>
        /// Filled once in the constructor and only read afterwards.
        /// </summary>
        private Dictionary<CacheType, IDatabase> _databaseList;

        #endregion

        #region Constructor
        public RedisManager()
        {
            // Connect blocks, and it throws if Redis cannot be reached, so construction fails with
            // it.
            _connection = ConnectionMultiplexer.Connect(redisServer);

            _databaseList = new Dictionary<CacheType, IDatabase>();

            // Every CacheType must be added here. Any method indexing _databaseList with a missing
            // type throws KeyNotFoundException.
            AddDatabaseForType(CacheType.Data);
            AddDatabaseForType(CacheType.Token);
            AddDatabaseForType(CacheType.TokenLock);
        }
        #endregion

        #region string methods

        /// <summary>
        /// Set the key value string within the cachestore, if expiry is null used pre-defined expiry period
        /// </summary>
        /// <param name="type">The cachestore type, relating to a specific virtual instance within the redis cachestore</param>
        /// <param name="key">The unique key that defines the cache object - this key is then used to read and write specific cache values form the cachestore</param>
        /// <param name="value">The value to be stored and assocaited with the key</param>
        /// <param name="expiry">Timespan or null that defines the specific time the cachestore value will expire in, if null will use the library defaults</param>
        public void StringSet(CacheType type, string key, string value, TimeSpan? expiry = null)
        {
            // A null expiry is passed on unchanged, so StackExchange.Redis stores the key with no
            // time to live.
            _databaseList[type].StringSet(key, value, expiry);
        }

        /// Get the string value stored within the cachestore via the given key
        /// </summary>
        /// <param name="type">The cachestore type, relating to a specific virtual instance within the redis cachestore</param>
        /// <param name="key">The unique key that defines the cache object - this key is then used to read and write specific cache values form the cachestore</param>
        /// <returns></returns>
        public string StringGet(CacheType type, string key)
        {
            // A missing key comes back as null.
            return _databaseList[type].StringGet(key);
        }

        /// <summary>
        /// Returns true if the cachestore contains the given key, no value is however guaranteed to be available
        /// </summary>
        /// <param name="type">The cachestore type, relating to a specific virtual instance within the redis cachestore</param>
        /// <param name="key">The unique key that defines the cache object - this key is then used to read and write specific cache values form the cachestore</param>
        /// <returns></returns>
        public bool KeyExists(CacheType type, string key)
        {
            return _databaseList[type].KeyExists(key);
        }

        /// <summary>
        /// Delete the specified cachestore item via the unique key
        /// </summary>
        /// <param name="type">The cachestore type, relating to a specific virtual instance within the redis cachestore</param>
        /// <param name="key">The unique key that defines the cache object - this key is then used to read and write specific cache values form the cachestore</param>
        public void StringDelete(CacheType type, string key)
        {
            // KeyDelete removes the key whatever type of value it holds, not only strings.
            _databaseList[type].KeyDelete(key);
        }
        #endregion

        #region lock methods
        /// <summary>
        /// Attempt to lock a key within Redis to ensure threadsafe cachestore updates within a Redis cachestore
        /// Additional object lock key is required as a private member variable with this object itself so the same lock across threads is ignored/fails to acquire the lock
        /// </summary>
        /// <param name="type">The cachestore type, relating to a specific virtual instance within the redis cachestore</param>
        /// <param name="key">The unique key to use for the underlying Redis lock - the key should be updated to ensure uniqueness across all webservers</param>
        /// <param name="value">Out param - value will be available where the lock is already acquired otherwise will default to null</param>
        /// <param name="defaultValue">The default value to use when the first attempt to acquire the lock fails, this will be used to update the value output and to setup the object lock key</param>
        /// <param name="retryCount">Number of retries to acquire the lock and the setup the underlying object lock - default 60</param>
        /// <param name="delay">Number of milliseconds to delay between each acquisition attempt - default 500 (0.5s)</param>
        /// <returns></returns>
        public LockAcquisitionResult AcquireLock(CacheType type, string key, out string value, string defaultValue = LOCK_DEFAULT_LOCK_VALUE, int retryCount = LOCK_DEFAULT_RETRY_COUNT, int delay = LOCK_DEFAULT_RETRY_DELAY_MS)
        {
            var result = LockAcquisitionResult.Unknown;
            // When the lock is taken at once, value stays null.
            value = null;

            var db = _databaseList[type];

            // The lock is always taken with "Pending", never with defaultValue. ReleaseLock only
            // succeeds when it is given the value the key holds at that time.
            var lockAcquired = db.LockTake(key, LOCK_DEFAULT_LOCK_VALUE, LOCK_DEFAULT_TIMEOUT);

            if (lockAcquired)
            {
                result = LockAcquisitionResult.Successful;
            }
            else
            {
                //
                // if a lock is not the application can still continue without relevant changes being written to the Redis cache token store
                //
                // if another lock container (webserver) has the lock value set to a "Pending" state (it is setup but hasn't finished updated with specific change)
                // then retry the lock with the required max number of attempts and delay period between each attempt
                // if the internal lock code value is changed to a specific lock entry then additionally exit out of the function and continue without a valid lock value
                //
                var skipResponseRequired = true;
                for (int i = 0; i < retryCount; i++)
                {
                    // If the lock expires or is released during the wait, this returns null. Null
                    // differs from defaultValue, so the loop ends with SkippedValuePresent.
                    value = db.LockQuery(key);

                    // Ordinal comparison with the caller's defaultValue, which may differ from the
                    // value used in LockTake above.
                    skipResponseRequired = string.Equals(value, defaultValue);

                    if (!skipResponseRequired)
                        break;

                    // This blocks the calling thread for the whole delay on every retry.
                    System.Threading.Thread.Sleep(delay);
                }
                // With a retryCount of zero or less the loop never runs, so the result is TimedOut
                // and value stays null.
                result = skipResponseRequired ? LockAcquisitionResult.TimedOut : LockAcquisitionResult.SkippedValuePresent;
            }
            return result;
        }

        /// <summary>
        /// Releasing the lock, allows the next queued thread to have priority over the lock management
        /// </summary>
        /// <param name="type">The cachestore type, relating to a specific virtual instance within the redis cachestore</param>
        /// <param name="key">The unique key that defines the lock</param>
        /// <param name="value">The unique value that defines the individual lock item</param>
        /// <returns></returns>
        public bool ReleaseLock(CacheType type, string key, string value)
        {
            // The release only deletes the key when its stored value equals value. Otherwise it
            // returns false and the lock stays until it expires.
            return _databaseList[type].LockRelease(key, value);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Get the specific redis database object from the cachestore
        /// Each virtual instance of the redis cachestore is assigned to a specific CacheType
        /// </summary>
        /// <param name="type">The cachestore type, relating to a specific virtual instance within the redis cachestore</param>
        /// <returns></returns>
        private IDatabase GetDatabase(CacheType type)
        {
            // The enum value becomes the database number, so Data uses database 0, Token 1 and
            // TokenLock 2.
            return _connection.GetDatabase((int)type);
        }

        /// <summary>
        /// Adds to the cachestore dictionary where there is a specific database instance available for the given cache type
        /// RedisManager at times needs to access specific virtual instances of the redis cachestore which are stored within the specific IDatabase objects
        /// </summary>
        /// <param name="type"></param>
        private void AddDatabaseForType(CacheType type)
        {
            // Add throws on a duplicate type, so each CacheType can be registered only once.
            _databaseList.Add(type, GetDatabase(type));
        }
        #endregion
    }
}
