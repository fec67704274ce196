using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.SystemTools
{
    /// <summary>
    /// Encapsulate access to the About information stored in a projects database
    /// </summary>
    public class AboutManager
    {
        /// <summary>
        /// Get the Value of an About record by its AboutKey
        /// </summary>
        /// <param name="key">the AboutKey to seek</param>
        /// <returns>the value when found, or null</returns>
        public String GetValue(AboutKey key)
        {
            // Looks up the About entity by its Key property through an NHibernate criteria query.
            var criteria = DetachedCriteria.ForEntityName("About");
            criteria.Add(Restrictions.Eq("Key", key));
            var result = ServiceLocator.Persistance.Load<About>(criteria);
            // A missing record gives null rather than an exception.
            if (result != null)
            {
                return result.Value;
            }
            return null;
        }

        /// <summary>
        /// Get the Database Id of the current project
        /// </summary>
        /// <returns>Guid of the database ID</returns>
        /// <exception cref="HBBaseException">thrown if the Db Id is not a valid Guid, or a cocnnection cannot be obtained to the HoleBASE SI DB</exception>
        public Guid GetDatabaseId()
        {
            var result = new Guid();
            string dbIdStr = GetValue(AboutKey.DatabaseId);
            // A null value and a value that cannot be parsed both throw HBBaseException, with
            // different messages.
            if (dbIdStr == null)
            {
                throw new HBBaseException("Unable to retrieve database id. About value is null");
            }
            if (Guid.TryParse(dbIdStr, out result))
            {
                return result;
            }
            throw new HBBaseException("Unable to retrieve database id. Unable to cast : " + dbIdStr + " as guid");
        }
    }
}
