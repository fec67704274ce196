using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Model;
using System.Data;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Manager.Tree;
using Cydaria.HolebaseSI.Model.SystemConfiguration;

namespace Cydaria.HolebaseSI.Manager.Model
{
    /// <summary>
    /// Manages the cached entity data counts of the current project
    /// </summary>
    public class DataCountManager
    {
        /// <summary>
        /// Counts are kept per project id, so switching project does not mix or discard another
        /// project's counts.
        /// </summary>
        private Dictionary<Guid, List<CacheDataCount>> _cache = new Dictionary<Guid, List<CacheDataCount>>();

        private List<CacheDataCount> Cache
        {
            get
            {
                // With no current project, a fresh throwaway list is returned. Anything added to
                // it is lost, so calls without a project read and write nothing lasting.
                if (ServiceLocator.Manager.Project.HasCurrentProject)
                {

                    if (!_cache.ContainsKey(ServiceLocator.Manager.Project.CurrentProjectID.Value))
                    {
                        _cache[ServiceLocator.Manager.Project.CurrentProjectID.Value] = new List<CacheDataCount>();
                    }

                    return _cache[ServiceLocator.Manager.Project.CurrentProjectID.Value];
                }
                else
                {
                    return new List<CacheDataCount>();
                }
            }
            set
            {
                // The setter has no project check and dereferences CurrentProjectID.Value, so it
                // must only run while a project is open.
                _cache[ServiceLocator.Manager.Project.CurrentProjectID.Value] = value;
            }
        }


        /// <summary>
        /// Clears the Cache and reloads with entities that are outside of date
        /// </summary>
        public void Refresh()
        {
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                SQLCriteria crit = SQLCriteria.For<CacheDataCount>("c");

                // A cached row is kept only if it is at least as new as the latest audit entry for
                // its entity, or the entity has no audit entries. Rows for VIEW_ entities must
                // also be newer than the latest audit entry for the whole project, because a view
                // can depend on any table. OPTION (RECOMPILE) asks for a fresh plan for each
                // project value.
                crit.Sql = @"
							FROM [SYS_CacheDataCount] c
                            LEFT JOIN(
                              SELECT EntityName, Max([Date]) as lastUpdated
                                FROM SYS_AuditLog
                                WHERE Project = @Project								
                                GROUP BY EntityName
                            ) t on t.EntityName = c.Entityname
                            WHERE 
								(c.DateCached >= t.lastUpdated or t.EntityName is null)
								AND (t.Entityname like 'VIEW_%' AND c.DateCached >= 
										(SELECT Max([Date]) as lastUpdated FROM SYS_AuditLog
										WHERE Project = @Project)
									OR isnull(c.Entityname,'') not like 'VIEW_%')

                                AND Project = @Project
                        OPTION (RECOMPILE)
                        ";

                crit.AddParameter("@Project", ServiceLocator.Manager.Project.CurrentProjectID.Value);
                crit.Projections.Add(new SQLProjection("EntityName", "c.EntityName"));
                crit.Projections.Add(new SQLProjection("DateCached", "c.DateCached"));
                crit.Projections.Add(new SQLProjection("Count", "c.Count"));

                // The whole list is replaced under the lock, so readers see either the old set or
                // the new set, never a partly filled one.
                lock (_lockObject)
                {
                    Cache = ServiceLocator.DirectSQLManager.List<CacheDataCount>(crit).ToList();
                }
            }
        }

        /// <summary>
        /// Clears the Cache of counts entirely
        /// </summary>
        public void Clear()
        {
            lock (_lockObject)
            {
                // The database rows and the in-memory list are cleared under the same lock, so a
                // concurrent AddCount cannot put back a count that is about to be cleared.
                var q = new DirectSQLQuery(@"
    
                    DELETE FROM [SYS_CacheDataCount] WHERE Project = @Project
    
            ");

                q.AddParameter("@Project", ServiceLocator.Manager.Project.CurrentProjectID.Value);
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);

                Cache.Clear();
            }
        }

        /// <summary>
        /// Add an entity count to the cache
        /// </summary>
        /// <param name="entityname">The name of the entity</param>
        /// <param name="count">The number of the entity in the data model</param>
        /// <returns>A count added to the cache</returns>
        public CacheDataCount AddCount(string entityname, int count, IDbTransaction transaction = null)
        {
            CacheDataCount c = null;

            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                //this is a web configuration potection, a client has already stored this data in the db so we don't need to do it again
                if (!ServiceLocator.IsWebConnection)
                {
                    // The delete and insert run as one batch, which keeps at most one row per
                    // entity and project. Passing a transaction lets this write join the caller's
                    // unit of work.
                    var q = new DirectSQLQuery(@"
                                DELETE FROM SYS_CacheDataCount WHERE EntityName = @EntityName AND Project = @Project
                                INSERT INTO SYS_CacheDataCount (EntityName, Project, Count, DateCached) VALUES (@EntityName, @Project, @Count, getdate())
                        ", transaction);

                    q.AddParameter("@EntityName", entityname);
                    q.AddParameter("@Project", ServiceLocator.Manager.Project.CurrentProjectID.Value);
                    q.AddParameter("@Count", count);
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
                }

                // The in-memory cache is updated even for web connections, where nothing is
                // written to the database.
                c = new CacheDataCount(entityname, count);

                lock (_lockObject)
                {
                    // Any earlier entry for the same entity name is removed first, so lookups with
                    // FirstOrDefault find only the newest count.
                    Cache.RemoveAll(c2 => c2.EntityName == entityname);
                    Cache.Add(c);
                }
            }

            return c;
        }

        /// <summary>
        /// asynch check that all the counts in the cache are up to date after launching the app
        /// </summary>
        private async void CheckCacheIsLoaded()
        {
            // Refresh is called while this lock is held and takes the same lock again. That works
            // because Monitor locks can be re-entered on the same thread.
            lock (_lockObject)
            {
                if (Cache.Count == 0)
                {
                    Refresh();
                }
            }
        }        

        /// <summary>
        /// Get data count for an entity, if this is a web configuration connection then it is loaded from a webservice that will attempt to look it up in the offline cache
        /// and if this count is not available or out of date will perform a database count and asyncronously store this in the cache (shared by all users) for next time
        /// </summary>
        /// <param name="entityName">The name of the entity not including SYS_ prefxi</param>
        /// <param name="searchDefinition" cref="SearchDefinition">A search definition defining the criteria for the count.  A variation of this lookup with a value
        /// including a search definition will also be store asynchrnously in the web service cache for subesequent users/lookups</param>
        /// <returns></returns>
        public async Task<CacheDataCount> GetForEntity(string entityName, SearchDefinition searchDefinition = null)
        {
            bool isFilteredCount = searchDefinition != null;            
            // This first makes sure the cache for the current project has been loaded from the
            // database, so the first lookup after start-up does not miss every entity.
            await Task.Run(() => CheckCacheIsLoaded());

            CacheDataCount cnt = null;

            // A filtered count depends on its search criteria, so it is never read from the
            // per-entity cache.
            if (searchDefinition == null)
            {
                lock (_lockObject)
                {
                    cnt = Cache.FirstOrDefault(c => c.EntityName == entityName);
                }
            }
            
            if (cnt == null)
            {
                if (ServiceLocator.DatabaseConnection is DatabaseConnectionWeb)
                {

                    // If the service call fails, the count stays at -1, and for unfiltered lookups
                    // that -1 is then cached like a real count.
                    int count = -1;
                    var url = ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_API_URL");

                    try
                    {
                        if (searchDefinition == null)
                            count = await new HoleBASESI.Web.SDK.Statistics.Count(ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_API_URL"), ServiceLocator.Manager.Token.GetToken()).GetForEntity(ServiceLocator.Manager.Project.CurrentProjectID.Value, entityName);
                        else
                        {
                            var sd = Cydaria.HolebaseSI.Manager.DTO.DTOConverter.ToDTO(searchDefinition);
                            count = await new HoleBASESI.Web.SDK.Statistics.Count(ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_API_URL"), ServiceLocator.Manager.Token.GetToken()).GetForEntity(ServiceLocator.Manager.Project.CurrentProjectID.Value, entityName, sd);
                        }
                    }
                    catch(Exception ex)
                    {
                        Log.Error("Error getting data count for entity : " + entityName, ex);                        
                    }
                    
                    //if the count was asking for a count off an existing enity not a filtered count then save it
                    if (!isFilteredCount)
                    {
                        cnt = AddCount(entityName, count);
                    }
                    else
                    {
                        cnt = new CacheDataCount(entityName, count);
                    }
                }
                else
                {
                    var entity = ServiceLocator.CPM.Model.GetEntity(entityName);
                    // For a local database, the count is run off the calling thread. Count itself
                    // decides whether to cache the result.
                    cnt = await Task.Run(() => this.Count(entity, searchDefinition));
                }
            }
            return cnt;
        }

        /// <summary>
        /// performs a count on the database using NHibernate query
        /// </summary>
        /// <param name="entityDef"></param>
        /// <param name="searchDefinition"></param>
        /// <returns></returns>
        public CacheDataCount Count(EntityDefinition entityDef, SearchDefinition searchDefinition = null)
        {
            var isFiltered = searchDefinition != null;
            int count = -1;
            try
            {
                var currproj = ServiceLocator.Manager.Project.CurrentProjectID;

                // Static entities are not counted and fall through with -1, which is still cached
                // for unfiltered lookups.
                if (!entityDef.IsStatic)
                {
                    if (searchDefinition == null)
                        searchDefinition = new SearchDefinition(entityDef);

                    //perform simple count
                    Criteria criteria = new Criteria(searchDefinition)
                    {
                        IncludeDataCriteria = false,
                        IncludeFilteredCountCriteria = true,
                        IncludeMainEntityId = false,
                        IncludeTotalCountCriteria = false
                    };

                    //perform count on a grid		
                    if (entityDef.IsView)
                    {
                        IGridDefinition gd;

                        ServiceLocator.CPM.Grid.Load(entityDef.EntityName, out gd);

                        // For a view with no grid definition, the exception is caught below, so
                        // the result is a -1 count rather than an error for the caller.
                        if (gd == null)
                            throw new TreeException(TreeException.ErrorType.UnknownEntityName, "Could not find grid definition for : " + entityDef.EntityName);

                        criteria = ServiceLocator.Manager.Grid.GetGridCriteria(gd, searchDefinition);
                    }
                    // The flags are set again because the grid criteria replaces the one built
                    // above and may not have them set.
                    criteria.IncludeDataCriteria = false;
                    criteria.IncludeFilteredCountCriteria = true;
                    criteria.IncludeTotalCountCriteria = false;

                    // Only the filtered count part of the query is built, so Count is read and no
                    // data rows come back.
                    count = ServiceLocator.Manager.Model.Execute<object>(criteria).Count.Value;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers always get a CacheDataCount and must
                // treat -1 as "unknown".
                Log.Error("Error performing data count : " + entityDef.ToString(), e);
            }


            CacheDataCount newCnt = null;

            if (!isFiltered)
            {
                newCnt = AddCount(entityDef.EntityName, count);
            }
            else
            {
                newCnt = new CacheDataCount(entityDef.EntityName, count);
            }
            return newCnt;
        }
        private readonly object _lockObject = new object();
    }


}
