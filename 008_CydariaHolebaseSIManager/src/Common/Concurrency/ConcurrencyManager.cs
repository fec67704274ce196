using System;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Import;
using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.Common.Concurrency
{
    /// <summary>
    /// Project locks held in the database as ImportLock rows, so that every user of the database
    /// sees them: while a project is locked (during an import) no edits are made to it.
    /// </summary>
    public class ConcurrencyManager
    {
        public bool IsProjectLocked(Guid projectId)
        {
            return GetLocks(projectId).Any();
        }

        public void CreateLock(Guid projectId, Guid userId)
        {
            ServiceLocator.Persistance.Save(new ImportLock(projectId, userId));
        }

        public void ReleaseLock(Guid projectId)
        {
            ServiceLocator.Persistance.HardDelete(GetLocks(projectId).ToArray());
        }

        private static System.Collections.Generic.IList<ImportLock> GetLocks(Guid projectId)
        {
            return ServiceLocator.Persistance.List<ImportLock>(DetachedCriteria.For<ImportLock>().Add(Restrictions.Eq("Project", projectId)));
        }
    }
}
