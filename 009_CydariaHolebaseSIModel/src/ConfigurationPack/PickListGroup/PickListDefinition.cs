/*
 * Ties an entity property, named by the EntityName and PropertyName strings, to a
 * PickListGroupDefinition by storing the group's Id. The two constructors differ in scope: one
 * takes the config pack and project from the group, and the other drops the config pack and uses
 * the project it is given. Unlike the group it points to, this class carries no data-contract
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup
{
    /// <summary>
    /// This class stores each calculation definition for PickList
    /// </summary>
    [DebuggerDisplay(@"{EntityName} - {PropertyName}")]
    public class PickListDefinition : CPMEntity, IPropertyDefinition, IEntityDefinition
    {
        public PickListDefinition()
        {
            
        }

        /// <summary>
        /// Copies the inherited config pack and project ids from the group, so the definition
        /// shares the group's scope. The group must not be null because its members are read
        /// directly.
        /// </summary>
        public PickListDefinition(string entityName, string propertyName, PickListGroupDefinition group)
            : this()
        {
            this.EntityName = entityName;
            this.PropertyName = propertyName;
            this.uui_pickListGroupDefinition = group.Id;
            this.uui_ConfigPack = group.uui_ConfigPack;
            this.uui_Project = group.uui_Project;
        }

        /// <summary>
        /// Project-scoped variant. uui_ConfigPack is cleared and projectId, which may be null,
        /// replaces the group's project; the group supplies only its Id.
        /// </summary>
        public PickListDefinition(string entityName, string propertyName, PickListGroupDefinition group, Guid? projectId)
            : this()
        {
            this.EntityName = entityName;
            this.PropertyName = propertyName;
            this.uui_pickListGroupDefinition = group.Id;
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
        public virtual Guid uui_pickListGroupDefinition
        { get; set; }

        /// <summary>
        /// The key is the triple entity name, property name and group id, always in that order. A
        /// new list is built on each call.
        /// </summary>
        public override List<string> KeyProperties()
        {
            var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName((PickListDefinition p) => p.EntityName));
            keyProps.Add(this.GetPropertyName((PickListDefinition p) => p.PropertyName));
            keyProps.Add(this.GetPropertyName((PickListDefinition p) => p.uui_pickListGroupDefinition));
            return keyProps;
        }
    }
}
