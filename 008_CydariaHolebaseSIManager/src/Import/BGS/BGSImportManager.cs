using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Dynamic;
using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.Import.BGS
{
    /// <summary>
    /// Finds the historic projects that data imported from the BGS archive is filed under.
    /// </summary>
    public class BGSImportManager
    {
        /// <summary>
        /// The current project's historic project with the given reference, or null when there is
        /// none yet.
        /// </summary>
        public DynamicModel GetHistoricProject(string reference)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName(ModelNames.HistoricProject.EntityName)
                .Add(Restrictions.Eq(ModelNames.HistoricProject.REFERENCE, reference))
                .Add(Restrictions.Eq(ModelNames.HistoricProject.PROJECT, ServiceLocator.Manager.Project.CurrentProjectID));
            return ServiceLocator.Persistance.List<DynamicModel>(criteria).FirstOrDefault();
        }
    }
}
