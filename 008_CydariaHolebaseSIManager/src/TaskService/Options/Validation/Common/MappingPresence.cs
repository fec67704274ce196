using System;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;

namespace Cydaria.HolebaseSI.Manager.TaskService.Options.Validation.Common
{
    public static class MappingPresence
    {
        #region Static Methods

        /// <summary>
        /// True only if the mapping exists and its type is among the flags in the subset. A missing
        /// mapping gives false without being fetched.
        /// </summary>
        public static bool IsMappingAvailable(Guid id, XMLMappingType subset)
        {
            var isAvailable = false;

            // First check to see if the mapping exists.
            if (ServiceLocator.CPM.XMLMapping.IsMappingAvailable(id))
            {
                // Then check to see if its for import or export as applicable.
                XMLMappingDefinition mapping = ServiceLocator.CPM.XMLMapping.GetMapping(id);
                // HasFlag is true when every bit of the mapping's type is set in the subset.
                isAvailable = subset.HasFlag(mapping.Type);
            }

            return isAvailable;
        }

        #endregion
    }
}
