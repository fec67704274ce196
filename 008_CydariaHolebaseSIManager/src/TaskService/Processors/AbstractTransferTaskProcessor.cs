/*
 * Gives transfer task processors a helper that widens a set of selected entity ids to include the
 * parents the configuration model reports for each of them.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.TaskService;
using Cydaria.HolebaseSI.Model.TaskService.Options;
using Cydaria.HolebaseSI.Model.TaskService.Results;
using System;
using System.Collections.Generic;


namespace Cydaria.HolebaseSI.Manager.TaskService.Processors
{
    public abstract class AbstractTransferTaskProcessor : AbstractTaskProcessor
    {
        #region Construction

        public AbstractTransferTaskProcessor()
            : base()
        {
        }

        
        #endregion

        #region Methods

        /// <summary>
        /// Returns the selected ids that resolve to an entity, plus their parents, with duplicates
        /// removed by the set; ids the model cannot resolve are dropped. For example, a selected
        /// child whose parents are a Location and the Project yields the child and the Location,
        /// unless includeProject is true.
        /// </summary>
        protected IEnumerable<Guid> GetMultipleParents(IEnumerable<Guid> selectedGroups, bool includeProject = false)
        {
            HashSet<Guid> groups = new HashSet<Guid>();

            EntityDefinition entityDefinition = null;

            foreach (Guid item in selectedGroups)
            {
                // Get the step instance
                entityDefinition = ServiceLocator.CPM.Model.GetEntity(item);

                if (entityDefinition != null)
                {
                    // Add here
                    groups.Add(item);

                    // Add all parents
                    foreach (var parent in ServiceLocator.CPM.Model.GetParentsForEntity(entityDefinition))
                    {
                        if (!string.Equals(parent.EntityName, "Project") || includeProject)
                        {
                            groups.Add(parent.Id);
                        }
                    }
                }
            }

            return groups;
        }

        #endregion
    }
}
