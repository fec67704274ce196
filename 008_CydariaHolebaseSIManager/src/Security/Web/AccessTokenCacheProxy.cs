using System;
using System.Linq;
using Cydaria.HolebaseSI.Manager;
using Cydaria.HolebaseSI.Manager.DataCache;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Security.Web
{
    /// <summary>
    /// Keeps access tokens in Redis, with each token used as both its own key and value.
    /// </summary>
    public class AccessTokenCacheProxy
    {      
        /// <summary>
        /// Adds the new token to cache
        /// </summary>
        /// <param name="accessToken">Token that to be added to cache</param>
        /// <returns></returns>
        public Boolean Add(string accessToken) {            
            ServiceLocator.Manager.Redis.StringSet(RedisManager.CacheType.Token, accessToken, accessToken);
            // Success is reported by checking the key again after writing it.
            return Contains(accessToken);
        }

        /// <summary>
        /// Removes the token from cache
        /// </summary>
        /// <param name="accessToken">Key to be removed from cache</param>
        /// <returns></returns>
        public Boolean Remove(string accessToken) {            
            ServiceLocator.Manager.Redis.StringDelete(RedisManager.CacheType.Token, accessToken);
            // Returns true when the key is missing afterwards, including when it never existed.
            return !Contains(accessToken);
        }

        /// <summary>
        /// Check if cache exists for specified key
        /// </summary>
        /// <param name="accessToken">Token to check on cache for</param>
        /// <returns></returns>
        public Boolean Contains(string accessToken) 
        {
            // The check always reads the Guid.Empty instance's Redis, while Add and Remove use the
            // default manager, so both must point at the same store.
            return ServiceLocator.Instances[Guid.Empty].Manager.Redis.KeyExists(RedisManager.CacheType.Token, accessToken);
        }
    }
}
