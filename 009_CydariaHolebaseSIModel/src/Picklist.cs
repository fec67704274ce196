/*
 * Persistable picklist entry: a value and description tied by id to a picklist group definition,
 * with optional symbol and line style references. The constructors all chain to the parameterless
 * one, copy the group's Id, and take the project and configuration pack scope from the group
 * unless a project id overrides it. KeyProperties lists Value and then the group id, via
 * GetPropertyName.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack;

namespace Cydaria.HolebaseSI.Model
{
    /// <summary>
    /// Persistence class - represents a picklist value
    /// </summary>
    [DebuggerDisplay("{Value}")]
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model")]
    public class PickList : CPMEntity
    {
        public PickList() : base() { }

        /// <summary>
        /// Same as the group-only constructor, but also stores keyId in the inherited KeyId; group
        /// must not be null, since its Id and scope are read.
        /// </summary>
        public PickList(String value, String description, PickListGroupDefinition group, Guid keyId)
            : this()
        {
            this.Value = value;
            this.Description = description;
            this.uui_pickListGroupDefinition = group.Id;
            base.uui_Project = group.uui_Project;
            base.uui_ConfigPack = group.uui_ConfigPack;
            base.KeyId = keyId;
        }
        public PickList(String value, String description, PickListGroupDefinition group)
            : this()
        {
            this.Value = value;
            this.Description = description;
            this.uui_pickListGroupDefinition = group.Id;
            base.uui_Project = group.uui_Project;
            base.uui_ConfigPack = group.uui_ConfigPack;
        }

        /// <summary>
        /// The line style id is stored as given; no constructor sets the vector symbol ids, so they
        /// stay null until assigned.
        /// </summary>
        public PickList(String value, String description, Guid geologyLineStyleDefinition, PickListGroupDefinition group)
            : this()
        {
            this.Value = value;
            this.Description = description;
            this.uui_pickListGroupDefinition = group.Id;
            base.uui_Project = group.uui_Project;
            base.uui_ConfigPack = group.uui_ConfigPack;
            this.uui_GeologyLineStyleDefinition = geologyLineStyleDefinition;
        }

        /// <summary>
        /// A non-null projectId scopes the entry to that project alone and clears the configuration
        /// pack; for example, projectId P with a group in pack C gives uui_Project P and
        /// uui_ConfigPack null. A null projectId falls back to the group's own project and pack.
        /// </summary>
        public PickList(String value, String description, PickListGroupDefinition group, Guid? projectId)
            : this()
        {
            this.Value = value;
            this.Description = description;
            this.uui_pickListGroupDefinition = group.Id;
            if (projectId.HasValue)
            {
                base.uui_Project = projectId;
                base.uui_ConfigPack = null;

            }
            else
            {
                base.uui_Project = group.uui_Project;
                base.uui_ConfigPack = group.uui_ConfigPack;
            }
        }


        [DataMember]
        public virtual String Value { get; set; }

        [DataMember]
        public virtual String Description { get; set; }

        [DataMember]
        public virtual Guid uui_pickListGroupDefinition { get; set; }

        /// <summary>
        /// No constructor sets Order, so new entries start at 0 until it is assigned.
        /// </summary>
        [DataMember]
        public virtual Decimal Order { get; set; }

        [DataMember]
        public virtual Guid? uui_VectorSymbol { get; set; }

        [DataMember]
        public virtual Guid? uui_VectorSymbolTop { get; set; }

        [DataMember]
        public virtual Guid? uui_VectorSymbolBase { get; set; }

        [DataMember]
        public virtual Guid? uui_VectorSymbolConnector { get; set; }

        [DataMember]
        public virtual Guid? uui_GeologyLineStyleDefinition { get; set; }

        /// <summary>
        /// Get the Value of This Picklist Entity
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns null when Value has not been set.
            return this.Value;
        }

        /// <summary>
        /// Key Properties
        /// </summary>
        /// <returns></returns>
        public override List<string> KeyProperties()
        {
            var returnValue = new List<string>();
            returnValue.Add(this.GetPropertyName<PickList, string>(this, p => p.Value));
            returnValue.Add(this.GetPropertyName<PickList, Guid>(this, p => p.uui_pickListGroupDefinition));
            return returnValue;
        }
    }
}
