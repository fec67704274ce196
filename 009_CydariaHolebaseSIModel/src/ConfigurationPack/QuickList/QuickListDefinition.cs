/*
 * Binds an entity property, given as entity and property name strings, to a
 * QuickListGroupDefinition through the group's Id. One constructor takes both the config pack and
 * the project from the group. The other clears the config pack and takes the project from its
 * argument. The class mirrors PickListDefinition field for field and carries no data-contract
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList
{
    /// <summary>
    /// This class stores each calculation definition for QuickList
    /// </summary>
    [DebuggerDisplay(@"{EntityName} - {PropertyName}")]
    public class QuickListDefinition : CPMEntity, IPropertyDefinition, IEntityDefinition
    {
        public QuickListDefinition()
        { 
        }

        /// <summary>
        /// The group must be non-null. Its config pack and project ids are copied, so the
        /// definition shares the group's scope.
        /// </summary>
        public QuickListDefinition(string entityName, string propertyName, QuickListGroupDefinition group)
            : this()
        {
            this.EntityName = entityName;
            this.PropertyName = propertyName;
            this.uui_quickListGroupDefinition = group.Id;
            this.uui_ConfigPack = group.uui_ConfigPack;
            this.uui_Project = group.uui_Project;
        }

        /// <summary>
        /// For project-level definitions. The config pack is forced to null, and the passed
        /// projectId, which may be null, is used instead of the group's project.
        /// </summary>
        public QuickListDefinition(string entityName, string propertyName, QuickListGroupDefinition group, Guid? projectId)
            : this()
        {
            this.EntityName = entityName;
            this.PropertyName = propertyName;
            this.uui_quickListGroupDefinition = group.Id;
            this.uui_ConfigPack = null;
            this.uui_Project = projectId;
        }

        /// <summary>
        /// Gets or sets entityname
        /// </summary>
        public virtual string EntityName
        { get; set; }

        /// <summary>
        /// Gets or sets property name
        /// </summary>
        public virtual string PropertyName
        { get; set; }

        /// <summary>
        /// gets or sets unique unity item
        /// </summary>
        public virtual Guid uui_quickListGroupDefinition
        { get; set; }

        /// <summary>
        /// Three-part key in a fixed order: EntityName, PropertyName, then the group id. The list
        /// is rebuilt on each call.
        /// </summary>
        public override List<string> KeyProperties()
        {
            var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName((QuickListDefinition p) => p.EntityName));
            keyProps.Add(this.GetPropertyName((QuickListDefinition p) => p.PropertyName));
            keyProps.Add(this.GetPropertyName((QuickListDefinition p) => p.uui_quickListGroupDefinition));
            return keyProps;
        }
    }
}
