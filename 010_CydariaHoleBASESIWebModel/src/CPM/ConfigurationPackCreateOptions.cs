using System;

namespace Cydaria.HoleBASESI.Web.Model.CPM
{
    /// <summary>
    /// Creates a configuration pack as a copy of another one.
    /// </summary>
    public class ConfigurationPackCreateFromConfigPackOptions
    {
        public string NewConfigPackName { get; set; }

        public Guid ConfigurationPackId { get; set; }
    }

    /// <summary>
    /// Creates a configuration pack from a project and the pack it holds.
    /// </summary>
    public class ConfigurationPackCreateFromProjectOptions
    {
        public string NewConfigPackName { get; set; }

        public Guid ConfigurationPackId { get; set; }

        public Guid ProjectId { get; set; }
    }

    /// <summary>
    /// Creates a configuration pack from an uploaded file.
    /// </summary>
    public class ConfigurationPackCreateFromHBPOptions
    {
        public string NewConfigPackName { get; set; }

        public Guid DocumentId { get; set; }
    }
}
