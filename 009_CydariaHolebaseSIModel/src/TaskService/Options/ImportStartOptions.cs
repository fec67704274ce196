using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.TaskService.Options
{
    [Serializable]
    public class ImportStartOptions
    {
        /// <summary>
        /// Groups and Locations stay null after construction, unlike the lists in ExportOptions, so
        /// readers must allow for null.
        /// </summary>
        public ImportStartOptions()
        {
        } //parameterless constructor is required for WCF to link up so that each prop is set to default value on construction.

        public IEnumerable<Guid> Groups { get; set; }

        public IEnumerable<string> Locations { get; set; }
    }
}
