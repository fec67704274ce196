/*
 * Keeps an in-memory cache of heavy service objects, such as the persistence setup and the model
 * and tree configuration packs. Entries are keyed first by a Guid derived from the current project
 * or configuration pack, then by type name, and are backed by the SYS_Cache table. Get looks in
 * memory, falls back to GetFromDatabase and remembers the hit. Set writes to memory only, and
 * Persist later copies chosen types to the table on a task that Set, Dispose and the eviction
 * worker wait on. GetKey decides the Guid for every read, write and invalidation, so all of them
 * depend on the project state ServiceLocator reports at the time of the call.
 */
using System.Collections.Generic;
using Cydaria.Shared.Utilities;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Tree;
using System;
using Cydaria.HolebaseSI.Model.Caching;
using System.Threading.Tasks;
using System.Text;
using System.Data;
using System.ComponentModel;
using Cydaria.HolebaseSI.Manager.Common.Serialization;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using System.Linq;
using Cydaria.HolebaseSI.Model.License;
using Cydaria.HolebaseSI.Model.SystemConfiguration;

namespace Cydaria.HolebaseSI.Manager.IOC
{

    public class ServiceCache : IDisposable
    {

        /// <summary>
        /// Set while a CheckCacheIsValid task is running; a call that finds it set starts no new
        /// task.
        /// </summary>
        private bool _isCheckingValid;
        /// <summary>
        /// Get waits on this task before reading when it is set.
        /// </summary>
        private Task _setTask;
        /// <summary>
        /// Holds the last task started by Persist; Set, Dispose and the eviction worker wait on it
        /// so entries are not replaced or removed while being written out.
        /// </summary>
        private Task _persistTask;

        // its the lowest key of all projects, 0000-0000-0000-0001 
        public static Guid DISABLED_NHIBERATE_CACHE_KEY = new Guid("00000000-0000-0000-0000-000000000001");

        /// <summary>
        /// Outer key is the Guid from GetKey (project id, config pack id,
        /// DISABLED_NHIBERATE_CACHE_KEY or Guid.Empty); inner key is the type name. Example: with
        /// an open project whose id is P, a TreeCPM lands at _store[P]["TreeCPM"].
        /// </summary>
        private Dictionary<Guid, Dictionary<string, Cache>> _store = new Dictionary<Guid, Dictionary<string, Cache>>();
        /// <summary>
        /// Taken only by Get, around adding a missing outer dictionary.
        /// </summary>
        private readonly object _lockObject = new object();
        /// <summary>
        /// Creates a Queue of jobs to perform in the background e.g. Checking the datemodified against current cached items.
        /// </summary>
        private BackgroundWorker _bgr = new BackgroundWorker();

        /// <summary>
        /// Hours since LastAccessed after which the eviction worker drops an entry from memory; its
        /// database row is kept.
        /// </summary>
        int MEMORY_CACHE_LIFE_TIME_HOURS = 24; // Every 24 hours clear cache

        /// <summary>
        /// One lock object per key-plus-type string, created on demand under _dictionaryLocker, so
        /// Get calls for different entries don't block each other while one of them loads from the
        /// database. Entries are never removed, so the map grows by one per distinct pair seen.
        /// </summary>
        Dictionary<string, Object> _lockObjects = new Dictionary<string, object>();
        readonly object _dictionaryLocker = new object();

        /// <summary>
        /// The only type names GetKey accepts; any other name makes Get, Set, Persist and both
        /// InvalidateDatabase overloads throw ServiceCacheException. GetKeys() maps this list to
        /// every key the current state uses.
        /// </summary>
        private readonly List<string> _knownTypes = new List<string>() { "IHBPersistance", "ModelCPM", "TreeCPM" };

        public ServiceCache()
        {
            // The eviction worker starts at construction and runs for the life of the instance on
            // product codes that allow it.
            StartBackgroundCheck();
            
        }

        #region T Methods

        /// <summary>
        /// Uses the simple name of T, so T must match a name in _knownTypes; Get&lt;ModelCPM&gt;()
        /// looks up "ModelCPM".
        /// </summary>
        public object Get<T>()
        {
            var typeName = typeof(T).Name;
            return Get(typeName);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when the locator is neither initialised nor initialising. It also returns
        /// null when neither memory nor the table holds the type under the current key, including
        /// after an expired entry was removed and no row replaces it.
        /// </summary>
        public object Get(string typeName)
        {
            // A pending _setTask is finished first so the read does not race it.
            if (_setTask != null)
            {
                _setTask.Wait();
            }

            object objReturn = null;
            if (ServiceLocator.IsInitalised || ServiceLocator.IsInitalising)
            {
                // The key follows the current project state, so the same type name can hit a
                // different entry after a project is opened or closed.
                Guid key = GetKey(typeName);

                // Key K with "TreeCPM" gives the lock name K + "TreeCPM", one per key and type
                // pair.
                string mlkey = key.ToString() + typeName;

                object objLock;
                lock (_dictionaryLocker)
                {
                    if (!_lockObjects.TryGetValue(mlkey, out objLock))
                    {
                        objLock = new object();
                        _lockObjects.Add(mlkey, objLock);
                    }
                }
                // Holding the per-entry lock makes concurrent Get calls for the same pair wait for
                // one database load instead of each deserialising the row.
                lock (objLock)
                {
                    Cache cache = null;

                    //Check memory first
                    if (_store.ContainsKey(key) && _store[key].ContainsKey(typeName))
                    {
                        // CheckCacheIsValid sets Expired when the table holds a newer row; an
                        // expired entry is discarded here and reloaded below.
                        if (!_store[key][typeName].Expired)
                        {
                            cache = _store[key][typeName];
                        }
                        else
                        {
                            Log.Information("Expired Cache - " + key.ToString() + " : " + typeName);
                            //dispose of psersistance management
                            if (_store[key][typeName].Obj is HBPersistance)
                            {
                                ((HBPersistance)_store[key][typeName].Obj).Dispose();
                            }

                            // Data and Obj are cleared before the entry is removed and a
                            // collection is forced, so the serialised bytes and object graph can
                            // be reclaimed before the replacement is loaded.
                            _store[key][typeName].Data = null;
                            _store[key][typeName].Obj = null;
                            _store[key].Remove(typeName);
                            GC.Collect();
                        }
                    }

                    // Reached on a memory miss or after an expired entry was removed.
                    if (cache == null)
                    {
                        //check database
                        cache = GetFromDatabase(key, typeName);

                        if (cache != null)
                        {
                            // Only creating the outer dictionary is under the shared lock; the
                            // inner assignment below runs under the per-entry lock.
                            lock (_lockObject)
                            {
                                if (!_store.ContainsKey(key))
                                {
                                    _store.Add(key, new Dictionary<string, Cache>());
                                }
                            }

                            _store[key][typeName] = cache;
                        }
                    }

                    // LastAccessed is refreshed on every hit, so the eviction worker measures idle
                    // time from the last read rather than from when the entry was cached.
                    if (cache != null)
                    {
                        cache.LastAccessed = DateTime.Now;
                        objReturn = cache.Obj;
                    }
                }
            }

            return objReturn;
        }

        /// <summary>
        /// Stores obj in memory only, stamped with server time and the project's dependency key;
        /// nothing reaches SYS_Cache until Persist names this type. Does nothing unless the locator
        /// is initialised or initialising.
        /// </summary>
        public void Set<T>(object obj)
        {
            if (ServiceLocator.IsInitalised || ServiceLocator.IsInitalising)
            {
                // Waits for a running Persist so the entry is not replaced while it is being
                // serialised.
                if (_persistTask != null)
                {
                    _persistTask.Wait();
                }
                var type = typeof(T).Name;
                Guid key = GetKey(type);
                // The project's uui_ConfigPack value becomes the entry's DependencyKey, which both
                // InvalidateDatabase overloads match on.
                Guid? dependencyKey = GetDependencyKey();

                if (!_store.ContainsKey(key))
                {
                    _store.Add(key, new Dictionary<string, Cache>());
                }

                // Server time is used so this value compares with DateCached values read back from
                // the table in CheckCacheIsValid.
                DateTime dateCached = ServiceLocator.Audit.GetServerTimestamp();

                Cache cache = new Cache(type, key, obj, dateCached,dependencyKey);

                // Overwrites any earlier entry for the same key and type.
                _store[key][type] = cache;
            }
        }

        /// <summary>
        /// Writes every in-memory entry whose type is in typesToPersist to SYS_Cache, on a task
        /// kept in _persistTask. Skipped for the WEB_API and Runtime product codes, for which
        /// GetFromDatabase also never reads the table.
        /// </summary>
        public void Persist(HashSet<string> typesToPersist)
        {
            if (ServiceLocator.ProductCode != ProductCode.WEB_API && ServiceLocator.ProductCode != ProductCode.Runtime)
            {
                TaskScheduler scheduler = TaskScheduler.Default;

                // Under HSR the task runs on the caller's synchronisation context;
                // FromCurrentSynchronizationContext throws if the calling thread has none.
                if (ServiceLocator.ProductCode == ProductCode.HSR)
                {
                    scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                }

                //if we encounter any timeout issues when running stored procedures, 
                //we should investigate if we should save cache in the background.
                _persistTask = Task.Factory.StartNew(() =>
                {
                    // Keys are computed from the project state when the task runs, which is the
                    // state GetKey reads at that moment.
                    var keys = this.GetKeys(typesToPersist);

                    foreach (var key in keys)
                    {
                        // Every entry under each key is scanned and only types in the set are
                        // written; Persist({"TreeCPM"}) writes only the TreeCPM entry under the
                        // project key.
                        foreach (var cache in _store[key].Values)
                        {
                            if (typesToPersist.Contains(cache.Type))
                                StoreInDatabase(cache);
                        }
                    }

                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, scheduler);

                // During initialisation the caller blocks until the write finishes.
                if (ServiceLocator.IsInitalising)
                {
                    _persistTask.Wait();
                }
            }

        }

        /// <summary>
        /// Empties memory only; rows in SYS_Cache stay and a later Get reloads them.
        /// </summary>
        public void Clear()
        {
            _store.Clear();
        }

        /// <summary>
        /// Drops every type cached under one key from memory; the table is untouched.
        /// </summary>
        public void Clear(Guid key)
        {
            _store.Remove(key);
        }

        /// <summary>
        /// Removes every row for every key and version from the table, leaving memory as it is.
        /// </summary>
        public void ClearDatabase()
        {
            ServiceLocator.DirectSQLManager.ExecuteNonQuery("Truncate Table SYS_Cache");
        }

        /// <summary>
        /// Clears memory first, then the table.
        /// </summary>
        public void ClearAll()
        {
            this.Clear();
            this.ClearDatabase();
        }

        /// <summary>
        /// For each key the current state gives the known types, deletes rows stored under that key
        /// or depending on it. It also clears from memory every key holding an entry that depends
        /// on it. When Guid.Empty is among the keys, all rows and memory keys other than Guid.Empty
        /// are then removed as well.
        /// </summary>
        public void InvalidateDatabase()
        {
            var keys = this.GetKeys();
            bool isAllKeysRequired = false;
            foreach (var key in keys)
            {
                isAllKeysRequired = key == Guid.Empty;
                string sql = @"
                    DELETE FROM SYS_Cache WHERE [Key] = @key OR [DependencyKey] = @key;                
                ";

                // Memory is cleared by whole key: a key goes if any of its entries has this
                // DependencyKey, taking its other types with it. ToList copies the matching keys
                // first because Clear changes the dictionary being enumerated.
                foreach (var store in _store.Keys.Where(k => _store[k].Values.Any(c => c.DependencyKey == key)).ToList())
                {
                    this.Clear(store);
                }

                var sqlQuery = new DirectSQLQuery(sql);
                sqlQuery.AddParameter("@key", key);

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(sqlQuery);
            }

            // Guid.Empty is what GetKey returns with no project and no config pack, and it
            // triggers removing everything stored under any other key.
            if (isAllKeysRequired)
            {
                var sqlQuery = new DirectSQLQuery(@"
                        DELETE FROM SYS_Cache WHERE ([Key] != @defaultKey); 
                    ");
                sqlQuery.AddParameter("@defaultKey", Guid.Empty);

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(sqlQuery);

                foreach (var store in _store.Keys.Where(k => k != Guid.Empty).ToList())
                {
                    this.Clear(store);
                }
            }

        }

        /// <summary>
        /// Single-type form of InvalidateDatabase(), using the key the current state gives this
        /// type.
        /// </summary>
        public void InvalidateDatabase(string type)
        {
            var key = this.GetKey(type);

            //we need to clear keys that has a dependency         
            if (key == Guid.Empty)
            {
                var clearDependentKeysQuery = new DirectSQLQuery(@"
                        DELETE FROM SYS_Cache WHERE [Type] = @type AND ([Key] != @defaultKey); 
                    ");
                clearDependentKeysQuery.AddParameter("@defaultKey", Guid.Empty);
                clearDependentKeysQuery.AddParameter("@type", type);
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(clearDependentKeysQuery);

                // Memory is cleared for every key other than Guid.Empty whatever its types, while
                // the delete above is limited to rows of this type.
                foreach (var store in _store.Keys.Where(k => k != Guid.Empty).ToList())
                {
                    this.Clear(store);
                }

            }

            string sql = @"
                DELETE FROM SYS_Cache WHERE [Type] = @type AND ([Key] = @key OR [DependencyKey] = @key); 
            ";

            // A memory key is cleared only when one of its entries has this type and depends on
            // key.
            foreach (var store in _store.Keys.Where(k => _store[k].Values.Any(c => c.Type == type && c.DependencyKey == key)).ToList())
            {
                this.Clear(store);
            }

            var sqlQuery = new DirectSQLQuery(sql);
            sqlQuery.AddParameter("@key", key);
            sqlQuery.AddParameter("@type", type);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(sqlQuery);
        }

        /// <summary>
        /// When HRS has a project opened, customisation are performed and the new configuration pack 
        /// will have a new id. This will trigger a rebuild of all cached objects. Clear cache of project customisation.
        /// </summary>
        public void HandleProjectCustomisation()
        {
            // Clears memory held under the project's uui_ConfigPack value; ServiceLocator.Reset
            // runs whether or not a value was found.
            Guid? dependencyKey = GetDependencyKey();
            if (dependencyKey != null)
            {
                Clear((Guid)dependencyKey);
            }
            ServiceLocator.Reset(true);
        }

        /// <summary>
        /// Returns the Cache entry itself, not its Obj, or null when the key or type is absent.
        /// </summary>
        private object GetItem<T>(Guid key)
        {
            if (_store.ContainsKey(key))
            {
                var typeKey = typeof(T).Name;
                if (_store[key].ContainsKey(typeKey))
                {
                    return _store[key][typeKey];
                }
            }

            return null;
        }

        /// <summary>
        /// A HashSet collapses types that share a key. With no open project, all three known types
        /// map to ConfigPackId (or Guid.Empty) and give one key, unless NHibernate is not required;
        /// IHBPersistance then adds DISABLED_NHIBERATE_CACHE_KEY.
        /// </summary>
        private List<Guid> GetKeys(IEnumerable<string> types)
        {
            HashSet<Guid> keys = new HashSet<Guid>();
            foreach (var type in types)
            {
                keys.Add(GetKey(type));
            }

            return keys.ToList();

        }

        private List<Guid> GetKeys()
        {
            return this.GetKeys(_knownTypes);
        }

        /// <summary>
        /// TreeCPM uses the current project id. ModelCPM uses the project's config pack id only
        /// when a project is open with a pack id and it neither needs a database rebuild nor has
        /// customisation. IHBPersistance uses DISABLED_NHIBERATE_CACHE_KEY when NHibernate is not
        /// required and otherwise follows ModelCPM. Anything that breaks out falls back to the
        /// project id, then ServiceLocator.ConfigPackId, then Guid.Empty.
        /// </summary>
        private Guid GetKey(string type)
        {
            if (!_knownTypes.Contains(type))
            {
                // Unknown names are rejected before the switch; its default case repeats the same
                // check.
                throw new ServiceCacheException("Unknown Type : " + type); 
            }

            switch (type)
            {
                case "TreeCPM":
                    if (ServiceLocator.Manager.Project.HasCurrentProject)
                    {
                        //trees are cached based on the project id
                        //this will return if customisation or the database structure changes.
                        return ServiceLocator.Manager.Project.CurrentProjectID.Value;
                    }
                    break;
                case "IHBPersistance":
                    if (!ServiceLocator.Instance.NHibernateRequired)
                        return DISABLED_NHIBERATE_CACHE_KEY;
                    // goto case lets IHBPersistance share the ModelCPM rules once NHibernate is
                    // required.
                    goto case "ModelCPM";
                case "ModelCPM":
                    if (ServiceLocator.Manager.Project.HasCurrentProject && ServiceLocator.Manager.Project.CurrentProjectConfigPackId.HasValue
                        && !ServiceLocator.Manager.Project.DatabaseRebuildRequired && !ServiceLocator.Manager.Project.HasCustomisation
                        && ServiceLocator.Manager.Project.CurrentProjectConfigPackId.HasValue)
                        return ServiceLocator.Manager.Project.CurrentProjectConfigPackId.Value;

                    break;

                default:
                    throw new ServiceCacheException("Unknown Type : " + type);
            }

            // Example: a customised project with id P gives P for ModelCPM, because the pack
            // condition fails and this fallback applies.
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                return ServiceLocator.Manager.Project.CurrentProjectID.Value;
            }
            else
            {
                if (ServiceLocator.ConfigPackId != null)
                    return ServiceLocator.ConfigPackId.Value;
                else
                    return Guid.Empty;
            }
        }

        /// <summary>
        /// Returns the project's uui_ConfigPack value, or null with no open project; Set stores it
        /// as DependencyKey.
        /// </summary>
        private Guid? GetDependencyKey()
        {
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            { //when a customisation is made, the cpm has a new id. However we want to store it based on previous one							
                //therefore we would get anything with the previous cpmid that has a customisation associated with it.
                //and purge the cache based on that as well
               return  ServiceLocator.Manager.Project.CurrentProject.Get<Guid?>("uui_ConfigPack");
            }

            return null;
        }

        /// <summary>
        /// Reads one row for key, type and the current version string inside a transaction on the
        /// main database, then deserialises Data into Obj. For HBPersistance objects it also builds
        /// the session factory. Returns null for WEB_API and Runtime, when no row matches, or on
        /// any error, which is logged rather than thrown.
        /// </summary>
        private Cache GetFromDatabase(Guid key, string type)
        {
            Cache cache = null;
            if (ServiceLocator.ProductCode != ProductCode.WEB_API && ServiceLocator.ProductCode != ProductCode.Runtime)
            {
                using (HBSQLTransaction t = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
                {
                    try
                    {
                        if (ServiceLocator.IsInitalised || ServiceLocator.IsInitalising)
                        {
                            var sql = @"
                    
                    SELECT
                        [DateCached],
                        [Data],
                        [DependencyKey]
                    FROM SYS_Cache
                    WHERE
                        [Type] = @type
                    AND [Key] = @key        
                    AND [Version] = @version            
                ";

                            var query = new DirectSQLQuery();
                            query.Transaction = t.Transaction;
                            query.Sql = sql;
                            query.AddParameter("@key", key);
                            query.AddParameter("@type", type);
                            // Rows written under another core version, or through the other
                            // connection kind, do not match and are ignored.
                            query.AddParameter("@version", GetVersionNumber());

                            using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
                            {
                                if (reader.Read())
                                {
                                    cache = new Cache()
                                    {
                                        DateCached = reader.GetDateTime(0),
                                        Data = (byte[])reader.GetValue(1),
                                    };

                                    // The DependencyKey column may be null, for example for
                                    // entries stored with no open project.
                                    if (reader[2] != DBNull.Value)
                                    {
                                        cache.DependencyKey = reader.GetGuid(2);
                                    }
                                }
                            }

                            if (cache != null)
                            {
                                // Key and Type are not selected from the row, so they are taken
                                // from the arguments.
                                cache.Key = key;
                                cache.Type = type;
                                cache.Obj = this.DeSerialise(cache.Data);

                                if (cache.Obj is HBPersistance)
                                {
                                    // Under HSR the session factory is built from the cached
                                    // configuration only when
                                    // NHibernateMakeSessionFactoryFromCache is set; every other
                                    // product code always builds it.
                                    if ((ServiceLocator.ProductCode == ProductCode.HSR && ServiceLocator.Instance.NHibernateMakeSessionFactoryFromCache)
                                        || ServiceLocator.ProductCode != ProductCode.HSR)
                                    {
                                        try
                                        {
                                            ((HBPersistance)cache.Obj).MakeSessionFactory();
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.Error("Error loading nhiberate configuration from cache", ex);
                                            // When the session factory fails to build, the row for
                                            // this key and type is deleted across all versions,
                                            // reusing the same query and its parameters. Null is
                                            // then returned, so the caller treats it as a miss.
                                            query.Sql = @"
                                DELETE FROM SYS_Cache
                                WHERE
                                    [Type] = @type
                                AND[Key] = @key";
                                            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
                                            cache = null;
                                        }
                                    }
                                }
                            }

                        }

                        // Commits the read and any delete; an exception before this skips the
                        // commit, and the using block disposes the transaction.
                        t.Transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error loading cache from database", ex);
                        cache = null;
                    }
                }
            }

            return cache;
        }

        /// <summary>
        /// Version string stored with every row: the core version, prefixed with SOCKET_ when the
        /// connection is a DatabaseConnectionWeb, so each connection kind keeps its own rows.
        /// </summary>
        private string GetVersionNumber()
        {
            string prefix = string.Empty;
            if (ServiceLocator.DatabaseConnection is DatabaseConnectionWeb)
            {
                prefix = "SOCKET_";
            }

            return prefix + ServiceLocator.CoreVersionNumber.ToString();
        }

        /// <summary>
        /// Replaces the row for the entry's key and type. The delete removes the current-version
        /// row and any unversioned one, then the insert writes fresh data stamped with server time
        /// and the current version. Rows of other versions are left alone.
        /// </summary>
        private void StoreInDatabase(Cache cache)
        {
            //All dbs will have their own cached data
            if (ServiceLocator.IsInitalised || ServiceLocator.IsInitalising)
            {
                Log.Information("Saving to database cache : " + cache.ToString());

                cache.Data = Common.Serialization.Serialize.BinarySerialze(cache.Obj);
                // The same Cache object lives in _store, so its DateCached matches the new row and
                // CheckCacheIsValid will not see this row as newer.
                cache.DateCached = ServiceLocator.Audit.GetServerTimestamp();
                cache.Data = SerializeObject(cache.Obj);

                string sql = @"
                        DELETE FROM SYS_Cache WHERE [key] = @key and [Type] = @type and ([Version] = @version OR [Version] is null);

                        INSERT INTO [dbo].[SYS_Cache]
                               ([Type]
                               ,[DateCached]
                               ,[Key]
                               ,[Data]
                               ,[DependencyKey]
                               ,[Version]
                                )
                         VALUES
                               (@type
                               ,@date
                               ,@key
                               ,@data
                               ,@dependencyKey
                               ,@version
                                );

                    ";

                var sqlQuery = new DirectSQLQuery(sql);
                sqlQuery.AddParameter("@key", cache.Key);
                sqlQuery.AddParameter("@type", cache.Type);
                sqlQuery.AddParameter("@date", cache.DateCached);
                sqlQuery.AddParameter("@data", cache.Data);
                sqlQuery.AddParameter("@dependencyKey", cache.DependencyKey);
                sqlQuery.AddParameter("@version", GetVersionNumber());

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(sqlQuery);
            }
        }


        /// <summary>
        /// The eviction worker runs only for product codes other than WEB_API, Runtime, HSR, HBC
        /// and HBCD; the worker loop rechecks this on every pass and ends when it turns false.
        /// </summary>
        private bool CheckProductCodeForBackgroundCheck()
        {
            return ServiceLocator.ProductCode != ProductCode.WEB_API && ServiceLocator.ProductCode != ProductCode.Runtime
                && ServiceLocator.ProductCode != ProductCode.HSR  && ServiceLocator.ProductCode !=  ProductCode.HBC
                && ServiceLocator.ProductCode !=  ProductCode.HBCD;
        }

        private void StartBackgroundCheck()
        {
            if (CheckProductCodeForBackgroundCheck())
            {
                // 30000 ms, so each pass sleeps 30 seconds before scanning.
                int waitInterval = 30000;
                _bgr.DoWork += (worker, args) =>
                {
                    System.Threading.Thread.CurrentThread.Name = "Cache Worker";
                    while (CheckProductCodeForBackgroundCheck())
                    {
                        System.Threading.Thread.Sleep(waitInterval);
                        if (ServiceLocator.IsInitalised)
                        {
                            // Only memory entries are evicted; a later Get reloads them from the
                            // table.
                            foreach (var cacheList in _store.Values)
                            {
                                //wait for persistance to finish
                                if (_persistTask != null)
                                {
                                    _persistTask.Wait();
                                }

                                //remove only from memory not db
                                foreach (var key in cacheList.Keys.Where(c => ((DateTime.Now - cacheList[c].LastAccessed).TotalHours >= MEMORY_CACHE_LIFE_TIME_HOURS)).ToList())
                                {
                                    // Example: an entry last read 25 hours ago is removed, one
                                    // read 23 hours ago stays; ToList copied the keys so removal
                                    // does not disturb the enumeration.
                                    cacheList.Remove(key);
                                }
                            }
                        }
                    }
                };

                // If the loop throws, the error is logged, memory is emptied and
                // StartBackgroundCheck runs again to restart the loop.
                _bgr.RunWorkerCompleted += (worker, args) =>
                {
                    if (args.Error != null)
                    {
                        Log.Error("background cache worker error", args.Error);
                        _store.Clear();
                        this.StartBackgroundCheck();
                    }
                };

                _bgr.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Returns whatever BinaryDeSerialze yields; the generic overload only casts it.
        /// </summary>
        private object DeSerialise(byte[] data)
        {
            return this.DeSerialise<Object>(data);
        }

        private T DeSerialise<T>(byte[] data)
        {
            return (T)Cydaria.HolebaseSI.Manager.Common.Serialization.Serialize.BinaryDeSerialze(data);
        }

        /// <summary>
        /// Downloads a zipped package for the current project, config pack or system (see
        /// GetLoadFromWebAPIUrl). It unzips the "data" entry, deserialises it as a
        /// ServiceCachePackage, Sets its three parts into memory and builds the persistence session
        /// factory. Returns false for WEB_API or on any error, which is logged.
        /// </summary>
        public async Task<bool> LoadFromWebAPIAsync()
        {
            if(ServiceLocator.ProductCode != ProductCode.WEB_API)
            {
                var webApiURL = ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_API_URL");

                try
                {
                    var url = GetLoadFromWebAPIUrl();

                    var fileData = await Http.GetDeserializedResponseAsync<byte[]>(webApiURL, url, HttpVerb.GET, ServiceLocator.Manager.Token.GetToken());


                    System.IO.MemoryStream fileStream = new System.IO.MemoryStream();
                    fileStream.Write(fileData, 0, fileData.Length);
                    fileStream.Position = 0;

                    var unzippedData = Common.ZipUtil.UnzipFileToStream(fileStream, "data", null);

                    // Deserialises through the locator's ServiceCache instance rather than this
                    // one.
                    var objectParsedFromDB = (ServiceCachePackage)ServiceLocator.ServiceCache.DeSerialise(unzippedData.ToArray());

                    // Set files these under the keys GetKey gives now, so they land where later
                    // Get calls look only if the project state matches the one the URL was built
                    // from.
                    Set<IHBPersistance>(objectParsedFromDB.Persistance);
                    Set<ModelCPM>(objectParsedFromDB.Model);
                    Set<TreeCPM>(objectParsedFromDB.Tree);

                    ((HBPersistance)ServiceLocator.Persistance).MakeSessionFactory();

                    return true;


                }
                catch (Exception ex)
                {
                    Log.Error("Unable to load serivce cache from : " + webApiURL, ex);
                }
            }
            return false;
        }


        /// <summary>
        /// Single-type form: fetches the URL with the type name appended, unzips the "data" entry,
        /// casts it to T and Sets it. The caller blocks on the download through
        /// Task.Run(...).Result, so failures arrive wrapped and are logged; returns false on
        /// failure or for WEB_API.
        /// </summary>
        public bool LoadFromWebAPI<T>()
        {
            var webApiURL = ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_API_URL");
            if (ServiceLocator.ProductCode != ProductCode.WEB_API)
            {
                var objectType = typeof(T).Name;
                var url = GetLoadFromWebAPIUrl(objectType);
                try
                {
                    var fileData = Task.Run(
                        async () => await Http.GetDeserializedResponseAsync<byte[]>(webApiURL, url, HttpVerb.GET, ServiceLocator.Manager.Token.GetToken())).Result;

                    using (System.IO.MemoryStream fileStream = new System.IO.MemoryStream())
                    {
                        fileStream.Write(fileData, 0, fileData.Length);
                        fileStream.Position = 0;

                        var unzippedData = Common.ZipUtil.UnzipFileToStream(fileStream, "data", null);

                        T objectParsedFromDB = (T)Serialize.BinaryDeSerialze(unzippedData);

                        this.Set<T>(objectParsedFromDB);
                    }

                    return true;

                }
                catch (Exception ex)
                {
                    Log.Error("Unable to load service cache from : " + url, ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Scope comes from the current project id, else ConfigPackId, else system, with the type
        /// appended when given. Example: no project, pack C and type "TreeCPM" give
        /// /api/system/servicecache/configurationpacks/C/TreeCPM.
        /// </summary>
        private string GetLoadFromWebAPIUrl(string type = null)
        {
            string url = string.Empty;
            if (ServiceLocator.Manager.Project.CurrentProjectID.HasValue)
            {
                url = "/api/system/servicecache/projects/" + ServiceLocator.Manager.Project.CurrentProjectID;
            }
            else if (ServiceLocator.ConfigPackId.HasValue)
            {
                url = "/api/system/servicecache/configurationpacks/" + ServiceLocator.ConfigPackId.Value;
            }
            else
            {
                url = "/api/system/servicecache/system";
            }

            if (type != null)
            {
                url = url + "/" + type;
            }

            return url;
        }

        private async Task<byte[]> GetBytes(string url)
        {
            var webApiURL = ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_API_URL");

            byte[] data = null;

            var uiScheduler = TaskScheduler.Current;
            Task.Factory.StartNew(() =>
                {
                    data = Http.GetDeserializedResponseAsync<byte[]>(webApiURL, url, HttpVerb.GET, ServiceLocator.Manager.Token.GetToken()).Result;
                }).ContinueWith(task => { Console.WriteLine(task.Exception); }, uiScheduler).Wait();

            return data;


        }

        //goal of this method is to check when its useful to delete existing cache
        //we should be avoiding this as much as possible
        public void CheckCacheIsValid()
        {
            // Runs the check on a background task and returns at once; failures are logged, not
            // thrown.
            if (!_isCheckingValid)
            {
                Task.Factory.StartNew(() =>
                {
                    _isCheckingValid = true;
                    try
                    {
                    // Selects the date of every row whose key is held in memory and whose version
                    // matches the current one.
                    var sql = @"
                        SELECT DateCached, [Key], Type FROM sys_cache                
                        WHERE [Key] in ({0}) AND Version = @version;                
                    ";

                    StringBuilder sb = new StringBuilder();
                    if (_store.Keys.Count > 0)
                    {
                        foreach (var k in _store.Keys)
                        {
                            // Keys are Guids from the store written as quoted literals; two keys A
                            // and B give 'A','B' once the trailing comma is trimmed.
                            sb.Append("'").Append(k).Append("',");
                        }

                        if (sb.Length > 0)
                        {
                            var k = sb.ToString().TrimEnd(',');
                            var sqlQuery = new DirectSQLQuery(string.Format(sql, k));
                            sqlQuery.AddParameter("@version", GetVersionNumber());

                            using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(sqlQuery))
                            {
                                while (reader.Read())
                                {
                                    var key = reader.GetGuid(1);
                                    var dateCached = reader.GetDateTime(0);
                                    var type = reader.GetString(2);

                                    // An entry is marked expired, not removed, when its row is
                                    // newer than the copy in memory; the next Get for it disposes
                                    // and reloads it.
                                    if (_store.ContainsKey(key) && _store[key].ContainsKey(type) && (!_store[key][type].Expired && (_store[key][type].DateCached < dateCached)))
                                    {
                                        _store[key][type].Expired = true;
                                    }
                                }
                            }
                        }
                    }

                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error checking cache validity", ex);
                    }
                    finally
                    {
                        _isCheckingValid = false;
                    }

                });
            }
        }

        /// <summary>
        /// Synchronous form limited to keys that the current state maps the known types to and that
        /// are present in memory; updates Expired in place and lets exceptions reach the caller.
        /// </summary>
        public void CheckCacheIsValidCurrentKey()
        {
            var sql = @"
                SELECT DateCached, [Key], Type FROM sys_cache                
                WHERE [Key] in ({0}) AND Version = @version;                
            ";

            StringBuilder sb = new StringBuilder();
            if (_store.Keys.Count > 0)
            {
                foreach (var k in GetKeys())
                {
                    if (_store.ContainsKey(k))
                    {
                        sb.Append("'").Append(k).Append("',");
                    }
                }

                if (sb.Length > 0)
                {
                    var k = sb.ToString().TrimEnd(',');
                    var sqlQuery = new DirectSQLQuery(string.Format(sql, k));
                    sqlQuery.AddParameter("@version", GetVersionNumber());

                    using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(sqlQuery))
                    {
                        while (reader.Read())
                        {
                            var key = reader.GetGuid(1);
                            var dateCached = reader.GetDateTime(0);
                            var type = reader.GetString(2);

                            // Every key in the IN list was present in _store when the list was
                            // built, so _store[key] is indexed directly.
                            if (_store[key].ContainsKey(type) && (!_store[key][type].Expired && (_store[key][type].DateCached < dateCached)))
                            {
                                _store[key][type].Expired = true;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The same binary serialiser StoreInDatabase writes with.
        /// </summary>
        public byte[] SerializeObject(object obj)
        {
            return Cydaria.HolebaseSI.Manager.Common.Serialization.Serialize.BinarySerialze(obj);
        }

        /// <summary>
        /// Disposes every cached object that implements IDisposable, empties each inner dictionary
        /// and then the store, then waits for a pending Persist.
        /// </summary>
        public void Dispose()
        {
            foreach (var key in _store.Keys)
            {
                foreach (var typeName in _store[key].Keys)
                {
                    var disposable = _store[key][typeName].Obj as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }

                _store[key].Clear();
            }
            _store.Clear();

            if (_persistTask != null)
            {
                _persistTask.Wait();
            }
        }

        #endregion
    }
}
