using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// Holds a collection of GUIDs in the temporary entity so that they can be queried with an internal subquery
    /// This can all also be used with criteria queries if needed. It will allow queries on large or huge data
    /// collections
    /// </summary>
    public class TemporaryTable : IDisposable
    {
        #region Local Variables

        private Guid _sessionId;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the temporary table. These tables can be used with a detached criteria as a sub query in a where clause to do 
        /// huge collections without massive data transformation or SQL size issues
        /// </summary>
        /// <param name="ids">A list of IDs</param>
        public TemporaryTable(ICollection<Guid> ids)
        {
            // Each instance gets its own session id, which tags its rows. Rows are saved right
            // away. A null or empty list saves none, so the where-in subquery then matches
            // nothing.
            _sessionId = Guid.NewGuid();
            if (ids != null && ids.Count > 0)
            {
                List<Temporary> temporaries = new List<Temporary>(ids.Count);


                foreach (Guid key in ids)
                {
                    temporaries.Add(new Temporary(key, _sessionId));
                }

                ServiceLocator.Persistance.Save(temporaries.ToArray());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Add a where in to a detached criteria based on the data in the temporary table
        /// </summary>
        /// <param name="detachedCriteria">The detached criteria</param>
        /// <param name="propertyAlias">The alias of the property to check through the table</param>
        public void AddWhereIn(DetachedCriteria detachedCriteria, string propertyAlias)
        {
            DetachedCriteria temporaryCriteria = DetachedCriteria.For<Temporary>();
            temporaryCriteria.Add(Restrictions.Eq(ModelNames.Temporary.SESSION, _sessionId));
            temporaryCriteria.SetProjection(Projections.Property(ModelNames.Temporary.KEY));
            detachedCriteria.Add(Subqueries.PropertyIn(propertyAlias, temporaryCriteria));
        }


        public void AddWhereIn(SQLCriteria detachedCriteria, string propertyAlias)
        {
            // The name comes from the session id's hash, cast to uint so it has no minus sign,
            // giving "@_" followed by digits.
            string field = "@_" + ((uint)_sessionId.GetHashCode()).ToString();
            string sqlFormat = "{0} in (SELECT [Key] FROM SYS_Temporary WHERE [Session] = {1})";
            detachedCriteria.AddParameter(field, _sessionId);
            string stringToAdd = string.Format(sqlFormat, propertyAlias, field);
            // Added with AND through AddWhere.
            detachedCriteria.AddWhere(stringToAdd);
        }

        #endregion


        #region IDisposable Members

        public void Dispose()
        {
            // Deletes this session's rows. Without Dispose the rows stay in the table, and after
            // it the where-in matches nothing.
            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(new List<Guid>() { _sessionId });
        }

        #endregion
    }
}
