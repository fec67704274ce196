using System;

namespace Cydaria.HoleBASESI.Web.Model.ConfigurationPack
{
    /// <summary>
    /// An entity of the data model, as listed for a project or a configuration pack.
    /// </summary>
    public class EntityDefinition
    {
        public Guid Id { get; set; }

        public string EntityName { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// A property of an entity, named by the entity and property names.
    /// </summary>
    public class PropertyDefinition
    {
        public string EntityName { get; set; }

        public string PropertyName { get; set; }
    }
}
